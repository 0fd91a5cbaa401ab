using System;
using System.Drawing;
using System.Windows.Forms;
using _MensajesPro;
using _BackInfoPilot;
using _TeclaConfIbTdLight;
using _TeclaFPSimple;

namespace _SectConfModuleJr
{
    /// <summary>
    /// The section module's settings: the sixteen section widths, the tank level and, for the
    /// newer firmware, the flow resolution. The widths and the count of sections (up to the last
    /// width set) are the main settings' (BackInfoPilot), copied into the module store on leaving;
    /// the tank level and the flow resolution are held in the module store
    /// (_BackInfoSectSyncro). Both reach the registry when the dialog is left.
    /// </summary>
    public class SectConfModuleJr : Form
    {
        Mensaje Mensajes;
        _BackInfoSectSyncro.BackInfoSectSyncro sectInfo;
        bool firmwareNew;

        TeclaConfIbTdLight[] TeclaAncho;
        TeclaConfIbTdLight TeclaLevelTank;
        TeclaConfIbTdLight TeclaFlowResolution;
        TeclaFPSimple btExit;

        public SectConfModuleJr()
        {
            InitializeComponent();
            this.Location = new Point((Screen.PrimaryScreen.Bounds.Width - this.Width) / 2, (Screen.PrimaryScreen.Bounds.Height - this.Height) / 2);
            Mensajes = new Mensaje();
        }

        /// <summary>
        /// Loads the module store before each display. The older firmware's image has no flow
        /// resolution, so its key is hidden then.
        /// </summary>
        public void SectConfModuleUpdate(bool FirmwareNew)
        {
            firmwareNew = FirmwareNew;
            sectInfo.GetInfoFromRegistry();
            TeclaFlowResolution.Visible = firmwareNew;
            UpdateTeclas();
        }

        void UpdateTeclas()
        {
            ushort[] anchos = GetAnchos();
            for (int i = 0; i < TeclaAncho.Length; i++)
            {
                TeclaAncho[i].Dato = anchos[i].ToString();
            }
            TeclaLevelTank.Dato = sectInfo.LevelTank.ToString();
            TeclaFlowResolution.Dato = sectInfo.FlowResolution.ToString();
        }

        ushort[] GetAnchos()
        {
            return Array.ConvertAll(BackInfoPilot.SectionsLength, l => (ushort)Math.Round(l * 100f));
        }

        void SetAncho(int Index, ushort Value)
        {
            BackInfoPilot.SectionsLength[Index] = Value / 100f;
            BackInfoPilot.SectionsCount = 0;
            for (int i = 0; i < BackInfoPilot.SectionsLength.Length; i++)
            {
                if (BackInfoPilot.SectionsLength[i] > 0) BackInfoPilot.SectionsCount = i + 1;
            }
        }

        /// <summary>
        /// A value that is not a whole number from 0 to 65535 keeps the old one and shows message
        /// 75/7, as the other settings screens do.
        /// </summary>
        bool EditUShort(TeclaConfIbTdLight Tecla, out ushort Value)
        {
            Value = 0;
            if (!Tecla.EditNumber("0123456789", Tecla.Dato)) return false;
            try
            {
                Value = Convert.ToUInt16(Tecla.Dato);
                return true;
            }
            catch
            {
                Mensajes.MostrarOK(BackInfoPilot.Idioma, 75, 7);
                UpdateTeclas();
                return false;
            }
        }

        void TeclaAncho_Click(object sender, EventArgs e)
        {
            int index = Array.IndexOf(TeclaAncho, sender);
            ushort value;
            if (EditUShort(TeclaAncho[index], out value)) SetAncho(index, value);
        }

        void TeclaLevelTank_Click(object sender, EventArgs e)
        {
            ushort value;
            if (EditUShort(TeclaLevelTank, out value)) sectInfo.LevelTank = value;
        }

        void TeclaFlowResolution_Click(object sender, EventArgs e)
        {
            ushort value;
            if (EditUShort(TeclaFlowResolution, out value)) sectInfo.FlowResolution = value;
        }

        void btExit_Click(object sender, EventArgs e)
        {
            BackInfoPilot.SaveToRegistry(StringTable.ee(1550427150));
            // The module store takes the widths shown, in hundredths, so the settings images sent
            // to the module carry them.
            object info = sectInfo;
            ushort[] anchos = GetAnchos();
            for (int i = 0; i < anchos.Length; i++)
            {
                typeof(_BackInfoSectSyncro.BackInfoSectSyncro).GetField("AnchoLaborSect" + i).SetValue(info, anchos[i]);
            }
            sectInfo = (_BackInfoSectSyncro.BackInfoSectSyncro)info;
            sectInfo.SaveToRegistry();
            Close();
        }

        static TeclaConfIbTdLight NewTecla(string Title0, string Title1, string Unit, int X, int Y)
        {
            TeclaConfIbTdLight tecla = new TeclaConfIbTdLight();
            tecla.BackColor = Color.FromArgb(60, 100, 160);
            tecla.Title0Text = Title0;
            tecla.Title1Text = Title1;
            tecla.Title1Enabled = true;
            tecla.UnitText = Unit;
            tecla.DatoFont = new Font(FontFamily.GenericSansSerif, 20F, FontStyle.Bold);
            tecla.DatoY = 50;
            tecla.UnitY = 56;
            tecla.Location = new Point(X, Y);
            tecla.Size = new Size(130, 86);
            return tecla;
        }

        void InitializeComponent()
        {
            SuspendLayout();
            TeclaAncho = new TeclaConfIbTdLight[16];
            for (int i = 0; i < TeclaAncho.Length; i++)
            {
                TeclaAncho[i] = NewTecla("SECTION " + (i + 1).ToString(), "WIDTH", "cm", 6 + (i % 6) * 132, 4 + (i / 6) * 90);
                TeclaAncho[i].Name = "TeclaAncho" + i.ToString();
                TeclaAncho[i].Click += new EventHandler(TeclaAncho_Click);
                Controls.Add(TeclaAncho[i]);
            }
            TeclaLevelTank = NewTecla("TANK", "LEVEL", "L", 6 + 4 * 132, 4 + 2 * 90);
            TeclaLevelTank.Name = "TeclaLevelTank";
            TeclaLevelTank.Click += new EventHandler(TeclaLevelTank_Click);
            Controls.Add(TeclaLevelTank);
            TeclaFlowResolution = NewTecla("FLOW", "RESOLUTION", "", 6 + 5 * 132, 4 + 2 * 90);
            TeclaFlowResolution.Name = "TeclaFlowResolution";
            TeclaFlowResolution.Click += new EventHandler(TeclaFlowResolution_Click);
            Controls.Add(TeclaFlowResolution);

            btExit = new TeclaFPSimple();
            btExit.BackColor = Color.FromArgb(60, 100, 160);
            btExit.Location = new Point(8, 379);
            btExit.Name = "btExit";
            btExit.Size = new Size(70, 70);
            btExit.Click += new EventHandler(btExit_Click);
            Controls.Add(btExit);

            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            BackColor = Color.Navy;
            ClientSize = new Size(798, 455);
            ControlBox = false;
            Name = "SectConfModuleJr";
            Text = "SECTION MODULE";
            ResumeLayout(false);
        }
    }
}
