namespace _Max10SectConfMain
{
    partial class PlayStop
    {
        private System.ComponentModel.IContainer components = null;
        private _TeclaConfIbTdLight.TeclaConfIbTdLight tcStopPlayOnManual;
        private _TeclaFPSimple.TeclaFPSimple tfpsClose;
        private _TeclaConfIbTdLight.TeclaConfIbTdLight tcPlayStopAuto;
        private _TeclaConfIbTdLight.TeclaConfIbTdLight tcPlayStSpeedZero;
        private _TeclaConfIbTdLight.TeclaConfIbTdLight tcWithHookPilot;
        private _TeclaConfIbTdLight.TeclaConfIbTdLight tcWithDisHookPilot;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PlayStop));
            this.tcStopPlayOnManual = new _TeclaConfIbTdLight.TeclaConfIbTdLight();
            this.tfpsClose = new _TeclaFPSimple.TeclaFPSimple();
            this.tcPlayStopAuto = new _TeclaConfIbTdLight.TeclaConfIbTdLight();
            this.tcPlayStSpeedZero = new _TeclaConfIbTdLight.TeclaConfIbTdLight();
            this.tcWithHookPilot = new _TeclaConfIbTdLight.TeclaConfIbTdLight();
            this.tcWithDisHookPilot = new _TeclaConfIbTdLight.TeclaConfIbTdLight();
            this.SuspendLayout();
            // 
            // tcStopPlayOnManual
            // 
            this.tcStopPlayOnManual.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.tcStopPlayOnManual.Dato = string.Empty;
            this.tcStopPlayOnManual.DatoColor = System.Drawing.Color.Black;
            this.tcStopPlayOnManual.DatoFont = new System.Drawing.Font("Tahoma", 28F, System.Drawing.FontStyle.Bold);
            this.tcStopPlayOnManual.DatoY = 55;
            this.tcStopPlayOnManual.ImageBack0 = ((System.Drawing.Image)(resources.GetObject("tcStopPlayOnManual.ImageBack0")));
            this.tcStopPlayOnManual.Location = new System.Drawing.Point(3, 3);
            this.tcStopPlayOnManual.MargenDatoUnit = 10;
            this.tcStopPlayOnManual.Name = "tcStopPlayOnManual";
            this.tcStopPlayOnManual.Size = new System.Drawing.Size(190, 116);
            this.tcStopPlayOnManual.TabIndex = 139;
            this.tcStopPlayOnManual.Title0Color = System.Drawing.Color.White;
            this.tcStopPlayOnManual.Title0Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.tcStopPlayOnManual.Title0Num = 695;
            this.tcStopPlayOnManual.Title0Text = "Sections off";
            this.tcStopPlayOnManual.Title0Y = 5;
            this.tcStopPlayOnManual.Title1Color = System.Drawing.Color.White;
            this.tcStopPlayOnManual.Title1Enabled = true;
            this.tcStopPlayOnManual.Title1Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.tcStopPlayOnManual.Title1Num = 789;
            this.tcStopPlayOnManual.Title1Text = "Manual mode";
            this.tcStopPlayOnManual.Title1Y = 25;
            this.tcStopPlayOnManual.UnitColor = System.Drawing.Color.Black;
            this.tcStopPlayOnManual.UnitFont = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
            this.tcStopPlayOnManual.UnitNum = -1;
            this.tcStopPlayOnManual.UnitText = string.Empty;
            this.tcStopPlayOnManual.UnitY = -1;
            this.tcStopPlayOnManual.Click += new System.EventHandler(this.tcStopPlayOnManual_Click);
            // 
            // tfpsClose
            // 
            this.tfpsClose.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.tfpsClose.ImageBack0 = ((System.Drawing.Image)(resources.GetObject("tfpsClose.ImageBack0")));
            this.tfpsClose.ImageBack1 = ((System.Drawing.Image)(resources.GetObject("tfpsClose.ImageBack1")));
            this.tfpsClose.Location = new System.Drawing.Point(515, 171);
            this.tfpsClose.Name = "tfpsClose";
            this.tfpsClose.Size = new System.Drawing.Size(70, 70);
            this.tfpsClose.TabIndex = 140;
            this.tfpsClose.Click += new System.EventHandler(this.tfpsClose_Click);
            // 
            // tcPlayStopAuto
            // 
            this.tcPlayStopAuto.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.tcPlayStopAuto.Dato = string.Empty;
            this.tcPlayStopAuto.DatoColor = System.Drawing.Color.Black;
            this.tcPlayStopAuto.DatoFont = new System.Drawing.Font("Tahoma", 28F, System.Drawing.FontStyle.Bold);
            this.tcPlayStopAuto.DatoY = 55;
            this.tcPlayStopAuto.ImageBack0 = ((System.Drawing.Image)(resources.GetObject("tcPlayStopAuto.ImageBack0")));
            this.tcPlayStopAuto.Location = new System.Drawing.Point(199, 3);
            this.tcPlayStopAuto.MargenDatoUnit = 10;
            this.tcPlayStopAuto.Name = "tcPlayStopAuto";
            this.tcPlayStopAuto.Size = new System.Drawing.Size(190, 116);
            this.tcPlayStopAuto.TabIndex = 141;
            this.tcPlayStopAuto.Title0Color = System.Drawing.Color.White;
            this.tcPlayStopAuto.Title0Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.tcPlayStopAuto.Title0Num = 790;
            this.tcPlayStopAuto.Title0Text = "Play/Stop";
            this.tcPlayStopAuto.Title0Y = 5;
            this.tcPlayStopAuto.Title1Color = System.Drawing.Color.White;
            this.tcPlayStopAuto.Title1Enabled = true;
            this.tcPlayStopAuto.Title1Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.tcPlayStopAuto.Title1Num = 70;
            this.tcPlayStopAuto.Title1Text = "Automatic";
            this.tcPlayStopAuto.Title1Y = 25;
            this.tcPlayStopAuto.UnitColor = System.Drawing.Color.Black;
            this.tcPlayStopAuto.UnitFont = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
            this.tcPlayStopAuto.UnitNum = -1;
            this.tcPlayStopAuto.UnitText = string.Empty;
            this.tcPlayStopAuto.UnitY = -1;
            this.tcPlayStopAuto.Click += new System.EventHandler(this.tcPlayStopAuto_Click);
            // 
            // tcPlayStSpeedZero
            // 
            this.tcPlayStSpeedZero.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.tcPlayStSpeedZero.Dato = string.Empty;
            this.tcPlayStSpeedZero.DatoColor = System.Drawing.Color.Black;
            this.tcPlayStSpeedZero.DatoFont = new System.Drawing.Font("Tahoma", 22F, System.Drawing.FontStyle.Bold);
            this.tcPlayStSpeedZero.DatoY = 60;
            this.tcPlayStSpeedZero.ImageBack0 = ((System.Drawing.Image)(resources.GetObject("tcPlayStSpeedZero.ImageBack0")));
            this.tcPlayStSpeedZero.Location = new System.Drawing.Point(395, 3);
            this.tcPlayStSpeedZero.MargenDatoUnit = 10;
            this.tcPlayStSpeedZero.Name = "tcPlayStSpeedZero";
            this.tcPlayStSpeedZero.Size = new System.Drawing.Size(190, 116);
            this.tcPlayStSpeedZero.TabIndex = 158;
            this.tcPlayStSpeedZero.Title0Color = System.Drawing.Color.White;
            this.tcPlayStSpeedZero.Title0Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.tcPlayStSpeedZero.Title0Num = 790;
            this.tcPlayStSpeedZero.Title0Text = "Play/Stop";
            this.tcPlayStSpeedZero.Title0Y = 5;
            this.tcPlayStSpeedZero.Title1Color = System.Drawing.Color.White;
            this.tcPlayStSpeedZero.Title1Enabled = true;
            this.tcPlayStSpeedZero.Title1Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.tcPlayStSpeedZero.Title1Num = 202;
            this.tcPlayStSpeedZero.Title1Text = "Speed zero";
            this.tcPlayStSpeedZero.Title1Y = 25;
            this.tcPlayStSpeedZero.UnitColor = System.Drawing.Color.Black;
            this.tcPlayStSpeedZero.UnitFont = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
            this.tcPlayStSpeedZero.UnitNum = -1;
            this.tcPlayStSpeedZero.UnitText = string.Empty;
            this.tcPlayStSpeedZero.UnitY = -1;
            this.tcPlayStSpeedZero.Click += new System.EventHandler(this.tcPlayStSpeedZero_Click);
            // 
            // tcWithHookPilot
            // 
            this.tcWithHookPilot.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.tcWithHookPilot.Dato = string.Empty;
            this.tcWithHookPilot.DatoColor = System.Drawing.Color.Black;
            this.tcWithHookPilot.DatoFont = new System.Drawing.Font("Tahoma", 28F, System.Drawing.FontStyle.Bold);
            this.tcWithHookPilot.DatoY = 60;
            this.tcWithHookPilot.ImageBack0 = ((System.Drawing.Image)(resources.GetObject("tcWithHookPilot.ImageBack0")));
            this.tcWithHookPilot.Location = new System.Drawing.Point(3, 125);
            this.tcWithHookPilot.MargenDatoUnit = 10;
            this.tcWithHookPilot.Name = "tcWithHookPilot";
            this.tcWithHookPilot.Size = new System.Drawing.Size(190, 116);
            this.tcWithHookPilot.TabIndex = 159;
            this.tcWithHookPilot.Title0Color = System.Drawing.Color.White;
            this.tcWithHookPilot.Title0Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.tcWithHookPilot.Title0Num = 790;
            this.tcWithHookPilot.Title0Text = "Play/Stop";
            this.tcWithHookPilot.Title0Y = 5;
            this.tcWithHookPilot.Title1Color = System.Drawing.Color.White;
            this.tcWithHookPilot.Title1Enabled = true;
            this.tcWithHookPilot.Title1Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.tcWithHookPilot.Title1Num = 791;
            this.tcWithHookPilot.Title1Text = "Pilot engaged";
            this.tcWithHookPilot.Title1Y = 25;
            this.tcWithHookPilot.UnitColor = System.Drawing.Color.Black;
            this.tcWithHookPilot.UnitFont = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
            this.tcWithHookPilot.UnitNum = -1;
            this.tcWithHookPilot.UnitText = string.Empty;
            this.tcWithHookPilot.UnitY = -1;
            this.tcWithHookPilot.Click += new System.EventHandler(this.tcWithHookPilot_Click);
            // 
            // tcWithDisHookPilot
            // 
            this.tcWithDisHookPilot.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.tcWithDisHookPilot.Dato = string.Empty;
            this.tcWithDisHookPilot.DatoColor = System.Drawing.Color.Black;
            this.tcWithDisHookPilot.DatoFont = new System.Drawing.Font("Tahoma", 28F, System.Drawing.FontStyle.Bold);
            this.tcWithDisHookPilot.DatoY = 60;
            this.tcWithDisHookPilot.ImageBack0 = ((System.Drawing.Image)(resources.GetObject("tcWithDisHookPilot.ImageBack0")));
            this.tcWithDisHookPilot.Location = new System.Drawing.Point(199, 125);
            this.tcWithDisHookPilot.MargenDatoUnit = 10;
            this.tcWithDisHookPilot.Name = "tcWithDisHookPilot";
            this.tcWithDisHookPilot.Size = new System.Drawing.Size(190, 116);
            this.tcWithDisHookPilot.TabIndex = 160;
            this.tcWithDisHookPilot.Title0Color = System.Drawing.Color.White;
            this.tcWithDisHookPilot.Title0Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.tcWithDisHookPilot.Title0Num = 790;
            this.tcWithDisHookPilot.Title0Text = "Play/Stop";
            this.tcWithDisHookPilot.Title0Y = 5;
            this.tcWithDisHookPilot.Title1Color = System.Drawing.Color.White;
            this.tcWithDisHookPilot.Title1Enabled = true;
            this.tcWithDisHookPilot.Title1Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.tcWithDisHookPilot.Title1Num = 792;
            this.tcWithDisHookPilot.Title1Text = "Pilot disengaged";
            this.tcWithDisHookPilot.Title1Y = 25;
            this.tcWithDisHookPilot.UnitColor = System.Drawing.Color.Black;
            this.tcWithDisHookPilot.UnitFont = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
            this.tcWithDisHookPilot.UnitNum = -1;
            this.tcWithDisHookPilot.UnitText = string.Empty;
            this.tcWithDisHookPilot.UnitY = -1;
            this.tcWithDisHookPilot.Click += new System.EventHandler(this.tcWithDisHookPilot_Click);
            // 
            // PlayStop
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.Navy;
            this.ClientSize = new System.Drawing.Size(592, 248);
            this.ControlBox = false;
            this.Controls.Add(this.tcWithDisHookPilot);
            this.Controls.Add(this.tcWithHookPilot);
            this.Controls.Add(this.tcPlayStSpeedZero);
            this.Controls.Add(this.tcPlayStopAuto);
            this.Controls.Add(this.tfpsClose);
            this.Controls.Add(this.tcStopPlayOnManual);
            this.Name = "PlayStop";
            this.Text = "PlayStop";
            this.ResumeLayout(false);
        }
    }
}
