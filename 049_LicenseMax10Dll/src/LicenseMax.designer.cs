namespace _LicenseMax10Dll
{
    partial class LicenseMax
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.Salir = new System.Windows.Forms.Button();
            this.TimerSalida = new System.Windows.Forms.Timer();
            this.TimerLectura = new System.Windows.Forms.Timer();
            this.labelID = new System.Windows.Forms.Label();
            this.comboBoxLicences = new System.Windows.Forms.ComboBox();
            this.comboBoxPenDrive = new System.Windows.Forms.ComboBox();
            this.panelComboBoxPenDrive = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.panelComboBoxLicenses = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.Calcular = new System.Windows.Forms.Button();
            this.panelStatic = new System.Windows.Forms.Panel();
            this.if_Piloto = new System.Windows.Forms.CheckBox();
            this.if_ControlFlow = new System.Windows.Forms.CheckBox();
            this.if_Sections = new System.Windows.Forms.CheckBox();
            this.if_VariableStd = new System.Windows.Forms.CheckBox();
            this.if_Seed = new System.Windows.Forms.CheckBox();
            this.if_Mapeador = new System.Windows.Forms.CheckBox();
            this.Pavero = new System.Windows.Forms.PictureBox();
            this.label3 = new System.Windows.Forms.Label();
            this.Guardar = new System.Windows.Forms.Button();
            this.labelIDCalc = new System.Windows.Forms.Label();
            this.panelStatic1 = new System.Windows.Forms.Panel();
            this.labelIDCalc1 = new System.Windows.Forms.Label();
            this.comboSerialPorts = new System.Windows.Forms.ComboBox();
            this.serialPort = new System.IO.Ports.SerialPort(this.components);
            this.timerSerialComm = new System.Windows.Forms.Timer();
            this.panelComboBoxPenDrive.SuspendLayout();
            this.panelComboBoxLicenses.SuspendLayout();
            this.panelStatic.SuspendLayout();
            this.panelStatic1.SuspendLayout();
            this.SuspendLayout();
            // 
            // Salir
            // 
            this.Salir.BackColor = System.Drawing.Color.White;
            this.Salir.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold);
            this.Salir.ForeColor = System.Drawing.Color.Navy;
            this.Salir.Location = new System.Drawing.Point(346, 360);
            this.Salir.Name = "Salir";
            this.Salir.Size = new System.Drawing.Size(449, 92);
            this.Salir.TabIndex = 0;
            this.Salir.Text = "SALIR";
            this.Salir.Click += new System.EventHandler(this.Salir_Click);
            // 
            // TimerSalida
            // 
            this.TimerSalida.Enabled = true;
            this.TimerSalida.Interval = 2000;
            // 
            // TimerLectura
            // 
            this.TimerLectura.Interval = 1000;
            this.TimerLectura.Tick += new System.EventHandler(this.TimerScan_Tick);
            // 
            // labelID
            // 
            this.labelID.BackColor = System.Drawing.Color.Turquoise;
            this.labelID.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold);
            this.labelID.Location = new System.Drawing.Point(3, 125);
            this.labelID.Name = "labelID";
            this.labelID.Size = new System.Drawing.Size(790, 35);
            this.labelID.Text = "LABEL";
            this.labelID.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // comboBoxLicences
            // 
            this.comboBoxLicences.BackColor = System.Drawing.Color.Navy;
            this.comboBoxLicences.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Bold);
            this.comboBoxLicences.ForeColor = System.Drawing.Color.White;
            this.comboBoxLicences.Location = new System.Drawing.Point(3, 34);
            this.comboBoxLicences.Name = "comboBoxLicences";
            this.comboBoxLicences.Size = new System.Drawing.Size(194, 37);
            this.comboBoxLicences.TabIndex = 6;
            this.comboBoxLicences.SelectedIndexChanged += new System.EventHandler(this.cBLicences_SelectedIndexChanged);
            // 
            // comboBoxPenDrive
            // 
            this.comboBoxPenDrive.BackColor = System.Drawing.Color.Navy;
            this.comboBoxPenDrive.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Bold);
            this.comboBoxPenDrive.ForeColor = System.Drawing.Color.White;
            this.comboBoxPenDrive.Items.Add("SELROREL INVERS");
            this.comboBoxPenDrive.Items.Add("RENVARIO");
            this.comboBoxPenDrive.Items.Add("ALMEZA");
            this.comboBoxPenDrive.Items.Add("ZENVOVO");
            this.comboBoxPenDrive.Items.Add("JALNENOR ISLAS CANARIAS");
            this.comboBoxPenDrive.Items.Add("JALNENOR MADRID");
            this.comboBoxPenDrive.Location = new System.Drawing.Point(3, 34);
            this.comboBoxPenDrive.Name = "comboBoxPenDrive";
            this.comboBoxPenDrive.Size = new System.Drawing.Size(449, 37);
            this.comboBoxPenDrive.TabIndex = 20;
            // 
            // panelComboBoxPenDrive
            // 
            this.panelComboBoxPenDrive.BackColor = System.Drawing.Color.White;
            this.panelComboBoxPenDrive.Controls.Add(this.label1);
            this.panelComboBoxPenDrive.Controls.Add(this.comboBoxPenDrive);
            this.panelComboBoxPenDrive.Location = new System.Drawing.Point(336, 1);
            this.panelComboBoxPenDrive.Name = "panelComboBoxPenDrive";
            this.panelComboBoxPenDrive.Size = new System.Drawing.Size(455, 78);
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular);
            this.label1.ForeColor = System.Drawing.Color.Navy;
            this.label1.Location = new System.Drawing.Point(3, 1);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(410, 31);
            this.label1.Text = "SELECIONAR POR EMPRESA";
            // 
            // panelComboBoxLicenses
            // 
            this.panelComboBoxLicenses.BackColor = System.Drawing.Color.White;
            this.panelComboBoxLicenses.Controls.Add(this.label2);
            this.panelComboBoxLicenses.Controls.Add(this.comboBoxLicences);
            this.panelComboBoxLicenses.Location = new System.Drawing.Point(132, 1);
            this.panelComboBoxLicenses.Name = "panelComboBoxLicenses";
            this.panelComboBoxLicenses.Size = new System.Drawing.Size(201, 78);
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular);
            this.label2.ForeColor = System.Drawing.Color.Navy;
            this.label2.Location = new System.Drawing.Point(3, 1);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(142, 31);
            this.label2.Text = "LICENCIA POR NUM.";
            // 
            // Calcular
            // 
            this.Calcular.Font = new System.Drawing.Font("Microsoft Sans Serif", 30F, System.Drawing.FontStyle.Bold);
            this.Calcular.Location = new System.Drawing.Point(3, 165);
            this.Calcular.Name = "Calcular";
            this.Calcular.Size = new System.Drawing.Size(790, 90);
            this.Calcular.TabIndex = 24;
            this.Calcular.Text = "CALCULO LICENCIA";
            this.Calcular.Click += new System.EventHandler(this.Calcular_Click);
            // 
            // panelStatic
            // 
            this.panelStatic.BackColor = System.Drawing.Color.White;
            this.panelStatic.Controls.Add(this.if_Piloto);
            this.panelStatic.Controls.Add(this.if_ControlFlow);
            this.panelStatic.Controls.Add(this.if_Sections);
            this.panelStatic.Controls.Add(this.if_VariableStd);
            this.panelStatic.Controls.Add(this.if_Seed);
            this.panelStatic.Controls.Add(this.if_Mapeador);
            this.panelStatic.Controls.Add(this.Pavero);
            this.panelStatic.Controls.Add(this.label3);
            this.panelStatic.Location = new System.Drawing.Point(3, 259);
            this.panelStatic.Name = "panelStatic";
            this.panelStatic.Size = new System.Drawing.Size(337, 192);
            // 
            // if_Piloto
            // 
            this.if_Piloto.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.if_Piloto.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
            this.if_Piloto.Location = new System.Drawing.Point(174, 49);
            this.if_Piloto.Name = "if_Piloto";
            this.if_Piloto.Size = new System.Drawing.Size(155, 20);
            this.if_Piloto.TabIndex = 29;
            this.if_Piloto.Text = "Constante (-)";
            // 
            // if_ControlFlow
            // 
            this.if_ControlFlow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.if_ControlFlow.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
            this.if_ControlFlow.Location = new System.Drawing.Point(6, 75);
            this.if_ControlFlow.Name = "if_ControlFlow";
            this.if_ControlFlow.Size = new System.Drawing.Size(155, 20);
            this.if_ControlFlow.TabIndex = 26;
            this.if_ControlFlow.Text = "Seleccion case (-)";
            // 
            // if_Sections
            // 
            this.if_Sections.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.if_Sections.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
            this.if_Sections.Location = new System.Drawing.Point(6, 49);
            this.if_Sections.Name = "if_Sections";
            this.if_Sections.Size = new System.Drawing.Size(155, 20);
            this.if_Sections.TabIndex = 25;
            this.if_Sections.Text = "Restr. acceso (-)";
            // 
            // if_VariableStd
            // 
            this.if_VariableStd.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.if_VariableStd.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
            this.if_VariableStd.Location = new System.Drawing.Point(174, 23);
            this.if_VariableStd.Name = "if_VariableStd";
            this.if_VariableStd.Size = new System.Drawing.Size(155, 20);
            this.if_VariableStd.TabIndex = 23;
            this.if_VariableStd.Text = "Variable Stdw (-)";
            // 
            // if_Seed
            // 
            this.if_Seed.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.if_Seed.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
            this.if_Seed.Location = new System.Drawing.Point(174, 75);
            this.if_Seed.Name = "if_Seed";
            this.if_Seed.Size = new System.Drawing.Size(155, 20);
            this.if_Seed.TabIndex = 22;
            this.if_Seed.Text = "Semillas aleatorias";
            // 
            // if_Mapeador
            // 
            this.if_Mapeador.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.if_Mapeador.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
            this.if_Mapeador.Location = new System.Drawing.Point(6, 23);
            this.if_Mapeador.Name = "if_Mapeador";
            this.if_Mapeador.Size = new System.Drawing.Size(155, 20);
            this.if_Mapeador.TabIndex = 21;
            this.if_Mapeador.Text = "Acceso mapeador";
            // 
            // Pavero
            // 
            this.Pavero.Location = new System.Drawing.Point(291, 148);
            this.Pavero.Name = "Pavero";
            this.Pavero.Size = new System.Drawing.Size(40, 40);
            this.Pavero.Click += new System.EventHandler(this.Ocultar_Click);
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular);
            this.label3.ForeColor = System.Drawing.Color.Navy;
            this.label3.Location = new System.Drawing.Point(5, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(326, 20);
            this.label3.Text = "Identificación de licencias activas en la tarjeta";
            // 
            // Guardar
            // 
            this.Guardar.BackColor = System.Drawing.Color.White;
            this.Guardar.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold);
            this.Guardar.ForeColor = System.Drawing.Color.Navy;
            this.Guardar.Location = new System.Drawing.Point(346, 259);
            this.Guardar.Name = "Guardar";
            this.Guardar.Size = new System.Drawing.Size(449, 92);
            this.Guardar.TabIndex = 29;
            this.Guardar.Text = "GUARDAR";
            this.Guardar.Click += new System.EventHandler(this.Guardar_Click);
            // 
            // labelIDCalc
            // 
            this.labelIDCalc.BackColor = System.Drawing.Color.Turquoise;
            this.labelIDCalc.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold);
            this.labelIDCalc.Location = new System.Drawing.Point(3, 85);
            this.labelIDCalc.Name = "labelIDCalc";
            this.labelIDCalc.Size = new System.Drawing.Size(790, 35);
            this.labelIDCalc.Text = "xx-xx-xx-xx-xx-xx-xx-xx";
            this.labelIDCalc.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.labelIDCalc.Visible = false;
            // 
            // panelStatic1
            // 
            this.panelStatic1.BackColor = System.Drawing.Color.White;
            this.panelStatic1.Controls.Add(this.labelIDCalc1);
            this.panelStatic1.Controls.Add(this.comboSerialPorts);
            this.panelStatic1.Location = new System.Drawing.Point(3, 1);
            this.panelStatic1.Name = "panelStatic1";
            this.panelStatic1.Size = new System.Drawing.Size(126, 78);
            this.panelStatic1.Visible = false;
            // 
            // labelIDCalc1
            // 
            this.labelIDCalc1.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular);
            this.labelIDCalc1.ForeColor = System.Drawing.Color.Navy;
            this.labelIDCalc1.Location = new System.Drawing.Point(3, 0);
            this.labelIDCalc1.Name = "labelIDCalc1";
            this.labelIDCalc1.Size = new System.Drawing.Size(86, 31);
            this.labelIDCalc1.Text = "Puerto com.";
            // 
            // comboSerialPorts
            // 
            this.comboSerialPorts.BackColor = System.Drawing.Color.Navy;
            this.comboSerialPorts.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Bold);
            this.comboSerialPorts.ForeColor = System.Drawing.Color.White;
            this.comboSerialPorts.Items.Add("COM1");
            this.comboSerialPorts.Items.Add("COM2");
            this.comboSerialPorts.Items.Add("COM3");
            this.comboSerialPorts.Items.Add("COM4");
            this.comboSerialPorts.Location = new System.Drawing.Point(3, 34);
            this.comboSerialPorts.Name = "comboSerialPorts";
            this.comboSerialPorts.Size = new System.Drawing.Size(120, 37);
            this.comboSerialPorts.TabIndex = 6;
            this.comboSerialPorts.SelectedIndexChanged += new System.EventHandler(this.comboSerialPorts_SelectedIndexChanged);
            // 
            // serialPort
            // 
            this.serialPort.BaudRate = 19200;
            this.serialPort.PortName = "COM2";
            this.serialPort.DataReceived += new System.IO.Ports.SerialDataReceivedEventHandler(this.serialPort_DataReceived);
            _SerialPoller.SerialPoller.Watch(this.serialPort, this.serialPort_DataReceived);
            // 
            // timerSerialComm
            // 
            this.timerSerialComm.Interval = 500;
            this.timerSerialComm.Tick += new System.EventHandler(this.timerSerialComm_Tick);
            // 
            // LicenseMax
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.Navy;
            this.ClientSize = new System.Drawing.Size(798, 455);
            this.Controls.Add(this.panelStatic1);
            this.Controls.Add(this.Guardar);
            this.Controls.Add(this.panelStatic);
            this.Controls.Add(this.Calcular);
            this.Controls.Add(this.panelComboBoxLicenses);
            this.Controls.Add(this.panelComboBoxPenDrive);
            this.Controls.Add(this.labelID);
            this.Controls.Add(this.Salir);
            this.Controls.Add(this.labelIDCalc);
            this.Name = "LicenseMax";
            this.Text = "LicenseMax";
            this.panelComboBoxPenDrive.ResumeLayout(false);
            this.panelComboBoxLicenses.ResumeLayout(false);
            this.panelStatic.ResumeLayout(false);
            this.panelStatic1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button Salir;
        private System.Windows.Forms.Timer TimerSalida;
        private System.Windows.Forms.Timer TimerLectura;
        private System.Windows.Forms.Label labelID;
        private System.Windows.Forms.ComboBox comboBoxLicences;
        private System.Windows.Forms.ComboBox comboBoxPenDrive;
        private System.Windows.Forms.Panel panelComboBoxPenDrive;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel panelComboBoxLicenses;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button Calcular;
        private System.Windows.Forms.Panel panelStatic;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.PictureBox Pavero;
        private System.Windows.Forms.Label labelIDCalc;
        private System.Windows.Forms.Panel panelStatic1;
        private System.Windows.Forms.Label labelIDCalc1;
        private System.Windows.Forms.ComboBox comboSerialPorts;
        private System.IO.Ports.SerialPort serialPort;
        private System.Windows.Forms.Timer timerSerialComm;
        private System.Windows.Forms.CheckBox if_ControlFlow;
        private System.Windows.Forms.CheckBox if_Sections;
        private System.Windows.Forms.CheckBox if_VariableStd;
        private System.Windows.Forms.CheckBox if_Seed;
        private System.Windows.Forms.CheckBox if_Mapeador;
        private System.Windows.Forms.CheckBox if_Piloto;
        private System.Windows.Forms.Button Guardar;
    }
}
