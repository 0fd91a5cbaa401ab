/*
 * Shows a two-page touch configuration form whose keys display and edit settings held in static
 * fields of BackInfoPilot. FabricanteUpdate is the entry point: it loads the settings from the
 * registry, fills the shared SI/NO texts, localizes key titles, brings the current page to the
 * front and writes every value into its key. Numeric keys open an editor and parse the result.
 * Toggle keys flip a flag, and list keys open a selection dialog. Each change goes straight into
 * BackInfoPilot, and the exit key writes the whole set back to the registry before closing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using _GetStringIdiomaLight;
using _TeclaConfIbTdLight;
using _TeclaFPSimple;
using _MensajesPro;
using _BackInfoPilot;
using _SelectColor;

namespace _Max10SectConfMain
{
    //**********************************************************************
    public class Fabricante : Form
    //**********************************************************************
    {
        #region Variables Privadas
        
        /// <summary>
        /// Shows the error message when a typed value cannot be converted; created in the
        /// constructor, so handlers can use it from the first click.
        /// </summary>
        Mensaje Mensajes;

        public bool UpdateSoft;

        private System.ComponentModel.IContainer components = null;
        private TeclaConfIbTdLight iTecla1;
        private TeclaConfIbTdLight iTecla3;
        private TeclaConfIbTdLight iTecla2;
        private TeclaConfIbTdLight iTecla4;
        private TeclaConfIbTdLight iTecla5;
        private TeclaConfIbTdLight iTecla6;
        private TeclaConfIbTdLight iTecla7;
        private TeclaConfIbTdLight iTecla8;
        private TeclaConfIbTdLight iTecla9;
        private TeclaConfIbTdLight iTecla11;
        private Panel panel1;
        private TeclaFPSimple btNext;
        private TeclaFPSimple btExit;
        private Panel panel2;
        private TeclaConfIbTdLight iTecla14;
        private TeclaConfIbTdLight iTecla15;
        private TeclaConfIbTdLight iTecla10;
        private TeclaConfIbTdLight iTecla21;
        private TeclaConfIbTdLight iTecla17;
        private TeclaConfIbTdLight iTecla12;
        private TeclaConfIbTdLight iTecla13;
        private TeclaConfIbTdLight iTecla20;
        #endregion

        #region Constructor
        public Fabricante()
        {
            //
            //Necesario para soporte del Diseñador de Windows Forms
            //
            this.InitializeComponent();
            
            // Centers the form on the primary screen from its designer size, e.g. an 800x480 form
            // on a 1024x600 screen lands at (112, 60).
            this.Location = new Point( (Screen.PrimaryScreen.Bounds.Width - this.Width) / 2,
              (Screen.PrimaryScreen.Bounds.Height - this.Height) / 2);

            Mensajes = new Mensaje();
        }
        #endregion
        #region Public Metodos
        /// <summary>
        /// Call before showing the form: UpdateTeclas reads IdiomaStrings.SI/NO, which stay empty
        /// strings until this method sets them, and the keys show nothing meaningful until the
        /// registry has been read.
        /// </summary>
        public void FabricanteUpdate()
        {
            //Leer Datos del Registro
            BackInfoPilot.GetInfoFromRegistry(StringTable.ee(1550427150),true);

            // Must run before UpdateTeclas below, which copies these two texts into the toggle
            // keys.
            IdiomaStrings.SI = GetStringIdiomaLight.GetString(701);//SI
            IdiomaStrings.NO = GetStringIdiomaLight.GetString(702);//NO
            
            //Idioma
            UpdateIdiomaInfo();
            //Hacer Visible Página Correspondiente
            UpdateMenuPage();
            //Actualizar Datos en las Teclas
            UpdateTeclas();

        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Replaces each key's title and unit text with the localized string for its stored number.
        /// A number of -1 means "no lookup", so the designer text, which is empty here, is kept.
        /// Both panels are walked because only one is in front at a time, but both must be ready
        /// when the page changes.
        /// </summary>
        private void UpdateIdiomaInfo()
        {
            TeclaConfIbTdLight Tecla;
            //Idioma de los Strings de las 2 Paginas existentes
            foreach (Control MyControl in panel1.Controls)
            {
                if (MyControl is TeclaConfIbTdLight)
                {
                    Tecla = (TeclaConfIbTdLight)MyControl;
                    if (Tecla.Title0Num != -1) Tecla.Title0Text = GetStringIdiomaLight.GetString(Tecla.Title0Num);
                    if (Tecla.Title1Num != -1) Tecla.Title1Text = GetStringIdiomaLight.GetString(Tecla.Title1Num);
                    if (Tecla.UnitNum != -1)   Tecla.UnitText = GetStringIdiomaLight.GetString(Tecla.UnitNum);
                }
            }

            foreach (Control MyControl in panel2.Controls)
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

        /// <summary>
        /// Copies the current BackInfoPilot values into the Dato text of each key. It is called on
        /// load, after every toggle and after the other-settings dialog, so it must reflect
        /// whatever is stored now.
        /// </summary>
        public void UpdateTeclas()
        {
            // "f2" always shows two decimals, e.g. 1.5 is displayed as "1.50".
            iTecla12.Dato = BackInfoPilot.ZoomBandera.ToString("f2");
            iTecla13.Dato = BackInfoPilot.ExtendRectaAB.ToString("f2");

            iTecla2.Dato = BackInfoPilot.GradesAverageCount.ToString();
            iTecla10.Dato = BackInfoPilot.GradesAverageCountPilot.ToString();
            iTecla3.Dato = BackInfoPilot.SpeedAverageCount.ToString();
            iTecla1.Dato = BackInfoPilot.DesDistanceRectToPoint.ToString("f2");
            iTecla5.Dato = BackInfoPilot.FactorSolapamiento.ToString();
            if (BackInfoPilot.SpeedManualEnableFuntion)
            {
                iTecla9.Dato = IdiomaStrings.SI;
            }
            else
            {
                iTecla9.Dato = IdiomaStrings.NO;
                // Refreshing the display also forces SpeedManualMode off whenever the manual-speed
                // function is disabled, so calling UpdateTeclas can change stored state as well as
                // the screen.
                BackInfoPilot.SpeedManualMode = false;
            }
            if (BackInfoPilot.PlayStopExternEnable)
            {
                iTecla11.Dato = IdiomaStrings.SI;
            }
            else
            {
                iTecla11.Dato = IdiomaStrings.NO;
            }
            if (BackInfoPilot.PlayStopAutoEnable)
            {
                iTecla14.Dato = IdiomaStrings.SI;
            }
            else
            {
                iTecla14.Dato = IdiomaStrings.NO;
            }
            if (BackInfoPilot.EnableKeysModeModulo)
            {
                iTecla15.Dato = IdiomaStrings.SI;
            }
            else
            {
                iTecla15.Dato = IdiomaStrings.NO;
            }

            // Only the two listed drift values change the key; any other value leaves its previous
            // text in place. The same mapping is repeated in btDriftType_Click.
            switch (BackInfoPilot.DrifType1)
            {
                case BackInfoPilot.DrifType.GlobalDrift:
                    iTecla21.Dato = "NO";
                    break;
                case BackInfoPilot.DrifType.LocalDrift:
                    iTecla21.Dato = "GNSS";
                    break;
            }

            // Maps the three process types to fixed texts that must match the option list in
            // btSost_Click, in the same order 0, 1, 2.
            switch (BackInfoPilot.Pilot.PatronGuie.TypeProcess1)
            {
                case BackInfoPilot.Pilot.PatronGuie.TypeProcess.New1:
                    iTecla17.Dato = "ESPERAR HASTA DESCONECTAR";
                    break;
                case BackInfoPilot.Pilot.PatronGuie.TypeProcess.Reload1:
                    iTecla17.Dato = "INMEDIATO DESCONECTAR";
                    break;
                case BackInfoPilot.Pilot.PatronGuie.TypeProcess.Reload2:
                    iTecla17.Dato = "IGNORAR";
                    break;

            }
            // Uses literal "SI"/"NO" rather than the localized IdiomaStrings values used by the
            // other toggles.
            if (BackInfoPilot.Menu.ShowBarLightErrorModulePilot)
            {
                iTecla20.Dato = "SI";
            }
            else
            {
                iTecla20.Dato = "NO";
            }
        }


        /// <summary>
        /// Shared pattern for numeric keys: only when EditNumber returns true is the key's Dato
        /// parsed into the setting. If the conversion throws, the message is shown and the stored
        /// value is left unchanged.
        /// </summary>
        private void btDistanceRecAB_Click(object sender, System.EventArgs e)
        {
            if (iTecla1.EditNumber("Number", iTecla1.Dato))
            {
                try{
                    BackInfoPilot.DesDistanceRectToPoint = Convert.ToSingle(iTecla1.Dato);
                }
                catch { Mensajes.MostrarOK(BackInfoPilot.Idioma, 75, 7);}//Incorrecto Valor a Salvar
            }
        }

        private void btSpeedAverageCount_Click(object sender, EventArgs e)
        {
            if (iTecla3.EditNumber("Number", iTecla3.Dato))
            {
                try{
                BackInfoPilot.SpeedAverageCount = Convert.ToInt32(iTecla3.Dato);

                    // Caps the value at 15 and rewrites the key text to match, e.g. entering 40
                    // stores and shows 15. Values at or below 15 are stored as entered.
                    if (BackInfoPilot.SpeedAverageCount > 15)
                    {
                        BackInfoPilot.SpeedAverageCount = 15;
                        iTecla3.Dato = BackInfoPilot.SpeedAverageCount.ToString(); 
                    }
                }
                catch { Mensajes.MostrarOK(BackInfoPilot.Idioma, 75, 7); }//Incorrecto Valor a Salvar
                
            }
        }

        private void btGradesAverageCount_Click(object sender, EventArgs e)
        {
            if (iTecla2.EditNumber("Number", iTecla2.Dato))
            {
                try
                {
                    BackInfoPilot.GradesAverageCount = Convert.ToInt32(iTecla2.Dato);

                    // Same capping with a limit of 50, e.g. 80 becomes 50 both in the setting and
                    // on the key.
                    if (BackInfoPilot.GradesAverageCount>50)
                    {
                        BackInfoPilot.GradesAverageCount = 50;
                        iTecla2.Dato = BackInfoPilot.GradesAverageCount.ToString();
                    }
                }
                catch { Mensajes.MostrarOK(BackInfoPilot.Idioma, 75, 7); }//Incorrecto Valor a Salvar
            }
        }

        private void btFactorSolapamiento_Click(object sender, EventArgs e)
        {
            if (iTecla5.EditNumber("Number", iTecla5.Dato))
            {
                // Parses as double and narrows to float. Conversion uses the current culture's
                // decimal separator.
                try{ BackInfoPilot.FactorSolapamiento = (float)Convert.ToDouble(iTecla5.Dato);}
                catch { Mensajes.MostrarOK(BackInfoPilot.Idioma, 75, 7); }//Incorrecto Valor a Salvar
            }
        }

 

        /// <summary>
        /// Opens the port dialog seeded with the current antenna port and speed, then copies
        /// ResuPort and ResuSpeed back without checking how the dialog was closed.
        /// </summary>
        private void btSectItem_Click(object sender, EventArgs e)
        {
            _CPorts.PortFP PortAntena = new _CPorts.PortFP(BackInfoPilot.PortAntenaNumber, BackInfoPilot.PortAntenaSpeed);
            PortAntena.ShowDialog();

            BackInfoPilot.PortAntenaNumber = PortAntena.ResuPort;
            BackInfoPilot.PortAntenaSpeed = PortAntena.ResuSpeed;
            if (BackInfoPilot.TypeAntena == 4)
            {
                BackInfoPilot.PortAntenaNumber = PortAntena.ResuPort;
                BackInfoPilot.PortAntenaSpeed = PortAntena.ResuSpeed;
            }
            PortAntena.Close();
        }

        /// <summary>
        /// Unlike the port dialog, the chosen colour is stored only when ResuIsOk is true, so
        /// cancelling keeps the previous colour string.
        /// </summary>
        private void itGlobalGrupColor1_Click(object sender, EventArgs e)
        {
            SelectColor VentanaColor = new SelectColor(BackInfoPilot.ColorNoZolapado);
            VentanaColor.ShowDialog();
            if (VentanaColor.ResuIsOk)
            {
                BackInfoPilot.ColorNoZolapado = VentanaColor.ResuStringColor;
            }
            VentanaColor.Close();
        }

        /// <summary>
        /// Saves first so that the other-settings dialog starts from the values edited here, then
        /// reloads from the same registry key and refreshes the keys so that changes made by that
        /// dialog appear on this form.
        /// </summary>
        private void itGlobalGrupColor2_Click(object sender, EventArgs e)
        {
            BackInfoPilot.SaveToRegistry(StringTable.ee(1550427150));
            _OtherConfPilot.OtherConfPilot VentanaOtherConfPilot = new _OtherConfPilot.OtherConfPilot(StringTable.ee(1550427150));
            VentanaOtherConfPilot.ShowDialog();
            VentanaOtherConfPilot.Close();
            BackInfoPilot.GetInfoFromRegistry(StringTable.ee(1550427150),true);
            UpdateTeclas();
        }

        /// <summary>
        /// Toggle keys invert the flag and redraw all keys through UpdateTeclas; turning this one
        /// off also clears SpeedManualMode there.
        /// </summary>
        private void btSpeedManual_Click(object sender, EventArgs e)
        {
            //Invertir Valor
            BackInfoPilot.SpeedManualEnableFuntion = !BackInfoPilot.SpeedManualEnableFuntion;
            UpdateTeclas();
        }

        private void btPlayStopExternEnable_Click(object sender, EventArgs e)
        {
            //Invertir Valor
            BackInfoPilot.PlayStopExternEnable = !BackInfoPilot.PlayStopExternEnable;
            UpdateTeclas();
        }

        /// <summary>
        /// Bound to the exit key's Click. Settings changed on this form are only written to the
        /// registry here or in itGlobalGrupColor2_Click; until then they live only in
        /// BackInfoPilot.
        /// </summary>
        private void FrmDevice_Closed(object sender, EventArgs e)
        {
            BackInfoPilot.SaveToRegistry(StringTable.ee(1550427150));
            Close();
        }

        private void itGlobalGrupColor3_Click(object sender, EventArgs e)
        {
            //Invertir Valor
            BackInfoPilot.PlayStopAutoEnable = !BackInfoPilot.PlayStopAutoEnable;
            UpdateTeclas();
        }
        /// <summary>
        /// Both panels share position and size, so BringToFront decides which page is visible. The
        /// title joins two localized texts with a page counter, e.g. page index 1 gives "... 2/2".
        /// Other page values change neither panel nor title.
        /// </summary>
        private void UpdateItemText()
        {
            String TextoComun = GetStringIdiomaLight.GetString(446);
            String TextoPage = GetStringIdiomaLight.GetString(448);
            switch (BackInfoPilot.Menu.ConfMainPage)
            {
                case 0:
                    panel1.BringToFront();
                    this.Text = TextoComun + "   " + TextoPage + " 1/2";
                    break;
                case 1:
                    panel2.BringToFront();
                    this.Text = TextoComun + "   " + TextoPage + " 2/2";
                    break;
            }
        }

        /// <summary>
        /// Same edit, parse and cap-at-50 flow as btGradesAverageCount_Click, applied to
        /// GradesAverageCountPilot and iTecla10.
        /// </summary>
        private void btTimeOutCommand_Click(object sender, EventArgs e)
        {
            if (iTecla10.EditNumber("Number", iTecla10.Dato))
            {
                try
                {
                    BackInfoPilot.GradesAverageCountPilot = Convert.ToInt32(iTecla10.Dato);

                    if (BackInfoPilot.GradesAverageCountPilot > 50)
                    {
                        BackInfoPilot.GradesAverageCountPilot = 50;
                        iTecla10.Dato = BackInfoPilot.GradesAverageCountPilot.ToString();
                    }
                }
                catch { Mensajes.MostrarOK(BackInfoPilot.Idioma, 75, 7); }//Incorrecto Valor a Salvar
            }
        }

        /// <summary>
        /// Offers the two drift options with values 0 and 1, preselecting the current one, and
        /// stores whatever ResuSelected returns before redrawing only iTecla21.
        /// </summary>
        private void btDriftType_Click(object sender, EventArgs e)
        {
            String TextoComun = GetStringIdiomaLight.GetString(456);
            _SelectItemFromList.SelectItemFromList VentanaSelect = new _SelectItemFromList.SelectItemFromList(TextoComun,
                new String[] { "NO", "GNSS" },
                new int[] { 0, 1 },
                (int)BackInfoPilot.DrifType1,
                477, 55, 20);
            VentanaSelect.ShowDialog();
            // The selected value is narrowed to byte before the cast to the enum.
            BackInfoPilot.DrifType1 = (BackInfoPilot.DrifType)(byte)VentanaSelect.ResuSelected;
            VentanaSelect.Close();

            switch (BackInfoPilot.DrifType1)
            {
                case BackInfoPilot.DrifType.GlobalDrift:
                    iTecla21.Dato = "NO";
                    break;
                case BackInfoPilot.DrifType.LocalDrift:
                    iTecla21.Dato = "GNSS";
                    break;
            }
        }

        /// <summary>
        /// Same selection flow for the process type, with three options whose order matches the
        /// enum values 0 to 2 used in UpdateTeclas.
        /// </summary>
        private void btSost_Click(object sender, EventArgs e)
        {
            String TextoComun = GetStringIdiomaLight.GetString(456);
            _SelectItemFromList.SelectItemFromList VentanaSelect = new _SelectItemFromList.SelectItemFromList(TextoComun,
                new String[] { "ESPERAR HASTA DESCONECTAR", "INMEDIATO DESCONECTAR", "IGNORAR" },
                new int[] { 0, 1, 2 },
                (int)BackInfoPilot.Pilot.PatronGuie.TypeProcess1,
                477, 55, 20);
            VentanaSelect.ShowDialog();
            BackInfoPilot.Pilot.PatronGuie.TypeProcess1 = (BackInfoPilot.Pilot.PatronGuie.TypeProcess)(byte)VentanaSelect.ResuSelected;
            VentanaSelect.Close();

            switch (BackInfoPilot.Pilot.PatronGuie.TypeProcess1)
            {
                case BackInfoPilot.Pilot.PatronGuie.TypeProcess.New1:
                    iTecla17.Dato = "ESPERAR HASTA DESCONECTAR";
                    break;
                case BackInfoPilot.Pilot.PatronGuie.TypeProcess.Reload1:
                    iTecla17.Dato = "INMEDIATO DESCONECTAR";
                    break;
                case BackInfoPilot.Pilot.PatronGuie.TypeProcess.Reload2:
                    iTecla17.Dato = "IGNORAR";
                    break;

            }
        }
        /// <summary>
        /// Parsed as float and shown with two decimals on the next UpdateTeclas call.
        /// </summary>
        private void btFactorZoom_Click(object sender, EventArgs e)
        {
            if (iTecla12.EditNumber("Number", iTecla12.Dato))
            {
                try
                {
                    BackInfoPilot.ZoomBandera = Convert.ToSingle(iTecla12.Dato);
                }
                catch { Mensajes.MostrarOK(BackInfoPilot.Idioma, 75, 7); }//Incorrecto Valor a Salvar
            }
        }
        /// <summary>
        /// Same float edit as btFactorZoom_Click, writing ExtendRectaAB from iTecla13.
        /// </summary>
        private void btExtendRectaAB_Click(object sender, EventArgs e)
        {
            if (iTecla13.EditNumber("Number", iTecla13.Dato))
            {
                try
                {
                    BackInfoPilot.ExtendRectaAB = Convert.ToSingle(iTecla13.Dato);
                }
                catch { Mensajes.MostrarOK(BackInfoPilot.Idioma, 75, 7); }//Incorrecto Valor a Salvar
            }
        }

        /// <summary>
        /// Redraws only its own key instead of calling UpdateTeclas, so no other key or setting is
        /// touched.
        /// </summary>
        private void btEnableKeysModeModulo_Click(object sender, EventArgs e)
        {
            //Invertir Valor
            BackInfoPilot.EnableKeysModeModulo = !BackInfoPilot.EnableKeysModeModulo;
            if (BackInfoPilot.EnableKeysModeModulo)
            {
                iTecla15.Dato = IdiomaStrings.SI;
            }
            else
            {
                iTecla15.Dato = IdiomaStrings.NO;
            }
        }

        /// <summary>
        /// Flips the flag on BackInfoPilot.Menu and writes the literal "SI"/"NO", matching the text
        /// set in UpdateTeclas.
        /// </summary>
        private void btShowBarLightErrorModulePilot_Click(object sender, EventArgs e)
        {
            //Invertir Valor
            BackInfoPilot.Menu.ShowBarLightErrorModulePilot = !BackInfoPilot.Menu.ShowBarLightErrorModulePilot;
            if (BackInfoPilot.Menu.ShowBarLightErrorModulePilot)
            {
                iTecla20.Dato = "SI";
            }
            else
            {
                iTecla20.Dato = "NO";
            }
        }       
       
        #endregion

        #region FuncForma
        /// <summary>
        /// Advances the page and wraps it: 0 becomes 1, and 1 becomes 2, which is reset to 0. The
        /// page value lives in BackInfoPilot.Menu, so the form reopens on the last page shown.
        /// </summary>
        private void btNext_Click(object sender, EventArgs e)
        {
            BackInfoPilot.Menu.ConfMainPage = BackInfoPilot.Menu.ConfMainPage + 1;
            if (BackInfoPilot.Menu.ConfMainPage > 1) { BackInfoPilot.Menu.ConfMainPage = 0; }
            UpdateMenuPage();
        }

        /// <summary>
        /// Page switching is done entirely through UpdateItemText, which sets both the front panel
        /// and the title.
        /// </summary>
        private void UpdateMenuPage() { UpdateItemText(); }
        #endregion

        #region Código generado por el Diseñador de Windows Forms
        /// <summary>
        /// Releases designer components when disposing, then lets the base Form dispose its
        /// controls.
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
        /// Builds both 800x370 panels at the same origin with the navigation keys below them at
        /// y=379, and wires each key's Click to its handler. Key titles start empty and are filled
        /// later by UpdateIdiomaInfo.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Fabricante));
            this.iTecla1 = new TeclaConfIbTdLight();
            this.iTecla3 = new TeclaConfIbTdLight();
            this.iTecla2 = new TeclaConfIbTdLight();
            this.iTecla4 = new TeclaConfIbTdLight();
            this.iTecla5 = new TeclaConfIbTdLight();
            this.iTecla6 = new TeclaConfIbTdLight();
            this.iTecla7 = new TeclaConfIbTdLight();
            this.iTecla8 = new TeclaConfIbTdLight();
            this.iTecla9 = new TeclaConfIbTdLight();
            this.iTecla11 = new TeclaConfIbTdLight();
            this.panel1 = new Panel();
            this.iTecla10 = new TeclaConfIbTdLight();
            this.btNext = new TeclaFPSimple();
            this.btExit = new TeclaFPSimple();
            this.panel2 = new Panel();
            this.iTecla12 = new TeclaConfIbTdLight();
            this.iTecla13 = new TeclaConfIbTdLight();
            this.iTecla17 = new TeclaConfIbTdLight();
            this.iTecla21 = new TeclaConfIbTdLight();
            this.iTecla15 = new TeclaConfIbTdLight();
            this.iTecla14 = new TeclaConfIbTdLight();
            this.iTecla20 = new TeclaConfIbTdLight();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // iTecla1
            // 
            this.iTecla1.BackColor = Color.FromArgb(255, 255, 192);
            this.iTecla1.Dato = "";
            this.iTecla1.DatoColor = Color.Black;
            this.iTecla1.DatoFont = new Font(FontFamily.GenericSansSerif, 28F, FontStyle.Bold);
            this.iTecla1.DatoY = 55;
            this.iTecla1.ImageBack0 = ((Image)(resources.GetObject("iTecla1.ImageBack0")));
            this.iTecla1.Location = new Point(11, 3);
            this.iTecla1.MargenDatoUnit = 1;
            this.iTecla1.ModeEdit = false;
            this.iTecla1.Name = "iTecla1";
            this.iTecla1.Size = new Size(190, 116);
            this.iTecla1.TabIndex = 54;
            this.iTecla1.Title0Color = Color.White;
            this.iTecla1.Title0Font = new Font(FontFamily.GenericSansSerif, 11F, FontStyle.Bold);
            this.iTecla1.Title0Num = -1;
            this.iTecla1.Title0Text = "";
            this.iTecla1.Title0Y = 5;
            this.iTecla1.Title1Color = Color.White;
            this.iTecla1.Title1Enabled = true;
            this.iTecla1.Title1Font = new Font(FontFamily.GenericSansSerif, 11F, FontStyle.Bold);
            this.iTecla1.Title1Num = -1;
            this.iTecla1.Title1Text = "";
            this.iTecla1.Title1Y = 25;
            this.iTecla1.UnitColor = Color.Black;
            this.iTecla1.UnitFont = new Font(FontFamily.GenericSansSerif, 14F, FontStyle.Bold);
            this.iTecla1.UnitNum = -1;
            this.iTecla1.UnitText = "";
            this.iTecla1.UnitY = 72;
            this.iTecla1.Click += new EventHandler(this.btDistanceRecAB_Click);
            // 
            // iTecla3
            // 
            this.iTecla3.BackColor = Color.FromArgb(255, 255, 192);
            this.iTecla3.Dato = "";
            this.iTecla3.DatoColor = Color.Black;
            this.iTecla3.DatoFont = new Font(FontFamily.GenericSansSerif, 28F, FontStyle.Bold);
            this.iTecla3.DatoY = 55;
            this.iTecla3.ImageBack0 = ((Image)(resources.GetObject("iTecla3.ImageBack0")));
            this.iTecla3.Location = new Point(207, 3);
            this.iTecla3.MargenDatoUnit = 1;
            this.iTecla3.ModeEdit = false;
            this.iTecla3.Name = "iTecla3";
            this.iTecla3.Size = new Size(190, 116);
            this.iTecla3.TabIndex = 55;
            this.iTecla3.Title0Color = Color.White;
            this.iTecla3.Title0Font = new Font(FontFamily.GenericSansSerif, 11F, FontStyle.Bold);
            this.iTecla3.Title0Num = -1;
            this.iTecla3.Title0Text = "";
            this.iTecla3.Title0Y = 5;
            this.iTecla3.Title1Color = Color.White;
            this.iTecla3.Title1Enabled = true;
            this.iTecla3.Title1Font = new Font(FontFamily.GenericSansSerif, 11F, FontStyle.Bold);
            this.iTecla3.Title1Num = -1;
            this.iTecla3.Title1Text = "";
            this.iTecla3.Title1Y = 25;
            this.iTecla3.UnitColor = Color.Black;
            this.iTecla3.UnitFont = new Font(FontFamily.GenericSansSerif, 14F, FontStyle.Bold);
            this.iTecla3.UnitNum = -1;
            this.iTecla3.UnitText = "";
            this.iTecla3.UnitY = 72;
            this.iTecla3.Click += new EventHandler(this.btSpeedAverageCount_Click);
            // 
            // iTecla2
            // 
            this.iTecla2.BackColor = Color.FromArgb(255, 255, 192);
            this.iTecla2.Dato = "";
            this.iTecla2.DatoColor = Color.Black;
            this.iTecla2.DatoFont = new Font(FontFamily.GenericSansSerif, 28F, FontStyle.Bold);
            this.iTecla2.DatoY = 55;
            this.iTecla2.ImageBack0 = ((Image)(resources.GetObject("iTecla2.ImageBack0")));
            this.iTecla2.Location = new Point(11, 125);
            this.iTecla2.MargenDatoUnit = 1;
            this.iTecla2.ModeEdit = false;
            this.iTecla2.Name = "iTecla2";
            this.iTecla2.Size = new Size(190, 116);
            this.iTecla2.TabIndex = 56;
            this.iTecla2.Title0Color = Color.White;
            this.iTecla2.Title0Font = new Font(FontFamily.GenericSansSerif, 12F, FontStyle.Bold);
            this.iTecla2.Title0Num = -1;
            this.iTecla2.Title0Text = "";
            this.iTecla2.Title0Y = 5;
            this.iTecla2.Title1Color = Color.White;
            this.iTecla2.Title1Enabled = true;
            this.iTecla2.Title1Font = new Font(FontFamily.GenericSansSerif, 12F, FontStyle.Bold);
            this.iTecla2.Title1Num = -1;
            this.iTecla2.Title1Text = "";
            this.iTecla2.Title1Y = 25;
            this.iTecla2.UnitColor = Color.Black;
            this.iTecla2.UnitFont = new Font(FontFamily.GenericSansSerif, 14F, FontStyle.Bold);
            this.iTecla2.UnitNum = -1;
            this.iTecla2.UnitText = "";
            this.iTecla2.UnitY = 72;
            this.iTecla2.Click += new EventHandler(this.btGradesAverageCount_Click);
            // 
            // iTecla4
            // 
            this.iTecla4.BackColor = Color.FromArgb(255, 255, 192);
            this.iTecla4.Dato = "";
            this.iTecla4.DatoColor = Color.Black;
            this.iTecla4.DatoFont = new Font(FontFamily.GenericSansSerif, 28F, FontStyle.Bold);
            this.iTecla4.DatoY = 55;
            this.iTecla4.ImageBack0 = ((Image)(resources.GetObject("iTecla4.ImageBack0")));
            this.iTecla4.Location = new Point(403, 125);
            this.iTecla4.MargenDatoUnit = 1;
            this.iTecla4.ModeEdit = false;
            this.iTecla4.Name = "iTecla4";
            this.iTecla4.Size = new Size(190, 116);
            this.iTecla4.TabIndex = 57;
            this.iTecla4.Title0Color = Color.White;
            this.iTecla4.Title0Font = new Font(FontFamily.GenericSansSerif, 12F, FontStyle.Bold);
            this.iTecla4.Title0Num = -1;
            this.iTecla4.Title0Text = "";
            this.iTecla4.Title0Y = 5;
            this.iTecla4.Title1Color = Color.White;
            this.iTecla4.Title1Enabled = true;
            this.iTecla4.Title1Font = new Font(FontFamily.GenericSansSerif, 12F, FontStyle.Bold);
            this.iTecla4.Title1Num = -1;
            this.iTecla4.Title1Text = "";
            this.iTecla4.Title1Y = 25;
            this.iTecla4.UnitColor = Color.Black;
            this.iTecla4.UnitFont = new Font(FontFamily.GenericSansSerif, 14F, FontStyle.Bold);
            this.iTecla4.UnitNum = -1;
            this.iTecla4.UnitText = "";
            this.iTecla4.UnitY = 72;
            // 
            // iTecla5
            // 
            this.iTecla5.BackColor = Color.FromArgb(255, 255, 192);
            this.iTecla5.Dato = "";
            this.iTecla5.DatoColor = Color.Black;
            this.iTecla5.DatoFont = new Font(FontFamily.GenericSansSerif, 28F, FontStyle.Bold);
            this.iTecla5.DatoY = 55;
            this.iTecla5.ImageBack0 = ((Image)(resources.GetObject("iTecla5.ImageBack0")));
            this.iTecla5.Location = new Point(403, 3);
            this.iTecla5.MargenDatoUnit = 1;
            this.iTecla5.ModeEdit = false;
            this.iTecla5.Name = "iTecla5";
            this.iTecla5.Size = new Size(190, 116);
            this.iTecla5.TabIndex = 58;
            this.iTecla5.Title0Color = Color.White;
            this.iTecla5.Title0Font = new Font(FontFamily.GenericSansSerif, 12F, FontStyle.Bold);
            this.iTecla5.Title0Num = -1;
            this.iTecla5.Title0Text = "";
            this.iTecla5.Title0Y = 5;
            this.iTecla5.Title1Color = Color.White;
            this.iTecla5.Title1Enabled = true;
            this.iTecla5.Title1Font = new Font(FontFamily.GenericSansSerif, 12F, FontStyle.Bold);
            this.iTecla5.Title1Num = -1;
            this.iTecla5.Title1Text = "";
            this.iTecla5.Title1Y = 25;
            this.iTecla5.UnitColor = Color.Black;
            this.iTecla5.UnitFont = new Font(FontFamily.GenericSansSerif, 14F, FontStyle.Bold);
            this.iTecla5.UnitNum = -1;
            this.iTecla5.UnitText = "";
            this.iTecla5.UnitY = 72;
            this.iTecla5.Click += new EventHandler(this.btFactorSolapamiento_Click);
            // 
            // iTecla6
            // 
            this.iTecla6.BackColor = Color.FromArgb(255, 255, 192);
            this.iTecla6.Dato = "";
            this.iTecla6.DatoColor = Color.Black;
            this.iTecla6.DatoFont = new Font(FontFamily.GenericSansSerif, 28F, FontStyle.Bold);
            this.iTecla6.DatoY = 55;
            this.iTecla6.ImageBack0 = ((Image)(resources.GetObject("iTecla6.ImageBack0")));
            this.iTecla6.Location = new Point(403, 247);
            this.iTecla6.MargenDatoUnit = 1;
            this.iTecla6.ModeEdit = false;
            this.iTecla6.Name = "iTecla6";
            this.iTecla6.Size = new Size(190, 116);
            this.iTecla6.TabIndex = 59;
            this.iTecla6.Title0Color = Color.White;
            this.iTecla6.Title0Font = new Font(FontFamily.GenericSansSerif, 12F, FontStyle.Bold);
            this.iTecla6.Title0Num = -1;
            this.iTecla6.Title0Text = "";
            this.iTecla6.Title0Y = 5;
            this.iTecla6.Title1Color = Color.White;
            this.iTecla6.Title1Enabled = true;
            this.iTecla6.Title1Font = new Font(FontFamily.GenericSansSerif, 12F, FontStyle.Bold);
            this.iTecla6.Title1Num = -1;
            this.iTecla6.Title1Text = "";
            this.iTecla6.Title1Y = 25;
            this.iTecla6.UnitColor = Color.Black;
            this.iTecla6.UnitFont = new Font(FontFamily.GenericSansSerif, 12F, FontStyle.Bold);
            this.iTecla6.UnitNum = -1;
            this.iTecla6.UnitText = "";
            this.iTecla6.UnitY = 72;
            this.iTecla6.Click += new EventHandler(this.btSectItem_Click);
            // 
            // iTecla7
            // 
            this.iTecla7.BackColor = Color.FromArgb(255, 255, 192);
            this.iTecla7.Dato = "";
            this.iTecla7.DatoColor = Color.Black;
            this.iTecla7.DatoFont = new Font(FontFamily.GenericSansSerif, 28F, FontStyle.Bold);
            this.iTecla7.DatoY = 55;
            this.iTecla7.ImageBack0 = ((Image)(resources.GetObject("iTecla7.ImageBack0")));
            this.iTecla7.Location = new Point(599, 125);
            this.iTecla7.MargenDatoUnit = 1;
            this.iTecla7.ModeEdit = false;
            this.iTecla7.Name = "iTecla7";
            this.iTecla7.Size = new Size(190, 116);
            this.iTecla7.TabIndex = 60;
            this.iTecla7.Title0Color = Color.White;
            this.iTecla7.Title0Font = new Font(FontFamily.GenericSansSerif, 12F, FontStyle.Bold);
            this.iTecla7.Title0Num = -1;
            this.iTecla7.Title0Text = "";
            this.iTecla7.Title0Y = 5;
            this.iTecla7.Title1Color = Color.White;
            this.iTecla7.Title1Enabled = true;
            this.iTecla7.Title1Font = new Font(FontFamily.GenericSansSerif, 12F, FontStyle.Bold);
            this.iTecla7.Title1Num = -1;
            this.iTecla7.Title1Text = "";
            this.iTecla7.Title1Y = 25;
            this.iTecla7.UnitColor = Color.Black;
            this.iTecla7.UnitFont = new Font(FontFamily.GenericSansSerif, 12F, FontStyle.Bold);
            this.iTecla7.UnitNum = -1;
            this.iTecla7.UnitText = "";
            this.iTecla7.UnitY = 72;
            this.iTecla7.Click += new EventHandler(this.itGlobalGrupColor1_Click);
            // 
            // iTecla8
            // 
            this.iTecla8.BackColor = Color.FromArgb(255, 255, 192);
            this.iTecla8.Dato = "";
            this.iTecla8.DatoColor = Color.Black;
            this.iTecla8.DatoFont = new Font(FontFamily.GenericSansSerif, 28F, FontStyle.Bold);
            this.iTecla8.DatoY = 55;
            this.iTecla8.ImageBack0 = ((Image)(resources.GetObject("iTecla8.ImageBack0")));
            this.iTecla8.Location = new Point(599, 3);
            this.iTecla8.MargenDatoUnit = 1;
            this.iTecla8.ModeEdit = false;
            this.iTecla8.Name = "iTecla8";
            this.iTecla8.Size = new Size(190, 116);
            this.iTecla8.TabIndex = 61;
            this.iTecla8.Title0Color = Color.White;
            this.iTecla8.Title0Font = new Font(FontFamily.GenericSansSerif, 12F, FontStyle.Bold);
            this.iTecla8.Title0Num = -1;
            this.iTecla8.Title0Text = "";
            this.iTecla8.Title0Y = 5;
            this.iTecla8.Title1Color = Color.White;
            this.iTecla8.Title1Enabled = true;
            this.iTecla8.Title1Font = new Font(FontFamily.GenericSansSerif, 12F, FontStyle.Bold);
            this.iTecla8.Title1Num = -1;
            this.iTecla8.Title1Text = "";
            this.iTecla8.Title1Y = 25;
            this.iTecla8.UnitColor = Color.Black;
            this.iTecla8.UnitFont = new Font(FontFamily.GenericSansSerif, 12F, FontStyle.Bold);
            this.iTecla8.UnitNum = -1;
            this.iTecla8.UnitText = "";
            this.iTecla8.UnitY = 72;
            this.iTecla8.Click += new EventHandler(this.itGlobalGrupColor2_Click);
            // 
            // iTecla9
            // 
            this.iTecla9.BackColor = Color.FromArgb(255, 255, 192);
            this.iTecla9.Dato = "";
            this.iTecla9.DatoColor = Color.Black;
            this.iTecla9.DatoFont = new Font(FontFamily.GenericSansSerif, 28F, FontStyle.Bold);
            this.iTecla9.DatoY = 55;
            this.iTecla9.ImageBack0 = ((Image)(resources.GetObject("iTecla9.ImageBack0")));
            this.iTecla9.Location = new Point(11, 247);
            this.iTecla9.MargenDatoUnit = 10;
            this.iTecla9.ModeEdit = false;
            this.iTecla9.Name = "iTecla9";
            this.iTecla9.Size = new Size(190, 116);
            this.iTecla9.TabIndex = 127;
            this.iTecla9.Title0Color = Color.White;
            this.iTecla9.Title0Font = new Font(FontFamily.GenericSansSerif, 12F, FontStyle.Bold);
            this.iTecla9.Title0Num = -1;
            this.iTecla9.Title0Text = "";
            this.iTecla9.Title0Y = 5;
            this.iTecla9.Title1Color = Color.White;
            this.iTecla9.Title1Enabled = true;
            this.iTecla9.Title1Font = new Font(FontFamily.GenericSansSerif, 12F, FontStyle.Bold);
            this.iTecla9.Title1Num = -1;
            this.iTecla9.Title1Text = "";
            this.iTecla9.Title1Y = 25;
            this.iTecla9.UnitColor = Color.Black;
            this.iTecla9.UnitFont = new Font(FontFamily.GenericSansSerif, 14F, FontStyle.Bold);
            this.iTecla9.UnitNum = -1;
            this.iTecla9.UnitText = "";
            this.iTecla9.UnitY = -1;
            this.iTecla9.Click += new EventHandler(this.btSpeedManual_Click);
            // 
            // iTecla11
            // 
            this.iTecla11.BackColor = Color.FromArgb(255, 255, 192);
            this.iTecla11.Dato = "";
            this.iTecla11.DatoColor = Color.Black;
            this.iTecla11.DatoFont = new Font(FontFamily.GenericSansSerif, 28F, FontStyle.Bold);
            this.iTecla11.DatoY = 55;
            this.iTecla11.ImageBack0 = ((Image)(resources.GetObject("iTecla11.ImageBack0")));
            this.iTecla11.Location = new Point(207, 247);
            this.iTecla11.MargenDatoUnit = 10;
            this.iTecla11.ModeEdit = false;
            this.iTecla11.Name = "iTecla11";
            this.iTecla11.Size = new Size(190, 116);
            this.iTecla11.TabIndex = 128;
            this.iTecla11.Title0Color = Color.White;
            this.iTecla11.Title0Font = new Font(FontFamily.GenericSansSerif, 12F, FontStyle.Bold);
            this.iTecla11.Title0Num = -1;
            this.iTecla11.Title0Text = "";
            this.iTecla11.Title0Y = 5;
            this.iTecla11.Title1Color = Color.White;
            this.iTecla11.Title1Enabled = true;
            this.iTecla11.Title1Font = new Font(FontFamily.GenericSansSerif, 12F, FontStyle.Bold);
            this.iTecla11.Title1Num = -1;
            this.iTecla11.Title1Text = "";
            this.iTecla11.Title1Y = 25;
            this.iTecla11.UnitColor = Color.Black;
            this.iTecla11.UnitFont = new Font(FontFamily.GenericSansSerif, 14F, FontStyle.Bold);
            this.iTecla11.UnitNum = -1;
            this.iTecla11.UnitText = "";
            this.iTecla11.UnitY = -1;
            this.iTecla11.Click += new EventHandler(this.btPlayStopExternEnable_Click);
            // 
            // panel1
            // 
            this.panel1.BackColor = Color.Navy;
            this.panel1.Controls.Add(this.iTecla5);
            this.panel1.Controls.Add(this.iTecla3);
            this.panel1.Controls.Add(this.iTecla7);
            this.panel1.Controls.Add(this.iTecla1);
            this.panel1.Controls.Add(this.iTecla11);
            this.panel1.Controls.Add(this.iTecla6);
            this.panel1.Controls.Add(this.iTecla8);
            this.panel1.Controls.Add(this.iTecla4);
            this.panel1.Controls.Add(this.iTecla9);
            this.panel1.Controls.Add(this.iTecla10);
            this.panel1.Controls.Add(this.iTecla2);
            this.panel1.Location = new Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(800, 370);
            // 
            // iTecla10
            // 
            this.iTecla10.BackColor = Color.FromArgb(255, 255, 192);
            this.iTecla10.Dato = "";
            this.iTecla10.DatoColor = Color.Black;
            this.iTecla10.DatoFont = new Font(FontFamily.GenericSansSerif, 28F, FontStyle.Bold);
            this.iTecla10.DatoY = 55;
            this.iTecla10.ImageBack0 = ((Image)(resources.GetObject("iTecla10.ImageBack0")));
            this.iTecla10.Location = new Point(207, 125);
            this.iTecla10.MargenDatoUnit = 1;
            this.iTecla10.ModeEdit = false;
            this.iTecla10.Name = "iTecla10";
            this.iTecla10.Size = new Size(190, 116);
            this.iTecla10.TabIndex = 56;
            this.iTecla10.Title0Color = Color.White;
            this.iTecla10.Title0Font = new Font(FontFamily.GenericSansSerif, 12F, FontStyle.Bold);
            this.iTecla10.Title0Num = -1;
            this.iTecla10.Title0Text = "";
            this.iTecla10.Title0Y = 5;
            this.iTecla10.Title1Color = Color.White;
            this.iTecla10.Title1Enabled = true;
            this.iTecla10.Title1Font = new Font(FontFamily.GenericSansSerif, 12F, FontStyle.Bold);
            this.iTecla10.Title1Num = -1;
            this.iTecla10.Title1Text = "";
            this.iTecla10.Title1Y = 25;
            this.iTecla10.UnitColor = Color.Black;
            this.iTecla10.UnitFont = new Font(FontFamily.GenericSansSerif, 14F, FontStyle.Bold);
            this.iTecla10.UnitNum = -1;
            this.iTecla10.UnitText = "";
            this.iTecla10.UnitY = 72;
            this.iTecla10.Click += new EventHandler(this.btTimeOutCommand_Click);
            // 
            // btNext
            // 
            this.btNext.BackColor = Color.FromArgb(255, 255, 192);
            this.btNext.ImageBack0 = ((Image)(resources.GetObject("btNext.ImageBack0")));
            this.btNext.ImageBack1 = ((Image)(resources.GetObject("btNext.ImageBack1")));
            this.btNext.Location = new Point(719, 379);
            this.btNext.Name = "btNext";
            this.btNext.Size = new Size(70, 70);
            this.btNext.TabIndex = 130;
            this.btNext.Click += new EventHandler(this.btNext_Click);
            // 
            // btExit
            // 
            this.btExit.BackColor = Color.FromArgb(255, 255, 192);
            this.btExit.ImageBack0 = ((Image)(resources.GetObject("btExit.ImageBack0")));
            this.btExit.ImageBack1 = ((Image)(resources.GetObject("btExit.ImageBack1")));
            this.btExit.Location = new Point(8, 379);
            this.btExit.Name = "btExit";
            this.btExit.Size = new Size(70, 70);
            this.btExit.TabIndex = 131;
            this.btExit.Click += new EventHandler(this.FrmDevice_Closed);
            // 
            // panel2
            // 
            this.panel2.BackColor = Color.Navy;
            this.panel2.Controls.Add(this.iTecla20);
            this.panel2.Controls.Add(this.iTecla12);
            this.panel2.Controls.Add(this.iTecla13);
            this.panel2.Controls.Add(this.iTecla17);
            this.panel2.Controls.Add(this.iTecla21);
            this.panel2.Controls.Add(this.iTecla15);
            this.panel2.Controls.Add(this.iTecla14);
            this.panel2.Location = new Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(800, 370);
            // 
            // iTecla12
            // 
            this.iTecla12.BackColor = Color.FromArgb(255, 255, 192);
            this.iTecla12.Dato = "";
            this.iTecla12.DatoColor = Color.Black;
            this.iTecla12.DatoFont = new Font(FontFamily.GenericSansSerif, 28F, FontStyle.Bold);
            this.iTecla12.DatoY = 55;
            this.iTecla12.ImageBack0 = ((Image)(resources.GetObject("iTecla12.ImageBack0")));
            this.iTecla12.Location = new Point(11, 125);
            this.iTecla12.MargenDatoUnit = 1;
            this.iTecla12.ModeEdit = false;
            this.iTecla12.Name = "iTecla12";
            this.iTecla12.Size = new Size(190, 116);
            this.iTecla12.TabIndex = 133;
            this.iTecla12.Title0Color = Color.White;
            this.iTecla12.Title0Font = new Font(FontFamily.GenericSansSerif, 12F, FontStyle.Bold);
            this.iTecla12.Title0Num = 91;
            this.iTecla12.Title0Text = "";
            this.iTecla12.Title0Y = 5;
            this.iTecla12.Title1Color = Color.White;
            this.iTecla12.Title1Enabled = true;
            this.iTecla12.Title1Font = new Font(FontFamily.GenericSansSerif, 12F, FontStyle.Bold);
            this.iTecla12.Title1Num = 92;
            this.iTecla12.Title1Text = "";
            this.iTecla12.Title1Y = 25;
            this.iTecla12.UnitColor = Color.Black;
            this.iTecla12.UnitFont = new Font(FontFamily.GenericSansSerif, 14F, FontStyle.Bold);
            this.iTecla12.UnitNum = -1;
            this.iTecla12.UnitText = "";
            this.iTecla12.UnitY = 72;
            this.iTecla12.Click += new EventHandler(this.btFactorZoom_Click);
            // 
            // iTecla13
            // 
            this.iTecla13.BackColor = Color.FromArgb(255, 255, 192);
            this.iTecla13.Dato = "";
            this.iTecla13.DatoColor = Color.Black;
            this.iTecla13.DatoFont = new Font(FontFamily.GenericSansSerif, 28F, FontStyle.Bold);
            this.iTecla13.DatoY = 55;
            this.iTecla13.ImageBack0 = ((Image)(resources.GetObject("iTecla13.ImageBack0")));
            this.iTecla13.Location = new Point(208, 125);
            this.iTecla13.MargenDatoUnit = 1;
            this.iTecla13.ModeEdit = false;
            this.iTecla13.Name = "iTecla13";
            this.iTecla13.Size = new Size(190, 116);
            this.iTecla13.TabIndex = 134;
            this.iTecla13.Title0Color = Color.White;
            this.iTecla13.Title0Font = new Font(FontFamily.GenericSansSerif, 12F, FontStyle.Bold);
            this.iTecla13.Title0Num = 99;
            this.iTecla13.Title0Text = "";
            this.iTecla13.Title0Y = 5;
            this.iTecla13.Title1Color = Color.White;
            this.iTecla13.Title1Enabled = true;
            this.iTecla13.Title1Font = new Font(FontFamily.GenericSansSerif, 12F, FontStyle.Bold);
            this.iTecla13.Title1Num = 100;
            this.iTecla13.Title1Text = "";
            this.iTecla13.Title1Y = 25;
            this.iTecla13.UnitColor = Color.Black;
            this.iTecla13.UnitFont = new Font(FontFamily.GenericSansSerif, 14F, FontStyle.Bold);
            this.iTecla13.UnitNum = 109;
            this.iTecla13.UnitText = "";
            this.iTecla13.UnitY = 72;
            this.iTecla13.Click += new EventHandler(this.btExtendRectaAB_Click);
            // 
            // iTecla17
            // 
            this.iTecla17.BackColor = Color.FromArgb(255, 255, 192);
            this.iTecla17.Dato = "";
            this.iTecla17.DatoColor = Color.Black;
            this.iTecla17.DatoFont = new Font(FontFamily.GenericSansSerif, 18F, FontStyle.Bold);
            this.iTecla17.DatoY = 65;
            this.iTecla17.ImageBack0 = ((Image)(resources.GetObject("iTecla17.ImageBack0")));
            this.iTecla17.Location = new Point(599, 3);
            this.iTecla17.MargenDatoUnit = 10;
            this.iTecla17.ModeEdit = false;
            this.iTecla17.Name = "iTecla17";
            this.iTecla17.Size = new Size(190, 116);
            this.iTecla17.TabIndex = 132;
            this.iTecla17.Title0Color = Color.White;
            this.iTecla17.Title0Font = new Font(FontFamily.GenericSansSerif, 12F, FontStyle.Bold);
            this.iTecla17.Title0Num = -1;
            this.iTecla17.Title0Text = "";
            this.iTecla17.Title0Y = 5;
            this.iTecla17.Title1Color = Color.White;
            this.iTecla17.Title1Enabled = true;
            this.iTecla17.Title1Font = new Font(FontFamily.GenericSansSerif, 12F, FontStyle.Bold);
            this.iTecla17.Title1Num = -1;
            this.iTecla17.Title1Text = "";
            this.iTecla17.Title1Y = 25;
            this.iTecla17.UnitColor = Color.Black;
            this.iTecla17.UnitFont = new Font(FontFamily.GenericSansSerif, 14F, FontStyle.Bold);
            this.iTecla17.UnitNum = -1;
            this.iTecla17.UnitText = "";
            this.iTecla17.UnitY = -1;
            this.iTecla17.Click += new EventHandler(this.btSost_Click);
            // 
            // iTecla21
            // 
            this.iTecla21.BackColor = Color.FromArgb(255, 255, 192);
            this.iTecla21.Dato = "";
            this.iTecla21.DatoColor = Color.Black;
            this.iTecla21.DatoFont = new Font(FontFamily.GenericSansSerif, 18F, FontStyle.Bold);
            this.iTecla21.DatoY = 65;
            this.iTecla21.ImageBack0 = ((Image)(resources.GetObject("iTecla21.ImageBack0")));
            this.iTecla21.Location = new Point(403, 3);
            this.iTecla21.MargenDatoUnit = 10;
            this.iTecla21.ModeEdit = false;
            this.iTecla21.Name = "iTecla21";
            this.iTecla21.Size = new Size(190, 116);
            this.iTecla21.TabIndex = 131;
            this.iTecla21.Title0Color = Color.White;
            this.iTecla21.Title0Font = new Font(FontFamily.GenericSansSerif, 12F, FontStyle.Bold);
            this.iTecla21.Title0Num = -1;
            this.iTecla21.Title0Text = "";
            this.iTecla21.Title0Y = 5;
            this.iTecla21.Title1Color = Color.White;
            this.iTecla21.Title1Enabled = true;
            this.iTecla21.Title1Font = new Font(FontFamily.GenericSansSerif, 12F, FontStyle.Bold);
            this.iTecla21.Title1Num = -1;
            this.iTecla21.Title1Text = "";
            this.iTecla21.Title1Y = 25;
            this.iTecla21.UnitColor = Color.Black;
            this.iTecla21.UnitFont = new Font(FontFamily.GenericSansSerif, 14F, FontStyle.Bold);
            this.iTecla21.UnitNum = -1;
            this.iTecla21.UnitText = "";
            this.iTecla21.UnitY = -1;
            this.iTecla21.Click += new EventHandler(this.btDriftType_Click);
            // 
            // iTecla15
            // 
            this.iTecla15.BackColor = Color.FromArgb(255, 255, 192);
            this.iTecla15.Dato = "";
            this.iTecla15.DatoColor = Color.Black;
            this.iTecla15.DatoFont = new Font(FontFamily.GenericSansSerif, 28F, FontStyle.Bold);
            this.iTecla15.DatoY = 55;
            this.iTecla15.ImageBack0 = ((Image)(resources.GetObject("iTecla15.ImageBack0")));
            this.iTecla15.Location = new Point(207, 3);
            this.iTecla15.MargenDatoUnit = 10;
            this.iTecla15.ModeEdit = false;
            this.iTecla15.Name = "iTecla15";
            this.iTecla15.Size = new Size(190, 116);
            this.iTecla15.TabIndex = 130;
            this.iTecla15.Title0Color = Color.White;
            this.iTecla15.Title0Font = new Font(FontFamily.GenericSansSerif, 12F, FontStyle.Bold);
            this.iTecla15.Title0Num = 238;
            this.iTecla15.Title0Text = "";
            this.iTecla15.Title0Y = 5;
            this.iTecla15.Title1Color = Color.White;
            this.iTecla15.Title1Enabled = true;
            this.iTecla15.Title1Font = new Font(FontFamily.GenericSansSerif, 12F, FontStyle.Bold);
            this.iTecla15.Title1Num = -1;
            this.iTecla15.Title1Text = "";
            this.iTecla15.Title1Y = 25;
            this.iTecla15.UnitColor = Color.Black;
            this.iTecla15.UnitFont = new Font(FontFamily.GenericSansSerif, 14F, FontStyle.Bold);
            this.iTecla15.UnitNum = -1;
            this.iTecla15.UnitText = "";
            this.iTecla15.UnitY = -1;
            this.iTecla15.Click += new EventHandler(this.btEnableKeysModeModulo_Click);
            // 
            // iTecla14
            // 
            this.iTecla14.BackColor = Color.FromArgb(255, 255, 192);
            this.iTecla14.Dato = "";
            this.iTecla14.DatoColor = Color.Black;
            this.iTecla14.DatoFont = new Font(FontFamily.GenericSansSerif, 28F, FontStyle.Bold);
            this.iTecla14.DatoY = 55;
            this.iTecla14.ImageBack0 = ((Image)(resources.GetObject("iTecla14.ImageBack0")));
            this.iTecla14.Location = new Point(11, 3);
            this.iTecla14.MargenDatoUnit = 10;
            this.iTecla14.ModeEdit = false;
            this.iTecla14.Name = "iTecla14";
            this.iTecla14.Size = new Size(190, 116);
            this.iTecla14.TabIndex = 129;
            this.iTecla14.Title0Color = Color.White;
            this.iTecla14.Title0Font = new Font(FontFamily.GenericSansSerif, 12F, FontStyle.Bold);
            this.iTecla14.Title0Num = 238;
            this.iTecla14.Title0Text = "";
            this.iTecla14.Title0Y = 5;
            this.iTecla14.Title1Color = Color.White;
            this.iTecla14.Title1Enabled = true;
            this.iTecla14.Title1Font = new Font(FontFamily.GenericSansSerif, 12F, FontStyle.Bold);
            this.iTecla14.Title1Num = -1;
            this.iTecla14.Title1Text = "";
            this.iTecla14.Title1Y = 25;
            this.iTecla14.UnitColor = Color.Black;
            this.iTecla14.UnitFont = new Font(FontFamily.GenericSansSerif, 14F, FontStyle.Bold);
            this.iTecla14.UnitNum = -1;
            this.iTecla14.UnitText = "";
            this.iTecla14.UnitY = -1;
            this.iTecla14.Click += new EventHandler(this.itGlobalGrupColor3_Click);
            // 
            // iTecla20
            // 
            this.iTecla20.BackColor = Color.FromArgb(255, 255, 192);
            this.iTecla20.Dato = "";
            this.iTecla20.DatoColor = Color.Black;
            this.iTecla20.DatoFont = new Font(FontFamily.GenericSansSerif, 28F, FontStyle.Bold);
            this.iTecla20.DatoY = 55;
            this.iTecla20.ImageBack0 = ((Image)(resources.GetObject("iTecla20.ImageBack0")));
            this.iTecla20.Location = new Point(404, 125);
            this.iTecla20.MargenDatoUnit = 1;
            this.iTecla20.ModeEdit = false;
            this.iTecla20.Name = "iTecla20";
            this.iTecla20.Size = new Size(190, 116);
            this.iTecla20.TabIndex = 135;
            this.iTecla20.Title0Color = Color.White;
            this.iTecla20.Title0Font = new Font(FontFamily.GenericSansSerif, 12F, FontStyle.Bold);
            this.iTecla20.Title0Num = -1;
            this.iTecla20.Title0Text = "";
            this.iTecla20.Title0Y = 5;
            this.iTecla20.Title1Color = Color.White;
            this.iTecla20.Title1Enabled = true;
            this.iTecla20.Title1Font = new Font(FontFamily.GenericSansSerif, 12F, FontStyle.Bold);
            this.iTecla20.Title1Num = -1;
            this.iTecla20.Title1Text = "";
            this.iTecla20.Title1Y = 25;
            this.iTecla20.UnitColor = Color.Black;
            this.iTecla20.UnitFont = new Font(FontFamily.GenericSansSerif, 14F, FontStyle.Bold);
            this.iTecla20.UnitNum = -1;
            this.iTecla20.UnitText = "";
            this.iTecla20.UnitY = 72;
            this.iTecla20.Click += new EventHandler(this.btShowBarLightErrorModulePilot_Click);
            // 
            // Fabricante
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.BackColor = Color.Navy;
            this.ClientSize = new Size(798, 455);
            this.ControlBox = false;
            this.Controls.Add(this.btExit);
            this.Controls.Add(this.btNext);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Name = "Fabricante";
            this.Text = "";
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// Holds the localized yes/no texts shared by the toggle keys. Both are static and start
        /// empty until FabricanteUpdate assigns them.
        /// </summary>
        public class IdiomaStrings
        {
            public static string SI = string.Empty;
            public static string NO = string.Empty;
        }
    }
}
