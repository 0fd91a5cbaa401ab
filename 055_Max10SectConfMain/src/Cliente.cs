/*
 * Runs the customer's configuration menu: a navy form with eight keys in two rows and an exit key.
 * The caller runs ClienteUpdate, then shows the form. ClienteUpdate loads the shared BackInfoPilot
 * values from the named store, switches off unlicensed modes and fills the key texts. Most key
 * handlers save those values to the store, open a sub-screen modally, then reload them, lock the
 * modes again and refresh the keys. Results for the caller are left in the static Resu flags, and
 * the exit key saves once more before closing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using _GetStringIdiomaLight;
using _TeclaConfIbTdLight;
using _TeclaFPSimple;
using _MensajesPro;
using _BackInfoPilot;
using _SetItemsFromList;

namespace _Max10SectConfMain
{
    //**********************************************************************
    /// <summary>
    /// The customer's configuration menu, opened by the main window's configuration key. It opens
    /// the dealer (Reventa) and manufacturer (Fabricante) menus, the licensed work modes and the
    /// customer's own screens. Every screen keeps its values in the store named by ClienteUpdate:
    /// it is saved before a screen opens and read again after it closes.
    /// </summary>
    public class Cliente : Form
    //**********************************************************************
    {
        #region Variables Privadas

        Mensaje Mensajes;

        /// <summary>
        /// Name of the store that every BackInfoPilot load and save here uses; it stays empty until
        /// ClienteUpdate sets it.
        /// </summary>
        private string StoreName = string.Empty;
        /// <summary>
        /// Licence flags from the last ClienteUpdate. LockModes checks them after every load, and
        /// the modes screen receives them as its per-item licences.
        /// </summary>
        private bool LicenseSections;
        private bool LicenseFlow;
        private bool LicensePilot;
        /// <summary>
        /// Only passed on to the dealer menu.
        /// </summary>
        private bool FirmwareNew;

        /// <summary>
        /// Both windows live as long as this form, so their result flags carry over between
        /// openings unless they are cleared, as btReventa_Click does.
        /// </summary>
        private Reventa VentanaReventa;
        private Fabricante VentanaFabricante;

        private System.ComponentModel.IContainer components = null;
        private TeclaConfIbTdLight iTecla1;
        private TeclaConfIbTdLight iTecla2;
        private TeclaConfIbTdLight iTecla3;
        private TeclaConfIbTdLight iTecla4;
        private TeclaConfIbTdLight iTecla5;
        private TeclaConfIbTdLight iTecla6;
        private TeclaConfIbTdLight iTecla7;
        private TeclaConfIbTdLight iTecla8;
        private Panel panel1;
        private TeclaFPSimple btExit;
        #endregion

        /// <summary>
        /// What the main window reads after the menu closes. ClienteUpdate clears it.
        /// </summary>
        public static class Resu
        {
            /// <summary>
            /// Raised from the dealer menu's ResuSyncroMod. It stays true until the next
            /// ClienteUpdate, even if the dealer menu is opened again.
            /// </summary>
            public static bool SyncroModPulve;
            /// <summary>
            /// Raised when the modes screen reports ResuCreateLicense.
            /// </summary>
            public static bool CreateLicense;
            /// <summary>
            /// Raised from the dealer menu's ResuGetVersion, with the same lifetime as
            /// SyncroModPulve.
            /// </summary>
            public static bool GetVersion;
        }

        #region Constructor
        public Cliente()
        {
            // InitializeComponent runs first so that Width and Height hold the designed size when
            // the form is centred.
            this.InitializeComponent();

            // Centres the form on the primary screen: on a screen 1024 wide, a form 800 wide gets
            // x = (1024 - 800) / 2 = 112.
            this.Location = new Point((Screen.PrimaryScreen.Bounds.Width - this.Width) / 2,
              (Screen.PrimaryScreen.Bounds.Height - this.Height) / 2);

            Mensajes = new Mensaje();
            // The dealer and manufacturer menus are built once and refreshed by their Update
            // methods before each display.
            VentanaReventa = new Reventa(new _SectConfModuleJr.SectConfModuleJr());
            VentanaFabricante = new Fabricante();
        }
        #endregion

        #region Public Metodos
        /// <summary>
        /// Must run before each ShowDialog. The three licence flags unlock the sections, flow
        /// control and pilot modes; a mode whose licence is missing is switched off.
        /// </summary>
        public void ClienteUpdate(string storeName, bool sections, bool flow, bool pilot, bool newFirmware)
        {
            StoreName = storeName;
            LicenseSections = sections;
            LicenseFlow = flow;
            LicensePilot = pilot;
            FirmwareNew = newFirmware;

            // Cleared on each opening, so the caller only sees flags raised while the menu was
            // open this time.
            Resu.SyncroModPulve = false;
            Resu.CreateLicense = false;
            Resu.GetVersion = false;

            // The load comes first, so LockModes acts on the stored values and not on what an
            // earlier opening left in memory.
            BackInfoPilot.GetInfoFromRegistry(StoreName, true);
            LockModes();

            // IdiomaStrings must be filled before UpdateTeclas, which puts one of these two texts
            // on iTecla8.
            IdiomaStrings.SI = GetStringIdiomaLight.GetString(701);//SI
            IdiomaStrings.NO = GetStringIdiomaLight.GetString(702);//NO

            UpdateIdiomaInfo();
            UpdateTeclas();
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Only ever turns modes off. Example: sections licensed, pilot not, both on gives sections
        /// still on and pilot off; a licensed mode keeps whatever value it had.
        /// </summary>
        private void LockModes()
        {
            if (!LicenseSections) BackInfoPilot.ModesWorkSystem.PulveCorteSections = false;
            if (!LicenseFlow) BackInfoPilot.ModesWorkSystem.PulveControlFlow = false;
            if (!LicensePilot) BackInfoPilot.ModesWorkSystem.Pilot = false;
        }

        private void UpdateIdiomaInfo()
        {
            // Looks up a text by number for each title or unit that has one, with -1 meaning no
            // number. NewTecla sets -1 for all three, so these keys keep the titles passed to
            // NewTecla.
            TeclaConfIbTdLight Tecla;
            foreach (Control MyControl in panel1.Controls)
            {
                if (MyControl is TeclaConfIbTdLight)
                {
                    Tecla = (TeclaConfIbTdLight)MyControl;
                    if (Tecla.Title0Num != -1) Tecla.Title0Text = GetStringIdiomaLight.GetString(Tecla.Title0Num);
                    if (Tecla.Title1Num != -1) Tecla.Title1Text = GetStringIdiomaLight.GetString(Tecla.Title1Num);
                    if (Tecla.UnitNum != -1) Tecla.UnitText = GetStringIdiomaLight.GetString(Tecla.UnitNum);
                }
            }
        }

        private void UpdateTeclas()
        {
            // Shows the three modes as letters, with a dash for each one that is off: sections and
            // pilot on with flow off gives "S - P".
            iTecla3.Dato = (BackInfoPilot.ModesWorkSystem.PulveCorteSections ? "S" : "-") + " "
                + (BackInfoPilot.ModesWorkSystem.PulveControlFlow ? "F" : "-") + " "
                + (BackInfoPilot.ModesWorkSystem.Pilot ? "P" : "-");
            // Shows the guidance type in its ToString text form.
            iTecla5.Dato = BackInfoPilot.TypeOfGuie.ToString();
            iTecla8.Dato = BackInfoPilot.PlayStopAutoEnable ? IdiomaStrings.SI : IdiomaStrings.NO;
        }

        /// <summary>
        /// The screens read and save the store themselves: the menu's values go to the registry
        /// before one opens and come back after it closes.
        /// </summary>
        private void Reload()
        {
            // LockModes runs after every load, so no value read back from the store can leave an
            // unlicensed mode on.
            BackInfoPilot.GetInfoFromRegistry(StoreName, true);
            LockModes();
            UpdateTeclas();
        }

        private void btReventa_Click(object sender, EventArgs e)
        {
            // Saves first so the dealer menu starts from this menu's current values.
            BackInfoPilot.SaveToRegistry(StoreName);
            VentanaReventa.ReventaUpdate(LicenseSections, LicenseFlow, FirmwareNew);
            VentanaReventa.ShowDialog();
            // Reventa only ever raises its flags, so they are cleared here once copied.
            if (VentanaReventa.ResuSyncroMod) Resu.SyncroModPulve = true;
            if (VentanaReventa.ResuGetVersion) Resu.GetVersion = true;
            VentanaReventa.ResuSyncroMod = false;
            VentanaReventa.ResuGetVersion = false;
            Reload();
        }

        private void btFabricante_Click(object sender, EventArgs e)
        {
            // Same save, show and reload sequence as the dealer key.
            BackInfoPilot.SaveToRegistry(StoreName);
            VentanaFabricante.FabricanteUpdate();
            VentanaFabricante.ShowDialog();
            Reload();
        }

        private void btModes_Click(object sender, EventArgs e)
        {
            // The three arrays are parallel: index 0 is sections, 1 is flow and 2 is pilot, the
            // same order read back from ResuItemsSelected.
            string[] items = new string[] { "SECTIONS", "FLOW CONTROL", "PILOT" };
            bool[] selected = new bool[] { BackInfoPilot.ModesWorkSystem.PulveCorteSections,
                BackInfoPilot.ModesWorkSystem.PulveControlFlow, BackInfoPilot.ModesWorkSystem.Pilot };
            bool[] licenses = new bool[] { LicenseSections, LicenseFlow, LicensePilot };
            SetItemsFromList VentanaModes = new SetItemsFromList(BackInfoPilot.Idioma, GetStringIdiomaLight.GetString(456),
                items, selected, licenses, 300, 60, 16);
            VentanaModes.ShowDialog();
            BackInfoPilot.ModesWorkSystem.PulveCorteSections = VentanaModes.ResuItemsSelected[0];
            BackInfoPilot.ModesWorkSystem.PulveControlFlow = VentanaModes.ResuItemsSelected[1];
            BackInfoPilot.ModesWorkSystem.Pilot = VentanaModes.ResuItemsSelected[2];
            // A tap on a mode without its licence asks the main window for the licence dialog.
            if (VentanaModes.ResuCreateLicense) Resu.CreateLicense = true;
            VentanaModes.Close();
            // Locks before saving, so a mode picked without its licence is switched off again and
            // never reaches the store.
            LockModes();
            BackInfoPilot.SaveToRegistry(StoreName);
            UpdateTeclas();
        }

        private void btMarchaR_Click(object sender, EventArgs e)
        {
            // Same pattern as the dealer key: save, show the screen, then Reload.
            BackInfoPilot.SaveToRegistry(StoreName);
            MarchaR VentanaMarchaR = new MarchaR();
            VentanaMarchaR.ShowDialog();
            VentanaMarchaR.Close();
            Reload();
        }

        private void btModoOrientacion_Click(object sender, EventArgs e)
        {
            // Opens without a save before or a Reload after; the guidance type it sets stays in
            // memory and is written below.
            ModoOrientacion VentanaModo = new ModoOrientacion(BackInfoPilot.Idioma);
            VentanaModo.ShowDialog();
            VentanaModo.Close();
            // The guidance screen only sets TypeOfGuie: it is saved here.
            BackInfoPilot.SaveToRegistry(StoreName);
            UpdateTeclas();
        }

        private void btOffsetAntenna_Click(object sender, EventArgs e)
        {
            BackInfoPilot.SaveToRegistry(StoreName);
            OffsetAntenna VentanaOffset = new OffsetAntenna(BackInfoPilot.Idioma);
            VentanaOffset.ShowDialog();
            VentanaOffset.Close();
            Reload();
        }

        private void btPantallaTool_Click(object sender, EventArgs e)
        {
            // Nothing is saved or reloaded around this screen, so the menu's values in memory stay
            // as they were.
            PantallaTool VentanaTool = new PantallaTool(BackInfoPilot.Idioma);
            VentanaTool.ShowDialog();
            VentanaTool.Close();
        }

        private void btPlayStop_Click(object sender, EventArgs e)
        {
            BackInfoPilot.SaveToRegistry(StoreName);
            PlayStop VentanaPlayStop = new PlayStop();
            VentanaPlayStop.ShowDialog();
            VentanaPlayStop.Close();
            Reload();
        }

        private void btExit_Click(object sender, EventArgs e)
        {
            // Writes the in-memory values once more, so the store holds whatever the menu left in
            // memory when it closed.
            BackInfoPilot.SaveToRegistry(StoreName);
            Close();
        }
        #endregion

        #region Código generado por el Diseñador de Windows Forms
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds one menu key with the common look; only the name, the two titles, the position
        /// and the handler differ. The image is looked up as name plus ".ImageBack0", so renaming a
        /// key also means renaming its resource entry.
        /// </summary>
        private TeclaConfIbTdLight NewTecla(System.ComponentModel.ComponentResourceManager resources, string name, string title0, string title1, int x, int y, EventHandler click)
        {
            TeclaConfIbTdLight tecla = new TeclaConfIbTdLight();
            tecla.BackColor = Color.FromArgb(255, 255, 192);
            tecla.Dato = "";
            tecla.DatoColor = Color.Black;
            tecla.DatoFont = new Font(FontFamily.GenericSansSerif, 20F, FontStyle.Bold);
            tecla.DatoY = 55;
            tecla.ImageBack0 = ((Image)(resources.GetObject(name + ".ImageBack0")));
            // Callers place keys 196 apart across (190 wide plus a 6 gap: x = 11, 207, 403, 599)
            // and 122 apart down (116 high plus 6: y = 3, 125).
            tecla.Location = new Point(x, y);
            tecla.Name = name;
            tecla.Size = new Size(190, 116);
            tecla.Title0Color = Color.White;
            tecla.Title0Font = new Font(FontFamily.GenericSansSerif, 12F, FontStyle.Bold);
            tecla.Title0Num = -1;
            tecla.Title0Text = title0;
            tecla.Title0Y = 5;
            tecla.Title1Color = Color.White;
            tecla.Title1Enabled = true;
            tecla.Title1Font = new Font(FontFamily.GenericSansSerif, 12F, FontStyle.Bold);
            tecla.Title1Num = -1;
            tecla.Title1Text = title1;
            tecla.Title1Y = 25;
            tecla.UnitNum = -1;
            tecla.Click += click;
            return tecla;
        }

        /// <summary>
        /// Lays out two rows of four keys in panel1, which is 370 high, and puts the exit key below
        /// it at y = 379. Every key's click handler is bound here.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Cliente));
            this.panel1 = new Panel();
            this.btExit = new TeclaFPSimple();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            this.iTecla1 = NewTecla(resources, "iTecla1", "DEALER", "SETTINGS", 11, 3, new EventHandler(this.btReventa_Click));
            this.iTecla2 = NewTecla(resources, "iTecla2", "MANUFACTURER", "SETTINGS", 207, 3, new EventHandler(this.btFabricante_Click));
            this.iTecla3 = NewTecla(resources, "iTecla3", "WORK", "MODES", 403, 3, new EventHandler(this.btModes_Click));
            this.iTecla4 = NewTecla(resources, "iTecla4", "REVERSE", "GEAR", 599, 3, new EventHandler(this.btMarchaR_Click));
            this.iTecla5 = NewTecla(resources, "iTecla5", "GUIDANCE", "MODE", 11, 125, new EventHandler(this.btModoOrientacion_Click));
            this.iTecla6 = NewTecla(resources, "iTecla6", "ANTENNA", "OFFSET", 207, 125, new EventHandler(this.btOffsetAntenna_Click));
            this.iTecla7 = NewTecla(resources, "iTecla7", "TOOLS", "", 403, 125, new EventHandler(this.btPantallaTool_Click));
            this.iTecla8 = NewTecla(resources, "iTecla8", "PLAY", "STOP", 599, 125, new EventHandler(this.btPlayStop_Click));
            // 
            // panel1
            // 
            this.panel1.BackColor = Color.Navy;
            this.panel1.Controls.Add(this.iTecla1);
            this.panel1.Controls.Add(this.iTecla2);
            this.panel1.Controls.Add(this.iTecla3);
            this.panel1.Controls.Add(this.iTecla4);
            this.panel1.Controls.Add(this.iTecla5);
            this.panel1.Controls.Add(this.iTecla6);
            this.panel1.Controls.Add(this.iTecla7);
            this.panel1.Controls.Add(this.iTecla8);
            this.panel1.Location = new Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(800, 370);
            // 
            // btExit
            // 
            this.btExit.BackColor = Color.FromArgb(255, 255, 192);
            this.btExit.ImageBack0 = ((Image)(resources.GetObject("btExit.ImageBack0")));
            this.btExit.ImageBack1 = ((Image)(resources.GetObject("btExit.ImageBack1")));
            this.btExit.Location = new Point(8, 379);
            this.btExit.Name = "btExit";
            this.btExit.Size = new Size(70, 70);
            this.btExit.Click += new EventHandler(this.btExit_Click);
            // 
            // Cliente
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.BackColor = Color.Navy;
            this.ClientSize = new Size(798, 455);
            this.ControlBox = false;
            this.Controls.Add(this.btExit);
            this.Controls.Add(this.panel1);
            this.Name = "Cliente";
            this.Text = "CONFIGURATION";
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// Static, so every instance of the form shares these values.
        /// </summary>
        public class IdiomaStrings
        {
            /// <summary>
            /// Empty until the first ClienteUpdate; every ClienteUpdate overwrites them with the
            /// texts from GetStringIdiomaLight.
            /// </summary>
            public static string SI = string.Empty;
            public static string NO = string.Empty;
        }
    }
}
