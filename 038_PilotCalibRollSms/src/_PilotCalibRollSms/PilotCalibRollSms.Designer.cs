namespace _PilotCalibRollSms
{
    partial class PilotCalibRollSms
    {
        /// <summary>
        /// Variable del diseñador necesaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private _TeclaFPSimple.TeclaFPSimple btExit;
        private System.Windows.Forms.Timer TimerStart;
        private System.Windows.Forms.Label LaAtencion;
        private System.Windows.Forms.Button Button1;
        private System.Windows.Forms.Button Button2;
        private System.Windows.Forms.Button Button3;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label LaRoll;
        private System.Windows.Forms.Panel pane;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label label2;
        private _TeclaFPSimple.TeclaFPSimple btCancelar;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.Timer TimerCancelar;
        private _GuruCom.GuruCom guruCom;
        private System.Windows.Forms.Label LaPitch;
        private System.Windows.Forms.Label label4;
        private _MensajesPro.Mensaje mSms;

        #region Código generado por el Diseñador de Windows Forms

        /// <summary>
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido del método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PilotCalibRollSms));
            this.btExit = new _TeclaFPSimple.TeclaFPSimple();
            this.TimerStart = new System.Windows.Forms.Timer();
            this.LaAtencion = new System.Windows.Forms.Label();
            this.Button1 = new System.Windows.Forms.Button();
            this.Button2 = new System.Windows.Forms.Button();
            this.Button3 = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.LaRoll = new System.Windows.Forms.Label();
            this.pane = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.label2 = new System.Windows.Forms.Label();
            this.btCancelar = new _TeclaFPSimple.TeclaFPSimple();
            this.TimerCancelar = new System.Windows.Forms.Timer();
            this.guruCom = new _GuruCom.GuruCom(this.components);
            this.LaPitch = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.pane.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // btExit
            // 
            this.btExit.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.btExit.ImageBack0 = ((System.Drawing.Image)(resources.GetObject("btExit.ImageBack0")));
            this.btExit.ImageBack1 = ((System.Drawing.Image)(resources.GetObject("btExit.ImageBack1")));
            this.btExit.Location = new System.Drawing.Point(467, 243);
            this.btExit.Name = "btExit";
            this.btExit.Size = new System.Drawing.Size(70, 70);
            this.btExit.TabIndex = 112;
            this.btExit.Click += new System.EventHandler(this.btExit_Click);
            // 
            // TimerStart
            // 
            this.TimerStart.Interval = 1;
            this.TimerStart.Tick += new System.EventHandler(this.TimerStart_Tick);
            // 
            // LaAtencion
            // 
            this.LaAtencion.BackColor = System.Drawing.Color.White;
            this.LaAtencion.Font = new System.Drawing.Font("Courier New", 10F, System.Drawing.FontStyle.Bold);
            this.LaAtencion.ForeColor = System.Drawing.Color.Navy;
            this.LaAtencion.Location = new System.Drawing.Point(3, 287);
            this.LaAtencion.Name = "LaAtencion";
            this.LaAtencion.Size = new System.Drawing.Size(458, 26);
            // 
            // Button1
            // 
            this.Button1.BackColor = System.Drawing.Color.White;
            this.Button1.Font = new System.Drawing.Font("Courier New", 14F, System.Drawing.FontStyle.Bold);
            this.Button1.ForeColor = System.Drawing.Color.Navy;
            this.Button1.Location = new System.Drawing.Point(3, 1);
            this.Button1.Name = "Button1";
            this.Button1.Size = new System.Drawing.Size(535, 52);
            this.Button1.TabIndex = 113;
            this.Button1.Text = "INICIO STEERING";
            this.Button1.Click += new System.EventHandler(this.btStart_Click);
            // 
            // Button2
            // 
            this.Button2.BackColor = System.Drawing.Color.White;
            this.Button2.Font = new System.Drawing.Font("Courier New", 14F, System.Drawing.FontStyle.Bold);
            this.Button2.ForeColor = System.Drawing.Color.Navy;
            this.Button2.Location = new System.Drawing.Point(3, 58);
            this.Button2.Name = "Button2";
            this.Button2.Size = new System.Drawing.Size(535, 52);
            this.Button2.TabIndex = 113;
            this.Button2.Text = "INICIO VEHICLE";
            this.Button2.Click += new System.EventHandler(this.btIdentified_Click);
            // 
            // Button3
            // 
            this.Button3.BackColor = System.Drawing.Color.White;
            this.Button3.Font = new System.Drawing.Font("Courier New", 14F, System.Drawing.FontStyle.Bold);
            this.Button3.ForeColor = System.Drawing.Color.Navy;
            this.Button3.Location = new System.Drawing.Point(3, 115);
            this.Button3.Name = "Button3";
            this.Button3.Size = new System.Drawing.Size(534, 52);
            this.Button3.TabIndex = 115;
            this.Button3.Text = "ERROR";
            this.Button3.Click += new System.EventHandler(this.Button3_Click);
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.White;
            this.label1.Font = new System.Drawing.Font("Courier New", 20F, System.Drawing.FontStyle.Bold);
            this.label1.ForeColor = System.Drawing.Color.Navy;
            this.label1.Location = new System.Drawing.Point(3, 175);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(290, 47);
            this.label1.Text = "ROLL OFFSET";
            // 
            // LaRoll
            // 
            this.LaRoll.BackColor = System.Drawing.Color.White;
            this.LaRoll.Font = new System.Drawing.Font("Courier New", 24F, System.Drawing.FontStyle.Bold);
            this.LaRoll.ForeColor = System.Drawing.Color.Red;
            this.LaRoll.Location = new System.Drawing.Point(299, 175);
            this.LaRoll.Name = "LaRoll";
            this.LaRoll.Size = new System.Drawing.Size(162, 47);
            this.LaRoll.Text = "99.99";
            this.LaRoll.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // pane
            // 
            this.pane.BackColor = System.Drawing.Color.Black;
            this.pane.Controls.Add(this.panel2);
            this.pane.Location = new System.Drawing.Point(43, 66);
            this.pane.Name = "pane";
            this.pane.Size = new System.Drawing.Size(450, 90);
            this.pane.Visible = false;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.Navy;
            this.panel2.Controls.Add(this.progressBar1);
            this.panel2.Controls.Add(this.label2);
            this.panel2.Controls.Add(this.btCancelar);
            this.panel2.Location = new System.Drawing.Point(5, 5);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(440, 80);
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(3, 27);
            this.progressBar1.Maximum = 20;
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(373, 50);
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Bold);
            this.label2.ForeColor = System.Drawing.Color.White;
            this.label2.Location = new System.Drawing.Point(3, 4);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(291, 20);
            this.label2.Text = "ESPERE UN MOMENTO PLEASE...";
            // 
            // btCancelar
            // 
            this.btCancelar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.btCancelar.ImageBack0 = ((System.Drawing.Image)(resources.GetObject("btCancelar.ImageBack0")));
            this.btCancelar.ImageBack1 = ((System.Drawing.Image)(resources.GetObject("btCancelar.ImageBack1")));
            this.btCancelar.Location = new System.Drawing.Point(382, 22);
            this.btCancelar.Name = "btCancelar";
            this.btCancelar.Size = new System.Drawing.Size(55, 55);
            this.btCancelar.TabIndex = 113;
            this.btCancelar.Click += new System.EventHandler(this.btCancel_Click);
            // 
            // TimerCancelar
            // 
            this.TimerCancelar.Interval = 500;
            this.TimerCancelar.Tick += new System.EventHandler(this.TimerCancel_Tick);
            // 
            // guruCom
            // 
            this.guruCom.EventAgcFFF8P30 += new System.EventHandler<_GuruCom.GuruCom.MyEventArgs>(this.guruCom_EventAgcFFF8P30);
            this.guruCom.EventCcFFC0P0D += new System.EventHandler<_GuruCom.GuruCom.MyEventArgsBuffer>(this.guruCom_EventCcFFC0P0D);
            this.guruCom.EventAgsFFF6P00 += new System.EventHandler<_GuruCom.GuruCom.MyEventArgs_FFF6_P00>(this.guruCom_FFF6P00);
            // 
            // LaPitch
            // 
            this.LaPitch.BackColor = System.Drawing.Color.White;
            this.LaPitch.Font = new System.Drawing.Font("Courier New", 24F, System.Drawing.FontStyle.Bold);
            this.LaPitch.ForeColor = System.Drawing.Color.Red;
            this.LaPitch.Location = new System.Drawing.Point(299, 231);
            this.LaPitch.Name = "LaPitch";
            this.LaPitch.Size = new System.Drawing.Size(162, 47);
            this.LaPitch.Text = "99.99";
            this.LaPitch.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label4
            // 
            this.label4.BackColor = System.Drawing.Color.White;
            this.label4.Font = new System.Drawing.Font("Courier New", 20F, System.Drawing.FontStyle.Bold);
            this.label4.ForeColor = System.Drawing.Color.Navy;
            this.label4.Location = new System.Drawing.Point(3, 231);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(290, 47);
            this.label4.Text = "PITCH OFFSET";
            // 
            // PilotCalibRollSms
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.Navy;
            this.ClientSize = new System.Drawing.Size(541, 320);
            this.ControlBox = false;
            this.Controls.Add(this.LaPitch);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.pane);
            this.Controls.Add(this.LaRoll);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.Button3);
            this.Controls.Add(this.Button2);
            this.Controls.Add(this.Button1);
            this.Controls.Add(this.LaAtencion);
            this.Controls.Add(this.btExit);
            this.Name = "PilotCalibRollSms";
            this.Text = "Calibración del Roll y Pitch...";
            this.pane.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
