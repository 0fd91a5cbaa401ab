/*
 * Shows a row of four keys for picking a guidance type. Clicking a key stores the matching
 * TypesPoint.TypeCuves value in the shared static BackInfoPilot.TypeOfGuie and closes the form, so
 * the caller reads that field once the form is gone. The constructor builds the controls, centres
 * the form on the primary screen and then swaps key captions for language strings.
 */
using System.IO;
using System.Reflection;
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
    public class ModoOrientacion : Form
    {
        private System.ComponentModel.IContainer components;
        private TeclaConfIbTdLight TeBrujula;
        private TeclaConfIbTdLight TeLinea;
        private TeclaConfIbTdLight TeRetro;
        private TeclaConfIbTdLight TeCurva;
        string DireccionAplicacion;

        public ModoOrientacion(int Idioma)
        {
            InitializeComponent();
            // Centring reads Width and Height, so it runs after InitializeComponent; for example,
            // an 800-wide form on a 1024-wide screen gets x = (1024 - 800) / 2 = 112.
            this.Location = new Point((Screen.PrimaryScreen.Bounds.Width - this.Width) / 2, (Screen.PrimaryScreen.Bounds.Height - this.Height) / 2);

            // CodeBase is the assembly location as a URI string; its directory part plus a
            // trailing backslash is kept in DireccionAplicacion.
            string Direccion2 = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().GetName().CodeBase);
            DireccionAplicacion = Direccion2 + "\\";

            CambiarIdioma();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ModoOrientacion));
            this.TeBrujula = new _TeclaConfIbTdLight.TeclaConfIbTdLight();
            this.TeLinea = new _TeclaConfIbTdLight.TeclaConfIbTdLight();
            this.TeRetro = new _TeclaConfIbTdLight.TeclaConfIbTdLight();
            this.TeCurva = new _TeclaConfIbTdLight.TeclaConfIbTdLight();
            this.SuspendLayout();
            // 
            // TeBrujula
            // 
            this.TeBrujula.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.TeBrujula.Dato = "";
            this.TeBrujula.DatoColor = System.Drawing.Color.Black;
            this.TeBrujula.DatoFont = new System.Drawing.Font("Arial Narrow", 28F, System.Drawing.FontStyle.Bold);
            this.TeBrujula.DatoY = 55;
            this.TeBrujula.ImageBack0 = ((System.Drawing.Image)(resources.GetObject("TeBrujula.ImageBack0")));
            this.TeBrujula.Location = new System.Drawing.Point(7, 3);
            this.TeBrujula.MargenDatoUnit = 1;
            this.TeBrujula.Name = "TeBrujula";
            this.TeBrujula.Size = new System.Drawing.Size(190, 116);
            this.TeBrujula.TabIndex = 53;
            this.TeBrujula.Title0Color = System.Drawing.Color.White;
            this.TeBrujula.Title0Font = new System.Drawing.Font("Arial Narrow", 14F, System.Drawing.FontStyle.Bold);
            this.TeBrujula.Title0Num = 74;
            this.TeBrujula.Title0Text = "BRÚJULA";
            this.TeBrujula.Title0Y = 12;
            this.TeBrujula.Title1Color = System.Drawing.Color.White;
            this.TeBrujula.Title1Enabled = false;
            this.TeBrujula.Title1Font = new System.Drawing.Font("Arial Narrow", 12F, System.Drawing.FontStyle.Bold);
            this.TeBrujula.Title1Num = -1;
            this.TeBrujula.Title1Text = "";
            this.TeBrujula.Title1Y = 25;
            this.TeBrujula.UnitColor = System.Drawing.Color.Black;
            this.TeBrujula.UnitFont = new System.Drawing.Font("Arial Narrow", 12F, System.Drawing.FontStyle.Bold);
            this.TeBrujula.UnitNum = -1;
            this.TeBrujula.UnitText = "";
            this.TeBrujula.UnitY = 72;
            this.TeBrujula.Click += new System.EventHandler(this.TeTrading_Click);
            // 
            // TeLinea
            // 
            this.TeLinea.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.TeLinea.Dato = "";
            this.TeLinea.DatoColor = System.Drawing.Color.Black;
            this.TeLinea.DatoFont = new System.Drawing.Font("Arial Narrow", 28F, System.Drawing.FontStyle.Bold);
            this.TeLinea.DatoY = 55;
            this.TeLinea.ImageBack0 = ((System.Drawing.Image)(resources.GetObject("TeLinea.ImageBack0")));
            this.TeLinea.Location = new System.Drawing.Point(204, 3);
            this.TeLinea.MargenDatoUnit = 1;
            this.TeLinea.Name = "TeLinea";
            this.TeLinea.Size = new System.Drawing.Size(190, 116);
            this.TeLinea.TabIndex = 54;
            this.TeLinea.Title0Color = System.Drawing.Color.White;
            this.TeLinea.Title0Font = new System.Drawing.Font("Arial Narrow", 14F, System.Drawing.FontStyle.Bold);
            this.TeLinea.Title0Num = 130;
            this.TeLinea.Title0Text = "LÍNEAS";
            this.TeLinea.Title0Y = 12;
            this.TeLinea.Title1Color = System.Drawing.Color.White;
            this.TeLinea.Title1Enabled = false;
            this.TeLinea.Title1Font = new System.Drawing.Font("Arial Narrow", 12F, System.Drawing.FontStyle.Bold);
            this.TeLinea.Title1Num = -1;
            this.TeLinea.Title1Text = "";
            this.TeLinea.Title1Y = 25;
            this.TeLinea.UnitColor = System.Drawing.Color.Black;
            this.TeLinea.UnitFont = new System.Drawing.Font("Arial Narrow", 12F, System.Drawing.FontStyle.Bold);
            this.TeLinea.UnitNum = -1;
            this.TeLinea.UnitText = "";
            this.TeLinea.UnitY = 72;
            this.TeLinea.Click += new System.EventHandler(this.TeRadio_Click);
            // 
            // TeRetro
            // 
            this.TeRetro.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.TeRetro.Dato = "";
            this.TeRetro.DatoColor = System.Drawing.Color.Black;
            this.TeRetro.DatoFont = new System.Drawing.Font("Arial Narrow", 28F, System.Drawing.FontStyle.Bold);
            this.TeRetro.DatoY = 55;
            this.TeRetro.ImageBack0 = ((System.Drawing.Image)(resources.GetObject("TeRetro.ImageBack0")));
            this.TeRetro.Location = new System.Drawing.Point(401, 3);
            this.TeRetro.MargenDatoUnit = 1;
            this.TeRetro.Name = "TeRetro";
            this.TeRetro.Size = new System.Drawing.Size(190, 116);
            this.TeRetro.TabIndex = 55;
            this.TeRetro.Title0Color = System.Drawing.Color.White;
            this.TeRetro.Title0Font = new System.Drawing.Font("Arial Narrow", 14F, System.Drawing.FontStyle.Bold);
            this.TeRetro.Title0Num = 131;
            this.TeRetro.Title0Text = "PUNTO A PUNTO";
            this.TeRetro.Title0Y = 12;
            this.TeRetro.Title1Color = System.Drawing.Color.White;
            this.TeRetro.Title1Enabled = false;
            this.TeRetro.Title1Font = new System.Drawing.Font("Arial Narrow", 12F, System.Drawing.FontStyle.Bold);
            this.TeRetro.Title1Num = -1;
            this.TeRetro.Title1Text = "";
            this.TeRetro.Title1Y = 25;
            this.TeRetro.UnitColor = System.Drawing.Color.Black;
            this.TeRetro.UnitFont = new System.Drawing.Font("Arial Narrow", 12F, System.Drawing.FontStyle.Bold);
            this.TeRetro.UnitNum = -1;
            this.TeRetro.UnitText = "";
            this.TeRetro.UnitY = 72;
            this.TeRetro.Click += new System.EventHandler(this.TeAuto_Click);
            // 
            // TeCurva
            // 
            this.TeCurva.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.TeCurva.Dato = "";
            this.TeCurva.DatoColor = System.Drawing.Color.Black;
            this.TeCurva.DatoFont = new System.Drawing.Font("Arial Narrow", 28F, System.Drawing.FontStyle.Bold);
            this.TeCurva.DatoY = 55;
            this.TeCurva.ImageBack0 = ((System.Drawing.Image)(resources.GetObject("TeCurva.ImageBack0")));
            this.TeCurva.Location = new System.Drawing.Point(598, 3);
            this.TeCurva.MargenDatoUnit = 1;
            this.TeCurva.Name = "TeCurva";
            this.TeCurva.Size = new System.Drawing.Size(190, 116);
            this.TeCurva.TabIndex = 56;
            this.TeCurva.Title0Color = System.Drawing.Color.White;
            this.TeCurva.Title0Font = new System.Drawing.Font("Arial Narrow", 14F, System.Drawing.FontStyle.Bold);
            this.TeCurva.Title0Num = 76;
            this.TeCurva.Title0Text = "PUNTO A PUNTO";
            this.TeCurva.Title0Y = 12;
            this.TeCurva.Title1Color = System.Drawing.Color.White;
            this.TeCurva.Title1Enabled = false;
            this.TeCurva.Title1Font = new System.Drawing.Font("Arial Narrow", 12F, System.Drawing.FontStyle.Bold);
            this.TeCurva.Title1Num = -1;
            this.TeCurva.Title1Text = "";
            this.TeCurva.Title1Y = 25;
            this.TeCurva.UnitColor = System.Drawing.Color.Black;
            this.TeCurva.UnitFont = new System.Drawing.Font("Arial Narrow", 12F, System.Drawing.FontStyle.Bold);
            this.TeCurva.UnitNum = -1;
            this.TeCurva.UnitText = "";
            this.TeCurva.UnitY = 72;
            this.TeCurva.Click += new System.EventHandler(this.TePuntos_Click);
            // 
            // ModoOrientacion
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.Navy;
            this.ClientSize = new System.Drawing.Size(798, 123);
            this.ControlBox = false;
            this.Controls.Add(this.TeCurva);
            this.Controls.Add(this.TeRetro);
            this.Controls.Add(this.TeLinea);
            this.Controls.Add(this.TeBrujula);
            this.Name = "ModoOrientacion";
            this.Text = "Modo de  Orientación";
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Walks the form's direct child controls and, for each TeclaConfIbTdLight, replaces the
        /// Title0, Title1 and Unit text with GetStringIdiomaLight.GetString of the matching Num. A
        /// Num of -1 keeps the designer text, so TeBrujula gets string 74 as its title but keeps
        /// its empty second title and unit.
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

        /// <summary>
        /// Each key handler writes one guide type and closes: TeBrujula gives Spirals, TeLinea
        /// gives Lines, TeRetro gives Heading and TeCurva gives Curve.
        /// </summary>
        private void TeTrading_Click(object sender, EventArgs e)
        {
            BackInfoPilot.TypeOfGuie = TypesPoint.TypeCuves.Spirals;
            Close();
        }

        private void TeRadio_Click(object sender, EventArgs e)
        {
            BackInfoPilot.TypeOfGuie = TypesPoint.TypeCuves.Lines;
            Close();
        }

        private void TeAuto_Click(object sender, EventArgs e)
        {
            BackInfoPilot.TypeOfGuie = TypesPoint.TypeCuves.Heading;
            Close();
        }

        private void TePuntos_Click(object sender, EventArgs e)
        {
            BackInfoPilot.TypeOfGuie = TypesPoint.TypeCuves.Curve;
            Close();
        }
    }
}
