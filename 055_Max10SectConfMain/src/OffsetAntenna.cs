/*
 * Edits the two antenna offsets held in BackInfoPilot.OffsetAntenaX and OffsetAntenaY through two
 * numeric keys. The constructor calls BackInfoPilot.GetInfoFromRegistry, translates captions and
 * shows the current offsets. The Volver key calls SaveToRegistry with the same key argument and
 * then closes. Each offset key opens EditNumber and, on a confirmed edit, writes the shared static
 * field, with the Y value forced into a fixed range.
 */
using System;

using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using _MensajesPro;
using _GetStringIdiomaLight;
using _TeclaConfIbTdLight;
using _BackInfoPilot;
namespace _Max10SectConfMain
{
    public class OffsetAntenna : Form
    {
        private IContainer components;
        private _TeclaFPSimple.TeclaFPSimple Volver;
        private _TeclaConfIbTdLight.TeclaConfIbTdLight OptX;
        private _TeclaConfIbTdLight.TeclaConfIbTdLight OptY;
        Mensaje MensajesDialogos;

        public OffsetAntenna(int Idioma)
        {
            MensajesDialogos = new Mensaje();
            InitializeComponent();
            this.Location = new Point((Screen.PrimaryScreen.Bounds.Width - this.Width) / 2, (Screen.PrimaryScreen.Bounds.Height - this.Height) / 2);

            // Runs before UpdateTeclas so the keys show the values BackInfoPilot holds after this
            // call.
            BackInfoPilot.GetInfoFromRegistry(StringTable.ee(1550427150), true);

            CambiarIdioma();

            UpdateTeclas();

        }


        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OffsetAntenna));
            this.Volver = new _TeclaFPSimple.TeclaFPSimple();
            this.OptX = new _TeclaConfIbTdLight.TeclaConfIbTdLight();
            this.OptY = new _TeclaConfIbTdLight.TeclaConfIbTdLight();
            this.SuspendLayout();
            // 
            // Volver
            // 
            this.Volver.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.Volver.ImageBack0 = ((System.Drawing.Image)(resources.GetObject("Volver.ImageBack0")));
            this.Volver.ImageBack1 = ((System.Drawing.Image)(resources.GetObject("Volver.ImageBack1")));
            this.Volver.Location = new System.Drawing.Point(4, 125);
            this.Volver.Name = "Volver";
            this.Volver.Size = new System.Drawing.Size(70, 70);
            this.Volver.TabIndex = 37;
            this.Volver.Click += new System.EventHandler(this.TeVolver_Click);
            //
            // OptX
            //
            this.OptX.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.OptX.Dato = "Dato";
            this.OptX.DatoColor = System.Drawing.Color.Black;
            this.OptX.DatoFont = new System.Drawing.Font("Arial Narrow", 28F, System.Drawing.FontStyle.Bold);
            this.OptX.DatoY = 55;
            this.OptX.ImageBack0 = ((System.Drawing.Image)(resources.GetObject("OptX.ImageBack0")));
            this.OptX.Location = new System.Drawing.Point(4, 3);
            this.OptX.MargenDatoUnit = 1;
            this.OptX.Name = "OptX";
            this.OptX.Size = new System.Drawing.Size(190, 116);
            this.OptX.TabIndex = 52;
            this.OptX.Title0Color = System.Drawing.Color.White;
            this.OptX.Title0Font = new System.Drawing.Font("Arial Narrow", 12F, System.Drawing.FontStyle.Bold);
            this.OptX.Title0Num = -1;
            this.OptX.Title0Text = "Derecha/izquierda [m]";
            this.OptX.Title0Y = 5;
            this.OptX.Title1Color = System.Drawing.Color.White;
            this.OptX.Title1Enabled = true;
            this.OptX.Title1Font = new System.Drawing.Font("Arial Narrow", 12F, System.Drawing.FontStyle.Bold);
            this.OptX.Title1Num = -1;
            this.OptX.Title1Text = "(-10m a +10m)";
            this.OptX.Title1Y = 25;
            this.OptX.UnitColor = System.Drawing.Color.Black;
            this.OptX.UnitFont = new System.Drawing.Font("Arial Narrow", 14F, System.Drawing.FontStyle.Bold);
            this.OptX.UnitNum = 109;
            this.OptX.UnitText = "m";
            this.OptX.UnitY = 72;
            this.OptX.Click += new System.EventHandler(this.EventClickOffsetX);
            //
            // OptY
            //
            this.OptY.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.OptY.Dato = "Dato";
            this.OptY.DatoColor = System.Drawing.Color.Black;
            this.OptY.DatoFont = new System.Drawing.Font("Arial Narrow", 28F, System.Drawing.FontStyle.Bold);
            this.OptY.DatoY = 55;
            this.OptY.ImageBack0 = ((System.Drawing.Image)(resources.GetObject("OptY.ImageBack0")));
            this.OptY.Location = new System.Drawing.Point(200, 3);
            this.OptY.MargenDatoUnit = 1;
            this.OptY.Name = "OptY";
            this.OptY.Size = new System.Drawing.Size(190, 116);
            this.OptY.TabIndex = 53;
            this.OptY.Title0Color = System.Drawing.Color.White;
            this.OptY.Title0Font = new System.Drawing.Font("Arial Narrow", 12F, System.Drawing.FontStyle.Bold);
            this.OptY.Title0Num = -1;
            this.OptY.Title0Text = "Delante/detrás [m]";
            this.OptY.Title0Y = 5;
            this.OptY.Title1Color = System.Drawing.Color.White;
            this.OptY.Title1Enabled = true;
            this.OptY.Title1Font = new System.Drawing.Font("Arial Narrow", 12F, System.Drawing.FontStyle.Bold);
            this.OptY.Title1Num = -1;
            this.OptY.Title1Text = "(-2,5m a -10m)";
            this.OptY.Title1Y = 25;
            this.OptY.UnitColor = System.Drawing.Color.Black;
            this.OptY.UnitFont = new System.Drawing.Font("Arial Narrow", 14F, System.Drawing.FontStyle.Bold);
            this.OptY.UnitNum = 109;
            this.OptY.UnitText = "m";
            this.OptY.UnitY = 72;
            this.OptY.Click += new System.EventHandler(this.EventClickOffsetY);
            // 
            // OffsetAntenna
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.Navy;
            this.ClientSize = new System.Drawing.Size(394, 201);
            this.ControlBox = false;
            this.Controls.Add(this.OptY);
            this.Controls.Add(this.OptX);
            this.Controls.Add(this.Volver);
            this.ForeColor = System.Drawing.Color.Navy;
            this.Name = "OffsetAntena";
            this.Text = "Menú Exclusiones Areas";
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Only keys with a Num other than -1 are retranslated, so here both titles keep their
        /// designer text while the unit uses string 109. Volver is not a TeclaConfIbTdLight and is
        /// skipped.
        /// </summary>
        void CambiarIdioma()
        {
            foreach (Control mControl in this.Controls)
            {
                if (mControl is TeclaConfIbTdLight)
                {
                    TeclaConfIbTdLight mTecla = (TeclaConfIbTdLight)mControl;

                    if (mTecla.Title0Num != -1)
                    {
                        mTecla.Title0Text = GetStringIdiomaLight.GetString(mTecla.Title0Num);
                    }
                    if (mTecla.Title1Num != -1)
                    {
                        mTecla.Title1Text = GetStringIdiomaLight.GetString(mTecla.Title1Num);
                    }
                    if (mTecla.UnitNum != -1)
                    {
                        mTecla.UnitText = GetStringIdiomaLight.GetString(mTecla.UnitNum);
                    }
                }

            }
        }

        private void TeVolver_Click(object sender, EventArgs e)
        {
            BackInfoPilot.SaveToRegistry(StringTable.ee(1550427150));
            Close();
        }


        /// <summary>
        /// Shows both offsets with two decimals in the current culture, so -2.5 is shown as -2.50.
        /// </summary>
        public void UpdateTeclas()
        {
            OptX.Dato = BackInfoPilot.OffsetAntenaX.ToString("0.00");
            OptY.Dato = BackInfoPilot.OffsetAntenaY.ToString("0.00");
        }


        private void EventClickOffsetY(object sender, EventArgs e)
        {
            // On a true return, the key's Dato text is parsed as the new value.
            if (OptY.EditNumber("Editar", OptY.Dato))
            {
                float OffsetY = Convert.ToSingle(OptY.Dato);
                // Y is pulled into -10..-2.5, with message 58/377 for entries outside it: -1
                // becomes -2.5, -12 becomes -10 and -5 is kept. Values from -0.1 upward, including
                // positive ones, pass unchanged.
                if (OffsetY < -0.1 && OffsetY > -2.5)
                {
                    BackInfoPilot.OffsetAntenaY = -2.5f;
                    MensajesDialogos.MostrarOK(BackInfoPilot.Idioma, 58, 377);

                }
                else if (OffsetY < -10)
                {
                    BackInfoPilot.OffsetAntenaY = -10.0f;

                    MensajesDialogos.MostrarOK(BackInfoPilot.Idioma, 58, 377);
                }
                else
                {
                    BackInfoPilot.OffsetAntenaY = OffsetY;
                }
            }
            // Runs whether or not the edit was accepted, so a clamped value replaces what was
            // typed; it uses default formatting, not the two-decimal format of UpdateTeclas.
            OptY.Dato = BackInfoPilot.OffsetAntenaY.ToString();
        }

        private void EventClickOffsetX(object sender, EventArgs e)
        {
            if (OptX.EditNumber("Editar", OptX.Dato))
            {
                // X is stored as entered, and the key keeps showing the edited text.
                BackInfoPilot.OffsetAntenaX = Convert.ToSingle(OptX.Dato);
            }
        }
    }
}
