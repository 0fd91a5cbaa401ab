/*
 * Offers two keys that launch helper executables from the application's own folder, plus a Volver
 * key that closes the form. The folder is resolved once in the constructor and joined to a fixed
 * file name in each launch handler. A failed launch is reported through Mensaje.MostrarOK in the
 * language held by BackInfoPilot.Idioma instead of propagating.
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
    public class PantallaTool : Form
    {
        Mensaje _Mensajes;
        string Direccion;
        private System.ComponentModel.IContainer components;
        private TeclaConfIbTdLight TeWifi;
        private TeclaConfIbTdLight TeAutotest;
        private _TeclaFPSimple.TeclaFPSimple Volver;


        public PantallaTool(int Idioma)
        {
            _Mensajes = new Mensaje();

            InitializeComponent();

            // Uri.LocalPath turns the CodeBase URI into a plain file path without a trailing
            // separator, which is why the launch handlers put a backslash before the file name.
            Direccion = Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().GetName().CodeBase).LocalPath);

            this.Location = new Point((Screen.PrimaryScreen.Bounds.Width - this.Width) / 2, (Screen.PrimaryScreen.Bounds.Height - this.Height) / 2);

            CambiarIdioma();
        }

        /// <summary>
        /// Retranslates the captions of direct TeclaConfIbTdLight children whose Num is not -1.
        /// Both keys here share Title1Num 80, so they show the same second line.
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
        /// Starts the autotest executable without waiting for it to finish; any exception from
        /// Start, such as a missing file, shows message 13/46 instead.
        /// </summary>
        void TeAutotest_Click(object sender, EventArgs e)
        {
            try
            {
                System.Diagnostics.Process mProcess = new System.Diagnostics.Process();
                mProcess.StartInfo.FileName = Direccion + "\\SteerCheckV2.4.1.exe";
                mProcess.Start();
            }
            catch
            {
                _Mensajes.MostrarOK(_BackInfoPilot.BackInfoPilot.Idioma, 13, 46);//No esta isntalado
            }
        }

        /// <summary>
        /// Follows the same pattern for the configuration executable, using 43 in place of 13 for
        /// the message.
        /// </summary>
        void TeWifi_Click(object sender, EventArgs e)
        {
            try
            {
                System.Diagnostics.Process mProcess = new System.Diagnostics.Process();
                mProcess.StartInfo.FileName = Direccion + "\\JEZPWRGPSConfigV9.4.82.exe";
                mProcess.Start();
            }
            catch
            {
                _Mensajes.MostrarOK(_BackInfoPilot.BackInfoPilot.Idioma, 43, 46);//No esta isntalado
            }
        }

        private void TeVolver_Click(object sender, EventArgs e)
        {
            Close();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PantallaTool));
            this.TeWifi = new _TeclaConfIbTdLight.TeclaConfIbTdLight();
            this.TeAutotest = new _TeclaConfIbTdLight.TeclaConfIbTdLight();
            this.Volver = new _TeclaFPSimple.TeclaFPSimple();
            this.SuspendLayout();
            // 
            // TeWifi
            // 
            this.TeWifi.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.TeWifi.Dato = "";
            this.TeWifi.DatoColor = System.Drawing.Color.Black;
            this.TeWifi.DatoFont = new System.Drawing.Font("Arial Narrow", 28F, System.Drawing.FontStyle.Bold);
            this.TeWifi.DatoY = 55;
            this.TeWifi.ImageBack0 = ((System.Drawing.Image)(resources.GetObject("TeWifi.ImageBack0")));
            this.TeWifi.Location = new System.Drawing.Point(3, 3);
            this.TeWifi.MargenDatoUnit = 1;
            this.TeWifi.Name = "TeWifi";
            this.TeWifi.Size = new System.Drawing.Size(190, 116);
            this.TeWifi.TabIndex = 46;
            this.TeWifi.Title0Color = System.Drawing.Color.White;
            this.TeWifi.Title0Font = new System.Drawing.Font("Arial Narrow", 12F, System.Drawing.FontStyle.Bold);
            this.TeWifi.Title0Num = 79;
            this.TeWifi.Title0Text = "WIFI";
            this.TeWifi.Title0Y = 5;
            this.TeWifi.Title1Color = System.Drawing.Color.White;
            this.TeWifi.Title1Enabled = true;
            this.TeWifi.Title1Font = new System.Drawing.Font("Arial Narrow", 12F, System.Drawing.FontStyle.Bold);
            this.TeWifi.Title1Num = 80;
            this.TeWifi.Title1Text = "CONFIGURACIÓN";
            this.TeWifi.Title1Y = 25;
            this.TeWifi.UnitColor = System.Drawing.Color.Black;
            this.TeWifi.UnitFont = new System.Drawing.Font("Arial Narrow", 12F, System.Drawing.FontStyle.Bold);
            this.TeWifi.UnitNum = -1;
            this.TeWifi.UnitText = "";
            this.TeWifi.UnitY = 72;
            this.TeWifi.Click += new System.EventHandler(this.TeWifi_Click);
            // 
            // TeAutotest
            // 
            this.TeAutotest.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.TeAutotest.Dato = "";
            this.TeAutotest.DatoColor = System.Drawing.Color.Black;
            this.TeAutotest.DatoFont = new System.Drawing.Font("Arial Narrow", 28F, System.Drawing.FontStyle.Bold);
            this.TeAutotest.DatoY = 55;
            this.TeAutotest.ImageBack0 = ((System.Drawing.Image)(resources.GetObject("TeAutotest.ImageBack0")));
            this.TeAutotest.Location = new System.Drawing.Point(199, 3);
            this.TeAutotest.MargenDatoUnit = 1;
            this.TeAutotest.Name = "TeAutotest";
            this.TeAutotest.Size = new System.Drawing.Size(190, 116);
            this.TeAutotest.TabIndex = 55;
            this.TeAutotest.Title0Color = System.Drawing.Color.White;
            this.TeAutotest.Title0Font = new System.Drawing.Font("Arial Narrow", 12F, System.Drawing.FontStyle.Bold);
            this.TeAutotest.Title0Num = 203;
            this.TeAutotest.Title0Text = "AUTOTEST";
            this.TeAutotest.Title0Y = 5;
            this.TeAutotest.Title1Color = System.Drawing.Color.White;
            this.TeAutotest.Title1Enabled = true;
            this.TeAutotest.Title1Font = new System.Drawing.Font("Arial Narrow", 12F, System.Drawing.FontStyle.Bold);
            this.TeAutotest.Title1Num = 80;
            this.TeAutotest.Title1Text = "CONFIGURACIÓN";
            this.TeAutotest.Title1Y = 25;
            this.TeAutotest.UnitColor = System.Drawing.Color.Black;
            this.TeAutotest.UnitFont = new System.Drawing.Font("Arial Narrow", 12F, System.Drawing.FontStyle.Bold);
            this.TeAutotest.UnitNum = -1;
            this.TeAutotest.UnitText = "";
            this.TeAutotest.UnitY = 72;
            this.TeAutotest.Click += new System.EventHandler(this.TeAutotest_Click);
            // 
            // Volver
            // 
            this.Volver.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.Volver.ImageBack0 = ((System.Drawing.Image)(resources.GetObject("Volver.ImageBack0")));
            this.Volver.ImageBack1 = ((System.Drawing.Image)(resources.GetObject("Volver.ImageBack1")));
            this.Volver.Location = new System.Drawing.Point(3, 125);
            this.Volver.Name = "Volver";
            this.Volver.Size = new System.Drawing.Size(70, 70);
            this.Volver.TabIndex = 56;
            this.Volver.Click += new System.EventHandler(this.TeVolver_Click);
            // 
            // PantallaTool
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.Navy;
            this.ClientSize = new System.Drawing.Size(396, 200);
            this.ControlBox = false;
            this.Controls.Add(this.Volver);
            this.Controls.Add(this.TeAutotest);
            this.Controls.Add(this.TeWifi);
            this.Name = "PantallaTool";
            this.Text = "Herramientas";
            this.ResumeLayout(false);
        }
    }
}
