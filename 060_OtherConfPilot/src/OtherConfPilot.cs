/*
 * Builds a configuration window made of one keypad control, a main and a secondary tab control
 * across twenty tab pages, six panels with six status labels, and many action buttons. When the
 * form is created it sets up its controls, centres itself on the primary screen and keeps the
 * back-info name it was given. It then loads that entry with BackInfoPilot.GetInfoFromRegistry and
 * afterwards runs a fixed series of label and button refresh calls, so the refreshes come after
 * the load. Disposal releases the Components container first and then hands off to the base Form.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using _BackInfoPilot;
using _MensajesPro;

namespace _OtherConfPilot
{
    public partial class OtherConfPilot : System.Windows.Forms.Form
    {

        #region controles
        /// <summary>
        /// Container that Dispose releases when the form is disposed explicitly; Dispose checks it
        /// for null, so a form that never assigned it still disposes without error.
        /// </summary>
        private System.ComponentModel.IContainer Components;
        /// <summary>
        /// Keypad control held as a field like the buttons; its behaviour belongs to the
        /// _TeclaFPSimple type and is not set up by the code in this constructor or in Dispose.
        /// </summary>
        private _TeclaFPSimple.TeclaFPSimple KeypadDevice;
        private System.Windows.Forms.Button ActionButton01;
        private System.Windows.Forms.Button ActionButton02;
        private System.Windows.Forms.Button ActionButton03;
        private System.Windows.Forms.Button ActionButton04;
        private System.Windows.Forms.Button ActionButton05;
        private System.Windows.Forms.Button ActionButton06;
        private System.Windows.Forms.Button ActionButton07;
        private System.Windows.Forms.Button ActionButton08;
        private System.Windows.Forms.Button ActionButton09;
        private System.Windows.Forms.Button ActionButton10;
        private System.Windows.Forms.Button ActionButton11;
        private System.Windows.Forms.Button ActionButton12;
        private System.Windows.Forms.Button ActionButton13;
        private System.Windows.Forms.Button ActionButton14;
        private System.Windows.Forms.Button ActionButton15;
        private System.Windows.Forms.Button ActionButton16;
        private System.Windows.Forms.Button ActionButton17;
        private System.Windows.Forms.Button ActionButton18;
        /// <summary>
        /// Top-level tab control for the form; the twenty TabPage fields are split between it and
        /// SecondaryTabControl, and which page goes where is decided when the controls are built,
        /// not here.
        /// </summary>
        private System.Windows.Forms.TabControl MainTabControl;
        private System.Windows.Forms.TabPage TabPage01;
        private System.Windows.Forms.TabPage TabPage02;
        private System.Windows.Forms.TabPage TabPage03;
        private System.Windows.Forms.TabPage TabPage04;
        private System.Windows.Forms.Button ActionButton19;
        private System.Windows.Forms.Button ActionButton20;
        private System.Windows.Forms.Button ActionButton21;
        private System.Windows.Forms.Button ActionButton22;
        private System.Windows.Forms.Button ActionButton23;
        private System.Windows.Forms.Button ActionButton24;
        private System.Windows.Forms.Button ActionButton25;
        private System.Windows.Forms.Button ActionButton26;
        private System.Windows.Forms.Button ActionButton27;
        private System.Windows.Forms.Button ActionButton28;
        private System.Windows.Forms.Button ActionButton29;
        private System.Windows.Forms.TabPage TabPage05;
        private System.Windows.Forms.Button ActionButton30;
        private System.Windows.Forms.Button ActionButton31;
        private System.Windows.Forms.Button ActionButton32;
        private System.Windows.Forms.Button ActionButton33;
        private System.Windows.Forms.Button ActionButton34;
        private System.Windows.Forms.Button ActionButton35;
        private System.Windows.Forms.Button ActionButton36;
        private System.Windows.Forms.Button ActionButton37;
        private System.Windows.Forms.Button ActionButton38;
        private System.Windows.Forms.Button ActionButton39;
        private System.Windows.Forms.Button ActionButton40;
        private System.Windows.Forms.TabPage TabPage06;
        private System.Windows.Forms.Button ActionButton41;
        private System.Windows.Forms.Button ActionButton42;
        private System.Windows.Forms.Panel Panel01;
        private System.Windows.Forms.Label StatusLabel01;
        private System.Windows.Forms.Button ActionButton43;
        private System.Windows.Forms.Button ActionButton44;
        private System.Windows.Forms.Panel Panel02;
        private System.Windows.Forms.Label StatusLabel02;
        private System.Windows.Forms.Button ActionButton45;
        private System.Windows.Forms.Button ActionButton46;
        private System.Windows.Forms.Panel Panel03;
        private System.Windows.Forms.Label StatusLabel03;
        private System.Windows.Forms.Button ActionButton47;
        private System.Windows.Forms.Button ActionButton48;
        private System.Windows.Forms.TabPage TabPage07;
        private System.Windows.Forms.Button ActionButton49;
        private System.Windows.Forms.Button ActionButton50;
        private System.Windows.Forms.Button ActionButton51;
        private System.Windows.Forms.Button ActionButton52;
        private System.Windows.Forms.Button ActionButton53;
        private System.Windows.Forms.Button ActionButton54;
        private System.Windows.Forms.Button ActionButton55;
        private System.Windows.Forms.Button ActionButton56;
        private System.Windows.Forms.Button ActionButton57;
        private System.Windows.Forms.Button ActionButton58;
        private System.Windows.Forms.Button ActionButton59;
        private System.Windows.Forms.TabPage TabPage08;
        private System.Windows.Forms.Button ActionButton60;
        private System.Windows.Forms.Button ActionButton61;
        private System.Windows.Forms.Button ActionButton62;
        private System.Windows.Forms.Button ActionButton63;
        private System.Windows.Forms.Button ActionButton64;
        private System.Windows.Forms.Button ActionButton65;
        private System.Windows.Forms.Button ActionButton66;
        private System.Windows.Forms.Button ActionButton67;
        private System.Windows.Forms.Button ActionButton68;
        private System.Windows.Forms.Button ActionButton69;
        private System.Windows.Forms.Button ActionButton70;
        private System.Windows.Forms.Button ActionButton71;
        private System.Windows.Forms.Button ActionButton72;
        private System.Windows.Forms.Button ActionButton73;
        private System.Windows.Forms.Button ActionButton74;
        private System.Windows.Forms.Button ActionButton75;
        private System.Windows.Forms.Button ActionButton76;
        private System.Windows.Forms.Button ActionButton77;
        private System.Windows.Forms.Button ActionButton78;
        private System.Windows.Forms.Panel Panel04;
        private System.Windows.Forms.Label StatusLabel04;
        private System.Windows.Forms.Button ActionButton79;
        private System.Windows.Forms.TabPage TabPage09;
        private System.Windows.Forms.Button ActionButton80;
        private System.Windows.Forms.TabPage TabPage10;
        private System.Windows.Forms.Button ActionButton81;
        private System.Windows.Forms.Button ActionButton82;
        private System.Windows.Forms.Panel Panel05;
        private System.Windows.Forms.Label StatusLabel05;
        private System.Windows.Forms.Button ActionButton83;
        private System.Windows.Forms.Panel Panel06;
        private System.Windows.Forms.Label StatusLabel06;
        private System.Windows.Forms.Button ActionButton84;
        private System.Windows.Forms.Button ActionButton85;
        private System.Windows.Forms.Button ActionButton86;
        private System.Windows.Forms.Button ActionButton87;
        private System.Windows.Forms.TabPage TabPage11;
        private System.Windows.Forms.Button ActionButton88;
        private System.Windows.Forms.Button ActionButton89;
        private System.Windows.Forms.Button ActionButton90;
        private System.Windows.Forms.Button ActionButton91;
        private System.Windows.Forms.Button ActionButton92;
        /// <summary>
        /// Second tab control, kept as its own field so its pages can be handled apart from
        /// MainTabControl.
        /// </summary>
        private System.Windows.Forms.TabControl SecondaryTabControl;
        private System.Windows.Forms.TabPage TabPage12;
        private System.Windows.Forms.Button ActionButton93;
        private System.Windows.Forms.TabPage TabPage13;
        private System.Windows.Forms.TabPage TabPage14;
        private System.Windows.Forms.Button ActionButton94;
        private System.Windows.Forms.Button ActionButton95;
        private System.Windows.Forms.TabPage TabPage15;
        private System.Windows.Forms.Button ActionButton96;
        private System.Windows.Forms.Button ActionButton97;
        private System.Windows.Forms.Button ActionButton98;
        private System.Windows.Forms.Button ActionButton99;
        private System.Windows.Forms.Button ActionButton100;
        private System.Windows.Forms.Button ActionButton101;
        private System.Windows.Forms.Button ActionButton102;
        private System.Windows.Forms.Button ActionButton103;
        private System.Windows.Forms.Button ActionButton104;
        private System.Windows.Forms.TabPage TabPage16;
        private System.Windows.Forms.Button ActionButton105;
        private System.Windows.Forms.Button ActionButton106;
        private System.Windows.Forms.Button ActionButton107;
        private System.Windows.Forms.Button ActionButton108;
        private System.Windows.Forms.Button ActionButton109;
        private System.Windows.Forms.Button ActionButton110;
        private System.Windows.Forms.TabPage TabPage17;
        private System.Windows.Forms.Button ActionButton111;
        private System.Windows.Forms.Button ActionButton112;
        private System.Windows.Forms.Button ActionButton113;
        private System.Windows.Forms.Button ActionButton114;
        private System.Windows.Forms.Button ActionButton115;
        private System.Windows.Forms.Button ActionButton116;
        private System.Windows.Forms.Button ActionButton117;
        private System.Windows.Forms.Button ActionButton118;
        private System.Windows.Forms.Button ActionButton119;
        private System.Windows.Forms.Button ActionButton120;
        private System.Windows.Forms.Button ActionButton121;
        private System.Windows.Forms.TabPage TabPage18;
        private System.Windows.Forms.Button ActionButton122;
        private System.Windows.Forms.Button ActionButton123;
        private System.Windows.Forms.Button ActionButton124;
        private System.Windows.Forms.Button ActionButton125;
        private System.Windows.Forms.Button ActionButton126;
        private System.Windows.Forms.Button ActionButton127;
        private System.Windows.Forms.Button ActionButton128;
        private System.Windows.Forms.Button ActionButton129;
        private System.Windows.Forms.Button ActionButton130;
        private System.Windows.Forms.Button ActionButton131;
        private System.Windows.Forms.Button ActionButton132;
        private System.Windows.Forms.Button ActionButton133;
        private System.Windows.Forms.Button ActionButton134;
        private System.Windows.Forms.Button ActionButton135;
        private System.Windows.Forms.Button ActionButton136;
        private System.Windows.Forms.Button ActionButton137;
        private System.Windows.Forms.Button ActionButton138;
        private System.Windows.Forms.Button ActionButton139;
        private System.Windows.Forms.Button ActionButton140;
        private System.Windows.Forms.Button ActionButton141;
        private System.Windows.Forms.Button ActionButton142;
        private System.Windows.Forms.Button ActionButton143;
        private System.Windows.Forms.Button ActionButton144;
        private System.Windows.Forms.TabPage TabPage19;
        private System.Windows.Forms.Button ActionButton145;
        private System.Windows.Forms.TabPage TabPage20;
        private System.Windows.Forms.Button ActionButton146;
        private System.Windows.Forms.Button ActionButton147;
        private System.Windows.Forms.Button ActionButton148;
        private System.Windows.Forms.Button ActionButton149;
        #endregion

        #region definiciones
        /// <summary>
        /// información del backItem en curso
        /// </summary>
        private _MensajesPro.Mensaje Messages = new Mensaje();
        /// <summary>
        /// nombre del backItem en curso
        /// </summary>
        private string BackInfoName = string.Empty;
        #endregion

        #region constructor & destructor
        /// <summary>
        /// Takes the name of the back-info entry to show; the same string is stored on the form and
        /// passed to the registry load, so both always refer to the same entry.
        /// </summary>
        public OtherConfPilot(string backInfoName)
        {
            // Runs before the centring step so that this.Width and this.Height read the size the
            // component setup leaves on the form, and before the refresh calls so the controls
            // they touch exist.
            InitializeComponent();
            // Centres the form with integer division on the full primary-screen bounds, which
            // include any taskbar area; for example, a 1920x1080 screen and an 800x600 form give
            // (1120/2, 480/2) = (560, 240), and a form wider than the screen gets a negative X.
            this.Location = new Point((Screen.PrimaryScreen.Bounds.Width - this.Width) / 2,
                (Screen.PrimaryScreen.Bounds.Height - this.Height) / 2);

            // Stores the name before any refresh runs, so later handlers on this form can reuse it
            // without the caller passing it again.
            this.BackInfoName = backInfoName;
            // Loads the named entry before the refresh calls below, so any state this load
            // prepares is in place when they read it; the second argument is passed as a fixed
            // false on every construction.
            BackInfoPilot.GetInfoFromRegistry(backInfoName, false);
            // Starts the refresh sequence; these calls run in this fixed order once per
            // construction, and moving any of them above the load would make it run before the
            // entry is read.
            UpdateGuideLineLabels();
            UpdateGuidanceLabels();

            // The timer labels are refreshed here and again further down the sequence, so their
            // last refresh comes after the settings and rendering refreshes.
            UpdateTimerLabels();

            UpdateSettingsLabels();

            // The rendering, zoom/job, thread and curves refreshes run one after another in this
            // order on every construction.
            UpdateRenderingLabels();
            UpdateTimerLabels();
            RefreshZoomAndJobLabels();
            UpdateThreadLabels();
            UpdateCurvesMatLabels();
            RefreshCurvesCreateLabels();
            // Refreshes a single button rather than a set of labels; it sits between the curves
            // and panel-toggle refreshes in the sequence.
            UpdateAddPointButton();
            RefreshPanelToggleLabels();
            // Last step of construction, so this refresh runs after every earlier one.
            UpdateCorVirLabels();
        }
        /// <summary>
        /// Standard Form disposal override: disposing is true when Dispose is called explicitly and
        /// false when it runs from finalization, and only the true case touches the Components
        /// container.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Both checks are needed: skipping the disposing test would release managed objects
            // during finalization, and skipping the null test would throw when no container was
            // ever assigned.
            if (disposing && (Components != null))
            {
                Components.Dispose();
            }
            // Called in every case, disposing or not, so the base Form still releases its own
            // window and resources after this class has cleaned up its container.
            base.Dispose(disposing);
        }
        #endregion
    }
}
