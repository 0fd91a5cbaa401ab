/*
 * Shows a three-page touch form for editing device and section-module settings, held in the static
 * BackInfoPilot store and in the sectInfo object. ReventaUpdate loads both from the registry,
 * translates key titles, picks the stored page and writes current values into each key's Dato. Key
 * handlers then edit the in-memory settings. Some handlers save to the registry at once, while the
 * rest are saved by the exit key before the form closes. The module-sync key saves everything and
 * opens the SectConfModuleJr form given to the constructor. It then marshals the stored section
 * settings into a byte array and sends it with SyncDeviceToModuleEE. ResuGetVersion and
 * ResuSyncroMod are public flags that handlers set to true for the owner to read once the form is
 * gone.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Diagnostics;

using _MensajesPro;
using _BackInfoPilot;
using _TeclaConfIbTdLight;
using _BackInfoSectSyncro;
using _SectClassAux;
using _SectConfModuleJr;
using _GetInfoAntennaMat;
using _GetStringIdiomaLight;
using _SelectItemFromList;
using _UbloxConfGnss;
using _SelectAntenna;
using _GuruCanSpy;
using _GuruConfFilter;
using _BackInfoShpApp;
using _NovatelConf;
using _ConfAntennaNovatel;
using _LoaderFirmware;
using _SelectColor;
using _CPorts;
using _BackInfoCanSteer;
using _BackInfoSteerSms;
using _SyncDeviceToModuloEE;
using _BackInfoSectSyncro1024;
using System.IO.Ports;


namespace _Max10SectConfMain
{
    public class Reventa : Form
    {
        /// <summary>
        /// Registry name passed to every BackInfoPilot load and save on this form, so all of them
        /// read and write the same place.
        /// </summary>
        private static readonly string RegistryName = StringTable.ee(1550427150);

        /// <summary>
        /// InitializeComponent never adds anything to this container, so it stays null and Dispose
        /// skips straight to base.Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Exit key: saves BackInfoPilot and sectInfo to the registry, then closes the form.
        /// </summary>
        private _TeclaFPSimple.TeclaFPSimple teclaFPSimple1;
        private _TeclaConfIbTdLight.TeclaConfIbTdLight teclaConfIbTdLight12;
        private _TeclaConfIbTdLight.TeclaConfIbTdLight teclaConfIbTdLight6;
        private _TeclaConfIbTdLight.TeclaConfIbTdLight teclaConfIbTdLight5;
        private _TeclaConfIbTdLight.TeclaConfIbTdLight teclaConfIbTdLight4;
        private _TeclaConfIbTdLight.TeclaConfIbTdLight teclaConfIbTdLight2;
        private _TeclaConfIbTdLight.TeclaConfIbTdLight teclaConfIbTdLight3;
        private _TeclaConfIbTdLight.TeclaConfIbTdLight teclaConfIbTdLight1;
        private _TeclaConfIbTdLight.TeclaConfIbTdLight teclaConfIbTdLight10;
        private _TeclaConfIbTdLight.TeclaConfIbTdLight teclaConfIbTdLight7;
        private _TeclaConfIbTdLight.TeclaConfIbTdLight teclaConfIbTdLight8;
        /// <summary>
        /// Page 0. All three panels sit at (0,0) with size 800x370 and overlap, so PageUpdate shows
        /// a page by bringing its panel to the front.
        /// </summary>
        private System.Windows.Forms.Panel panel1;
        /// <summary>
        /// Page key: moves BackInfoPilot.Menu.ConfReventaPage through 0, 1, 2 and back to 0.
        /// </summary>
        private _TeclaFPSimple.TeclaFPSimple teclaFPSimple2;
        private _TeclaConfIbTdLight.TeclaConfIbTdLight teclaConfIbTdLight13;
        private _TeclaConfIbTdLight.TeclaConfIbTdLight teclaConfIbTdLight14;
        private _TeclaConfIbTdLight.TeclaConfIbTdLight teclaConfIbTdLight15;
        private _TeclaConfIbTdLight.TeclaConfIbTdLight teclaConfIbTdLight16;
        private _TeclaConfIbTdLight.TeclaConfIbTdLight teclaConfIbTdLight17;
        private _TeclaConfIbTdLight.TeclaConfIbTdLight teclaConfIbTdLight18;
        private _TeclaConfIbTdLight.TeclaConfIbTdLight teclaConfIbTdLight19;
        /// <summary>
        /// Page 1: module ports, module modes, the tank value, flow resolution and the hidden
        /// speed-box key.
        /// </summary>
        private System.Windows.Forms.Panel panel2;
        private _TeclaConfIbTdLight.TeclaConfIbTdLight teclaConfIbTdLight32;
        private _TeclaConfIbTdLight.TeclaConfIbTdLight teclaConfIbTdLight20;
        private _TeclaConfIbTdLight.TeclaConfIbTdLight teclaConfIbTdLight36;
        private _TeclaConfIbTdLight.TeclaConfIbTdLight teclaConfIbTdLight21;
        private _TeclaConfIbTdLight.TeclaConfIbTdLight teclaConfIbTdLight22;
        /// <summary>
        /// Page 2: also holds teclaConfIbTdLight19, teclaConfIbTdLight33 and teclaConfIbTdLight36,
        /// even though they are declared among other fields.
        /// </summary>
        private System.Windows.Forms.Panel panel3;
        private _TeclaConfIbTdLight.TeclaConfIbTdLight teclaConfIbTdLight24;
        private _TeclaConfIbTdLight.TeclaConfIbTdLight teclaConfIbTdLight25;
        private _TeclaConfIbTdLight.TeclaConfIbTdLight teclaConfIbTdLight34;
        private _TeclaConfIbTdLight.TeclaConfIbTdLight teclaConfIbTdLight31;
        private _TeclaConfIbTdLight.TeclaConfIbTdLight teclaConfIbTdLight28;
        private _TeclaConfIbTdLight.TeclaConfIbTdLight teclaConfIbTdLight29;
        private _TeclaConfIbTdLight.TeclaConfIbTdLight teclaConfIbTdLight26;
        private _TeclaConfIbTdLight.TeclaConfIbTdLight teclaConfIbTdLight33;
        private _TeclaConfIbTdLight.TeclaConfIbTdLight teclaConfIbTdLight30;
        private _TeclaConfIbTdLight.TeclaConfIbTdLight teclaConfIbTdLight35;
        private _TeclaConfIbTdLight.TeclaConfIbTdLight teclaConfIbTdLight9;
        private _TeclaConfIbTdLight.TeclaConfIbTdLight teclaConfIbTdLight23;
        private _TeclaConfIbTdLight.TeclaConfIbTdLight teclaConfIbTdLight27;
        private _TeclaConfIbTdLight.TeclaConfIbTdLight teclaConfIbTdLight11;

        /// <summary>
        /// Set to true after a module sync or a firmware load, whatever the result. This form never
        /// sets it back to false.
        /// </summary>
        public bool ResuGetVersion;
        /// <summary>
        /// Message helper. MostrarOK and MostrarSiNo take the language and two numeric text ids,
        /// and MostrarSiNo returns the user's yes/no answer.
        /// </summary>
        private Mensaje mensajes;
        /// <summary>
        /// Section-module settings that the mode keys cycle. It is reloaded with
        /// GetInfoFromRegistry and written back with SaveToRegistry.
        /// </summary>
        private _BackInfoSectSyncro.BackInfoSectSyncro sectInfo;
        /// <summary>
        /// Set to true whenever a section-module mode is cycled or new firmware is loaded. It is
        /// only ever set to true here.
        /// </summary>
        public bool ResuSyncroMod;
        /// <summary>
        /// The two license flags come from ReventaUpdate. They gate the mode cycles of keys 10, 16
        /// and 18 and the module-sync path.
        /// </summary>
        private bool LicenseMapSections;
        private bool LicenseMapFlow;
        /// <summary>
        /// Chooses which settings layout GetArrayOfStruct marshals. It is also passed to
        /// SyncroModuleConf.SectConfModuleUpdate.
        /// </summary>
        private bool firmwarenew;
        /// <summary>
        /// Supplied by the owner through the constructor. It is shown again with ShowDialog on
        /// every module sync.
        /// </summary>
        private _SectConfModuleJr.SectConfModuleJr SyncroModuleConf;

        /// <summary>
        /// Only builds the controls and centres the form. Settings, texts and page selection wait
        /// for ReventaUpdate. For example, a 1024-pixel-wide screen and an 800-pixel-wide form give
        /// X = (1024 − 800) / 2 = 112.
        /// </summary>
        public Reventa(_SectConfModuleJr.SectConfModuleJr sectConfModule1)
        {
            InitializeComponent();
            //Ubica la pantalla al centro de la pantalla del equipo
            this.Location = new Point((Screen.PrimaryScreen.Bounds.Width - this.Width) / 2, (Screen.PrimaryScreen.Bounds.Height - this.Height) / 2);
            mensajes = new Mensaje();
            SyncroModuleConf = sectConfModule1;
        }

        /// <summary>
        /// Allows the form to clean up any resources it is using.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer support - Do not modify the content of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Reventa));
            this.panel1 = new System.Windows.Forms.Panel();
            this.teclaConfIbTdLight11 = new _TeclaConfIbTdLight.TeclaConfIbTdLight();
            this.teclaConfIbTdLight9 = new _TeclaConfIbTdLight.TeclaConfIbTdLight();
            this.teclaConfIbTdLight8 = new _TeclaConfIbTdLight.TeclaConfIbTdLight();
            this.teclaConfIbTdLight6 = new _TeclaConfIbTdLight.TeclaConfIbTdLight();
            this.teclaConfIbTdLight7 = new _TeclaConfIbTdLight.TeclaConfIbTdLight();
            this.teclaConfIbTdLight5 = new _TeclaConfIbTdLight.TeclaConfIbTdLight();
            this.teclaConfIbTdLight10 = new _TeclaConfIbTdLight.TeclaConfIbTdLight();
            this.teclaConfIbTdLight4 = new _TeclaConfIbTdLight.TeclaConfIbTdLight();
            this.teclaConfIbTdLight1 = new _TeclaConfIbTdLight.TeclaConfIbTdLight();
            this.teclaConfIbTdLight3 = new _TeclaConfIbTdLight.TeclaConfIbTdLight();
            this.teclaConfIbTdLight2 = new _TeclaConfIbTdLight.TeclaConfIbTdLight();
            this.teclaConfIbTdLight12 = new _TeclaConfIbTdLight.TeclaConfIbTdLight();
            this.teclaFPSimple2 = new _TeclaFPSimple.TeclaFPSimple();
            this.teclaFPSimple1 = new _TeclaFPSimple.TeclaFPSimple();
            this.teclaConfIbTdLight13 = new _TeclaConfIbTdLight.TeclaConfIbTdLight();
            this.teclaConfIbTdLight14 = new _TeclaConfIbTdLight.TeclaConfIbTdLight();
            this.teclaConfIbTdLight15 = new _TeclaConfIbTdLight.TeclaConfIbTdLight();
            this.teclaConfIbTdLight16 = new _TeclaConfIbTdLight.TeclaConfIbTdLight();
            this.teclaConfIbTdLight17 = new _TeclaConfIbTdLight.TeclaConfIbTdLight();
            this.teclaConfIbTdLight18 = new _TeclaConfIbTdLight.TeclaConfIbTdLight();
            this.teclaConfIbTdLight19 = new _TeclaConfIbTdLight.TeclaConfIbTdLight();
            this.panel2 = new System.Windows.Forms.Panel();
            this.teclaConfIbTdLight30 = new _TeclaConfIbTdLight.TeclaConfIbTdLight();
            this.teclaConfIbTdLight24 = new _TeclaConfIbTdLight.TeclaConfIbTdLight();
            this.teclaConfIbTdLight25 = new _TeclaConfIbTdLight.TeclaConfIbTdLight();
            this.teclaConfIbTdLight21 = new _TeclaConfIbTdLight.TeclaConfIbTdLight();
            this.teclaConfIbTdLight20 = new _TeclaConfIbTdLight.TeclaConfIbTdLight();
            this.teclaConfIbTdLight22 = new _TeclaConfIbTdLight.TeclaConfIbTdLight();
            this.teclaConfIbTdLight32 = new _TeclaConfIbTdLight.TeclaConfIbTdLight();
            this.teclaConfIbTdLight33 = new _TeclaConfIbTdLight.TeclaConfIbTdLight();
            this.teclaConfIbTdLight36 = new _TeclaConfIbTdLight.TeclaConfIbTdLight();
            this.panel3 = new System.Windows.Forms.Panel();
            this.teclaConfIbTdLight23 = new _TeclaConfIbTdLight.TeclaConfIbTdLight();
            this.teclaConfIbTdLight27 = new _TeclaConfIbTdLight.TeclaConfIbTdLight();
            this.teclaConfIbTdLight35 = new _TeclaConfIbTdLight.TeclaConfIbTdLight();
            this.teclaConfIbTdLight26 = new _TeclaConfIbTdLight.TeclaConfIbTdLight();
            this.teclaConfIbTdLight28 = new _TeclaConfIbTdLight.TeclaConfIbTdLight();
            this.teclaConfIbTdLight29 = new _TeclaConfIbTdLight.TeclaConfIbTdLight();
            this.teclaConfIbTdLight31 = new _TeclaConfIbTdLight.TeclaConfIbTdLight();
            this.teclaConfIbTdLight34 = new _TeclaConfIbTdLight.TeclaConfIbTdLight();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Navy;
            this.panel1.Controls.Add(this.teclaConfIbTdLight11);
            this.panel1.Controls.Add(this.teclaConfIbTdLight9);
            this.panel1.Controls.Add(this.teclaConfIbTdLight8);
            this.panel1.Controls.Add(this.teclaConfIbTdLight6);
            this.panel1.Controls.Add(this.teclaConfIbTdLight7);
            this.panel1.Controls.Add(this.teclaConfIbTdLight5);
            this.panel1.Controls.Add(this.teclaConfIbTdLight10);
            this.panel1.Controls.Add(this.teclaConfIbTdLight4);
            this.panel1.Controls.Add(this.teclaConfIbTdLight1);
            this.panel1.Controls.Add(this.teclaConfIbTdLight3);
            this.panel1.Controls.Add(this.teclaConfIbTdLight2);
            this.panel1.Controls.Add(this.teclaConfIbTdLight12);
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(800, 370);
            // 
            // teclaConfIbTdLight11
            // 
            this.teclaConfIbTdLight11.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.teclaConfIbTdLight11.Dato = "";
            this.teclaConfIbTdLight11.DatoColor = System.Drawing.Color.Black;
            this.teclaConfIbTdLight11.DatoFont = new System.Drawing.Font("Arial", 28F, System.Drawing.FontStyle.Bold);
            this.teclaConfIbTdLight11.DatoY = 55;
            this.teclaConfIbTdLight11.ImageBack0 = ((System.Drawing.Image)(resources.GetObject("teclaConfIbTdLight11.ImageBack0")));
            this.teclaConfIbTdLight11.Location = new System.Drawing.Point(599, 5);
            this.teclaConfIbTdLight11.MargenDatoUnit = 2;
            this.teclaConfIbTdLight11.ModeEdit = false;
            this.teclaConfIbTdLight11.Name = "teclaConfIbTdLight11";
            this.teclaConfIbTdLight11.Size = new System.Drawing.Size(190, 116);
            this.teclaConfIbTdLight11.TabIndex = 154;
            this.teclaConfIbTdLight11.Title0Color = System.Drawing.Color.White;
            this.teclaConfIbTdLight11.Title0Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.teclaConfIbTdLight11.Title0Num = 801;
            this.teclaConfIbTdLight11.Title0Text = "VIRTUAL LATITUDE";
            this.teclaConfIbTdLight11.Title0Y = 5;
            this.teclaConfIbTdLight11.Title1Color = System.Drawing.Color.White;
            this.teclaConfIbTdLight11.Title1Enabled = true;
            this.teclaConfIbTdLight11.Title1Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.teclaConfIbTdLight11.Title1Num = 78;
            this.teclaConfIbTdLight11.Title1Text = "ONLY MANUAL";
            this.teclaConfIbTdLight11.Title1Y = 25;
            this.teclaConfIbTdLight11.UnitColor = System.Drawing.Color.Black;
            this.teclaConfIbTdLight11.UnitFont = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold);
            this.teclaConfIbTdLight11.UnitNum = -1;
            this.teclaConfIbTdLight11.UnitText = "";
            this.teclaConfIbTdLight11.UnitY = 72;
            this.teclaConfIbTdLight11.Click += new System.EventHandler(this.teclaConfIbTdLight11_Click);
            // 
            // teclaConfIbTdLight9
            // 
            this.teclaConfIbTdLight9.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.teclaConfIbTdLight9.Dato = "NO";
            this.teclaConfIbTdLight9.DatoColor = System.Drawing.Color.Black;
            this.teclaConfIbTdLight9.DatoFont = new System.Drawing.Font("Arial", 28F, System.Drawing.FontStyle.Bold);
            this.teclaConfIbTdLight9.DatoY = 55;
            this.teclaConfIbTdLight9.ImageBack0 = ((System.Drawing.Image)(resources.GetObject("teclaConfIbTdLight9.ImageBack0")));
            this.teclaConfIbTdLight9.Location = new System.Drawing.Point(403, 4);
            this.teclaConfIbTdLight9.MargenDatoUnit = 10;
            this.teclaConfIbTdLight9.ModeEdit = false;
            this.teclaConfIbTdLight9.Name = "teclaConfIbTdLight9";
            this.teclaConfIbTdLight9.Size = new System.Drawing.Size(190, 116);
            this.teclaConfIbTdLight9.TabIndex = 152;
            this.teclaConfIbTdLight9.Title0Color = System.Drawing.Color.White;
            this.teclaConfIbTdLight9.Title0Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.teclaConfIbTdLight9.Title0Num = -1;
            this.teclaConfIbTdLight9.Title0Text = "BAD";
            this.teclaConfIbTdLight9.Title0Y = 5;
            this.teclaConfIbTdLight9.Title1Color = System.Drawing.Color.White;
            this.teclaConfIbTdLight9.Title1Enabled = true;
            this.teclaConfIbTdLight9.Title1Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.teclaConfIbTdLight9.Title1Num = -1;
            this.teclaConfIbTdLight9.Title1Text = "RESOLUTION";
            this.teclaConfIbTdLight9.Title1Y = 25;
            this.teclaConfIbTdLight9.UnitColor = System.Drawing.Color.Black;
            this.teclaConfIbTdLight9.UnitFont = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold);
            this.teclaConfIbTdLight9.UnitNum = -1;
            this.teclaConfIbTdLight9.UnitText = "";
            this.teclaConfIbTdLight9.UnitY = -1;
            this.teclaConfIbTdLight9.Click += new System.EventHandler(this.teclaConfIbTdLight9_Click);
            this.teclaConfIbTdLight9.MouseDown += new System.Windows.Forms.MouseEventHandler(this.teclaConfIbTdLight9_MouseDown);
            // 
            // teclaConfIbTdLight8
            // 
            this.teclaConfIbTdLight8.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.teclaConfIbTdLight8.Dato = "NO";
            this.teclaConfIbTdLight8.DatoColor = System.Drawing.Color.Black;
            this.teclaConfIbTdLight8.DatoFont = new System.Drawing.Font("Arial", 28F, System.Drawing.FontStyle.Bold);
            this.teclaConfIbTdLight8.DatoY = 55;
            this.teclaConfIbTdLight8.ImageBack0 = ((System.Drawing.Image)(resources.GetObject("teclaConfIbTdLight8.ImageBack0")));
            this.teclaConfIbTdLight8.Location = new System.Drawing.Point(403, 249);
            this.teclaConfIbTdLight8.MargenDatoUnit = 5;
            this.teclaConfIbTdLight8.ModeEdit = false;
            this.teclaConfIbTdLight8.Name = "teclaConfIbTdLight8";
            this.teclaConfIbTdLight8.Size = new System.Drawing.Size(190, 116);
            this.teclaConfIbTdLight8.TabIndex = 58;
            this.teclaConfIbTdLight8.Title0Color = System.Drawing.Color.White;
            this.teclaConfIbTdLight8.Title0Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.teclaConfIbTdLight8.Title0Num = 70;
            this.teclaConfIbTdLight8.Title0Text = "CONTROL VALVE";
            this.teclaConfIbTdLight8.Title0Y = 5;
            this.teclaConfIbTdLight8.Title1Color = System.Drawing.Color.White;
            this.teclaConfIbTdLight8.Title1Enabled = true;
            this.teclaConfIbTdLight8.Title1Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.teclaConfIbTdLight8.Title1Num = 348;
            this.teclaConfIbTdLight8.Title1Text = "AUTO/MANUAL";
            this.teclaConfIbTdLight8.Title1Y = 25;
            this.teclaConfIbTdLight8.UnitColor = System.Drawing.Color.Black;
            this.teclaConfIbTdLight8.UnitFont = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold);
            this.teclaConfIbTdLight8.UnitNum = -1;
            this.teclaConfIbTdLight8.UnitText = "38/59";
            this.teclaConfIbTdLight8.UnitY = 72;
            this.teclaConfIbTdLight8.Click += new System.EventHandler(this.teclaConfIbTdLight8_Click);
            // 
            // teclaConfIbTdLight6
            // 
            this.teclaConfIbTdLight6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.teclaConfIbTdLight6.Dato = "";
            this.teclaConfIbTdLight6.DatoColor = System.Drawing.Color.Black;
            this.teclaConfIbTdLight6.DatoFont = new System.Drawing.Font("Arial", 28F, System.Drawing.FontStyle.Bold);
            this.teclaConfIbTdLight6.DatoY = 55;
            this.teclaConfIbTdLight6.ImageBack0 = ((System.Drawing.Image)(resources.GetObject("teclaConfIbTdLight6.ImageBack0")));
            this.teclaConfIbTdLight6.Location = new System.Drawing.Point(9, 127);
            this.teclaConfIbTdLight6.MargenDatoUnit = 1;
            this.teclaConfIbTdLight6.ModeEdit = false;
            this.teclaConfIbTdLight6.Name = "teclaConfIbTdLight6";
            this.teclaConfIbTdLight6.Size = new System.Drawing.Size(190, 116);
            this.teclaConfIbTdLight6.TabIndex = 43;
            this.teclaConfIbTdLight6.Title0Color = System.Drawing.Color.White;
            this.teclaConfIbTdLight6.Title0Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.teclaConfIbTdLight6.Title0Num = 105;
            this.teclaConfIbTdLight6.Title0Text = "SECTIONS";
            this.teclaConfIbTdLight6.Title0Y = 5;
            this.teclaConfIbTdLight6.Title1Color = System.Drawing.Color.White;
            this.teclaConfIbTdLight6.Title1Enabled = true;
            this.teclaConfIbTdLight6.Title1Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.teclaConfIbTdLight6.Title1Num = 106;
            this.teclaConfIbTdLight6.Title1Text = "WORK MODE";
            this.teclaConfIbTdLight6.Title1Y = 25;
            this.teclaConfIbTdLight6.UnitColor = System.Drawing.Color.Black;
            this.teclaConfIbTdLight6.UnitFont = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.teclaConfIbTdLight6.UnitNum = -1;
            this.teclaConfIbTdLight6.UnitText = "";
            this.teclaConfIbTdLight6.UnitY = 72;
            this.teclaConfIbTdLight6.Click += new System.EventHandler(this.teclaConfIbTdLight6_Click);
            // 
            // teclaConfIbTdLight7
            // 
            this.teclaConfIbTdLight7.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.teclaConfIbTdLight7.Dato = "38/59";
            this.teclaConfIbTdLight7.DatoColor = System.Drawing.Color.Black;
            this.teclaConfIbTdLight7.DatoFont = new System.Drawing.Font("Arial", 28F, System.Drawing.FontStyle.Bold);
            this.teclaConfIbTdLight7.DatoY = 55;
            this.teclaConfIbTdLight7.ImageBack0 = ((System.Drawing.Image)(resources.GetObject("teclaConfIbTdLight7.ImageBack0")));
            this.teclaConfIbTdLight7.Location = new System.Drawing.Point(206, 249);
            this.teclaConfIbTdLight7.MargenDatoUnit = 5;
            this.teclaConfIbTdLight7.ModeEdit = false;
            this.teclaConfIbTdLight7.Name = "teclaConfIbTdLight7";
            this.teclaConfIbTdLight7.Size = new System.Drawing.Size(190, 116);
            this.teclaConfIbTdLight7.TabIndex = 57;
            this.teclaConfIbTdLight7.Title0Color = System.Drawing.Color.White;
            this.teclaConfIbTdLight7.Title0Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.teclaConfIbTdLight7.Title0Num = 70;
            this.teclaConfIbTdLight7.Title0Text = "CONTROL VALVE";
            this.teclaConfIbTdLight7.Title0Y = 5;
            this.teclaConfIbTdLight7.Title1Color = System.Drawing.Color.White;
            this.teclaConfIbTdLight7.Title1Enabled = true;
            this.teclaConfIbTdLight7.Title1Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.teclaConfIbTdLight7.Title1Num = 347;
            this.teclaConfIbTdLight7.Title1Text = "TIMERS(S)";
            this.teclaConfIbTdLight7.Title1Y = 25;
            this.teclaConfIbTdLight7.UnitColor = System.Drawing.Color.Black;
            this.teclaConfIbTdLight7.UnitFont = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold);
            this.teclaConfIbTdLight7.UnitNum = -1;
            this.teclaConfIbTdLight7.UnitText = "38/59";
            this.teclaConfIbTdLight7.UnitY = 72;
            this.teclaConfIbTdLight7.Click += new System.EventHandler(this.teclaConfIbTdLight7_Click);
            // 
            // teclaConfIbTdLight5
            // 
            this.teclaConfIbTdLight5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.teclaConfIbTdLight5.Dato = "";
            this.teclaConfIbTdLight5.DatoColor = System.Drawing.Color.Black;
            this.teclaConfIbTdLight5.DatoFont = new System.Drawing.Font("Arial", 28F, System.Drawing.FontStyle.Bold);
            this.teclaConfIbTdLight5.DatoY = 55;
            this.teclaConfIbTdLight5.ImageBack0 = ((System.Drawing.Image)(resources.GetObject("teclaConfIbTdLight5.ImageBack0")));
            this.teclaConfIbTdLight5.Location = new System.Drawing.Point(403, 127);
            this.teclaConfIbTdLight5.MargenDatoUnit = 1;
            this.teclaConfIbTdLight5.ModeEdit = false;
            this.teclaConfIbTdLight5.Name = "teclaConfIbTdLight5";
            this.teclaConfIbTdLight5.Size = new System.Drawing.Size(190, 116);
            this.teclaConfIbTdLight5.TabIndex = 44;
            this.teclaConfIbTdLight5.Title0Color = System.Drawing.Color.White;
            this.teclaConfIbTdLight5.Title0Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.teclaConfIbTdLight5.Title0Num = 103;
            this.teclaConfIbTdLight5.Title0Text = "SPEED(KM/H)";
            this.teclaConfIbTdLight5.Title0Y = 5;
            this.teclaConfIbTdLight5.Title1Color = System.Drawing.Color.White;
            this.teclaConfIbTdLight5.Title1Enabled = true;
            this.teclaConfIbTdLight5.Title1Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.teclaConfIbTdLight5.Title1Num = 104;
            this.teclaConfIbTdLight5.Title1Text = "FILTER(KM/H)";
            this.teclaConfIbTdLight5.Title1Y = 25;
            this.teclaConfIbTdLight5.UnitColor = System.Drawing.Color.Black;
            this.teclaConfIbTdLight5.UnitFont = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.teclaConfIbTdLight5.UnitNum = -1;
            this.teclaConfIbTdLight5.UnitText = "";
            this.teclaConfIbTdLight5.UnitY = 72;
            this.teclaConfIbTdLight5.Click += new System.EventHandler(this.teclaConfIbTdLight5_Click);
            // 
            // teclaConfIbTdLight10
            // 
            this.teclaConfIbTdLight10.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.teclaConfIbTdLight10.Dato = "";
            this.teclaConfIbTdLight10.DatoColor = System.Drawing.Color.Black;
            this.teclaConfIbTdLight10.DatoFont = new System.Drawing.Font("Arial", 28F, System.Drawing.FontStyle.Bold);
            this.teclaConfIbTdLight10.DatoY = 55;
            this.teclaConfIbTdLight10.ImageBack0 = ((System.Drawing.Image)(resources.GetObject("teclaConfIbTdLight10.ImageBack0")));
            this.teclaConfIbTdLight10.Location = new System.Drawing.Point(600, 249);
            this.teclaConfIbTdLight10.MargenDatoUnit = 1;
            this.teclaConfIbTdLight10.ModeEdit = false;
            this.teclaConfIbTdLight10.Name = "teclaConfIbTdLight10";
            this.teclaConfIbTdLight10.Size = new System.Drawing.Size(190, 116);
            this.teclaConfIbTdLight10.TabIndex = 56;
            this.teclaConfIbTdLight10.Title0Color = System.Drawing.Color.White;
            this.teclaConfIbTdLight10.Title0Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.teclaConfIbTdLight10.Title0Num = 155;
            this.teclaConfIbTdLight10.Title0Text = "STATUS";
            this.teclaConfIbTdLight10.Title0Y = 5;
            this.teclaConfIbTdLight10.Title1Color = System.Drawing.Color.White;
            this.teclaConfIbTdLight10.Title1Enabled = true;
            this.teclaConfIbTdLight10.Title1Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.teclaConfIbTdLight10.Title1Num = 289;
            this.teclaConfIbTdLight10.Title1Text = "LIGHT BAR";
            this.teclaConfIbTdLight10.Title1Y = 25;
            this.teclaConfIbTdLight10.UnitColor = System.Drawing.Color.Black;
            this.teclaConfIbTdLight10.UnitFont = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.teclaConfIbTdLight10.UnitNum = -1;
            this.teclaConfIbTdLight10.UnitText = "";
            this.teclaConfIbTdLight10.UnitY = 72;
            this.teclaConfIbTdLight10.Click += new System.EventHandler(this.teclaConfIbTdLight10_Click);
            this.teclaConfIbTdLight10.MouseDown += new System.Windows.Forms.MouseEventHandler(this.teclaConfIbTdLight10_MouseDown);
            // 
            // teclaConfIbTdLight4
            // 
            this.teclaConfIbTdLight4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.teclaConfIbTdLight4.Dato = "";
            this.teclaConfIbTdLight4.DatoColor = System.Drawing.Color.Black;
            this.teclaConfIbTdLight4.DatoFont = new System.Drawing.Font("Arial", 28F, System.Drawing.FontStyle.Bold);
            this.teclaConfIbTdLight4.DatoY = 55;
            this.teclaConfIbTdLight4.ImageBack0 = ((System.Drawing.Image)(resources.GetObject("teclaConfIbTdLight4.ImageBack0")));
            this.teclaConfIbTdLight4.Location = new System.Drawing.Point(206, 127);
            this.teclaConfIbTdLight4.MargenDatoUnit = 1;
            this.teclaConfIbTdLight4.ModeEdit = false;
            this.teclaConfIbTdLight4.Name = "teclaConfIbTdLight4";
            this.teclaConfIbTdLight4.Size = new System.Drawing.Size(190, 116);
            this.teclaConfIbTdLight4.TabIndex = 45;
            this.teclaConfIbTdLight4.Title0Color = System.Drawing.Color.White;
            this.teclaConfIbTdLight4.Title0Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.teclaConfIbTdLight4.Title0Num = 107;
            this.teclaConfIbTdLight4.Title0Text = "CORRECTION";
            this.teclaConfIbTdLight4.Title0Y = 5;
            this.teclaConfIbTdLight4.Title1Color = System.Drawing.Color.White;
            this.teclaConfIbTdLight4.Title1Enabled = true;
            this.teclaConfIbTdLight4.Title1Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.teclaConfIbTdLight4.Title1Num = 108;
            this.teclaConfIbTdLight4.Title1Text = "OFF/ON (S)";
            this.teclaConfIbTdLight4.Title1Y = 25;
            this.teclaConfIbTdLight4.UnitColor = System.Drawing.Color.Black;
            this.teclaConfIbTdLight4.UnitFont = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.teclaConfIbTdLight4.UnitNum = -1;
            this.teclaConfIbTdLight4.UnitText = "";
            this.teclaConfIbTdLight4.UnitY = 72;
            this.teclaConfIbTdLight4.Click += new System.EventHandler(this.teclaConfIbTdLight4_Click);
            // 
            // teclaConfIbTdLight1
            // 
            this.teclaConfIbTdLight1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.teclaConfIbTdLight1.Dato = "";
            this.teclaConfIbTdLight1.DatoColor = System.Drawing.Color.Black;
            this.teclaConfIbTdLight1.DatoFont = new System.Drawing.Font("Arial", 28F, System.Drawing.FontStyle.Bold);
            this.teclaConfIbTdLight1.DatoY = 55;
            this.teclaConfIbTdLight1.ImageBack0 = ((System.Drawing.Image)(resources.GetObject("teclaConfIbTdLight1.ImageBack0")));
            this.teclaConfIbTdLight1.Location = new System.Drawing.Point(9, 249);
            this.teclaConfIbTdLight1.MargenDatoUnit = 1;
            this.teclaConfIbTdLight1.ModeEdit = false;
            this.teclaConfIbTdLight1.Name = "teclaConfIbTdLight1";
            this.teclaConfIbTdLight1.Size = new System.Drawing.Size(190, 116);
            this.teclaConfIbTdLight1.TabIndex = 55;
            this.teclaConfIbTdLight1.Title0Color = System.Drawing.Color.White;
            this.teclaConfIbTdLight1.Title0Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.teclaConfIbTdLight1.Title0Num = 155;
            this.teclaConfIbTdLight1.Title0Text = "STATUS";
            this.teclaConfIbTdLight1.Title0Y = 5;
            this.teclaConfIbTdLight1.Title1Color = System.Drawing.Color.White;
            this.teclaConfIbTdLight1.Title1Enabled = true;
            this.teclaConfIbTdLight1.Title1Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.teclaConfIbTdLight1.Title1Num = 88;
            this.teclaConfIbTdLight1.Title1Text = "ENABLE";
            this.teclaConfIbTdLight1.Title1Y = 25;
            this.teclaConfIbTdLight1.UnitColor = System.Drawing.Color.Black;
            this.teclaConfIbTdLight1.UnitFont = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.teclaConfIbTdLight1.UnitNum = -1;
            this.teclaConfIbTdLight1.UnitText = "";
            this.teclaConfIbTdLight1.UnitY = 72;
            this.teclaConfIbTdLight1.Click += new System.EventHandler(this.teclaConfIbTdLight1_Click);
            // 
            // teclaConfIbTdLight3
            // 
            this.teclaConfIbTdLight3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.teclaConfIbTdLight3.Dato = "";
            this.teclaConfIbTdLight3.DatoColor = System.Drawing.Color.Black;
            this.teclaConfIbTdLight3.DatoFont = new System.Drawing.Font("Arial", 28F, System.Drawing.FontStyle.Bold);
            this.teclaConfIbTdLight3.DatoY = 55;
            this.teclaConfIbTdLight3.ImageBack0 = ((System.Drawing.Image)(resources.GetObject("teclaConfIbTdLight3.ImageBack0")));
            this.teclaConfIbTdLight3.Location = new System.Drawing.Point(600, 127);
            this.teclaConfIbTdLight3.MargenDatoUnit = 1;
            this.teclaConfIbTdLight3.ModeEdit = false;
            this.teclaConfIbTdLight3.Name = "teclaConfIbTdLight3";
            this.teclaConfIbTdLight3.Size = new System.Drawing.Size(190, 116);
            this.teclaConfIbTdLight3.TabIndex = 54;
            this.teclaConfIbTdLight3.Title0Color = System.Drawing.Color.White;
            this.teclaConfIbTdLight3.Title0Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.teclaConfIbTdLight3.Title0Num = 203;
            this.teclaConfIbTdLight3.Title0Text = "ANTENNA";
            this.teclaConfIbTdLight3.Title0Y = 5;
            this.teclaConfIbTdLight3.Title1Color = System.Drawing.Color.White;
            this.teclaConfIbTdLight3.Title1Enabled = true;
            this.teclaConfIbTdLight3.Title1Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.teclaConfIbTdLight3.Title1Num = 80;
            this.teclaConfIbTdLight3.Title1Text = "COM. PORT";
            this.teclaConfIbTdLight3.Title1Y = 25;
            this.teclaConfIbTdLight3.UnitColor = System.Drawing.Color.Black;
            this.teclaConfIbTdLight3.UnitFont = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.teclaConfIbTdLight3.UnitNum = -1;
            this.teclaConfIbTdLight3.UnitText = "";
            this.teclaConfIbTdLight3.UnitY = 72;
            this.teclaConfIbTdLight3.Click += new System.EventHandler(this.teclaConfIbTdLight3_Click);
            // 
            // teclaConfIbTdLight2
            // 
            this.teclaConfIbTdLight2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.teclaConfIbTdLight2.Dato = "MODULE";
            this.teclaConfIbTdLight2.DatoColor = System.Drawing.Color.Black;
            this.teclaConfIbTdLight2.DatoFont = new System.Drawing.Font("Arial", 28F, System.Drawing.FontStyle.Bold);
            this.teclaConfIbTdLight2.DatoY = 55;
            this.teclaConfIbTdLight2.ImageBack0 = ((System.Drawing.Image)(resources.GetObject("teclaConfIbTdLight2.ImageBack0")));
            this.teclaConfIbTdLight2.Location = new System.Drawing.Point(206, 5);
            this.teclaConfIbTdLight2.MargenDatoUnit = 1;
            this.teclaConfIbTdLight2.ModeEdit = false;
            this.teclaConfIbTdLight2.Name = "teclaConfIbTdLight2";
            this.teclaConfIbTdLight2.Size = new System.Drawing.Size(190, 116);
            this.teclaConfIbTdLight2.TabIndex = 51;
            this.teclaConfIbTdLight2.Title0Color = System.Drawing.Color.White;
            this.teclaConfIbTdLight2.Title0Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.teclaConfIbTdLight2.Title0Num = 89;
            this.teclaConfIbTdLight2.Title0Text = "MODULE SECT.";
            this.teclaConfIbTdLight2.Title0Y = 5;
            this.teclaConfIbTdLight2.Title1Color = System.Drawing.Color.White;
            this.teclaConfIbTdLight2.Title1Enabled = true;
            this.teclaConfIbTdLight2.Title1Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.teclaConfIbTdLight2.Title1Num = 90;
            this.teclaConfIbTdLight2.Title1Text = "ONLY REGISTER";
            this.teclaConfIbTdLight2.Title1Y = 25;
            this.teclaConfIbTdLight2.UnitColor = System.Drawing.Color.Black;
            this.teclaConfIbTdLight2.UnitFont = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold);
            this.teclaConfIbTdLight2.UnitNum = 111;
            this.teclaConfIbTdLight2.UnitText = "ºC MAX";
            this.teclaConfIbTdLight2.UnitY = 72;
            this.teclaConfIbTdLight2.Click += new System.EventHandler(this.teclaConfIbTdLight2_Click);
            // 
            // teclaConfIbTdLight12
            // 
            this.teclaConfIbTdLight12.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.teclaConfIbTdLight12.Dato = "";
            this.teclaConfIbTdLight12.DatoColor = System.Drawing.Color.Black;
            this.teclaConfIbTdLight12.DatoFont = new System.Drawing.Font("Arial", 28F, System.Drawing.FontStyle.Bold);
            this.teclaConfIbTdLight12.DatoY = 55;
            this.teclaConfIbTdLight12.ImageBack0 = ((System.Drawing.Image)(resources.GetObject("teclaConfIbTdLight12.ImageBack0")));
            this.teclaConfIbTdLight12.Location = new System.Drawing.Point(9, 5);
            this.teclaConfIbTdLight12.MargenDatoUnit = 1;
            this.teclaConfIbTdLight12.ModeEdit = false;
            this.teclaConfIbTdLight12.Name = "teclaConfIbTdLight12";
            this.teclaConfIbTdLight12.Size = new System.Drawing.Size(190, 116);
            this.teclaConfIbTdLight12.TabIndex = 42;
            this.teclaConfIbTdLight12.Title0Color = System.Drawing.Color.White;
            this.teclaConfIbTdLight12.Title0Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.teclaConfIbTdLight12.Title0Num = 87;
            this.teclaConfIbTdLight12.Title0Text = "CHECKSUM";
            this.teclaConfIbTdLight12.Title0Y = 5;
            this.teclaConfIbTdLight12.Title1Color = System.Drawing.Color.White;
            this.teclaConfIbTdLight12.Title1Enabled = true;
            this.teclaConfIbTdLight12.Title1Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.teclaConfIbTdLight12.Title1Num = 88;
            this.teclaConfIbTdLight12.Title1Text = "ENABLE";
            this.teclaConfIbTdLight12.Title1Y = 25;
            this.teclaConfIbTdLight12.UnitColor = System.Drawing.Color.Black;
            this.teclaConfIbTdLight12.UnitFont = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.teclaConfIbTdLight12.UnitNum = -1;
            this.teclaConfIbTdLight12.UnitText = "";
            this.teclaConfIbTdLight12.UnitY = 72;
            this.teclaConfIbTdLight12.Click += new System.EventHandler(this.teclaConfIbTdLight12_Click);
            // 
            // teclaFPSimple2
            // 
            this.teclaFPSimple2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.teclaFPSimple2.ImageBack0 = ((System.Drawing.Image)(resources.GetObject("teclaFPSimple2.ImageBack0")));
            this.teclaFPSimple2.ImageBack1 = ((System.Drawing.Image)(resources.GetObject("teclaFPSimple2.ImageBack1")));
            this.teclaFPSimple2.Location = new System.Drawing.Point(722, 379);
            this.teclaFPSimple2.Name = "teclaFPSimple2";
            this.teclaFPSimple2.Size = new System.Drawing.Size(70, 70);
            this.teclaFPSimple2.TabIndex = 141;
            this.teclaFPSimple2.Click += new System.EventHandler(this.teclaFPSimple2_Click);
            // 
            // teclaFPSimple1
            // 
            this.teclaFPSimple1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.teclaFPSimple1.ImageBack0 = ((System.Drawing.Image)(resources.GetObject("teclaFPSimple1.ImageBack0")));
            this.teclaFPSimple1.ImageBack1 = ((System.Drawing.Image)(resources.GetObject("teclaFPSimple1.ImageBack1")));
            this.teclaFPSimple1.Location = new System.Drawing.Point(5, 379);
            this.teclaFPSimple1.Name = "teclaFPSimple1";
            this.teclaFPSimple1.Size = new System.Drawing.Size(70, 70);
            this.teclaFPSimple1.TabIndex = 36;
            this.teclaFPSimple1.Click += new System.EventHandler(this.teclaFPSimple1_Click);
            // 
            // teclaConfIbTdLight13
            // 
            this.teclaConfIbTdLight13.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.teclaConfIbTdLight13.Dato = "";
            this.teclaConfIbTdLight13.DatoColor = System.Drawing.Color.Black;
            this.teclaConfIbTdLight13.DatoFont = new System.Drawing.Font("Arial", 28F, System.Drawing.FontStyle.Bold);
            this.teclaConfIbTdLight13.DatoY = 55;
            this.teclaConfIbTdLight13.ImageBack0 = ((System.Drawing.Image)(resources.GetObject("teclaConfIbTdLight13.ImageBack0")));
            this.teclaConfIbTdLight13.Location = new System.Drawing.Point(8, 4);
            this.teclaConfIbTdLight13.MargenDatoUnit = 2;
            this.teclaConfIbTdLight13.ModeEdit = false;
            this.teclaConfIbTdLight13.Name = "teclaConfIbTdLight13";
            this.teclaConfIbTdLight13.Size = new System.Drawing.Size(190, 116);
            this.teclaConfIbTdLight13.TabIndex = 136;
            this.teclaConfIbTdLight13.Title0Color = System.Drawing.Color.White;
            this.teclaConfIbTdLight13.Title0Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.teclaConfIbTdLight13.Title0Num = 155;
            this.teclaConfIbTdLight13.Title0Text = "STATUS";
            this.teclaConfIbTdLight13.Title0Y = 5;
            this.teclaConfIbTdLight13.Title1Color = System.Drawing.Color.White;
            this.teclaConfIbTdLight13.Title1Enabled = true;
            this.teclaConfIbTdLight13.Title1Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.teclaConfIbTdLight13.Title1Num = 48;
            this.teclaConfIbTdLight13.Title1Text = "MODE WORK";
            this.teclaConfIbTdLight13.Title1Y = 25;
            this.teclaConfIbTdLight13.UnitColor = System.Drawing.Color.Black;
            this.teclaConfIbTdLight13.UnitFont = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold);
            this.teclaConfIbTdLight13.UnitNum = -1;
            this.teclaConfIbTdLight13.UnitText = "";
            this.teclaConfIbTdLight13.UnitY = 72;
            this.teclaConfIbTdLight13.Click += new System.EventHandler(this.teclaConfIbTdLight13_Click);
            // 
            // teclaConfIbTdLight14
            // 
            this.teclaConfIbTdLight14.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.teclaConfIbTdLight14.Dato = "";
            this.teclaConfIbTdLight14.DatoColor = System.Drawing.Color.Black;
            this.teclaConfIbTdLight14.DatoFont = new System.Drawing.Font("Arial", 28F, System.Drawing.FontStyle.Bold);
            this.teclaConfIbTdLight14.DatoY = 55;
            this.teclaConfIbTdLight14.ImageBack0 = ((System.Drawing.Image)(resources.GetObject("teclaConfIbTdLight14.ImageBack0")));
            this.teclaConfIbTdLight14.Location = new System.Drawing.Point(205, 4);
            this.teclaConfIbTdLight14.MargenDatoUnit = 2;
            this.teclaConfIbTdLight14.ModeEdit = false;
            this.teclaConfIbTdLight14.Name = "teclaConfIbTdLight14";
            this.teclaConfIbTdLight14.Size = new System.Drawing.Size(190, 116);
            this.teclaConfIbTdLight14.TabIndex = 137;
            this.teclaConfIbTdLight14.Title0Color = System.Drawing.Color.White;
            this.teclaConfIbTdLight14.Title0Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.teclaConfIbTdLight14.Title0Num = 155;
            this.teclaConfIbTdLight14.Title0Text = "STATUS";
            this.teclaConfIbTdLight14.Title0Y = 5;
            this.teclaConfIbTdLight14.Title1Color = System.Drawing.Color.White;
            this.teclaConfIbTdLight14.Title1Enabled = true;
            this.teclaConfIbTdLight14.Title1Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.teclaConfIbTdLight14.Title1Num = 204;
            this.teclaConfIbTdLight14.Title1Text = "RTK";
            this.teclaConfIbTdLight14.Title1Y = 25;
            this.teclaConfIbTdLight14.UnitColor = System.Drawing.Color.Black;
            this.teclaConfIbTdLight14.UnitFont = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold);
            this.teclaConfIbTdLight14.UnitNum = -1;
            this.teclaConfIbTdLight14.UnitText = "";
            this.teclaConfIbTdLight14.UnitY = 72;
            this.teclaConfIbTdLight14.Click += new System.EventHandler(this.teclaConfIbTdLight14_Click);
            // 
            // teclaConfIbTdLight15
            // 
            this.teclaConfIbTdLight15.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.teclaConfIbTdLight15.Dato = "UBLOX";
            this.teclaConfIbTdLight15.DatoColor = System.Drawing.Color.Black;
            this.teclaConfIbTdLight15.DatoFont = new System.Drawing.Font("Arial", 28F, System.Drawing.FontStyle.Bold);
            this.teclaConfIbTdLight15.DatoY = 55;
            this.teclaConfIbTdLight15.ImageBack0 = ((System.Drawing.Image)(resources.GetObject("teclaConfIbTdLight15.ImageBack0")));
            this.teclaConfIbTdLight15.Location = new System.Drawing.Point(10, 5);
            this.teclaConfIbTdLight15.MargenDatoUnit = 10;
            this.teclaConfIbTdLight15.ModeEdit = false;
            this.teclaConfIbTdLight15.Name = "teclaConfIbTdLight15";
            this.teclaConfIbTdLight15.Size = new System.Drawing.Size(190, 116);
            this.teclaConfIbTdLight15.TabIndex = 138;
            this.teclaConfIbTdLight15.Title0Color = System.Drawing.Color.White;
            this.teclaConfIbTdLight15.Title0Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.teclaConfIbTdLight15.Title0Num = -1;
            this.teclaConfIbTdLight15.Title0Text = "FOUND";
            this.teclaConfIbTdLight15.Title0Y = 5;
            this.teclaConfIbTdLight15.Title1Color = System.Drawing.Color.White;
            this.teclaConfIbTdLight15.Title1Enabled = true;
            this.teclaConfIbTdLight15.Title1Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.teclaConfIbTdLight15.Title1Num = -1;
            this.teclaConfIbTdLight15.Title1Text = "CONFIGURATION";
            this.teclaConfIbTdLight15.Title1Y = 25;
            this.teclaConfIbTdLight15.UnitColor = System.Drawing.Color.Black;
            this.teclaConfIbTdLight15.UnitFont = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold);
            this.teclaConfIbTdLight15.UnitNum = -1;
            this.teclaConfIbTdLight15.UnitText = "";
            this.teclaConfIbTdLight15.UnitY = -1;
            this.teclaConfIbTdLight15.Click += new System.EventHandler(this.teclaConfIbTdLight15_Click);
            // 
            // teclaConfIbTdLight16
            // 
            this.teclaConfIbTdLight16.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.teclaConfIbTdLight16.Dato = "";
            this.teclaConfIbTdLight16.DatoColor = System.Drawing.Color.Black;
            this.teclaConfIbTdLight16.DatoFont = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Bold);
            this.teclaConfIbTdLight16.DatoY = 65;
            this.teclaConfIbTdLight16.ImageBack0 = ((System.Drawing.Image)(resources.GetObject("teclaConfIbTdLight16.ImageBack0")));
            this.teclaConfIbTdLight16.Location = new System.Drawing.Point(8, 127);
            this.teclaConfIbTdLight16.MargenDatoUnit = 1;
            this.teclaConfIbTdLight16.ModeEdit = false;
            this.teclaConfIbTdLight16.Name = "teclaConfIbTdLight16";
            this.teclaConfIbTdLight16.Size = new System.Drawing.Size(190, 116);
            this.teclaConfIbTdLight16.TabIndex = 140;
            this.teclaConfIbTdLight16.Title0Color = System.Drawing.Color.White;
            this.teclaConfIbTdLight16.Title0Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.teclaConfIbTdLight16.Title0Num = 220;
            this.teclaConfIbTdLight16.Title0Text = "MODE";
            this.teclaConfIbTdLight16.Title0Y = 5;
            this.teclaConfIbTdLight16.Title1Color = System.Drawing.Color.White;
            this.teclaConfIbTdLight16.Title1Enabled = true;
            this.teclaConfIbTdLight16.Title1Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.teclaConfIbTdLight16.Title1Num = 351;
            this.teclaConfIbTdLight16.Title1Text = "LIGHTBAR";
            this.teclaConfIbTdLight16.Title1Y = 25;
            this.teclaConfIbTdLight16.UnitColor = System.Drawing.Color.Black;
            this.teclaConfIbTdLight16.UnitFont = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold);
            this.teclaConfIbTdLight16.UnitNum = -1;
            this.teclaConfIbTdLight16.UnitText = "";
            this.teclaConfIbTdLight16.UnitY = 72;
            this.teclaConfIbTdLight16.MouseDown += new System.Windows.Forms.MouseEventHandler(this.teclaConfIbTdLight16_MouseDown);
            // 
            // teclaConfIbTdLight17
            // 
            this.teclaConfIbTdLight17.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.teclaConfIbTdLight17.Dato = "";
            this.teclaConfIbTdLight17.DatoColor = System.Drawing.Color.Black;
            this.teclaConfIbTdLight17.DatoFont = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Bold);
            this.teclaConfIbTdLight17.DatoY = 65;
            this.teclaConfIbTdLight17.ImageBack0 = ((System.Drawing.Image)(resources.GetObject("teclaConfIbTdLight17.ImageBack0")));
            this.teclaConfIbTdLight17.Location = new System.Drawing.Point(402, 127);
            this.teclaConfIbTdLight17.MargenDatoUnit = 1;
            this.teclaConfIbTdLight17.ModeEdit = false;
            this.teclaConfIbTdLight17.Name = "teclaConfIbTdLight17";
            this.teclaConfIbTdLight17.Size = new System.Drawing.Size(190, 116);
            this.teclaConfIbTdLight17.TabIndex = 141;
            this.teclaConfIbTdLight17.Title0Color = System.Drawing.Color.White;
            this.teclaConfIbTdLight17.Title0Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.teclaConfIbTdLight17.Title0Num = 220;
            this.teclaConfIbTdLight17.Title0Text = "MODE";
            this.teclaConfIbTdLight17.Title0Y = 5;
            this.teclaConfIbTdLight17.Title1Color = System.Drawing.Color.White;
            this.teclaConfIbTdLight17.Title1Enabled = true;
            this.teclaConfIbTdLight17.Title1Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.teclaConfIbTdLight17.Title1Num = 352;
            this.teclaConfIbTdLight17.Title1Text = "TRANSMISS";
            this.teclaConfIbTdLight17.Title1Y = 25;
            this.teclaConfIbTdLight17.UnitColor = System.Drawing.Color.Black;
            this.teclaConfIbTdLight17.UnitFont = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold);
            this.teclaConfIbTdLight17.UnitNum = -1;
            this.teclaConfIbTdLight17.UnitText = "";
            this.teclaConfIbTdLight17.UnitY = 72;
            this.teclaConfIbTdLight17.MouseDown += new System.Windows.Forms.MouseEventHandler(this.teclaConfIbTdLight17_MouseDown);
            // 
            // teclaConfIbTdLight18
            // 
            this.teclaConfIbTdLight18.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.teclaConfIbTdLight18.Dato = "";
            this.teclaConfIbTdLight18.DatoColor = System.Drawing.Color.Black;
            this.teclaConfIbTdLight18.DatoFont = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Bold);
            this.teclaConfIbTdLight18.DatoY = 65;
            this.teclaConfIbTdLight18.ImageBack0 = ((System.Drawing.Image)(resources.GetObject("teclaConfIbTdLight18.ImageBack0")));
            this.teclaConfIbTdLight18.Location = new System.Drawing.Point(205, 127);
            this.teclaConfIbTdLight18.MargenDatoUnit = 1;
            this.teclaConfIbTdLight18.ModeEdit = false;
            this.teclaConfIbTdLight18.Name = "teclaConfIbTdLight18";
            this.teclaConfIbTdLight18.Size = new System.Drawing.Size(190, 116);
            this.teclaConfIbTdLight18.TabIndex = 142;
            this.teclaConfIbTdLight18.Title0Color = System.Drawing.Color.White;
            this.teclaConfIbTdLight18.Title0Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.teclaConfIbTdLight18.Title0Num = 220;
            this.teclaConfIbTdLight18.Title0Text = "MODE";
            this.teclaConfIbTdLight18.Title0Y = 5;
            this.teclaConfIbTdLight18.Title1Color = System.Drawing.Color.White;
            this.teclaConfIbTdLight18.Title1Enabled = true;
            this.teclaConfIbTdLight18.Title1Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.teclaConfIbTdLight18.Title1Num = 346;
            this.teclaConfIbTdLight18.Title1Text = "AUTO";
            this.teclaConfIbTdLight18.Title1Y = 25;
            this.teclaConfIbTdLight18.UnitColor = System.Drawing.Color.Black;
            this.teclaConfIbTdLight18.UnitFont = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold);
            this.teclaConfIbTdLight18.UnitNum = -1;
            this.teclaConfIbTdLight18.UnitText = "";
            this.teclaConfIbTdLight18.UnitY = 72;
            this.teclaConfIbTdLight18.MouseDown += new System.Windows.Forms.MouseEventHandler(this.teclaConfIbTdLight18_MouseDown);
            // 
            // teclaConfIbTdLight19
            // 
            this.teclaConfIbTdLight19.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.teclaConfIbTdLight19.Dato = "";
            this.teclaConfIbTdLight19.DatoColor = System.Drawing.Color.Black;
            this.teclaConfIbTdLight19.DatoFont = new System.Drawing.Font("Arial", 28F, System.Drawing.FontStyle.Bold);
            this.teclaConfIbTdLight19.DatoY = 55;
            this.teclaConfIbTdLight19.ImageBack0 = ((System.Drawing.Image)(resources.GetObject("teclaConfIbTdLight19.ImageBack0")));
            this.teclaConfIbTdLight19.Location = new System.Drawing.Point(402, 5);
            this.teclaConfIbTdLight19.MargenDatoUnit = 10;
            this.teclaConfIbTdLight19.ModeEdit = false;
            this.teclaConfIbTdLight19.Name = "teclaConfIbTdLight19";
            this.teclaConfIbTdLight19.Size = new System.Drawing.Size(190, 116);
            this.teclaConfIbTdLight19.TabIndex = 143;
            this.teclaConfIbTdLight19.Title0Color = System.Drawing.Color.White;
            this.teclaConfIbTdLight19.Title0Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.teclaConfIbTdLight19.Title0Num = 379;
            this.teclaConfIbTdLight19.Title0Text = "FRECUENCY";
            this.teclaConfIbTdLight19.Title0Y = 5;
            this.teclaConfIbTdLight19.Title1Color = System.Drawing.Color.White;
            this.teclaConfIbTdLight19.Title1Enabled = true;
            this.teclaConfIbTdLight19.Title1Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.teclaConfIbTdLight19.Title1Num = 380;
            this.teclaConfIbTdLight19.Title1Text = "ID RADIO";
            this.teclaConfIbTdLight19.Title1Y = 25;
            this.teclaConfIbTdLight19.UnitColor = System.Drawing.Color.Black;
            this.teclaConfIbTdLight19.UnitFont = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold);
            this.teclaConfIbTdLight19.UnitNum = -1;
            this.teclaConfIbTdLight19.UnitText = "";
            this.teclaConfIbTdLight19.UnitY = -1;
            this.teclaConfIbTdLight19.MouseDown += new System.Windows.Forms.MouseEventHandler(this.teclaConfIbTdLight19_MouseDown);
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.Navy;
            this.panel2.Controls.Add(this.teclaConfIbTdLight30);
            this.panel2.Controls.Add(this.teclaConfIbTdLight24);
            this.panel2.Controls.Add(this.teclaConfIbTdLight25);
            this.panel2.Controls.Add(this.teclaConfIbTdLight18);
            this.panel2.Controls.Add(this.teclaConfIbTdLight17);
            this.panel2.Controls.Add(this.teclaConfIbTdLight16);
            this.panel2.Controls.Add(this.teclaConfIbTdLight21);
            this.panel2.Controls.Add(this.teclaConfIbTdLight20);
            this.panel2.Controls.Add(this.teclaConfIbTdLight14);
            this.panel2.Controls.Add(this.teclaConfIbTdLight13);
            this.panel2.Controls.Add(this.teclaConfIbTdLight22);
            this.panel2.Controls.Add(this.teclaConfIbTdLight32);
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(800, 370);
            // 
            // teclaConfIbTdLight30
            // 
            this.teclaConfIbTdLight30.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.teclaConfIbTdLight30.Dato = "38/59";
            this.teclaConfIbTdLight30.DatoColor = System.Drawing.Color.Black;
            this.teclaConfIbTdLight30.DatoFont = new System.Drawing.Font("Arial", 28F, System.Drawing.FontStyle.Bold);
            this.teclaConfIbTdLight30.DatoY = 55;
            this.teclaConfIbTdLight30.ImageBack0 = ((System.Drawing.Image)(resources.GetObject("teclaConfIbTdLight30.ImageBack0")));
            this.teclaConfIbTdLight30.Location = new System.Drawing.Point(205, 249);
            this.teclaConfIbTdLight30.MargenDatoUnit = 2;
            this.teclaConfIbTdLight30.ModeEdit = false;
            this.teclaConfIbTdLight30.Name = "teclaConfIbTdLight30";
            this.teclaConfIbTdLight30.Size = new System.Drawing.Size(190, 116);
            this.teclaConfIbTdLight30.TabIndex = 144;
            this.teclaConfIbTdLight30.Title0Color = System.Drawing.Color.White;
            this.teclaConfIbTdLight30.Title0Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.teclaConfIbTdLight30.Title0Num = 346;
            this.teclaConfIbTdLight30.Title0Text = "AUTO";
            this.teclaConfIbTdLight30.Title0Y = 5;
            this.teclaConfIbTdLight30.Title1Color = System.Drawing.Color.White;
            this.teclaConfIbTdLight30.Title1Enabled = true;
            this.teclaConfIbTdLight30.Title1Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.teclaConfIbTdLight30.Title1Num = 245;
            this.teclaConfIbTdLight30.Title1Text = "FLUX(L/M2/H)";
            this.teclaConfIbTdLight30.Title1Y = 25;
            this.teclaConfIbTdLight30.UnitColor = System.Drawing.Color.Black;
            this.teclaConfIbTdLight30.UnitFont = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Bold);
            this.teclaConfIbTdLight30.UnitNum = -1;
            this.teclaConfIbTdLight30.UnitText = "L/M2/H";
            this.teclaConfIbTdLight30.UnitY = 80;
            this.teclaConfIbTdLight30.Click += new System.EventHandler(this.teclaConfIbTdLight30_Click);
            // 
            // teclaConfIbTdLight24
            // 
            this.teclaConfIbTdLight24.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.teclaConfIbTdLight24.Dato = "";
            this.teclaConfIbTdLight24.DatoColor = System.Drawing.Color.Black;
            this.teclaConfIbTdLight24.DatoFont = new System.Drawing.Font("Arial", 28F, System.Drawing.FontStyle.Bold);
            this.teclaConfIbTdLight24.DatoY = 55;
            this.teclaConfIbTdLight24.ImageBack0 = ((System.Drawing.Image)(resources.GetObject("teclaConfIbTdLight24.ImageBack0")));
            this.teclaConfIbTdLight24.Location = new System.Drawing.Point(598, 127);
            this.teclaConfIbTdLight24.MargenDatoUnit = 2;
            this.teclaConfIbTdLight24.ModeEdit = false;
            this.teclaConfIbTdLight24.Name = "teclaConfIbTdLight24";
            this.teclaConfIbTdLight24.Size = new System.Drawing.Size(190, 116);
            this.teclaConfIbTdLight24.TabIndex = 137;
            this.teclaConfIbTdLight24.Title0Color = System.Drawing.Color.White;
            this.teclaConfIbTdLight24.Title0Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.teclaConfIbTdLight24.Title0Num = 496;
            this.teclaConfIbTdLight24.Title0Text = "SPEED SENS.";
            this.teclaConfIbTdLight24.Title0Y = 5;
            this.teclaConfIbTdLight24.Title1Color = System.Drawing.Color.White;
            this.teclaConfIbTdLight24.Title1Enabled = true;
            this.teclaConfIbTdLight24.Title1Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.teclaConfIbTdLight24.Title1Num = 497;
            this.teclaConfIbTdLight24.Title1Text = "HEIGHT PIN";
            this.teclaConfIbTdLight24.Title1Y = 25;
            this.teclaConfIbTdLight24.UnitColor = System.Drawing.Color.Black;
            this.teclaConfIbTdLight24.UnitFont = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold);
            this.teclaConfIbTdLight24.UnitNum = -1;
            this.teclaConfIbTdLight24.UnitText = "";
            this.teclaConfIbTdLight24.UnitY = 72;
            this.teclaConfIbTdLight24.Click += new System.EventHandler(this.teclaConfIbTdLight24_Click);
            // 
            // teclaConfIbTdLight25
            // 
            this.teclaConfIbTdLight25.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.teclaConfIbTdLight25.Dato = "Z120";
            this.teclaConfIbTdLight25.DatoColor = System.Drawing.Color.Black;
            this.teclaConfIbTdLight25.DatoFont = new System.Drawing.Font("Arial", 28F, System.Drawing.FontStyle.Bold);
            this.teclaConfIbTdLight25.DatoY = 55;
            this.teclaConfIbTdLight25.ImageBack0 = ((System.Drawing.Image)(resources.GetObject("teclaConfIbTdLight25.ImageBack0")));
            this.teclaConfIbTdLight25.Location = new System.Drawing.Point(598, 249);
            this.teclaConfIbTdLight25.MargenDatoUnit = 10;
            this.teclaConfIbTdLight25.ModeEdit = false;
            this.teclaConfIbTdLight25.Name = "teclaConfIbTdLight25";
            this.teclaConfIbTdLight25.Size = new System.Drawing.Size(190, 116);
            this.teclaConfIbTdLight25.TabIndex = 152;
            this.teclaConfIbTdLight25.Title0Color = System.Drawing.Color.White;
            this.teclaConfIbTdLight25.Title0Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.teclaConfIbTdLight25.Title0Num = -1;
            this.teclaConfIbTdLight25.Title0Text = "SPEED";
            this.teclaConfIbTdLight25.Title0Y = 5;
            this.teclaConfIbTdLight25.Title1Color = System.Drawing.Color.White;
            this.teclaConfIbTdLight25.Title1Enabled = true;
            this.teclaConfIbTdLight25.Title1Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.teclaConfIbTdLight25.Title1Num = -1;
            this.teclaConfIbTdLight25.Title1Text = "BOX";
            this.teclaConfIbTdLight25.Title1Y = 25;
            this.teclaConfIbTdLight25.UnitColor = System.Drawing.Color.Black;
            this.teclaConfIbTdLight25.UnitFont = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold);
            this.teclaConfIbTdLight25.UnitNum = -1;
            this.teclaConfIbTdLight25.UnitText = "";
            this.teclaConfIbTdLight25.UnitY = 80;
            this.teclaConfIbTdLight25.Visible = false;
            this.teclaConfIbTdLight25.MouseDown += new System.Windows.Forms.MouseEventHandler(this.teclaConfIbTdLight25_MouseDown);
            // 
            // teclaConfIbTdLight21
            // 
            this.teclaConfIbTdLight21.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.teclaConfIbTdLight21.Dato = "";
            this.teclaConfIbTdLight21.DatoColor = System.Drawing.Color.Black;
            this.teclaConfIbTdLight21.DatoFont = new System.Drawing.Font("Arial", 28F, System.Drawing.FontStyle.Bold);
            this.teclaConfIbTdLight21.DatoY = 55;
            this.teclaConfIbTdLight21.ImageBack0 = ((System.Drawing.Image)(resources.GetObject("teclaConfIbTdLight21.ImageBack0")));
            this.teclaConfIbTdLight21.Location = new System.Drawing.Point(598, 5);
            this.teclaConfIbTdLight21.MargenDatoUnit = 2;
            this.teclaConfIbTdLight21.ModeEdit = false;
            this.teclaConfIbTdLight21.Name = "teclaConfIbTdLight21";
            this.teclaConfIbTdLight21.Size = new System.Drawing.Size(190, 116);
            this.teclaConfIbTdLight21.TabIndex = 137;
            this.teclaConfIbTdLight21.Title0Color = System.Drawing.Color.White;
            this.teclaConfIbTdLight21.Title0Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.teclaConfIbTdLight21.Title0Num = 155;
            this.teclaConfIbTdLight21.Title0Text = "STATUS";
            this.teclaConfIbTdLight21.Title0Y = 5;
            this.teclaConfIbTdLight21.Title1Color = System.Drawing.Color.White;
            this.teclaConfIbTdLight21.Title1Enabled = true;
            this.teclaConfIbTdLight21.Title1Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.teclaConfIbTdLight21.Title1Num = 408;
            this.teclaConfIbTdLight21.Title1Text = "TRUCK SMS";
            this.teclaConfIbTdLight21.Title1Y = 25;
            this.teclaConfIbTdLight21.UnitColor = System.Drawing.Color.Black;
            this.teclaConfIbTdLight21.UnitFont = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold);
            this.teclaConfIbTdLight21.UnitNum = -1;
            this.teclaConfIbTdLight21.UnitText = "";
            this.teclaConfIbTdLight21.UnitY = 72;
            this.teclaConfIbTdLight21.MouseDown += new System.Windows.Forms.MouseEventHandler(this.teclaConfIbTdLight21_MouseDown);
            // 
            // teclaConfIbTdLight20
            // 
            this.teclaConfIbTdLight20.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.teclaConfIbTdLight20.Dato = "";
            this.teclaConfIbTdLight20.DatoColor = System.Drawing.Color.Black;
            this.teclaConfIbTdLight20.DatoFont = new System.Drawing.Font("Arial", 28F, System.Drawing.FontStyle.Bold);
            this.teclaConfIbTdLight20.DatoY = 55;
            this.teclaConfIbTdLight20.ImageBack0 = ((System.Drawing.Image)(resources.GetObject("teclaConfIbTdLight20.ImageBack0")));
            this.teclaConfIbTdLight20.Location = new System.Drawing.Point(402, 5);
            this.teclaConfIbTdLight20.MargenDatoUnit = 2;
            this.teclaConfIbTdLight20.ModeEdit = false;
            this.teclaConfIbTdLight20.Name = "teclaConfIbTdLight20";
            this.teclaConfIbTdLight20.Size = new System.Drawing.Size(190, 116);
            this.teclaConfIbTdLight20.TabIndex = 137;
            this.teclaConfIbTdLight20.Title0Color = System.Drawing.Color.White;
            this.teclaConfIbTdLight20.Title0Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.teclaConfIbTdLight20.Title0Num = 155;
            this.teclaConfIbTdLight20.Title0Text = "STATUS";
            this.teclaConfIbTdLight20.Title0Y = 5;
            this.teclaConfIbTdLight20.Title1Color = System.Drawing.Color.White;
            this.teclaConfIbTdLight20.Title1Enabled = true;
            this.teclaConfIbTdLight20.Title1Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.teclaConfIbTdLight20.Title1Num = 405;
            this.teclaConfIbTdLight20.Title1Text = "FRIENDLY MODE";
            this.teclaConfIbTdLight20.Title1Y = 25;
            this.teclaConfIbTdLight20.UnitColor = System.Drawing.Color.Black;
            this.teclaConfIbTdLight20.UnitFont = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold);
            this.teclaConfIbTdLight20.UnitNum = -1;
            this.teclaConfIbTdLight20.UnitText = "";
            this.teclaConfIbTdLight20.UnitY = 72;
            this.teclaConfIbTdLight20.MouseDown += new System.Windows.Forms.MouseEventHandler(this.teclaConfIbTdLight20_MouseDown);
            // 
            // teclaConfIbTdLight22
            // 
            this.teclaConfIbTdLight22.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.teclaConfIbTdLight22.Dato = "";
            this.teclaConfIbTdLight22.DatoColor = System.Drawing.Color.Black;
            this.teclaConfIbTdLight22.DatoFont = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Bold);
            this.teclaConfIbTdLight22.DatoY = 65;
            this.teclaConfIbTdLight22.ImageBack0 = ((System.Drawing.Image)(resources.GetObject("teclaConfIbTdLight22.ImageBack0")));
            this.teclaConfIbTdLight22.Location = new System.Drawing.Point(402, 249);
            this.teclaConfIbTdLight22.MargenDatoUnit = 1;
            this.teclaConfIbTdLight22.ModeEdit = false;
            this.teclaConfIbTdLight22.Name = "teclaConfIbTdLight22";
            this.teclaConfIbTdLight22.Size = new System.Drawing.Size(190, 116);
            this.teclaConfIbTdLight22.TabIndex = 139;
            this.teclaConfIbTdLight22.Title0Color = System.Drawing.Color.White;
            this.teclaConfIbTdLight22.Title0Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.teclaConfIbTdLight22.Title0Num = 220;
            this.teclaConfIbTdLight22.Title0Text = "MODE";
            this.teclaConfIbTdLight22.Title0Y = 5;
            this.teclaConfIbTdLight22.Title1Color = System.Drawing.Color.White;
            this.teclaConfIbTdLight22.Title1Enabled = true;
            this.teclaConfIbTdLight22.Title1Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.teclaConfIbTdLight22.Title1Num = -1;
            this.teclaConfIbTdLight22.Title1Text = "SEQUENCE";
            this.teclaConfIbTdLight22.Title1Y = 25;
            this.teclaConfIbTdLight22.UnitColor = System.Drawing.Color.Black;
            this.teclaConfIbTdLight22.UnitFont = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold);
            this.teclaConfIbTdLight22.UnitNum = -1;
            this.teclaConfIbTdLight22.UnitText = "";
            this.teclaConfIbTdLight22.UnitY = 72;
            this.teclaConfIbTdLight22.MouseDown += new System.Windows.Forms.MouseEventHandler(this.teclaConfIbTdLight22_MouseDown);
            // 
            // teclaConfIbTdLight32
            // 
            this.teclaConfIbTdLight32.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.teclaConfIbTdLight32.Dato = "--/--";
            this.teclaConfIbTdLight32.DatoColor = System.Drawing.Color.Black;
            this.teclaConfIbTdLight32.DatoFont = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Bold);
            this.teclaConfIbTdLight32.DatoY = 65;
            this.teclaConfIbTdLight32.ImageBack0 = ((System.Drawing.Image)(resources.GetObject("teclaConfIbTdLight32.ImageBack0")));
            this.teclaConfIbTdLight32.Location = new System.Drawing.Point(8, 249);
            this.teclaConfIbTdLight32.MargenDatoUnit = 1;
            this.teclaConfIbTdLight32.ModeEdit = false;
            this.teclaConfIbTdLight32.Name = "teclaConfIbTdLight32";
            this.teclaConfIbTdLight32.Size = new System.Drawing.Size(190, 116);
            this.teclaConfIbTdLight32.TabIndex = 139;
            this.teclaConfIbTdLight32.Title0Color = System.Drawing.Color.White;
            this.teclaConfIbTdLight32.Title0Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.teclaConfIbTdLight32.Title0Num = 220;
            this.teclaConfIbTdLight32.Title0Text = "MODE";
            this.teclaConfIbTdLight32.Title0Y = 5;
            this.teclaConfIbTdLight32.Title1Color = System.Drawing.Color.White;
            this.teclaConfIbTdLight32.Title1Enabled = true;
            this.teclaConfIbTdLight32.Title1Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.teclaConfIbTdLight32.Title1Num = -1;
            this.teclaConfIbTdLight32.Title1Text = "MFR MODULE";
            this.teclaConfIbTdLight32.Title1Y = 25;
            this.teclaConfIbTdLight32.UnitColor = System.Drawing.Color.Black;
            this.teclaConfIbTdLight32.UnitFont = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold);
            this.teclaConfIbTdLight32.UnitNum = -1;
            this.teclaConfIbTdLight32.UnitText = "";
            this.teclaConfIbTdLight32.UnitY = 72;
            this.teclaConfIbTdLight32.MouseDown += new System.Windows.Forms.MouseEventHandler(this.teclaConfIbTdLight32_MouseDown);
            // 
            // teclaConfIbTdLight33
            // 
            this.teclaConfIbTdLight33.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.teclaConfIbTdLight33.Dato = "LEFT";
            this.teclaConfIbTdLight33.DatoColor = System.Drawing.Color.Black;
            this.teclaConfIbTdLight33.DatoFont = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Bold);
            this.teclaConfIbTdLight33.DatoY = 65;
            this.teclaConfIbTdLight33.ImageBack0 = ((System.Drawing.Image)(resources.GetObject("teclaConfIbTdLight33.ImageBack0")));
            this.teclaConfIbTdLight33.Location = new System.Drawing.Point(402, 249);
            this.teclaConfIbTdLight33.MargenDatoUnit = 1;
            this.teclaConfIbTdLight33.ModeEdit = false;
            this.teclaConfIbTdLight33.Name = "teclaConfIbTdLight33";
            this.teclaConfIbTdLight33.Size = new System.Drawing.Size(190, 116);
            this.teclaConfIbTdLight33.TabIndex = 143;
            this.teclaConfIbTdLight33.Title0Color = System.Drawing.Color.White;
            this.teclaConfIbTdLight33.Title0Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.teclaConfIbTdLight33.Title0Num = 87;
            this.teclaConfIbTdLight33.Title0Text = "SWITCHING";
            this.teclaConfIbTdLight33.Title0Y = 5;
            this.teclaConfIbTdLight33.Title1Color = System.Drawing.Color.White;
            this.teclaConfIbTdLight33.Title1Enabled = true;
            this.teclaConfIbTdLight33.Title1Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.teclaConfIbTdLight33.Title1Num = -1;
            this.teclaConfIbTdLight33.Title1Text = "ORIENTATION";
            this.teclaConfIbTdLight33.Title1Y = 25;
            this.teclaConfIbTdLight33.UnitColor = System.Drawing.Color.Black;
            this.teclaConfIbTdLight33.UnitFont = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold);
            this.teclaConfIbTdLight33.UnitNum = -1;
            this.teclaConfIbTdLight33.UnitText = "";
            this.teclaConfIbTdLight33.UnitY = 72;
            this.teclaConfIbTdLight33.Click += new System.EventHandler(this.teclaConfIbTdLight33_Click);
            // 
            // teclaConfIbTdLight36
            // 
            this.teclaConfIbTdLight36.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.teclaConfIbTdLight36.Dato = "38/59";
            this.teclaConfIbTdLight36.DatoColor = System.Drawing.Color.Black;
            this.teclaConfIbTdLight36.DatoFont = new System.Drawing.Font("Arial", 28F, System.Drawing.FontStyle.Bold);
            this.teclaConfIbTdLight36.DatoY = 55;
            this.teclaConfIbTdLight36.ImageBack0 = ((System.Drawing.Image)(resources.GetObject("teclaConfIbTdLight36.ImageBack0")));
            this.teclaConfIbTdLight36.Location = new System.Drawing.Point(206, 5);
            this.teclaConfIbTdLight36.MargenDatoUnit = 5;
            this.teclaConfIbTdLight36.ModeEdit = false;
            this.teclaConfIbTdLight36.Name = "teclaConfIbTdLight36";
            this.teclaConfIbTdLight36.Size = new System.Drawing.Size(190, 116);
            this.teclaConfIbTdLight36.TabIndex = 144;
            this.teclaConfIbTdLight36.Title0Color = System.Drawing.Color.White;
            this.teclaConfIbTdLight36.Title0Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.teclaConfIbTdLight36.Title0Num = 406;
            this.teclaConfIbTdLight36.Title0Text = "DELAY ON";
            this.teclaConfIbTdLight36.Title0Y = 5;
            this.teclaConfIbTdLight36.Title1Color = System.Drawing.Color.White;
            this.teclaConfIbTdLight36.Title1Enabled = true;
            this.teclaConfIbTdLight36.Title1Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.teclaConfIbTdLight36.Title1Num = 397;
            this.teclaConfIbTdLight36.Title1Text = "AUTO";
            this.teclaConfIbTdLight36.Title1Y = 25;
            this.teclaConfIbTdLight36.UnitColor = System.Drawing.Color.Black;
            this.teclaConfIbTdLight36.UnitFont = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold);
            this.teclaConfIbTdLight36.UnitNum = -1;
            this.teclaConfIbTdLight36.UnitText = "";
            this.teclaConfIbTdLight36.UnitY = 72;
            this.teclaConfIbTdLight36.MouseDown += new System.Windows.Forms.MouseEventHandler(this.teclaConfIbTdLight36_MouseDown);
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.Navy;
            this.panel3.Controls.Add(this.teclaConfIbTdLight23);
            this.panel3.Controls.Add(this.teclaConfIbTdLight27);
            this.panel3.Controls.Add(this.teclaConfIbTdLight35);
            this.panel3.Controls.Add(this.teclaConfIbTdLight33);
            this.panel3.Controls.Add(this.teclaConfIbTdLight26);
            this.panel3.Controls.Add(this.teclaConfIbTdLight28);
            this.panel3.Controls.Add(this.teclaConfIbTdLight29);
            this.panel3.Controls.Add(this.teclaConfIbTdLight31);
            this.panel3.Controls.Add(this.teclaConfIbTdLight34);
            this.panel3.Controls.Add(this.teclaConfIbTdLight19);
            this.panel3.Controls.Add(this.teclaConfIbTdLight36);
            this.panel3.Controls.Add(this.teclaConfIbTdLight15);
            this.panel3.Location = new System.Drawing.Point(0, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(800, 370);
            // 
            // teclaConfIbTdLight23
            // 
            this.teclaConfIbTdLight23.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.teclaConfIbTdLight23.Dato = "LEFT/RIG";
            this.teclaConfIbTdLight23.DatoColor = System.Drawing.Color.Black;
            this.teclaConfIbTdLight23.DatoFont = new System.Drawing.Font("Arial", 18F, System.Drawing.FontStyle.Bold);
            this.teclaConfIbTdLight23.DatoY = 65;
            this.teclaConfIbTdLight23.ImageBack0 = ((System.Drawing.Image)(resources.GetObject("teclaConfIbTdLight23.ImageBack0")));
            this.teclaConfIbTdLight23.Location = new System.Drawing.Point(598, 127);
            this.teclaConfIbTdLight23.MargenDatoUnit = 10;
            this.teclaConfIbTdLight23.ModeEdit = false;
            this.teclaConfIbTdLight23.Name = "teclaConfIbTdLight23";
            this.teclaConfIbTdLight23.Size = new System.Drawing.Size(190, 116);
            this.teclaConfIbTdLight23.TabIndex = 160;
            this.teclaConfIbTdLight23.Title0Color = System.Drawing.Color.White;
            this.teclaConfIbTdLight23.Title0Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.teclaConfIbTdLight23.Title0Num = -1;
            this.teclaConfIbTdLight23.Title0Text = "SYSTEM";
            this.teclaConfIbTdLight23.Title0Y = 5;
            this.teclaConfIbTdLight23.Title1Color = System.Drawing.Color.White;
            this.teclaConfIbTdLight23.Title1Enabled = true;
            this.teclaConfIbTdLight23.Title1Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.teclaConfIbTdLight23.Title1Num = -1;
            this.teclaConfIbTdLight23.Title1Text = "ORIENTATION";
            this.teclaConfIbTdLight23.Title1Y = 25;
            this.teclaConfIbTdLight23.UnitColor = System.Drawing.Color.Black;
            this.teclaConfIbTdLight23.UnitFont = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold);
            this.teclaConfIbTdLight23.UnitNum = -1;
            this.teclaConfIbTdLight23.UnitText = "";
            this.teclaConfIbTdLight23.UnitY = -1;
            this.teclaConfIbTdLight23.Click += new System.EventHandler(this.teclaConfIbTdLight23_Click);
            // 
            // teclaConfIbTdLight27
            // 
            this.teclaConfIbTdLight27.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.teclaConfIbTdLight27.Dato = "LEFT/RIG";
            this.teclaConfIbTdLight27.DatoColor = System.Drawing.Color.Black;
            this.teclaConfIbTdLight27.DatoFont = new System.Drawing.Font("Arial", 18F, System.Drawing.FontStyle.Bold);
            this.teclaConfIbTdLight27.DatoY = 65;
            this.teclaConfIbTdLight27.ImageBack0 = ((System.Drawing.Image)(resources.GetObject("teclaConfIbTdLight27.ImageBack0")));
            this.teclaConfIbTdLight27.Location = new System.Drawing.Point(598, 249);
            this.teclaConfIbTdLight27.MargenDatoUnit = 10;
            this.teclaConfIbTdLight27.ModeEdit = false;
            this.teclaConfIbTdLight27.Name = "teclaConfIbTdLight27";
            this.teclaConfIbTdLight27.Size = new System.Drawing.Size(190, 116);
            this.teclaConfIbTdLight27.TabIndex = 159;
            this.teclaConfIbTdLight27.Title0Color = System.Drawing.Color.White;
            this.teclaConfIbTdLight27.Title0Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.teclaConfIbTdLight27.Title0Num = -1;
            this.teclaConfIbTdLight27.Title0Text = "SWITCHING";
            this.teclaConfIbTdLight27.Title0Y = 5;
            this.teclaConfIbTdLight27.Title1Color = System.Drawing.Color.White;
            this.teclaConfIbTdLight27.Title1Enabled = true;
            this.teclaConfIbTdLight27.Title1Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.teclaConfIbTdLight27.Title1Num = -1;
            this.teclaConfIbTdLight27.Title1Text = "ORIENTATION";
            this.teclaConfIbTdLight27.Title1Y = 25;
            this.teclaConfIbTdLight27.UnitColor = System.Drawing.Color.Black;
            this.teclaConfIbTdLight27.UnitFont = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold);
            this.teclaConfIbTdLight27.UnitNum = -1;
            this.teclaConfIbTdLight27.UnitText = "";
            this.teclaConfIbTdLight27.UnitY = -1;
            this.teclaConfIbTdLight27.Click += new System.EventHandler(this.teclaConfIbTdLight27_Click);
            // 
            // teclaConfIbTdLight35
            // 
            this.teclaConfIbTdLight35.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.teclaConfIbTdLight35.Dato = "";
            this.teclaConfIbTdLight35.DatoColor = System.Drawing.Color.Black;
            this.teclaConfIbTdLight35.DatoFont = new System.Drawing.Font("Arial", 28F, System.Drawing.FontStyle.Bold);
            this.teclaConfIbTdLight35.DatoY = 55;
            this.teclaConfIbTdLight35.ImageBack0 = ((System.Drawing.Image)(resources.GetObject("teclaConfIbTdLight35.ImageBack0")));
            this.teclaConfIbTdLight35.Location = new System.Drawing.Point(206, 249);
            this.teclaConfIbTdLight35.MargenDatoUnit = 10;
            this.teclaConfIbTdLight35.ModeEdit = false;
            this.teclaConfIbTdLight35.Name = "teclaConfIbTdLight35";
            this.teclaConfIbTdLight35.Size = new System.Drawing.Size(190, 116);
            this.teclaConfIbTdLight35.TabIndex = 158;
            this.teclaConfIbTdLight35.Title0Color = System.Drawing.Color.White;
            this.teclaConfIbTdLight35.Title0Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.teclaConfIbTdLight35.Title0Num = -1;
            this.teclaConfIbTdLight35.Title0Text = "EQUIPMENT CODE";
            this.teclaConfIbTdLight35.Title0Y = 5;
            this.teclaConfIbTdLight35.Title1Color = System.Drawing.Color.White;
            this.teclaConfIbTdLight35.Title1Enabled = true;
            this.teclaConfIbTdLight35.Title1Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.teclaConfIbTdLight35.Title1Num = -1;
            this.teclaConfIbTdLight35.Title1Text = "CODE 1";
            this.teclaConfIbTdLight35.Title1Y = 25;
            this.teclaConfIbTdLight35.UnitColor = System.Drawing.Color.Black;
            this.teclaConfIbTdLight35.UnitFont = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold);
            this.teclaConfIbTdLight35.UnitNum = -1;
            this.teclaConfIbTdLight35.UnitText = "";
            this.teclaConfIbTdLight35.UnitY = -1;
            this.teclaConfIbTdLight35.Click += new System.EventHandler(this.teclaConfIbTdLight35_Click);
            // 
            // teclaConfIbTdLight26
            // 
            this.teclaConfIbTdLight26.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.teclaConfIbTdLight26.Dato = "";
            this.teclaConfIbTdLight26.DatoColor = System.Drawing.Color.Black;
            this.teclaConfIbTdLight26.DatoFont = new System.Drawing.Font("Arial", 28F, System.Drawing.FontStyle.Bold);
            this.teclaConfIbTdLight26.DatoY = 55;
            this.teclaConfIbTdLight26.ImageBack0 = ((System.Drawing.Image)(resources.GetObject("teclaConfIbTdLight26.ImageBack0")));
            this.teclaConfIbTdLight26.Location = new System.Drawing.Point(10, 249);
            this.teclaConfIbTdLight26.MargenDatoUnit = 10;
            this.teclaConfIbTdLight26.ModeEdit = false;
            this.teclaConfIbTdLight26.Name = "teclaConfIbTdLight26";
            this.teclaConfIbTdLight26.Size = new System.Drawing.Size(190, 116);
            this.teclaConfIbTdLight26.TabIndex = 155;
            this.teclaConfIbTdLight26.Title0Color = System.Drawing.Color.White;
            this.teclaConfIbTdLight26.Title0Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.teclaConfIbTdLight26.Title0Num = -1;
            this.teclaConfIbTdLight26.Title0Text = "KALMAN";
            this.teclaConfIbTdLight26.Title0Y = 5;
            this.teclaConfIbTdLight26.Title1Color = System.Drawing.Color.White;
            this.teclaConfIbTdLight26.Title1Enabled = true;
            this.teclaConfIbTdLight26.Title1Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.teclaConfIbTdLight26.Title1Num = 788;
            this.teclaConfIbTdLight26.Title1Text = "FACTOR K";
            this.teclaConfIbTdLight26.Title1Y = 25;
            this.teclaConfIbTdLight26.UnitColor = System.Drawing.Color.Black;
            this.teclaConfIbTdLight26.UnitFont = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold);
            this.teclaConfIbTdLight26.UnitNum = -1;
            this.teclaConfIbTdLight26.UnitText = "";
            this.teclaConfIbTdLight26.UnitY = -1;
            this.teclaConfIbTdLight26.MouseDown += new System.Windows.Forms.MouseEventHandler(this.teclaConfIbTdLight26_MouseDown);
            // 
            // teclaConfIbTdLight28
            // 
            this.teclaConfIbTdLight28.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.teclaConfIbTdLight28.Dato = "";
            this.teclaConfIbTdLight28.DatoColor = System.Drawing.Color.Black;
            this.teclaConfIbTdLight28.DatoFont = new System.Drawing.Font("Arial", 28F, System.Drawing.FontStyle.Bold);
            this.teclaConfIbTdLight28.DatoY = 55;
            this.teclaConfIbTdLight28.ImageBack0 = ((System.Drawing.Image)(resources.GetObject("teclaConfIbTdLight28.ImageBack0")));
            this.teclaConfIbTdLight28.Location = new System.Drawing.Point(598, 5);
            this.teclaConfIbTdLight28.MargenDatoUnit = 1;
            this.teclaConfIbTdLight28.ModeEdit = false;
            this.teclaConfIbTdLight28.Name = "teclaConfIbTdLight28";
            this.teclaConfIbTdLight28.Size = new System.Drawing.Size(190, 116);
            this.teclaConfIbTdLight28.TabIndex = 154;
            this.teclaConfIbTdLight28.Title0Color = System.Drawing.Color.White;
            this.teclaConfIbTdLight28.Title0Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.teclaConfIbTdLight28.Title0Num = -1;
            this.teclaConfIbTdLight28.Title0Text = "SPEED OF";
            this.teclaConfIbTdLight28.Title0Y = 5;
            this.teclaConfIbTdLight28.Title1Color = System.Drawing.Color.White;
            this.teclaConfIbTdLight28.Title1Enabled = true;
            this.teclaConfIbTdLight28.Title1Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.teclaConfIbTdLight28.Title1Num = -1;
            this.teclaConfIbTdLight28.Title1Text = "SENSOR";
            this.teclaConfIbTdLight28.Title1Y = 25;
            this.teclaConfIbTdLight28.UnitColor = System.Drawing.Color.Black;
            this.teclaConfIbTdLight28.UnitFont = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.teclaConfIbTdLight28.UnitNum = -1;
            this.teclaConfIbTdLight28.UnitText = "";
            this.teclaConfIbTdLight28.UnitY = 72;
            this.teclaConfIbTdLight28.MouseDown += new System.Windows.Forms.MouseEventHandler(this.teclaConfIbTdLight28_MouseDown);
            // 
            // teclaConfIbTdLight29
            // 
            this.teclaConfIbTdLight29.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.teclaConfIbTdLight29.Dato = "";
            this.teclaConfIbTdLight29.DatoColor = System.Drawing.Color.Black;
            this.teclaConfIbTdLight29.DatoFont = new System.Drawing.Font("Arial", 28F, System.Drawing.FontStyle.Bold);
            this.teclaConfIbTdLight29.DatoY = 55;
            this.teclaConfIbTdLight29.ImageBack0 = ((System.Drawing.Image)(resources.GetObject("teclaConfIbTdLight29.ImageBack0")));
            this.teclaConfIbTdLight29.Location = new System.Drawing.Point(402, 127);
            this.teclaConfIbTdLight29.MargenDatoUnit = 1;
            this.teclaConfIbTdLight29.ModeEdit = false;
            this.teclaConfIbTdLight29.Name = "teclaConfIbTdLight29";
            this.teclaConfIbTdLight29.Size = new System.Drawing.Size(190, 116);
            this.teclaConfIbTdLight29.TabIndex = 154;
            this.teclaConfIbTdLight29.Title0Color = System.Drawing.Color.White;
            this.teclaConfIbTdLight29.Title0Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.teclaConfIbTdLight29.Title0Num = -1;
            this.teclaConfIbTdLight29.Title0Text = "SPEED OF";
            this.teclaConfIbTdLight29.Title0Y = 5;
            this.teclaConfIbTdLight29.Title1Color = System.Drawing.Color.White;
            this.teclaConfIbTdLight29.Title1Enabled = true;
            this.teclaConfIbTdLight29.Title1Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.teclaConfIbTdLight29.Title1Num = -1;
            this.teclaConfIbTdLight29.Title1Text = "SENSOR";
            this.teclaConfIbTdLight29.Title1Y = 25;
            this.teclaConfIbTdLight29.UnitColor = System.Drawing.Color.Black;
            this.teclaConfIbTdLight29.UnitFont = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.teclaConfIbTdLight29.UnitNum = -1;
            this.teclaConfIbTdLight29.UnitText = "";
            this.teclaConfIbTdLight29.UnitY = 72;
            this.teclaConfIbTdLight29.MouseDown += new System.Windows.Forms.MouseEventHandler(this.teclaConfIbTdLight29_MouseDown);
            // 
            // teclaConfIbTdLight31
            // 
            this.teclaConfIbTdLight31.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.teclaConfIbTdLight31.Dato = "";
            this.teclaConfIbTdLight31.DatoColor = System.Drawing.Color.Black;
            this.teclaConfIbTdLight31.DatoFont = new System.Drawing.Font("Arial", 28F, System.Drawing.FontStyle.Bold);
            this.teclaConfIbTdLight31.DatoY = 55;
            this.teclaConfIbTdLight31.ImageBack0 = ((System.Drawing.Image)(resources.GetObject("teclaConfIbTdLight31.ImageBack0")));
            this.teclaConfIbTdLight31.Location = new System.Drawing.Point(206, 127);
            this.teclaConfIbTdLight31.MargenDatoUnit = 1;
            this.teclaConfIbTdLight31.ModeEdit = false;
            this.teclaConfIbTdLight31.Name = "teclaConfIbTdLight31";
            this.teclaConfIbTdLight31.Size = new System.Drawing.Size(190, 116);
            this.teclaConfIbTdLight31.TabIndex = 154;
            this.teclaConfIbTdLight31.Title0Color = System.Drawing.Color.White;
            this.teclaConfIbTdLight31.Title0Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.teclaConfIbTdLight31.Title0Num = -1;
            this.teclaConfIbTdLight31.Title0Text = "SWITCHING";
            this.teclaConfIbTdLight31.Title0Y = 5;
            this.teclaConfIbTdLight31.Title1Color = System.Drawing.Color.White;
            this.teclaConfIbTdLight31.Title1Enabled = true;
            this.teclaConfIbTdLight31.Title1Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.teclaConfIbTdLight31.Title1Num = -1;
            this.teclaConfIbTdLight31.Title1Text = "ORIENTATION";
            this.teclaConfIbTdLight31.Title1Y = 25;
            this.teclaConfIbTdLight31.UnitColor = System.Drawing.Color.Black;
            this.teclaConfIbTdLight31.UnitFont = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.teclaConfIbTdLight31.UnitNum = -1;
            this.teclaConfIbTdLight31.UnitText = "";
            this.teclaConfIbTdLight31.UnitY = 72;
            this.teclaConfIbTdLight31.MouseDown += new System.Windows.Forms.MouseEventHandler(this.teclaConfIbTdLight31_MouseDown);
            // 
            // teclaConfIbTdLight34
            // 
            this.teclaConfIbTdLight34.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.teclaConfIbTdLight34.Dato = "";
            this.teclaConfIbTdLight34.DatoColor = System.Drawing.Color.Black;
            this.teclaConfIbTdLight34.DatoFont = new System.Drawing.Font("Arial", 28F, System.Drawing.FontStyle.Bold);
            this.teclaConfIbTdLight34.DatoY = 55;
            this.teclaConfIbTdLight34.ImageBack0 = ((System.Drawing.Image)(resources.GetObject("teclaConfIbTdLight34.ImageBack0")));
            this.teclaConfIbTdLight34.Location = new System.Drawing.Point(10, 127);
            this.teclaConfIbTdLight34.MargenDatoUnit = 1;
            this.teclaConfIbTdLight34.ModeEdit = false;
            this.teclaConfIbTdLight34.Name = "teclaConfIbTdLight34";
            this.teclaConfIbTdLight34.Size = new System.Drawing.Size(190, 116);
            this.teclaConfIbTdLight34.TabIndex = 153;
            this.teclaConfIbTdLight34.Title0Color = System.Drawing.Color.White;
            this.teclaConfIbTdLight34.Title0Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.teclaConfIbTdLight34.Title0Num = 491;
            this.teclaConfIbTdLight34.Title0Text = "MULTIPLE";
            this.teclaConfIbTdLight34.Title0Y = 5;
            this.teclaConfIbTdLight34.Title1Color = System.Drawing.Color.White;
            this.teclaConfIbTdLight34.Title1Enabled = true;
            this.teclaConfIbTdLight34.Title1Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.teclaConfIbTdLight34.Title1Num = 289;
            this.teclaConfIbTdLight34.Title1Text = "SPEED";
            this.teclaConfIbTdLight34.Title1Y = 25;
            this.teclaConfIbTdLight34.UnitColor = System.Drawing.Color.Black;
            this.teclaConfIbTdLight34.UnitFont = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.teclaConfIbTdLight34.UnitNum = -1;
            this.teclaConfIbTdLight34.UnitText = "";
            this.teclaConfIbTdLight34.UnitY = 72;
            this.teclaConfIbTdLight34.Click += new System.EventHandler(this.teclaConfIbTdLight34_Click);
            // 
            // Reventa
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.Navy;
            this.ClientSize = new System.Drawing.Size(798, 455);
            this.ControlBox = false;
            this.Controls.Add(this.teclaFPSimple2);
            this.Controls.Add(this.teclaFPSimple1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel3);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Reventa";
            this.Text = "CHANGE SENSOR and MODULE SETTINGS - Page No. 1";
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Entry point before the form is shown. The SI/NO strings are fetched from text ids 701
        /// and 702 before UpdateInfo, because UpdateInfo writes them into several keys.
        /// IdiomaUpdate changes only titles and units, and UpdateInfo changes only Dato, so those
        /// two calls do not depend on each other's order.
        /// </summary>
        public void ReventaUpdate(bool licenseMapSections, bool licenseMapFlow, bool firmwareNew)
        {
            firmwarenew = firmwareNew;
            LicenseMapSections = licenseMapSections;
            LicenseMapFlow = licenseMapFlow;
            // Reloads the static store, so any unsaved in-memory changes from an earlier showing
            // of the form are replaced by what the registry holds.
            BackInfoPilot.GetInfoFromRegistry(RegistryName, true);
            sectInfo.GetInfoFromRegistry();
            Reventa.IdiomaStrings.SI = GetStringIdiomaLight.GetString(701);
            Reventa.IdiomaStrings.NO = GetStringIdiomaLight.GetString(702);
            // Only pages 0 to 2 exist. A stored value of 3 or more is reset to 0, so PageUpdate's
            // switch finds a case.
            if (BackInfoPilot.Menu.ConfReventaPage > 2) BackInfoPilot.Menu.ConfReventaPage = 0;
            PageUpdate();
            IdiomaUpdate();
            UpdateInfo();
        }

        /// <summary>
        /// Each panel is handled the same way. For every TeclaConfIbTdLight key, each title or unit
        /// number other than -1 is swapped for that text id in the current language, and -1 keeps
        /// the designer text. For example, teclaConfIbTdLight9 keeps "BAD", while
        /// teclaConfIbTdLight11 replaces "VIRTUAL LATITUDE" with text 801. The two teclaFPSimple
        /// keys sit on the form itself, not in a panel, so they are not visited.
        /// </summary>
        private void IdiomaUpdate()
        {
            //Panel1:
            foreach (Control ctrlBase in panel1.Controls)
            {
                if (ctrlBase is _TeclaConfIbTdLight.TeclaConfIbTdLight)
                {
                    _TeclaConfIbTdLight.TeclaConfIbTdLight tecla = (_TeclaConfIbTdLight.TeclaConfIbTdLight)ctrlBase;
                    if (tecla.Title0Num != -1) tecla.Title0Text = _GetStringIdiomaLight.GetStringIdiomaLight.GetString(tecla.Title0Num);
                    if (tecla.Title1Num != -1) tecla.Title1Text = _GetStringIdiomaLight.GetStringIdiomaLight.GetString(tecla.Title1Num);
                    if (tecla.UnitNum != -1) tecla.UnitText = _GetStringIdiomaLight.GetStringIdiomaLight.GetString(tecla.UnitNum);
                }
            }
            //Panel2:
            foreach (Control ctrlBase in panel2.Controls)
            {
                if (ctrlBase is _TeclaConfIbTdLight.TeclaConfIbTdLight)
                {
                    _TeclaConfIbTdLight.TeclaConfIbTdLight tecla = (_TeclaConfIbTdLight.TeclaConfIbTdLight)ctrlBase;
                    if (tecla.Title0Num != -1) tecla.Title0Text = _GetStringIdiomaLight.GetStringIdiomaLight.GetString(tecla.Title0Num);
                    if (tecla.Title1Num != -1) tecla.Title1Text = _GetStringIdiomaLight.GetStringIdiomaLight.GetString(tecla.Title1Num);
                    if (tecla.UnitNum != -1) tecla.UnitText = _GetStringIdiomaLight.GetStringIdiomaLight.GetString(tecla.UnitNum);
                }
            }
            //Panel3:
            foreach (Control ctrlBase in panel3.Controls)
            {
                if (ctrlBase is _TeclaConfIbTdLight.TeclaConfIbTdLight)
                {
                    _TeclaConfIbTdLight.TeclaConfIbTdLight tecla = (_TeclaConfIbTdLight.TeclaConfIbTdLight)ctrlBase;
                    if (tecla.Title0Num != -1) tecla.Title0Text = _GetStringIdiomaLight.GetStringIdiomaLight.GetString(tecla.Title0Num);
                    if (tecla.Title1Num != -1) tecla.Title1Text = _GetStringIdiomaLight.GetStringIdiomaLight.GetString(tecla.Title1Num);
                    if (tecla.UnitNum != -1) tecla.UnitText = _GetStringIdiomaLight.GetStringIdiomaLight.GetString(tecla.UnitNum);
                }
            }
        }

        /// <summary>
        /// Rewrites each key's Dato from the current settings without saving anything. For every
        /// enum switch, a value with no matching case leaves that key showing its previous text.
        /// </summary>
        private void UpdateInfo()
        {
            teclaConfIbTdLight2.Dato = BackInfoPilot.iCmPorLedF.ToString("F0");
            // "F0" shows a whole number, so a timer of 1250.6 appears as 1251.
            teclaConfIbTdLight7.Dato = BackInfoPilot.SectAnticipoOnTimerMs.ToString("F0");
            teclaConfIbTdLight8.Dato = BackInfoPilot.SectAnticipoOffTimerMs.ToString("F0");
            if (BackInfoPilot.FilterSpeedZeroEnable) teclaConfIbTdLight15.Dato = Reventa.IdiomaStrings.SI; else teclaConfIbTdLight15.Dato = Reventa.IdiomaStrings.NO;
            // Valve mode to label: NoUse "--/--", Permanent SI, SwicheraMFR "MFR", SwicheraSensor
            // "SENS", ModuleMFR "MOD/LR". The same table appears in
            // teclaConfIbTdLight16_MouseDown.
            switch (sectInfo.ValvuleRegModeWork1)
            {
                case ValvuleRegModeWork.NoUse: teclaConfIbTdLight16.Dato = "--/--"; break;
                case ValvuleRegModeWork.Permanent: teclaConfIbTdLight16.Dato = Reventa.IdiomaStrings.SI; break;
                case ValvuleRegModeWork.SwicheraMFR: teclaConfIbTdLight16.Dato = "MFR"; break;
                case ValvuleRegModeWork.SwicheraSensor: teclaConfIbTdLight16.Dato = "SENS"; break;
                case ValvuleRegModeWork.ModuleMFR: teclaConfIbTdLight16.Dato = "MOD/LR"; break;
            }

            switch (sectInfo.CorteGeneralModeWork1)
            {
                case _SectClassAux.CorteGeneralModeWork.NoUse: teclaConfIbTdLight17.Dato = "--/--"; break;
                case _SectClassAux.CorteGeneralModeWork.Permanent: teclaConfIbTdLight17.Dato = Reventa.IdiomaStrings.SI; break;
                case _SectClassAux.CorteGeneralModeWork.SensorGPS: teclaConfIbTdLight17.Dato = "SGPS"; break;
            }
            switch (sectInfo.CaudalimetroModeWork1)
            {
                case _SectClassAux.CaudalimetroModeWork.NoUse: teclaConfIbTdLight18.Dato = "--/--"; break;
                case _SectClassAux.CaudalimetroModeWork.ForMap: teclaConfIbTdLight18.Dato = "MAP"; break;
            }

            if (BackInfoPilot.BarLightWithAntReal) teclaConfIbTdLight19.Dato = Reventa.IdiomaStrings.SI; else teclaConfIbTdLight19.Dato = "NO";
            // The enum member's name is shown as it is, for example "OnlyMaster" or
            // "MasteAndFlow".
            teclaConfIbTdLight32.Dato = BackInfoPilot.ModuleMFRMode1.ToString();
            teclaConfIbTdLight36.Dato = BackInfoPilot.RegCapacityTank.ToString();
            teclaConfIbTdLight22.Dato = BackInfoPilot.ModuleSwichera1.ToString();

            // Besides display, this copies EnableCode2 into EnableCode3, so after any refresh the
            // two flags are equal.
            if (BackInfoPilot.Pilot.EnableCode2)
            {
                teclaConfIbTdLight26.Dato = Reventa.IdiomaStrings.SI;
                BackInfoPilot.Pilot.EnableCode3 = true;
            }
            else
            {
                teclaConfIbTdLight26.Dato = Reventa.IdiomaStrings.NO;
                BackInfoPilot.Pilot.EnableCode3 = false;
            }
            switch (BackInfoPilot.SourceHeading1)
            {
                case BackInfoPilot.SourceHeading.Gps: teclaConfIbTdLight33.Dato = "PAOGGA"; break;
                case BackInfoPilot.SourceHeading.Pilot: teclaConfIbTdLight33.Dato = "GPHDT"; break;
            }
            switch (BackInfoPilot.ModeReadInfoGps1)
            {
                case BackInfoPilot.ModeReadInfoGps.ISOBus2NmeaGPS: teclaConfIbTdLight35.Dato = "Z120"; break;
                case BackInfoPilot.ModeReadInfoGps.Rs232Nmea: teclaConfIbTdLight35.Dato = "NMEA"; break;
            }
            // Shown as a plain integer. Key 30 edits it within the UInt16 range.
            teclaConfIbTdLight30.Dato = sectInfo.FlowResolution.ToString();

            if (BackInfoPilot.CommDisableMsnFail) teclaConfIbTdLight9.Dato = Reventa.IdiomaStrings.SI; else teclaConfIbTdLight9.Dato = Reventa.IdiomaStrings.NO;
            switch (BackInfoPilot.DrifType1)
            {
                case BackInfoPilot.DrifType.GlobalDrift: teclaConfIbTdLight27.Dato = "CANCEL"; break;
                case BackInfoPilot.DrifType.LocalDrift: teclaConfIbTdLight27.Dato = "APPLY"; break;
            }

            switch (BackInfoPilot.Pilot.PatronGuie.TypeProcess1)
            {
                case BackInfoPilot.Pilot.PatronGuie.TypeProcess.New1: teclaConfIbTdLight23.Dato = "LIMIT"; break;
                case BackInfoPilot.Pilot.PatronGuie.TypeProcess.Reload1: teclaConfIbTdLight23.Dato = "SO"; break;
                case BackInfoPilot.Pilot.PatronGuie.TypeProcess.Reload2: teclaConfIbTdLight23.Dato = "SO/SI"; break;
            }

        }

        /// <summary>
        /// Changes that other handlers keep only in memory, such as the toggles on keys 9, 15, 19,
        /// 26 and 35, the numeric edits on keys 2, 7, 8 and 36, and the flowmeter mode, reach the
        /// registry only here.
        /// </summary>
        private void teclaFPSimple1_Click(object sender, EventArgs e)
        {
            BackInfoPilot.SaveToRegistry(RegistryName);
            sectInfo.SaveToRegistry();
            this.Close();
        }

        /// <summary>
        /// Only TypeAntena is read back from the dialog. The port and speed are passed in just for
        /// the dialog's use, and the new type is saved on exit.
        /// </summary>
        private void teclaConfIbTdLight12_Click(object sender, EventArgs e)
        {
            _SelectAntenna.SelectAntenna selAnt = new _SelectAntenna.SelectAntenna(BackInfoPilot.TypeAntena, BackInfoPilot.Idioma, BackInfoPilot.PortAntenaNumber, BackInfoPilot.PortAntenaSpeed);
            selAnt.ShowDialog();
            BackInfoPilot.TypeAntena = selAnt.TypeAntena;
            selAnt.Close();
        }

        /// <summary>
        /// Starts the external program and returns without waiting for it. Any exception from
        /// Start, for example a missing file, shows message 13/46 instead.
        /// </summary>
        private void teclaConfIbTdLight6_Click(object sender, EventArgs e)
        {
            try
            {
                Process p = new Process();
                p.StartInfo.FileName = @"\Windows\SyncroUbloxConf.exe";
                p.Start();
            }
            catch
            {
                this.mensajes.MostrarOK(BackInfoPilot.Idioma, 13, 46);
            }
        }

        /// <summary>
        /// Same start-and-return pattern as key 6, with another program.
        /// </summary>
        private void teclaConfIbTdLight5_Click(object sender, EventArgs e)
        {
            try
            {
                Process p = new Process();
                p.StartInfo.FileName = @"\Windows\SyncroUbloxUpdate.exe";
                p.Start();
            }
            catch
            {
                this.mensajes.MostrarOK(BackInfoPilot.Idioma, 13, 46);
            }
        }

        /// <summary>
        /// Offers five reset targets plus "TORNAR" at index 5. Choosing index 5 returns at once.
        /// Otherwise the user must confirm with message 25/770 before anything is reset. Each case
        /// restores factory values and saves them straight to the registry. Cases 0, 1 and 4 also
        /// refresh the keys, while cases 2 and 3 change stores that this page does not display.
        /// </summary>
        private void teclaConfIbTdLight4_Click(object sender, EventArgs e)
        {
            string strTitulo = GetStringIdiomaLight.GetString(456);//SELECT ITEM

            string[] items = new string[6];
            items[0] = "ASSEMBLY DEFAULTS";
            items[1] = "CONECT DEFAULTS";
            items[2] = "MODULE SECT. DEFAULTS";
            items[3] = "SHP APP DEFAULTS";
            items[4] = "ALL DEFAULTS";
            items[5] = "TORNAR";
            _SelectItemFromList.SelectItemFromList selecItemEventos = new _SelectItemFromList.SelectItemFromList(strTitulo, items, 5, 800, 55, 20);
            selecItemEventos.ShowDialog();

            int resu = selecItemEventos.ResuSelected;
            selecItemEventos.Close();

            // Index 5 is the last item, so leaving the list this way changes nothing.
            if (resu == 5) return;
            if (!mensajes.MostrarSiNo(BackInfoPilot.Idioma, 25, 770))
            {
                return;
            }
            switch (resu)
            {
                case 0:
                    BackInfoPilot.ValoresFabrica();
                    BackInfoPilot.SaveToRegistry(RegistryName);
                    UpdateInfo();
                    break;
                case 1:
                    _BackInfoCanSteer.BackInfoCanSteer.ValoresFabrica();
                    _BackInfoCanSteer.BackInfoCanSteer.SaveToRegistry();
                    _BackInfoSteerSms.BackInfoSteerSms.ValoresFabrica();
                    _BackInfoSteerSms.BackInfoSteerSms.SaveToRegistry();
                    UpdateInfo();
                    break;
                case 2:
                    // The section reset is given the module firmware version from BackInfoPilot,
                    // while case 4 calls it with no argument.
                    sectInfo.ValoresFabrica(BackInfoPilot.VersionFirmwareModuleSect);
                    sectInfo.SaveToRegistry();
                    break;
                case 3:
                    _BackInfoShpApp.BackInfoShpApp.ValoresFabrica();
                    _BackInfoShpApp.BackInfoShpApp.SaveToRegistry();
                    break;
                case 4:
                    BackInfoPilot.ValoresFabrica();
                    BackInfoPilot.SaveToRegistry(RegistryName);
                    _BackInfoCanSteer.BackInfoCanSteer.ValoresFabrica();
                    _BackInfoCanSteer.BackInfoCanSteer.SaveToRegistry();
                    _BackInfoSteerSms.BackInfoSteerSms.ValoresFabrica();
                    _BackInfoSteerSms.BackInfoSteerSms.SaveToRegistry();
                    sectInfo.ValoresFabrica();
                    sectInfo.SaveToRegistry();
                    _BackInfoShpApp.BackInfoShpApp.ValoresFabrica();
                    _BackInfoShpApp.BackInfoShpApp.SaveToRegistry();
                    UpdateInfo();
                    break;
            }
        }

        private void teclaConfIbTdLight2_Click(object sender, EventArgs e)
        {
            // EditNumber is given the current Dato and a title from text 77. When it returns true,
            // the new text is read back from Dato and converted. A value such as "12.5" makes
            // Convert.ToInt32 throw, which shows message 75/7 and leaves iCmPorLedF unchanged. The
            // value is saved on exit.
            if (teclaConfIbTdLight2.EditNumber(_GetStringIdiomaLight.GetStringIdiomaLight.GetString(77), teclaConfIbTdLight2.Dato))
            {
                try
                {
                    BackInfoPilot.iCmPorLedF = Convert.ToInt32(teclaConfIbTdLight2.Dato);
                }
                catch
                {
                    this.mensajes.MostrarOK(BackInfoPilot.Idioma, 75, 7);
                }
            }
        }

        /// <summary>
        /// Same start-and-return pattern as key 6, with the radio configuration program.
        /// </summary>
        private void teclaConfIbTdLight3_Click(object sender, EventArgs e)
        {
            try
            {
                Process p = new Process();
                p.StartInfo.FileName = @"\Windows\SyncroUbloxRadioConf.exe";
                p.Start();
            }
            catch
            {
                this.mensajes.MostrarOK(BackInfoPilot.Idioma, 13, 46);
            }
        }

        /// <summary>
        /// Saving before the dialog and reloading after it means the in-memory values come back as
        /// whatever the registry holds once the dialog closes. Keys are not refreshed here.
        /// </summary>
        private void teclaConfIbTdLight1_Click(object sender, EventArgs e)
        {
            //Abre conf /update gnss:
            BackInfoPilot.SaveToRegistry(RegistryName);

            _UbloxConfGnss.UbloxConfGnss selAnt = new _UbloxConfGnss.UbloxConfGnss();
            selAnt.ShowDialog();
            selAnt.Close();
            BackInfoPilot.GetInfoFromRegistry(RegistryName, true);
        }

        /// <summary>
        /// Module sync. Both stores are saved first, so the module form and GetArrayOfStruct, which
        /// reads the registry itself, work on current values. After the module form closes,
        /// sectInfo is reloaded to pick up its changes. The stored settings are then sent on the
        /// module port. Failure shows message 149/197, but BackInfoPilot is still reloaded, the
        /// keys refreshed and ResuGetVersion set.
        /// </summary>
        private void teclaConfIbTdLight10_Click(object sender, EventArgs e)
        {
            // Module sync runs only with a section or flow license, or when ModuleMFRMode is
            // OnlyFlow or MasteAndFlow. Otherwise the tap does nothing.
            if (LicenseMapSections || LicenseMapFlow || BackInfoPilot.ModuleMFRMode1 == ModuleMFRMode.MasteAndFlow || BackInfoPilot.ModuleMFRMode1 == ModuleMFRMode.OnlyFlow)
            {
                //Guarda  y conf módulo:
                sectInfo.SaveToRegistry();
                BackInfoPilot.SaveToRegistry(RegistryName);

                SyncroModuleConf.SectConfModuleUpdate(firmwarenew);
                SyncroModuleConf.ShowDialog();
                // Reloads so this form's copy of sectInfo matches what SyncroModuleConf may have
                // written while it was open.
                sectInfo.GetInfoFromRegistry();

                //Envía obj info:
                _SyncDeviceToModuloEE.SyncDeviceToModuleEE syncDeviceToModuleEE = new _SyncDeviceToModuloEE.SyncDeviceToModuleEE(
                    BackInfoPilot.PortModuleNumber, BackInfoPilot.PortModuleSpeed, BackInfoPilot.Idioma, GetArrayOfStruct());
                //Sende info:
                syncDeviceToModuleEE.ShowDialog();
                // ResuOk is read before Close, and only its false case is reported to the user.
                bool syncroParamFlash = syncDeviceToModuleEE.ResuOk;
                syncDeviceToModuleEE.Close();
                if (!syncroParamFlash)
                {
                    mensajes.MostrarOK(BackInfoPilot.Idioma, 149, 197);
                }
                BackInfoPilot.GetInfoFromRegistry(RegistryName, true);
                UpdateInfo();
                ResuGetVersion = true;
            }
        }

        /// <summary>
        /// Builds the byte image sent to the module. Both layouts are read from the registry every
        /// time, but only one is marshalled: the _BackInfoSectSyncro layout when firmwarenew is
        /// true, and the _BackInfoSectSyncro1024 layout otherwise. The array length equals
        /// Marshal.SizeOf of the chosen object.
        /// </summary>
        public byte[] GetArrayOfStruct()
        {
            //Convierto BackInfo a un array de byts:
            int sizePack;
            IntPtr ptr;
            _BackInfoSectSyncro.BackInfoSectSyncro infoToSend = new _BackInfoSectSyncro.BackInfoSectSyncro();
            _BackInfoSectSyncro1024.BackInfoSectSyncro infoToSend1024 = new _BackInfoSectSyncro1024.BackInfoSectSyncro();
            infoToSend.GetInfoFromRegistry();
            infoToSend1024.GetInfoFromRegistry();

            if (firmwarenew) sizePack = Marshal.SizeOf(infoToSend);
            else sizePack = Marshal.SizeOf(infoToSend1024);

            var arr = new byte[sizePack];
            // The unmanaged buffer exists only to hold the marshalled layout before Marshal.Copy
            // moves it into the managed array. The finally block frees it even if marshalling
            // throws.
            ptr = Marshal.AllocHGlobal(sizePack);
            try
            {
                // fDeleteOld is false because the buffer is freshly allocated and holds no earlier
                // structure to release.
                if (firmwarenew) Marshal.StructureToPtr(infoToSend, ptr, false);
                else Marshal.StructureToPtr(infoToSend1024, ptr, false);
                Marshal.Copy(ptr, arr, 0, sizePack);
                return arr;
            }
            finally
            {
                Marshal.FreeHGlobal(ptr);
            }
        }

        /// <summary>
        /// Same edit, convert and report flow as key 2, using Convert.ToSingle. Text such as "abc"
        /// throws, shows message 75/7 and keeps the old timer.
        /// </summary>
        private void teclaConfIbTdLight7_Click(object sender, EventArgs e)
        {
            if (teclaConfIbTdLight7.EditNumber(_GetStringIdiomaLight.GetStringIdiomaLight.GetString(77), teclaConfIbTdLight7.Dato))
            {
                try
                {
                    BackInfoPilot.SectAnticipoOnTimerMs = Convert.ToSingle(teclaConfIbTdLight7.Dato);
                }
                catch
                {
                    this.mensajes.MostrarOK(BackInfoPilot.Idioma, 75, 7);
                }
            }
        }

        /// <summary>
        /// Same as key 7, for the off timer.
        /// </summary>
        private void teclaConfIbTdLight8_Click(object sender, EventArgs e)
        {
            if (teclaConfIbTdLight8.EditNumber(_GetStringIdiomaLight.GetStringIdiomaLight.GetString(77), teclaConfIbTdLight8.Dato))
            {
                try
                {
                    BackInfoPilot.SectAnticipoOffTimerMs = Convert.ToSingle(teclaConfIbTdLight8.Dato);
                }
                catch
                {
                    this.mensajes.MostrarOK(BackInfoPilot.Idioma, 75, 7);
                }
            }
        }

        /// <summary>
        /// Cycles 0 → 1 → 2 → 0. The page lives in BackInfoPilot.Menu, so ReventaUpdate reopens the
        /// form on the last page shown.
        /// </summary>
        private void teclaFPSimple2_Click(object sender, EventArgs e)
        {
            BackInfoPilot.Menu.ConfReventaPage++;
            if (BackInfoPilot.Menu.ConfReventaPage > 2)
            {
                BackInfoPilot.Menu.ConfReventaPage = 0;
            }
            PageUpdate();
        }

        private void teclaConfIbTdLight13_Click(object sender, EventArgs e)
        {
            // Port dialog labelled with texts 645, 794 and 795. Both the chosen port and speed are
            // written back, and BackInfoPilot is saved immediately.
            PortFP ProgSetPort = new PortFP(BackInfoPilot.PortAntenaNumber, BackInfoPilot.PortAntenaSpeed);
            ProgSetPort.UpdateIdioma(_GetStringIdiomaLight.GetStringIdiomaLight.GetString(645), _GetStringIdiomaLight.GetStringIdiomaLight.GetString(794), _GetStringIdiomaLight.GetStringIdiomaLight.GetString(795));
            ProgSetPort.ShowDialog();
            BackInfoPilot.PortAntenaNumber = ProgSetPort.ResuPort;
            BackInfoPilot.PortAntenaSpeed = ProgSetPort.ResuSpeed;
            ProgSetPort.Close();
            BackInfoPilot.SaveToRegistry(RegistryName);
        }

        private void teclaConfIbTdLight14_Click(object sender, EventArgs e)
        {
            // Same port dialog for the module port. Module sync and the firmware loader both use
            // this port.
            PortFP ProgSetPort = new PortFP(BackInfoPilot.PortModuleNumber, BackInfoPilot.PortModuleSpeed);
            ProgSetPort.UpdateIdioma(_GetStringIdiomaLight.GetStringIdiomaLight.GetString(645), _GetStringIdiomaLight.GetStringIdiomaLight.GetString(794), _GetStringIdiomaLight.GetStringIdiomaLight.GetString(795));
            ProgSetPort.ShowDialog();
            BackInfoPilot.PortModuleNumber = ProgSetPort.ResuPort;
            BackInfoPilot.PortModuleSpeed = ProgSetPort.ResuSpeed;
            ProgSetPort.Close();
            BackInfoPilot.SaveToRegistry(RegistryName);
        }

        private void teclaConfIbTdLight15_Click(object sender, EventArgs e)
        {
            // Refreshes all keys rather than just key 15, because UpdateInfo holds the SI/NO
            // mapping.
            BackInfoPilot.FilterSpeedZeroEnable = !BackInfoPilot.FilterSpeedZeroEnable;
            UpdateInfo();
        }

        /// <summary>
        /// Cycles NoUse → Permanent → SensorGPS → NoUse, and any other value becomes NoUse. There
        /// is no license check. The new mode is shown, flagged in ResuSyncroMod and saved straight
        /// away.
        /// </summary>
        private void teclaConfIbTdLight17_MouseDown(object sender, MouseEventArgs e)
        {
            switch (sectInfo.CorteGeneralModeWork1)
            {
                case CorteGeneralModeWork.NoUse: sectInfo.CorteGeneralModeWork1 = CorteGeneralModeWork.Permanent; break;
                case CorteGeneralModeWork.Permanent: sectInfo.CorteGeneralModeWork1 = CorteGeneralModeWork.SensorGPS; break;
                case CorteGeneralModeWork.SensorGPS: sectInfo.CorteGeneralModeWork1 = CorteGeneralModeWork.NoUse; break;
                default: sectInfo.CorteGeneralModeWork1 = CorteGeneralModeWork.NoUse; break;
            }
            switch (sectInfo.CorteGeneralModeWork1)
            {
                case CorteGeneralModeWork.NoUse: teclaConfIbTdLight17.Dato = "--/--"; break;
                case CorteGeneralModeWork.Permanent: teclaConfIbTdLight17.Dato = Reventa.IdiomaStrings.SI; break;
                case CorteGeneralModeWork.SensorGPS: teclaConfIbTdLight17.Dato = "SGPS"; break;
            }
            ResuSyncroMod = true;
            sectInfo.SaveToRegistry();
        }

        /// <summary>
        /// Key 10 has both this handler and a Click handler. In WinForms, MouseDown is raised
        /// before Click, so one tap can change the sections mode and then start a module sync.
        /// Without the sections license the mode stays the same and message 389/383 appears, yet
        /// ResuSyncroMod is set and sectInfo is saved anyway. This handler does not change any key
        /// text.
        /// </summary>
        private void teclaConfIbTdLight10_MouseDown(object sender, MouseEventArgs e)
        {
            if (LicenseMapSections)
            {
                switch (sectInfo.SectionsModeWork1)
                {
                    // Cycles AUTOVIRTUAL, AutoDoble, MANUAL, Map. Map and any other value fall
                    // through to the default and return to AUTOVIRTUAL.
                    case SectionsModeWork.AUTOVIRTUAL: sectInfo.SectionsModeWork1 = SectionsModeWork.AutoDoble; break;
                    // From AutoDoble the next mode is MANUAL, and MANUAL leads to Map.
                    case SectionsModeWork.AutoDoble: sectInfo.SectionsModeWork1 = SectionsModeWork.MANUAL; break;
                    case SectionsModeWork.MANUAL: sectInfo.SectionsModeWork1 = SectionsModeWork.Map; break;
                    default: sectInfo.SectionsModeWork1 = SectionsModeWork.AUTOVIRTUAL; break;
                }
            }
            else mensajes.MostrarOK(BackInfoPilot.Idioma, 389, 383);
            ResuSyncroMod = true;
            sectInfo.SaveToRegistry();
        }

        /// <summary>
        /// With the flow license, cycles NoUse → Permanent → SwicheraMFR → SwicheraSensor →
        /// ModuleMFR → NoUse, and any other value becomes NoUse. Without it, message 389/384
        /// appears and the mode stays the same. In both cases the key is redrawn, ResuSyncroMod is
        /// set and sectInfo is saved.
        /// </summary>
        private void teclaConfIbTdLight16_MouseDown(object sender, MouseEventArgs e)
        {
            if (LicenseMapFlow)
            {
                switch (sectInfo.ValvuleRegModeWork1)
                {
                    case ValvuleRegModeWork.NoUse: sectInfo.ValvuleRegModeWork1 = ValvuleRegModeWork.Permanent; break;
                    case ValvuleRegModeWork.Permanent: sectInfo.ValvuleRegModeWork1 = ValvuleRegModeWork.SwicheraMFR; break;
                    case ValvuleRegModeWork.SwicheraMFR: sectInfo.ValvuleRegModeWork1 = ValvuleRegModeWork.SwicheraSensor; break;
                    case ValvuleRegModeWork.SwicheraSensor: sectInfo.ValvuleRegModeWork1 = ValvuleRegModeWork.ModuleMFR; break;
                    case ValvuleRegModeWork.ModuleMFR: sectInfo.ValvuleRegModeWork1 = ValvuleRegModeWork.NoUse; break;
                    default: sectInfo.ValvuleRegModeWork1 = ValvuleRegModeWork.NoUse; break;
                }
            }
            else mensajes.MostrarOK(BackInfoPilot.Idioma, 389, 384);

            switch (sectInfo.ValvuleRegModeWork1)
            {
                case ValvuleRegModeWork.NoUse: teclaConfIbTdLight16.Dato = "--/--"; break;
                case ValvuleRegModeWork.Permanent: teclaConfIbTdLight16.Dato = Reventa.IdiomaStrings.SI; break;
                case ValvuleRegModeWork.SwicheraMFR: teclaConfIbTdLight16.Dato = "MFR"; break;
                case ValvuleRegModeWork.SwicheraSensor: teclaConfIbTdLight16.Dato = "SENS"; break;
                case ValvuleRegModeWork.ModuleMFR: teclaConfIbTdLight16.Dato = "MOD/LR"; break;
            }
            ResuSyncroMod = true;
            sectInfo.SaveToRegistry();
        }

        /// <summary>
        /// With the flow license, toggles between NoUse and ForMap, and any other value becomes
        /// NoUse. Without it, message 389/384 appears. This handler sets ResuSyncroMod but does not
        /// save, so the mode reaches the registry through the exit key or another sectInfo save.
        /// </summary>
        private void teclaConfIbTdLight18_MouseDown(object sender, MouseEventArgs e)
        {
            if (LicenseMapFlow)
            {
                switch (sectInfo.CaudalimetroModeWork1)
                {
                    case CaudalimetroModeWork.NoUse: sectInfo.CaudalimetroModeWork1 = CaudalimetroModeWork.ForMap; break;
                    case CaudalimetroModeWork.ForMap: sectInfo.CaudalimetroModeWork1 = CaudalimetroModeWork.NoUse; break;
                    default: sectInfo.CaudalimetroModeWork1 = CaudalimetroModeWork.NoUse; break;
                }
            }
            else mensajes.MostrarOK(BackInfoPilot.Idioma, 389, 384);

            switch (sectInfo.CaudalimetroModeWork1)
            {
                case CaudalimetroModeWork.NoUse: teclaConfIbTdLight18.Dato = "--/--"; break;
                case CaudalimetroModeWork.ForMap: teclaConfIbTdLight18.Dato = "MAP"; break;
            }
            ResuSyncroMod = true;
        }

        /// <summary>
        /// Kept in memory only. The exit key saves it.
        /// </summary>
        private void teclaConfIbTdLight19_MouseDown(object sender, MouseEventArgs e)
        {
            BackInfoPilot.BarLightWithAntReal = !BackInfoPilot.BarLightWithAntReal;
            if (BackInfoPilot.BarLightWithAntReal) teclaConfIbTdLight19.Dato = Reventa.IdiomaStrings.SI;
            else teclaConfIbTdLight19.Dato = "NO";
        }

        /// <summary>
        /// Cycles NoUse → OnlyMaster → OnlyFlow → MasteAndFlow → NoUse. OnlyFlow and MasteAndFlow
        /// are the values that also allow the module sync on key 10 without a license.
        /// </summary>
        private void teclaConfIbTdLight32_MouseDown(object sender, MouseEventArgs e)
        {
            switch (BackInfoPilot.ModuleMFRMode1)
            {
                case ModuleMFRMode.NoUse: BackInfoPilot.ModuleMFRMode1 = ModuleMFRMode.OnlyMaster; break;
                case ModuleMFRMode.OnlyMaster: BackInfoPilot.ModuleMFRMode1 = ModuleMFRMode.OnlyFlow; break;
                case ModuleMFRMode.OnlyFlow: BackInfoPilot.ModuleMFRMode1 = ModuleMFRMode.MasteAndFlow; break;
                case ModuleMFRMode.MasteAndFlow: BackInfoPilot.ModuleMFRMode1 = ModuleMFRMode.NoUse; break;
                default: BackInfoPilot.ModuleMFRMode1 = ModuleMFRMode.NoUse; break;
            }
            teclaConfIbTdLight32.Dato = BackInfoPilot.ModuleMFRMode1.ToString();
        }
        /// <summary>
        /// Same port dialog pattern as key 13, for the MFR module port. It is saved immediately.
        /// </summary>
        private void teclaConfIbTdLight20_MouseDown(object sender, MouseEventArgs e)
        {
            PortFP ProgSetPort = new PortFP(BackInfoPilot.PortModuleMFRNumber, BackInfoPilot.PortModuleMFRSpeed);
            ProgSetPort.UpdateIdioma(_GetStringIdiomaLight.GetStringIdiomaLight.GetString(645), _GetStringIdiomaLight.GetStringIdiomaLight.GetString(794), _GetStringIdiomaLight.GetStringIdiomaLight.GetString(795));
            ProgSetPort.ShowDialog();
            BackInfoPilot.PortModuleMFRNumber = ProgSetPort.ResuPort;
            BackInfoPilot.PortModuleMFRSpeed = ProgSetPort.ResuSpeed;
            ProgSetPort.Close();
            BackInfoPilot.SaveToRegistry(RegistryName);
        }
        /// <summary>
        /// Int16 allows -32768 to 32767, so "40000" throws, shows message 75/7 and keeps the old
        /// capacity. The value is saved on exit.
        /// </summary>
        private void teclaConfIbTdLight36_MouseDown(object sender, MouseEventArgs e)
        {
            if (teclaConfIbTdLight36.EditNumber(_GetStringIdiomaLight.GetStringIdiomaLight.GetString(77), teclaConfIbTdLight36.Dato))
            {
                try
                {
                    BackInfoPilot.RegCapacityTank = Convert.ToInt16(teclaConfIbTdLight36.Dato);
                }
                catch
                {
                    this.mensajes.MostrarOK(BackInfoPilot.Idioma, 75, 7);
                }
            }
        }
        /// <summary>
        /// Same port dialog pattern as key 13, for the Swichera module port. It is saved
        /// immediately.
        /// </summary>
        private void teclaConfIbTdLight21_MouseDown(object sender, MouseEventArgs e)
        {
            PortFP ProgSetPort = new PortFP(BackInfoPilot.PortModuleSwicheraNumber, BackInfoPilot.PortModuleSwicheraSpeed);
            ProgSetPort.UpdateIdioma(_GetStringIdiomaLight.GetStringIdiomaLight.GetString(645), _GetStringIdiomaLight.GetStringIdiomaLight.GetString(794), _GetStringIdiomaLight.GetStringIdiomaLight.GetString(795));
            ProgSetPort.ShowDialog();
            BackInfoPilot.PortModuleSwicheraNumber = ProgSetPort.ResuPort;
            BackInfoPilot.PortModuleSwicheraSpeed = ProgSetPort.ResuSpeed;
            ProgSetPort.Close();
            BackInfoPilot.SaveToRegistry(RegistryName);
        }
        private void teclaConfIbTdLight22_MouseDown(object sender, MouseEventArgs e)
        {
            // Toggles between NoUse and Active. Any other value is left unchanged, but its
            // name is still displayed.
            switch (BackInfoPilot.ModuleSwichera1)
            {
                case ModuleSwichera.NoUse: BackInfoPilot.ModuleSwichera1 = ModuleSwichera.Active; break;
                case ModuleSwichera.Active: BackInfoPilot.ModuleSwichera1 = ModuleSwichera.NoUse; break;
            }
            teclaConfIbTdLight22.Dato = BackInfoPilot.ModuleSwichera1.ToString();
        }
        /// <summary>
        /// Brings the selected panel in front of the other two and sets the caption from texts 445
        /// and 448 plus the page number. For example, page 1 gives text 445 + " - " + text 448 +
        /// "2". A value outside 0 to 2 matches no case, so neither the panels nor the caption
        /// change.
        /// </summary>
        private void PageUpdate()
        {
            string strTitulo1 = GetStringIdiomaLight.GetString(445);//CHANGE SENSOR AND MODULE SETTINGS
            string strTitulo2 = GetStringIdiomaLight.GetString(448);//- PAGE No.
            switch (BackInfoPilot.Menu.ConfReventaPage)
            {
                case 0:
                    this.panel1.BringToFront();
                    this.Text = strTitulo1 + " - " + strTitulo2 + "1";
                    break;
                case 1:
                    this.panel2.BringToFront();
                    this.Text = strTitulo1 + " - " + strTitulo2 + "2";
                    break;
                case 2:
                    this.panel3.BringToFront();
                    this.Text = strTitulo1 + " - " + strTitulo2 + "3";
                    break;
            }
        }

        /// <summary>
        /// Same start-and-return pattern as key 6, with another program.
        /// </summary>
        private void teclaConfIbTdLight24_Click(object sender, EventArgs e)
        {
            try
            {
                Process p = new Process();
                p.StartInfo.FileName = @"\Windows\SyncroUblox.exe";
                p.Start();
            }
            catch
            {
                this.mensajes.MostrarOK(BackInfoPilot.Idioma, 13, 46);
            }
        }

        /// <summary>
        /// The designer creates key 25 with Visible set to false.
        /// </summary>
        private void teclaConfIbTdLight25_MouseDown(object sender, MouseEventArgs e)
        {
            _NovatelConf.NovatelConf novatelConf = new _NovatelConf.NovatelConf(BackInfoPilot.Idioma, BackInfoPilot.PortAntenaNumber, BackInfoPilot.PortAntenaSpeed);
            novatelConf.ShowDialog();
            novatelConf.Close();
        }

        private void teclaConfIbTdLight31_MouseDown(object sender, MouseEventArgs e)
        {
            // This constructor takes the port speed before the port number, the reverse of
            // NovatelConf on key 25.
            _ConfAntennaNovatel.ConfAntennaNovatel confAntennaNovatel = new _ConfAntennaNovatel.ConfAntennaNovatel(BackInfoPilot.Idioma, BackInfoPilot.PortAntenaSpeed, BackInfoPilot.PortAntenaNumber);
            confAntennaNovatel.ShowDialog();
            confAntennaNovatel.Close();
        }

        private void teclaConfIbTdLight29_MouseDown(object sender, MouseEventArgs e)
        {
            // Opens the filter dialog with only the language. Nothing is read back here.
            _GuruConfFilter.GuruConfFilter guruConfFilter = new _GuruConfFilter.GuruConfFilter(BackInfoPilot.Idioma);
            guruConfFilter.ShowDialog();
            guruConfFilter.Close();
        }

        private void teclaConfIbTdLight28_MouseDown(object sender, MouseEventArgs e)
        {
            // Shown modally and then closed. Nothing is read back here.
            _GuruCanSpy.GuruCanSpy guruCanSpy = new _GuruCanSpy.GuruCanSpy();
            guruCanSpy.ShowDialog();
            guruCanSpy.Close();
        }
        /// <summary>
        /// Flips EnableCode2 and sets EnableCode3 to the same new value, matching the rule
        /// UpdateInfo applies. It is saved on exit.
        /// </summary>
        private void teclaConfIbTdLight26_MouseDown(object sender, MouseEventArgs e)
        {
            if (BackInfoPilot.Pilot.EnableCode2)
            {
                BackInfoPilot.Pilot.EnableCode2 = false;
                BackInfoPilot.Pilot.EnableCode3 = false;
            }
            else
            {
                BackInfoPilot.Pilot.EnableCode2 = true;
                BackInfoPilot.Pilot.EnableCode3 = true;
            }
            UpdateInfo();
        }
        private void teclaConfIbTdLight9_MouseDown(object sender, MouseEventArgs e)
        {
        }
        /// <summary>
        /// The list opens with the current SourceHeading value as its starting selection. The type
        /// array gives each item its own marker: 0 for the first and 1 for the second.
        /// </summary>
        private void teclaConfIbTdLight33_Click(object sender, EventArgs e)
        {
            string strTitulo1 = GetStringIdiomaLight.GetString(456);//SELECT ITEM
            string[] items = new string[2];
            items[0] = "PAOGGA";
            items[1] = "GPHDT";
            int[] type = new int[2];
            type[1] = 1;
            _SelectItemFromList.SelectItemFromList selecItemFromList = new _SelectItemFromList.SelectItemFromList(strTitulo1, items, type,
                (int)BackInfoPilot.SourceHeading1, 477, 55, 20);
            selecItemFromList.ShowDialog();
            // The selected index is cast straight to SourceHeading, so the item order must match
            // the enum values: index 0 is Gps and index 1 is Pilot.
            BackInfoPilot.SourceHeading1 = (BackInfoPilot.SourceHeading)selecItemFromList.ResuSelected;
            selecItemFromList.Close();

            switch (BackInfoPilot.SourceHeading1)
            {
                case BackInfoPilot.SourceHeading.Gps: teclaConfIbTdLight33.Dato = "PAOGGA"; break;
                case BackInfoPilot.SourceHeading.Pilot: teclaConfIbTdLight33.Dato = "GPHDT"; break;
            }
        }
        /// <summary>
        /// UInt16 allows 0 to 65535, so "-1" or "70000" throws, shows message 75/7 and keeps the
        /// old value. Unlike the other numeric edits, this one saves sectInfo right away.
        /// </summary>
        private void teclaConfIbTdLight30_Click(object sender, EventArgs e)
        {
            if (teclaConfIbTdLight30.EditNumber(_GetStringIdiomaLight.GetStringIdiomaLight.GetString(77), teclaConfIbTdLight30.Dato))
            {
                try
                {
                    sectInfo.FlowResolution = Convert.ToUInt16(teclaConfIbTdLight30.Dato);
                    sectInfo.SaveToRegistry();
                }
                catch
                {
                    this.mensajes.MostrarOK(BackInfoPilot.Idioma, 75, 7);
                }
            }
        }

        /// <summary>
        /// ISOBus2NmeaGPS switches to Rs232Nmea, and any other value, including Rs232Nmea, becomes
        /// ISOBus2NmeaGPS. It is saved on exit.
        /// </summary>
        private void teclaConfIbTdLight35_Click(object sender, EventArgs e)
        {
            if (BackInfoPilot.ModeReadInfoGps1 == BackInfoPilot.ModeReadInfoGps.ISOBus2NmeaGPS)
            {
                BackInfoPilot.ModeReadInfoGps1 = BackInfoPilot.ModeReadInfoGps.Rs232Nmea;
            }
            else
            {
                BackInfoPilot.ModeReadInfoGps1 = BackInfoPilot.ModeReadInfoGps.ISOBus2NmeaGPS;
            }
            switch (BackInfoPilot.ModeReadInfoGps1)
            {
                case BackInfoPilot.ModeReadInfoGps.ISOBus2NmeaGPS: teclaConfIbTdLight35.Dato = "Z120"; break;
                case BackInfoPilot.ModeReadInfoGps.Rs232Nmea: teclaConfIbTdLight35.Dato = "NMEA"; break;
            }
        }

        /// <summary>
        /// Toggled in memory and saved on exit.
        /// </summary>
        private void teclaConfIbTdLight9_Click(object sender, EventArgs e)
        {
            BackInfoPilot.CommDisableMsnFail = !BackInfoPilot.CommDisableMsnFail;
            if (BackInfoPilot.CommDisableMsnFail) teclaConfIbTdLight9.Dato = Reventa.IdiomaStrings.SI;
            else teclaConfIbTdLight9.Dato = Reventa.IdiomaStrings.NO;
        }
        private void teclaConfIbTdLight23_Click(object sender, EventArgs e)
        {
            string strTitulo1 = GetStringIdiomaLight.GetString(456);//SELECT ITEM
            string[] items = new string[3];
            items[0] = "LIMIT";
            items[1] = "SO";
            items[2] = "SO/SI";
            int[] type = new int[3];
            type[1] = 1;
            type[2] = 2;
            _SelectItemFromList.SelectItemFromList selecItemFromList = new _SelectItemFromList.SelectItemFromList(strTitulo1, items, type, 
                (int)BackInfoPilot.Pilot.PatronGuie.TypeProcess1, 477, 55, 20);
            selecItemFromList.ShowDialog();
            // The selected index is cast straight to TypeProcess, so the list order has to follow
            // the enum's numeric values. The switch below pairs New1 with LIMIT, Reload1 with SO
            // and Reload2 with SO/SI.
            BackInfoPilot.Pilot.PatronGuie.TypeProcess1 = (BackInfoPilot.Pilot.PatronGuie.TypeProcess)selecItemFromList.ResuSelected;
            selecItemFromList.Close();

            switch (BackInfoPilot.Pilot.PatronGuie.TypeProcess1)
            {
                case BackInfoPilot.Pilot.PatronGuie.TypeProcess.New1: teclaConfIbTdLight23.Dato = "LIMIT"; break;
                case BackInfoPilot.Pilot.PatronGuie.TypeProcess.Reload1: teclaConfIbTdLight23.Dato = "SO"; break;
                case BackInfoPilot.Pilot.PatronGuie.TypeProcess.Reload2: teclaConfIbTdLight23.Dato = "SO/SI"; break;
            }
        }
        private void teclaConfIbTdLight27_Click(object sender, EventArgs e)
        {
            string strTitulo1 = GetStringIdiomaLight.GetString(456);//SELECT ITEM
            string[] items = new string[2];
            items[0] = "CANCEL";
            items[1] = "APPLY";
            int[] type = new int[2];
            type[1] = 1;
            _SelectItemFromList.SelectItemFromList selecItemFromList = new _SelectItemFromList.SelectItemFromList(strTitulo1, items, type, (int)BackInfoPilot.DrifType1, 477, 55, 20);
            selecItemFromList.ShowDialog();
            // The selected index is cast straight to DrifType: index 0 is GlobalDrift, index 1
            // LocalDrift.
            BackInfoPilot.DrifType1 = (BackInfoPilot.DrifType)selecItemFromList.ResuSelected;
            selecItemFromList.Close();

            switch (BackInfoPilot.DrifType1)
            {
                case BackInfoPilot.DrifType.GlobalDrift: teclaConfIbTdLight27.Dato = "CANCEL"; break;
                case BackInfoPilot.DrifType.LocalDrift: teclaConfIbTdLight27.Dato = "APPLY"; break;
            }
        }

        /// <summary>
        /// Queries the device on the antenna port using fixed request strings, then reads the
        /// static Resu result. When InfoOK is true, the comma-separated reply is numbered from 1
        /// for display: "a,b" becomes "1 = a" and "2 = b". The list is only for reading, and its
        /// selection is ignored. When InfoOK is false, texts 799 and 800 are shown.
        /// </summary>
        private void teclaConfIbTdLight11_Click(object sender, EventArgs e)
        {
            _GetInfoAntennaMat.GetInfoAntennaMat dialogGS = new _GetInfoAntennaMat.GetInfoAntennaMat(BackInfoPilot.PortAntenaNumber, BackInfoPilot.PortAntenaSpeed,
                "2.08,3.27*8F0", false, "1:59,3:2,4:10,5:2,11:2", true, _GetInfoAntennaMat.GetInfoAntennaMat.ActionOnMsns.CheckAndCorrect);
            dialogGS.ShowDialog();

            //Comprobación:
            if (_GetInfoAntennaMat.GetInfoAntennaMat.Resu.InfoOK)
            {
                string valoresResu = _GetInfoAntennaMat.GetInfoAntennaMat.Resu.InfoRequested;
                string[] valoresResuSplit = valoresResu.Split(',');
                for (int i = 0; i < valoresResuSplit.Length; i++)
                {
                    valoresResuSplit[i] = (i + 1).ToString() + " = " + valoresResuSplit[i];
                }
                _SelectItemFromList.SelectItemFromList selecItem = new _SelectItemFromList.SelectItemFromList(GetStringIdiomaLight.GetString(799), valoresResuSplit, 477, 55, 20);
                selecItem.ShowDialog();
                selecItem.Close();
            }
            else
            {
                mensajes.MostrarOK(GetStringIdiomaLight.GetString(799), GetStringIdiomaLight.GetString(800));
            }
            // The query dialog is closed only after its static result has been read and shown.
            dialogGS.Close();
        }

        private void teclaConfIbTdLight34_Click(object sender, EventArgs e)
        {
            // Runs the firmware loader on the module port and sets both result flags whatever the
            // loader's outcome.
            _LoaderFirmware.LoaderFirmware loaderFirmware = new _LoaderFirmware.LoaderFirmware(BackInfoPilot.Idioma, BackInfoPilot.PortModuleNumber, BackInfoPilot.PortModuleSpeed, 1 /*Fw*/);
            loaderFirmware.ShowDialog();
            loaderFirmware.Close();
            ResuSyncroMod = true;
            ResuGetVersion = true;
        }

        /// <summary>
        /// Static localized yes/no words shared by every Reventa instance. They hold empty strings
        /// until ReventaUpdate fills them from texts 701 and 702.
        /// </summary>
        public class IdiomaStrings
        {
            public static string SI = "";
            public static string NO = "";
        }
    }
}
