/*
 * A Windows Forms screen that shows which licence files a storage card holds, lets a password
 * holder enter or receive a device ID, and writes that ID into one of six .DAT files chosen by the
 * selected entry. A one-second timer refreshes Status and the drive list and shows the current
 * card ID grouped in fours. Once the ID label is revealed and a COM port is chosen, a half-second
 * timer sends that ID in an SMD UNLOCK frame with an XOR checksum. Replies are checked and stored
 * by serialPort_DataReceived, then parsed on the next timer tick, and an OK reply saves the
 * licence.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Security.Permissions;
using Microsoft.Win32;
using System.Drawing;
using System.IO.Ports;
using System.IO;

using _GetID;
using _MensajesPro;
using _RegistryHelper;
using _CargarNum;
using _CargarNumHexa;

namespace _LicenseMax10Dll
{
    public partial class LicenseMax : Form
    {
        Mensaje m = new Mensaje();
        private int Idioma;

        string IdDisk = string.Empty;
        string Clave = string.Empty;
        /// <summary>
        /// Drive name handed to GetID.GetStringCardID on every scan; set by the five-argument
        /// constructor and replaced whenever comboBoxLicences changes selection.
        /// </summary>
        string Unidad = string.Empty;

        /// <summary>
        /// Folder that receives the .DAT files; stays null when only the one-argument constructor
        /// is used.
        /// </summary>
        string PathBaseDeDatos;
        /// <summary>
        /// Last checksum-valid SMD line, written by serialPort_DataReceived and read by
        /// AnalyzeSerialString only after ComandRec is seen true.
        /// </summary>
        string StringRec;
        int BytesCorrectos, BytesIncorrectos;
        /// <summary>
        /// Hand-off flag: set by the serial receive handler, then cleared and acted on by
        /// timerSerialComm_Tick, so control updates happen on the timer rather than in the receive
        /// event.
        /// </summary>
        bool ComandRec;

        /// <summary>
        /// Centres the form on the primary screen and starts TimerLectura, whose first tick comes
        /// one interval (1000 ms) later and begins the card scan.
        /// </summary>
        public LicenseMax(int idioma)
        {
            InitializeComponent();
            Location = new Point((Screen.PrimaryScreen.Bounds.Width - Width) / 2, (Screen.PrimaryScreen.Bounds.Height - Height) / 2);
            Idioma = idioma;
            TimerLectura.Enabled = true;
        }

        // From the main window: the licence files go to pathFile, the ID is read from the device
        // id. The callers pass 0 at the start and -1 from the settings; the form does not use it.
        public LicenseMax(int idioma, string pathFile, string key, int modo, string id)
            : this(idioma)
        {
            PathBaseDeDatos = pathFile;
            Clave = key;
            Unidad = id;
        }

        #region ---- METODOS ----
        /// <summary>
        /// Both timers are stopped before Close so no scan or serial tick runs while the form is
        /// closing.
        /// </summary>
        private void Salir_Click(object sender, EventArgs e)
        {
            TimerSalida.Enabled = false;
            TimerLectura.Enabled = false;
            Close();
        }

        /// <summary>
        /// Returns the two hex digits after the first '*' as a byte: for "$SMD,AB12,X,OK*5C" the
        /// part after '*' is "5C", giving 0x5C. A line with no '*', fewer than two following
        /// characters or non-hex digits throws, and serialPort_DataReceived catches that.
        /// </summary>
        private byte FindCommand(string StrToAnalyis)
        {
            string[] Separador;

            Separador = StrToAnalyis.Split('*');

            return byte.Parse(Separador[1].Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
        }

        /// <summary>
        /// XORs every character from index 1 up to, not including, the first '*' and returns the
        /// result as two upper-case hex digits; index 0 is skipped, so a leading start character is
        /// not counted. Example: "$AB*" gives 0x41 ^ 0x42 = 0x03, returned as "03". The input must
        /// hold a '*' after index 0, or indexing runs past the end and throws.
        /// </summary>
        private string Calc(string StrToAnalyis)
        {
            byte Suma;
            int Index = 1;

            string Out = string.Empty;

            Suma = 0;
            while (StrToAnalyis[Index] != '*')
            {
                // The XOR result is cast back to byte, so only the low eight bits of each
                // character take part.
                Suma = (byte)(Suma ^ StrToAnalyis[Index]);
                Index++;
            }
            Index++;
            Out = string.Format("{0:X2}", Suma);

            return Out;
        }

        /// <summary>
        /// Inserts '-' before every fourth character except the first, so "ABCDEFGH12" becomes
        /// "ABCD-EFGH-12"; empty input returns empty. GuardarLicencia strips these dashes before
        /// writing.
        /// </summary>
        private string InsertarGuiones(string IdDispositivo)
        {
            string NewIdDispositivo = string.Empty;
            for (int i = 0; i < IdDispositivo.Length; i++)
            {
                int Cociente = i % 4;
                if (i != 0 && Cociente == 0)
                {
                    NewIdDispositivo = NewIdDispositivo + '-';
                }
                NewIdDispositivo += IdDispositivo[i];
            }
            return NewIdDispositivo;
        }

        string ConvertToCardIm(string StrInStandard)
        {
            string Out = string.Empty;
            Out = StrInStandard.Substring(0, 4) + StrInStandard.Substring(6, 16) + "52";
        return Out;
        }

        /// <summary>
        /// Runs every second: refreshes the static Status snapshot, reloads the drive list, copies
        /// the licence flags into the check boxes and shows the current card ID grouped by
        /// InsertarGuiones.
        /// </summary>
        private void TimerScan_Tick(object sender, EventArgs e)
        {
            Status.Update();
            GetID.GetListDsks();

            // The combo is rebuilt only when the number of drives changes; a list of the same size
            // with different entries keeps the old items.
            if (GetID.ListItemLic.Count != this.comboBoxLicences.Items.Count)
            {
                this.comboBoxLicences.Items.Clear();
                for (int i = 0; i < GetID.ListItemLic.Count; i++)
                {
                    this.comboBoxLicences.Items.Add(GetID.ListItemLic[i].Dsk);
                }
                if (this.comboBoxLicences.Items.Count > 0)
                {
                    // Selecting the last entry raises cBLicences_SelectedIndexChanged, which sets
                    // Unidad before it is used to read the card ID below.
                    this.comboBoxLicences.SelectedIndex = this.comboBoxLicences.Items.Count - 1;
                }
            }

            this.if_Mapeador.Checked = Status.SDCard.IsThereLicense.Mapeador;
            this.if_Seed.Checked = Status.SDCard.IsThereLicense.Seed;
            this.if_VariableStd.Checked = Status.SDCard.IsThereLicense.VariableStd;
            this.if_Sections.Checked = Status.SDCard.IsThereLicense.Sections;
            this.if_ControlFlow.Checked = Status.SDCard.IsThereLicense.ControlFlow;
            this.if_Piloto.Checked = Status.SDCard.IsThereLicense.Piloto;
            this.IdDisk = GetID.GetStringCardID(this.Unidad);
            this.labelIDCalc.Text = InsertarGuiones(this.IdDisk);
        }
        /// <summary>
        /// Replaces the file at path with the string, one byte per character. Any exception is
        /// caught and dropped, so the caller gets no sign of a failed write.
        /// </summary>
        private void WriteInFile(string DataToWrite, string path)
        {
            try
            {
                if (System.IO.File.Exists(path))
                {
                    System.IO.File.Delete(path);
                }
                using (BinaryWriter Writer = new BinaryWriter(File.Open(path, FileMode.Create, FileAccess.Write)))
                {
                    for (int i = 0; i < DataToWrite.Length; i++)
                    {
                        // The cast keeps the low byte of each UTF-16 char, so a hex digit such as
                        // 'A' is stored as 0x41.
                        Writer.Write((byte)DataToWrite[i]);
                    }
                    Writer.Close();
                }
            }
            catch
            {
            }
        }

        #endregion

        #region ---- SELECTOR DE CAPACIDAD ----

        private void cBLicences_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.Unidad = this.comboBoxLicences.SelectedItem.ToString();
        }

        /// <summary>
        /// Opens the password dialog; only on success is the calculated ID hidden and the
        /// serial-port panel shown.
        /// </summary>
        private void Pavero_Click(object sender, EventArgs e)
        {
            bool Ocultar;

            CargarNum Dlg = new CargarNum("TECLEA TU CONTRASEÑA", "D33DBBB4C14FEF37515E");
            Dlg.PasswordEnabled = true;
            Dlg.ShowDialog();
            Ocultar = Dlg.Resu;
            Dlg.Close();
            if (Ocultar)
            {
                this.labelIDCalc.Visible = false;
                this.panelStatic1.Visible = true;
            }
        }

        /// <summary>
        /// Requires a selection in comboBoxPenDrive, because GuardarLicencia picks the target file
        /// from that index. An accepted hex entry replaces labelID's text, which is the value later
        /// saved; cancelling leaves it unchanged.
        /// </summary>
        private void Calcular_Click(object sender, EventArgs e)
        {
            if (this.comboBoxPenDrive.SelectedIndex != -1)
            {
                bool Habilitar;
                CargarNumHexa Dlg = new CargarNumHexa("INTRODUCE EL ID", "");
                Dlg.ShowDialog();
                Habilitar = Dlg.Resu;
                if (Habilitar)
                {
                    this.labelID.Text = Dlg.ResuValue;
                }
                Dlg.Close();
            }
            else
            {
                this.m.MostrarOK("TIENES QUE SELECCIONAR LA CAPACIDAD", "SELECCIONAR CAPACIDAD");
            }
        }

        /// <summary>
        /// Writes the ID shown in labelID to the .DAT file that matches the comboBoxPenDrive index;
        /// called from Guardar_Click after the password check and from AnalyzeSerialString when the
        /// device answers OK.
        /// </summary>
        private void GuardarLicencia()
        {
            string Id = string.Empty;
            string[] IdStr;
            int i;

            bool IdOk = true;

            Id = this.labelID.Text;
            // Splitting on '-' and joining the parts removes the grouping dashes: "ABCD-EFGH-12"
            // becomes "ABCDEFGH12".
            IdStr = Id.Split('-');
            Id = string.Empty;

            if (IdStr.Length > 0)
            {
                for (i = 0; i < IdStr.Length; i++)
                {
                    Id += IdStr[i];
                }
            }

            if (IdOk)
            {
                // Indexes 0 to 5 map to 32K5, 64K5, 128K5, 256K5, 512K5 and UNLIM5 .DAT; with no
                // selection (-1) no case matches and nothing is written.
                switch (this.comboBoxPenDrive.SelectedIndex)
                {
                    case 0:
                        // An existing file is overwritten only after the yes/no prompt is
                        // confirmed; a missing file is written at once. Every case follows this
                        // pattern.
                        if (System.IO.File.Exists(this.PathBaseDeDatos + "\\32K5.DAT"))
                        {
                            if (this.m.MostrarSiNo(this.Idioma, 389, 135))
                            {
                                WriteInFile(Id, this.PathBaseDeDatos + "\\32K5.DAT");
                                this.m.MostrarOK(this.Idioma, 389, 394);
                            }
                        }
                        else
                        {
                            WriteInFile(Id, this.PathBaseDeDatos + "\\32K5.DAT");
                            m.MostrarOK(this.Idioma, 389, 394);
                        }
                        break;
                    case 1:
                        if (System.IO.File.Exists(this.PathBaseDeDatos + "\\64K5.DAT"))
                        {
                            if (this.m.MostrarSiNo(this.Idioma, 389, 135))
                            {
                                WriteInFile(Id, this.PathBaseDeDatos + "\\64K5.DAT");
                                this.m.MostrarOK(this.Idioma, 389, 394);
                            }
                        }
                        else
                        {
                            WriteInFile(Id, this.PathBaseDeDatos + "\\64K5.DAT");
                            m.MostrarOK(this.Idioma, 389, 394);
                        }
                        break;
                    case 2:
                        if (System.IO.File.Exists(this.PathBaseDeDatos + "\\128K5.DAT"))
                        {
                            if (this.m.MostrarSiNo(this.Idioma, 389, 135))
                            {
                                WriteInFile(Id, this.PathBaseDeDatos + "\\128K5.DAT");
                                this.m.MostrarOK(this.Idioma, 389, 394);
                            }
                        }
                        else
                        {
                            WriteInFile(Id, this.PathBaseDeDatos + "\\128K5.DAT");
                            m.MostrarOK(this.Idioma, 389, 394);
                        }
                        break;
                    case 3:
                        if (System.IO.File.Exists(this.PathBaseDeDatos + "\\256K5.DAT"))
                        {
                            if (this.m.MostrarSiNo(this.Idioma, 389, 135))
                            {
                                WriteInFile(Id, this.PathBaseDeDatos + "\\256K5.DAT");
                                this.m.MostrarOK(this.Idioma, 389, 394);
                            }
                        }
                        else
                        {
                            WriteInFile(Id, this.PathBaseDeDatos + "\\256K5.DAT");
                            m.MostrarOK(this.Idioma, 389, 394);
                        }
                        break;
                    case 4:
                        if (System.IO.File.Exists(this.PathBaseDeDatos + "\\512K5.DAT"))
                        {
                            if (this.m.MostrarSiNo(this.Idioma, 389, 135))
                            {
                                WriteInFile(Id, this.PathBaseDeDatos + "\\512K5.DAT");
                                this.m.MostrarOK(this.Idioma, 389, 394);
                            }
                        }
                        else
                        {
                            WriteInFile(Id, this.PathBaseDeDatos + "\\512K5.DAT");
                            m.MostrarOK(this.Idioma, 389, 394);
                        }
                        break;
                    case 5:
                        if (System.IO.File.Exists(this.PathBaseDeDatos + "\\UNLIM5.DAT"))
                        {
                            if (this.m.MostrarSiNo(this.Idioma, 389, 135))
                            {
                                WriteInFile(Id, this.PathBaseDeDatos + "\\UNLIM5.DAT");
                                this.m.MostrarOK(this.Idioma, 389, 394);
                            }
                        }
                        else
                        {
                            WriteInFile(Id, this.PathBaseDeDatos + "\\UNLIM5.DAT");
                            m.MostrarOK(this.Idioma, 389, 394);
                        }
                        break;
                }
            }
        }
        #endregion

        #region ---- Ocultar Y Guardar ----
        /// <summary>
        /// Shows a start notice in the language chosen by Idioma (0 to 3; any other value shows
        /// none), then saves the licence only if the password dialog succeeds.
        /// </summary>
        private void Guardar_Click(object sender, EventArgs e)
        {
            switch (this.Idioma)
            {
                case 0:
                    this.m.MostrarOK("¡ATENCIÓN!", "EMPEZAMOS..", 14f);
                    break;
                case 1:
                    this.m.MostrarOK("¡ATENCIÓN!", "LET'S BEGIN..", 14f);
                    break;
                case 2:
                    this.m.MostrarOK("¡ATENCIÓN!", "COMEÇAMOS..", 14f);
                    break;
                case 3:
                    this.m.MostrarOK("¡ATENCIÓN!", "COMEÇAMOS..", 14f);
                    break;
            }

            bool Ocultar;

            CargarNum Dlg = new CargarNum("TECLEA TU CONTRASEÑA", "2AF50A41A1F6A120BADC");
            Dlg.PasswordEnabled = true;
            Dlg.ShowDialog();
            Ocultar = Dlg.Resu;
            Dlg.Close();
            if (Ocultar)
            {
                GuardarLicencia();
            }
        }

        /// <summary>
        /// After a correct password, both the ID label and the serial-port panel become visible; a
        /// visible labelIDCalc is what makes timerSerialComm_Tick send the UNLOCK frame.
        /// </summary>
        private void Ocultar_Click(object sender, EventArgs e)
        {
            bool Ocultar;

            CargarNum Dlg = new CargarNum("TECLEA TU CONTRASEÑA", "2AF50A41277E3F707E9BB1B");
            Dlg.PasswordEnabled = true;
            Dlg.ShowDialog();
            Ocultar = Dlg.Resu;
            Dlg.Close();
            if (Ocultar)
            {
                this.labelIDCalc.Visible = true;
                this.panelStatic1.Visible = true;
            }
        }
        #endregion

        #region ---- METODOS SERIAL ----
        /// <summary>
        /// Switches the port to the chosen COM name and starts timerSerialComm; if opening fails,
        /// the timer stays off and a busy-port message is shown.
        /// </summary>
        private void comboSerialPorts_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // SerialPort rejects a PortName change while the port is open, so the current port
                // is closed first.
                if (this.serialPort.IsOpen == true)
                {
                    this.serialPort.Close();
                }

                this.serialPort.PortName = this.comboSerialPorts.Items[this.comboSerialPorts.SelectedIndex].ToString();
                this.serialPort.Open();
                timerSerialComm.Enabled = true;
            }
            catch
            {
                MessageBox.Show("El puerto está ocupado, cambiar de puerto o reiniciar");
            }
        }

        /// <summary>
        /// Reads one line, checks its embedded checksum against Calc and keeps only SMD lines. It
        /// stores the line and sets ComandRec instead of touching controls, because SerialPort
        /// raises this event off the UI thread.
        /// </summary>
        private void serialPort_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            try
            {
                String Str = this.serialPort.ReadLine();
                string Comand;
                byte FerCmd;

                FerCmd = FindCommand(Str);
                // The two hex digits after '*' must equal the XOR of the characters from index 1
                // up to '*'; a mismatch increments BytesIncorrectos.
                if (FerCmd == byte.Parse(Calc(Str), System.Globalization.NumberStyles.HexNumber))
                {
                    // Characters 1 to 3 hold the command name, so a line is expected to carry one
                    // extra character before "SMD".
                    Comand = Str.Substring(1, 3);
                    if (Comand == "SMD")
                    {
                        this.StringRec = Str;
                        this.ComandRec = true;
                    }
                }
                else
                {
                    this.BytesIncorrectos++;
                }
            }
            catch
            {
                this.BytesCorrectos++;
            }
        }

        /// <summary>
        /// Every 500 ms, sends the UNLOCK frame while the port is open, then handles any pending
        /// reply.
        /// </summary>
        private void timerSerialComm_Tick(object sender, EventArgs e)
        {
            if (this.serialPort.IsOpen == true)
            {
                string AuxStr = string.Empty;

                if (this.labelIDCalc.Visible == true)
                {
                    AuxStr = "SMD," + this.labelIDCalc.Text + ",UNLOCK*";
                }
                // For "SMD,ABCD,UNLOCK*" the checksum covers "MD,ABCD,UNLOCK", because Calc skips
                // index 0, and a '-' ends the frame.
                AuxStr = AuxStr + Calc(AuxStr) + "-";
                this.serialPort.Write(AuxStr);
            }
            // Analisis de datos de recepción
            if (this.ComandRec == true)
            {
                // The flag is cleared before parsing, so each reply is handled once even if
                // parsing throws.
                this.ComandRec = false;
                this.AnalyzeSerialString();
            }
        }

        /// <summary>
        /// Splits the stored reply on ',' and '*': field 1 is the device ID, shown grouped in
        /// labelID, and field 3 must be exactly "OK" for the licence to be saved. For
        /// "$SMD,ABCD1234,X,OK*5C", labelID shows "ABCD-1234" and GuardarLicencia runs.
        /// </summary>
        private void AnalyzeSerialString()
        {
            string SerialDataRec = this.StringRec;
            string[] Separador;

            char[] Split = new char[2];
            Split[0] = ',';
            Split[1] = '*';

            Separador = SerialDataRec.Split(Split);

            this.labelID.Text = InsertarGuiones(Separador[1]);

            if (Separador[3] == "OK")
            {
                GuardarLicencia();
            }
        }


        #endregion
    }
}
