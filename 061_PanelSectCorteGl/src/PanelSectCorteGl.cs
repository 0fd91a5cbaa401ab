using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using System.Drawing;
using System.Drawing.Imaging;

using TypesPoint;
using _OpenGLControl;
using _FuncionesRS232;
using _SectClassAux;
using _BarSectGl;



namespace _PanelSectCorteGl
{
    public class PanelSectCorteGl : OpenGLControl
    {
        #region Eventos

        //---Evento cambia estado del modo del regulador
        public event EventHandler ChangeModeRegulator;

        protected virtual void OnChangeModeRegulator(EventArgs e)
        {
            if (ChangeModeRegulator != null)
                ChangeModeRegulator(this, e);
        }

        //---Evento cambia estado del modo de secciones
        public event EventHandler ChangeModeSections;

        protected virtual void OnChangeModeSections(EventArgs e)
        {
            if (ChangeModeSections != null)
                ChangeModeSections(this, e);
        }

        //---Evento de play disparado desde el modulo
        public event EventHandler PlayTrigger;

        protected virtual void OnPlayTrigger(EventArgs e)
        {
            if (PlayTrigger != null)
                PlayTrigger(this, e);
        }

        //---Evento de stop disparado desde el modulo
        public event EventHandler StopTrigger;

        protected virtual void OnStopTrigger(EventArgs e)
        {
            if (StopTrigger != null)
                StopTrigger(this, e);
        }


        #endregion

        #region Variables para prueba

        public struct TInfoAcum
        {
            public float Ha;
            public float Tn;
            public float Time;
        }
        public TInfoAcum InfoMain = new TInfoAcum();

        #endregion

        #region Variables

        /// <summary>
        /// Indica si se debe utilizar el módulo
        /// </summary>
        private bool FUseModule = false;
        /// <summary>
        /// Cantidad de secciones que se van a dibujar
        /// </summary>
        private int FCountSections;
        /// <summary>
        /// Margen que existe entre cada sección
        /// </summary>
        private int FMarginInterSection = 3;
        /// <summary>
        /// Margen SUPERIOR E INFERIOR donde se dibujan las secciones
        /// </summary>
        private int FMarginTopBotton = 2;
        /// <summary>
        /// Modo de trabajo de las secciones
        /// </summary>
        private SectionsModeWork FModeWork = SectionsModeWork.MANUALBUTTON;
        /// <summary>
        /// Indica si se debe apagar las secciones con la parada del cálculo
        /// </summary>
        private bool FUseSecctionOffWithPlay = true;
        /// <summary>
        /// Indica si se debe apagar las secciones con la parada del cálculo en modo manual
        /// </summary>
        private bool FUseSecctionOffWithPlayModeManual = false;

        /// <summary>
        /// Flanco del play externo
        /// </summary>
        private bool FbPlayFlanco;
        /// <summary>
        /// Flanco del modo de la reguladora
        /// </summary>
        private bool FbModeRegulatorFlanco;
        /// <summary>
        /// Flanco del modo de las secciones
        /// </summary>
        private bool FbModeSectionsFlanco;

        /// <summary>
        /// Fuente del texto de las secciones
        /// </summary>
        private Font FSectionFont = new Font("Verdana", 14, FontStyle.Bold);
        /// <summary>
        /// Color del texto de las secciones
        /// </summary>
        private Color FSectionFontColor = Color.White;
        /// <summary>
        /// Color de la "barra" cuando se encunetra apagada
        /// </summary>
        private Color FSectionStateOffColor = Color.Black;
        /// <summary>
        /// Color de la "barra" cuando se encuentra encendida a la izquierda
        /// </summary>
        private Color FSectionStateOnLeftColor = Color.Green;
        /// <summary>
        /// Color de la "barra" cuando se encuentra encendida a la derecha
        /// </summary>
        private Color FSectionStateOnRightColor = Color.Red;
        /// <summary>
        /// Procentaje de la altura de la "barra" 0 a 100%
        /// </summary>
        private int FSectionPorcenjeTop = 70;

        ///Almaceno las secciones del buttom
        public List<BarSectGl> ListSections = new List<BarSectGl>();


        #region Puerto con el módulo

        //Declaración del serialPort
        private System.ComponentModel.IContainer FComponets;
        private System.IO.Ports.SerialPort FSerialPort;


        ///Estructura de los mensajes recibidos esta dentro del enum pq NO se puede inicalizar dentro del la estructura
        private struct RxState
        {
            public static int Cont = 3;             //Contador del mensaje
            public static int CountError;           //Cantidad de errores debido a mala trama
            public static int CountErrorFormat;     //Cantidad de errores debido a mala trama
            public static bool Auto = true;         //Modo del regulador
            public static bool OnLongMsn;           //Dispara la recepcion del mensaje largo 02_00
            public static bool OnLongMsnStats;      //Dispara la recepcion del mensaje largo 02_01
            public static bool OnLongMsnFail;       //Dispara la recepcion del mensaje largo 02_02
            public static bool OnLongMsnManRST;     //Dispara la recepcion del mensaje largo 02_03
            public static bool OnLongMsnTest;       //Dispara la recepcion del mensaje largo 02_05
            public static string RxPartial = string.Empty;   //Cadena acumulada
            public static string RxFull02_00;
            public static string RxFull02_01;
            public static string RxFull02_02;
            public static string RxFull02_05;
        }


        #endregion

        #region Estados de los modulos
        //Estado de los modulos, para hacer los refrescos de las válvulas
        public struct TStatusRs232
        {
            internal int Cont;      //Cantidad de veces que se envían paquetes sin recibir nada
            public bool Fail;       //Indica una falla en el módulo
            public bool NewMsn;     //Indica si se recibió en la última cadena en indicador del módulo
            public bool ResetModuloActive;  //Indica que se realizó un reset de los fallos del módulo pero no se replicó en las secciones
        }
        public TStatusRs232 StatusRs232;


        //Info del modulo
        public struct CInfoModule
        {
            public bool PlayExtern;      //Play del módulo
            public bool ReguladoraAuto;    //Indica que el modo de la reguladora es auto
            public bool SectionsAuto;     //Indica que el modo de las secciones es automático
            public float LxM;
            public float LxHa;
            public ushort LevelTank;
        }
        public CInfoModule InfoModule = new CInfoModule();


        ///Informacion de las narices para saber si tienen fallos
        public class Fail
        {
            public static bool SomeFail;
            public static bool FlagSection;
            public static bool FlagRegulator;
            public static bool FlagMaster;

            public static byte SectionVcc;
            public static byte SectionFail;
            public static byte Regulator;
            public static byte Master;
        }


        //Estructura para guardar la informacion de la función de pruebas
        public struct InfoTestReceived
        {
            public static float LxHa;
            public static float Error;
            public static float TermProportional;
            public static float TermIntegral;
            public static float Output;
            public static float LxM;
        }

        #endregion


        #region PROPIEDADES
        /// <summary>
        /// Habilita el uso del módulo de control de secciones
        /// </summary>
        public bool UEnableModulo
        {
            get { return FUseModule; }
            set { FUseModule = value; }
        }
        /// <summary>
        /// Cantidad de secciones que se dibujarán
        /// </summary>
        public int UCountSections
        {
            get
            {
                return FCountSections;
            }
            set
            {
                FCountSections = value;
                // Setting the count rebuilds every section, so all manual and automatic states are
                // reset to OFF.
                CrearSecciones();
                this.Refresh();
            }
        }

        /// <summary>
        /// Margen interno entre cada sección dibujada
        /// </summary>
        public int UMarginInterSection
        {
            get { return FMarginInterSection; }
            set
            {
                FMarginInterSection = value;
                Refresh();
            }
        }
        /// <summary>
        /// Margen superior e inferior del alto del los buttom
        /// </summary>
        public int UMarginTopBotton
        {
            get { return FMarginTopBotton; }
            set
            {
                FMarginTopBotton = value;
                Refresh();
            }
        }

        /// <summary>
        /// Modo de trabajo de las secciones manual o automático
        /// </summary>
        public SectionsModeWork UModeWork
        {
            get { return FModeWork; }
            set
            {
                FModeWork = value;
                // The mode is pushed into each existing bar. Bars created later pick it up in
                // CrearSecciones.
                for (int i = 0; i < ListSections.Count; i++)
                {
                    ListSections[i].UModeWork = FModeWork;
                }
            }
        }

        /// <summary>
        /// Habilita las secciones para apagarse al cálculo hacer play
        /// </summary>
        public bool UEnableSecctionOffWithPlay
        {
            get { return FUseSecctionOffWithPlay; }
            set { FUseSecctionOffWithPlay = value; }
        }

        /// <summary>
        /// Habilita las secciones para apagarse al cálculo hacer play en modo manual
        /// </summary>
        public bool UEnableSecctionOffWithPlayModeManual
        {
            get { return FUseSecctionOffWithPlayModeManual; }
            set { FUseSecctionOffWithPlayModeManual = value; }
        }
        #endregion

        /// <summary>
        /// Configura los parámetros basico del puerto en el que se comunicará con el módulo de secciones 
        /// </summary>
        /// <param name="PortModuleNumber">Número del puerto en el que se encuentra</param>
        /// <param name="PortModuleSpeed">Velocidad de comunicación del puerto</param>
        public void PortConfig(string PortModuleNumber, int PortModuleSpeed)
        {
            //Esto no debería pasar pq paraliza el cálculo, se hace solo para propósitos de prueba
            //Pero mejor no hay que configurar nada aun estando abierto el puerto
            if (FSerialPort.IsOpen) { FSerialPort.Close(); }

            FSerialPort.PortName = PortModuleNumber;
            FSerialPort.BaudRate = PortModuleSpeed;

        }
        /// <summary>
        /// Configura los parámetros basico del puerto en el que se comunicará con el módulo de secciones 
        /// </summary>
        /// <param name="PortModuleNumber">Número del puerto en el que se encuentra</param>
        /// <param name="PortModuleSpeed">Velocidad de comunicación del puerto</param>
        public bool PortConfAndOpen(string PortModuleNumber, int PortModuleSpeed)
        {
            //Esto no debería pasar pq paraliza el cálculo, se hace solo para propósitos de prueba
            //Pero mejor no hay que configurar nada aun estando abierto el puerto
            if (FSerialPort.IsOpen) { FSerialPort.Close(); }

            FSerialPort.PortName = PortModuleNumber;
            FSerialPort.BaudRate = PortModuleSpeed;
            try
            {
                FSerialPort.Open();
                // Discarding the input buffer removes stale bytes from before the open. Any
                // partial frame left in RxPartial is not cleared.
                FSerialPort.DiscardInBuffer();
                return true;
            }
            catch
            {
                return false;
            }
        }
        public void ClosePort()
        {
            if (FSerialPort.IsOpen)
            {
                FSerialPort.Close();
            }
        }
        public bool OpenPort()
        {
            try
            {
                if (!FSerialPort.IsOpen)
                {
                    FSerialPort.Open();
                    FSerialPort.DiscardInBuffer();
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        public void InfoMainClear(TypeClearInfo TypeClear)
        {
            ///Se arma el mensaje
            string msn = string.Empty;

            // The clear type is sent as two hex digits. Example: an enum value of 10 becomes "0A".
            msn = "$PSCG,99," + string.Format("{0:" + "X2" + "}", (int)TypeClear) + ",";

            msn += CFuncionesRS232.ChecksumNMEAGenerar(msn) + "\r\n";

            //Se envía el comando para que el puerto lo transmita
            if (FSerialPort.IsOpen) { FSerialPort.Write(msn); }
        }
        public void MsnJobMainClear()
        {
            ///Se arma el mensaje
            string msn = string.Empty;

            msn = "$PSCG,100,";

            msn += CFuncionesRS232.ChecksumNMEAGenerar(msn) + "\r\n";

            //Se envía el comando para que el puerto lo transmita
            if (FSerialPort.IsOpen) { FSerialPort.Write(msn); }
        }
        public void MsnJobParallelClear()
        {
            ///Se arma el mensaje
            string msn = string.Empty;

            msn = "$PSCG,99,";

            msn += CFuncionesRS232.ChecksumNMEAGenerar(msn) + "\r\n";

            //Se envía el comando para que el puerto lo transmita
            if (FSerialPort.IsOpen) { FSerialPort.Write(msn); }
        }
        /// <summary>
        /// Retorna si el puerto está abierto
        /// </summary>
        public bool IsPortOpen()
        {
            return FSerialPort.IsOpen;
        }

        /// <summary>
        /// Envía el mensaje con el estado de las secciones y demás información
        /// </summary>
        /// <param name="Play">Estado global de la aplicación</param>
        /// <param name="KeyUpReg">Boton arriba de la reguladora</param>
        /// <param name="KeyDownReg">Boton abajo de la reguladora</param>
        public void SendMsnToSyncroAuto(bool Play, bool KeyUpReg, bool KeyDownReg, float Speed, float SetpointLxHa, bool[] Valvules)
        {
            string msn = string.Empty;
            byte Keys = 0;

            // Bit 0 (play) is set only when the module is in use. Bits 1 and 2 carry the regulator
            // up and down keys. Example: play with the up key pressed gives Keys = 0x03, sent as
            // "03".
            if (Play && FUseModule) { CFuncionesRS232.BitSet(ref Keys, 0); }
            if (KeyUpReg) { CFuncionesRS232.BitSet(ref Keys, 1); }
            if (KeyDownReg) { CFuncionesRS232.BitSet(ref Keys, 2); }

            int SectOn = 0;

            for (int i = 0; i < ListSections.Count; i++)
            {
                //Validar si se debe realizar play en alguna sección
                if (FUseSecctionOffWithPlay)
                {
                    if (Play)
                    {
                        // Only when FUseSecctionOffWithPlay is set are section states copied from
                        // Valvules and placed in the mask. When it is clear, SectOn stays 0 apart
                        // from bit 15, whatever the sections show.
                        ListSections[i].UPlay = true;

                        ///Se envía el estado simple automático
                        ListSections[i].UStateSimpleAuto = Valvules[i];

                        ///Se guarda el estado de la sección calculada simple si está on
                        if (ListSections[i].UStateSimpleAuto) { CFuncionesRS232.BitSet(ref SectOn, i); }

                    }
                    else
                    {
                        ListSections[i].UPlay = false;
                    }
                }
            }

            ////Indico que el Play Virtual está on
            if (Play) { CFuncionesRS232.BitSet(ref SectOn, 15); }



            // Speed and setpoint are written with one decimal and a point, whatever the culture, so
            // a decimal comma cannot add a field to this comma-separated frame.
            msn = "$PSCG,02," + string.Format("{0:" + "X2" + "}", Keys) + ",";
            msn += Speed.ToString("F1", CultureInfo.InvariantCulture) + ",";
            msn += SetpointLxHa.ToString("F1", CultureInfo.InvariantCulture) + ",";
            msn += string.Format("{0:" + "X4" + "}", SectOn) + ",";


            //$PSCG,MMMM,XX,X.X,X.X,LLLL<CR><LF>
            //$PSCG,02,XX,X.X,X.X,<CR><LF>

            msn += CFuncionesRS232.ChecksumNMEAGenerar(msn) + "\r\n";

            //Se envía el comando para que el puerto lo transmita
            if (FSerialPort.IsOpen) { FSerialPort.Write(msn); }

            //Solo cuendo se estan recibiendo mensajes se verifica
            if (FUseModule)
            {
                // Each send with the module enabled counts one unanswered message. With a
                // threshold of 5, the sixth send without any valid reply sets Fail. Any valid
                // received frame resets Cont to 0.
                StatusRs232.Cont++;

                if (StatusRs232.Cont > 5)
                {
                    StatusRs232.Fail = true;
                }
            }
        }
        /// <summary>
        /// Envía el mensaje con el estado de las secciones y demás info en modo manual
        /// </summary>
        public void SendMsnToSyncroManual(bool Play, bool KeyUpReg, bool KeyDownReg, float Speed, float SetpointLxHa)
        {
            string msn = string.Empty;
            byte Keys = 0;

            if (Play && FUseModule) { CFuncionesRS232.BitSet(ref Keys, 0); }
            if (KeyUpReg) { CFuncionesRS232.BitSet(ref Keys, 1); }
            if (KeyDownReg) { CFuncionesRS232.BitSet(ref Keys, 2); }

            int SectOn = 0;

            for (int i = 0; i < ListSections.Count; i++)
            {
                //Validar si se debe realizar play en alguna sección
                if (FUseSecctionOffWithPlayModeManual)
                {
                    if (Play)
                    {
                        ListSections[i].UPlay = true;


                        ///Se guarda el estado de la sección calculada simple si está on
                        if (ListSections[i].UStateSimpleManual) { CFuncionesRS232.BitSet(ref SectOn, i); }

                    }
                    else
                    {
                        ListSections[i].UPlay = false;
                    }
                }
                else
                {
                    // With the manual play option off, sections always stay in play and their
                    // manual state is always reported, regardless of Play.
                    ListSections[i].UPlay = true;

                    ///Se guarda el estado de la sección calculada simple si está on
                    if (ListSections[i].UStateSimpleManual) { CFuncionesRS232.BitSet(ref SectOn, i); }
                }
            }


            // Unlike the automatic variant, bit 15 (virtual play) is never set here. Play reaches
            // the module only through bit 0 of Keys.
            msn = "$PSCG,02," + string.Format("{0:" + "X2" + "}", Keys) + ",";
            msn += Speed.ToString("F1", CultureInfo.InvariantCulture) + ",";
            msn += SetpointLxHa.ToString("F1", CultureInfo.InvariantCulture) + ",";
            msn += string.Format("{0:" + "X4" + "}", SectOn) + ",";


            //$PSCG,MMMM,XX,X.X,X.X,LLLL<CR><LF>
            //$PSCG,02,XX,X.X,X.X,<CR><LF>

            msn += CFuncionesRS232.ChecksumNMEAGenerar(msn) + "\r\n";

            //Se envía el comando para que el puerto lo transmita
            if (FSerialPort.IsOpen) { FSerialPort.Write(msn); }

            //Solo cuendo se estan recibiendo mensajes se verifica
            if (FUseModule)
            {
                StatusRs232.Cont++;

                if (StatusRs232.Cont > 5)
                {
                    StatusRs232.Fail = true;
                }
            }
        }

        /// <summary>
        /// Sends test frame 36 in MANUAL mode or 37 in MANUALBUTTON mode. Any other mode sends
        /// nothing, but the link counter is still bumped below.
        /// </summary>
        public void SendMsnTest(bool Play, bool KeyUpReg, bool KeyDownReg, bool ModoReg, int Speed, int SetpointLxHa, byte Power)
        {
            string msn = string.Empty;

            int SectOn = 0;
            byte Buff = 0;
            msn = String.Empty;


            if (FModeWork == SectionsModeWork.MANUAL)
            {
                for (int i = 0; i < ListSections.Count; i++)
                {
                    if (ListSections[i].UStateSimpleManual)
                    {
                        CFuncionesRS232.BitSet(ref SectOn, i);
                    }
                }


                // In this frame the key bits are laid out differently from frame 02: bit 0 = up, 1
                // = down, 2 = play, 3 = regulator mode.
                if (KeyUpReg) { CFuncionesRS232.BitSet(ref Buff, 0); } else { CFuncionesRS232.BitClear(ref Buff, 0); }
                if (KeyDownReg) { CFuncionesRS232.BitSet(ref Buff, 1); } else { CFuncionesRS232.BitClear(ref Buff, 1); }
                if (Play) { CFuncionesRS232.BitSet(ref Buff, 2); } else { CFuncionesRS232.BitClear(ref Buff, 2); }
                if (ModoReg) { CFuncionesRS232.BitSet(ref Buff, 3); } else { CFuncionesRS232.BitClear(ref Buff, 3); }

                msn = "$PSCG,36," + string.Format("{0:" + "X2" + "}", Power) + ",";
                msn += string.Format("{0:" + "X4" + "}", SectOn) + ",";
                msn += string.Format("{0:" + "X2" + "}", Buff) + ",";
                // Speed and setpoint are sent as whole hexadecimal numbers here, not as decimal
                // text. Example: Speed 12 becomes "0C" and setpoint 150 becomes "0096".
                msn += string.Format("{0:" + "X2" + "}", Speed) + ",";
                msn += string.Format("{0:" + "X4" + "}", SetpointLxHa) + ",";

                //Se envía el comando para que el puerto lo transmita
                msn += CFuncionesRS232.ChecksumNMEAGenerar(msn) + "\r\n";
                if (FSerialPort.IsOpen) { FSerialPort.Write(msn); }

            }
            
            
            if (FModeWork == SectionsModeWork.MANUALBUTTON)
            {
                msn = "$PSCG,37," + string.Format("{0:" + "X2" + "}", Power) + ",";
                // Buff is never filled on this path, so frame 37 always carries "00" for the key
                // flags.
                msn += string.Format("{0:" + "X2" + "}", Buff) + ",";
                

                for (int i = 0; i < ListSections.Count; i++)
                {
                    if (i < ListSections.Count)
                    {
                        // Each section adds one field: 0 off, 1 on left, 2 on right.
                        switch (ListSections[i].UStateFull)
                        {
                            case SectionState.Off:
                                msn += "0,";
                                break;
                            case SectionState.OnLeft:
                                msn += "1,";
                                break;
                            case SectionState.OnRight:
                                msn += "2,";
                                break;
                        }
                    }
                    else
                    {
                        msn += "0,";
                    }
                }

                // The extra comma leaves an empty field before the checksum.
                msn += ",";

                //Se envía el comando para que el puerto lo transmita

                msn += CFuncionesRS232.ChecksumNMEAGenerar(msn) + "\r\n";

                if (FSerialPort.IsOpen) { FSerialPort.Write(msn); }
            }
            

            

            //Solo cuendo se estan recibiendo mensajes se verifica
            if (FUseModule)
            {
                StatusRs232.Cont++;

                if (StatusRs232.Cont > 5)
                {
                    StatusRs232.Fail = true;
                }
            }

        }


        /// <summary>
        /// Envía el mensaje para resetear los mensajes de error
        /// </summary>
        public void SendMsnResetFallos()
        {
            string msn = "$PSCG,03,";
            msn += CFuncionesRS232.ChecksumNMEAGenerar(msn) + "\r\n";

            //Se envía el comando para que el puerto lo transmita
            if (FSerialPort.IsOpen) { FSerialPort.Write(msn); }
        }


        /// <summary>
        /// Envía el mensaje para configurar el modo de la válvula reguladora y de las secciones
        /// </summary>
        /// <param name="RegMode"></param>
        /// <param name="SectMode"></param>
        public void SendMsnSetModesWork(ValvuleRegModeWork RegMode, SectionsModeWork SectMode)
        {
            string msn = string.Empty;
            msn = "$PSCG,17,";
            msn += string.Format("{0:" + "X2" + "}", (byte)RegMode) + ",";
            msn += string.Format("{0:" + "X2" + "}", (byte)SectMode) + ",";
            msn += CFuncionesRS232.ChecksumNMEAGenerar(msn) + "\r\n";

            //Se envía el comando para que el puerto lo transmita
            if (FSerialPort.IsOpen) { FSerialPort.Write(msn); }
        }
        /// <summary>
        /// Envía el mensaje para configurar el modo de la válvula reguladora
        /// </summary>
        /// <param name="RegMode"></param>
        public void SendMsnSetModesWorkRegulator(ValvuleRegModeWork RegMode)
        {
            string msn = string.Empty;
            msn = "$PSCG,12,";
            msn += string.Format("{0:" + "X2" + "}", (byte)RegMode) + ",";
            msn += CFuncionesRS232.ChecksumNMEAGenerar(msn) + "\r\n";

            //Se envía el comando para que el puerto lo transmita
            if (FSerialPort.IsOpen) { FSerialPort.Write(msn); }
        }
        /// <summary>
        /// Envía el mensaje para configurar el modo secciones
        /// </summary>
        /// <param name="SectMode"></param>
        public void SendMsnSetModesWorkSections(SectionsModeWork SectMode)
        {
            string msn = string.Empty;
            msn = "$PSCG,13,";
            msn += string.Format("{0:" + "X2" + "}", (byte)SectMode) + ",";
            msn += CFuncionesRS232.ChecksumNMEAGenerar(msn) + "\r\n";

            //Se envía el comando para que el puerto lo transmita
            if (FSerialPort.IsOpen) { FSerialPort.Write(msn); }
        }
        /// <summary>
        /// Envía el mensaje para configurar el nivel del tanque
        /// </summary>
        /// <param name="Level"></param>
        public void SendMsnSetLevelTank(ushort Level)
        {
            string msn = string.Empty;

            // The level is stored locally before sending, so InfoModule shows it even if the port
            // is closed. A later 02_00 frame overwrites it with the module's value.
            InfoModule.LevelTank = Level;

            msn = "$PSCG,01,";
            // The level is sent as four hex digits. Example: 1000 becomes "03E8".
            msn += string.Format("{0:" + "X4" + "}", Level) + ",";
            msn += CFuncionesRS232.ChecksumNMEAGenerar(msn) + "\r\n";

            //Se envía el comando para que el puerto lo transmita
            if (FSerialPort.IsOpen) { FSerialPort.Write(msn); }


            //Solo cuendo se estan recibiendo mensajes se verifica
            if (FUseModule)
            {
                StatusRs232.Cont++;

                if (StatusRs232.Cont > 5)
                {
                    StatusRs232.Fail = true;
                }
            }
        }

        /// <summary>
        /// Actualiza en el dibujo el estado de las secciones manuales (lo activo el módulo), si se activa la opción
        /// de que se apagen al play ésto no se actualiza
        /// </summary>
        /// <param name="Value"></param>
        public void UpdateSetSectionsManual(ushort Value)
        {
            for (int b = 0; b < ListSections.Count; b++)
            {
                // Bit b of Value drives section b, so only the low 16 sections can be set. Higher
                // sections are cleared because their bit is read as 0.
                ListSections[b].UStateSimpleManual = CFuncionesRS232.IsBitSet((int)Value, b);
            }
        }

        /// <summary>
        /// Actuliza en el dibujo el estado de las secciones virtuales en moto manual para que secalient
        /// </summary>
        /// <param name="Play"></param>
        /// <param name="Valvules"></param>
        public void UpdateSetSectionsVirtual(bool Play, bool[] Valvules)
        {
            for (int i = 0; i < ListSections.Count; i++)
            {
                if (FUseSecctionOffWithPlay)
                {
                    if (Play)
                    {
                        ListSections[i].UPlay = true;

                        ///Se envía el estado simple automático
                        ListSections[i].UStateSimpleAuto = Valvules[i];


                    }
                    else
                    {
                        ListSections[i].UPlay = false;
                    }
                }
            }
        }


        /// <summary>
        /// Actualiza para trasmitir el estado de las secciones manuales
        /// </summary>
        public ushort UpdateGetSectionsManual()
        {
            // This method also refreshes SectionsAnyActive, so that property is only current after
            // this method has been called.
            FSectionsAnyActive = false;
            Int32 Sections = 0;


            for (int b = 0; b < ListSections.Count; b++)
            {
                if (ListSections[b].UStateSimpleManual)
                {
                    CFuncionesRS232.BitSet(ref Sections, b);
                    FSectionsAnyActive = true;
                }
            }

            // The cast keeps the low 16 bits. Sections beyond the 16th are dropped from the
            // returned mask.
            return (UInt16)Sections;
        }

        private bool FSectionsAnyActive = false;

        /// <summary>
        /// Retorna si alguna seccion está activada en modo manual
        /// </summary>
        public bool SectionsAnyActive
        {
            get { return FSectionsAnyActive; }
        }

        #region Eventos y Propiedad de los colores

        #region Propiedades para el aspecto de los buttons
        /// <summary>
        /// Fuente del texto de las secciones, de ésta manera cambiando este valor se cambia el texto de todas las 
        /// secciones
        /// </summary>
        public Font UFont
        {
            get { return FSectionFont; }
            set
            {
                FSectionFont = value;
                Refresh();
            }
        }
        /// <summary>
        /// Color del texto de las secciones
        /// </summary>
        public Color USectionFontColor
        {
            get { return FSectionFontColor; }
            set
            {
                FSectionFontColor = value;
                Refresh();
            }
        }

        /// <summary>
        /// Color de la "barra" cuando se encunetra apagada
        /// </summary>
        public Color USectionStateOffColor
        {
            get { return FSectionStateOffColor; }
            set
            {
                FSectionStateOffColor = value;
                Refresh();
            }
        }

        /// <summary>
        /// Color de la "barra" cuando se encuentra encendida a la izquierda
        /// </summary>
        public Color USectionStateOnLeftColor
        {
            get { return FSectionStateOnLeftColor; }
            set
            {
                FSectionStateOnLeftColor = value;
                Refresh();
            }
        }

        /// <summary>
        /// Color de la "barra" cuando se encuentra encendida a la derecha
        /// </summary>
        public Color USectionStateOnRightColor
        {
            get { return FSectionStateOnRightColor; }
            set
            {
                FSectionStateOnRightColor = value;
                Refresh();
            }
        }

        //Procentaje de la altura del top de las secciones, el bottom es el 100%
        //Cada sección tienen 3 zonas diferente, la parte del top que es donde coloco el texto
        //la del medio es donde doy click y la del final hasta el top, que es muy corta es decorativa y me indica el estado
        public int USectionPorcenjeTop
        {
            get { return FSectionPorcenjeTop; }
            set
            {
                FSectionPorcenjeTop = value;
                Refresh();
            }
        }

        #endregion

        #endregion 

        #region Métodos


        #region Nuevo controles

        /// <summary>
        /// Elimina las secciones, crea una nueva cantidad de controles y los acomoda en el panel principal
        /// </summary>
        private void CrearSecciones()
        {
            ///Elimino las secciones
            ListSections.Clear();
            // All child controls are removed together with the sections, so nothing else may be
            // hosted in this panel.
            Controls.Clear();
            int w = 0;
            int Pos = 0;

            string Numero = string.Empty;

            ///Se verifica que la cantidad de secciones no sea mayor a 14 (si es superior a 14 la imagen de fondo no existe)
            if ((FCountSections >= 1) && (FCountSections <= 14))
            {
                // The image index is zero-based. Example: 3 sections load "TipoBarra2.png".
                Numero = (UCountSections - 1).ToString();

                string Path = @"Images\TipoBarra" + Numero + ".png";
                Size Size = base.GetImageSizeWithoutCache(Path);
    
                w = Size.Width;
            }
            else
            {
                w = Width;
            }

            ///Creo la cantidad de secciones que se habia configurado
            for (int i = 0; i < FCountSections; i++)
            {
                BarSectGl SectionBar = new BarSectGl(w, Height);
                ListSections.Add(SectionBar);
            }

            ///Redimensiono los buttons y los posiciono centrados en el panel principal
            Pos = (Width - (FCountSections * w) - ((FCountSections - 1) * FMarginInterSection)) / 2;

            for (int i = 0; i < ListSections.Count; i++)
            {
                ListSections[i].UCountSections = FCountSections;
                ListSections[i].Height = Height;
                ListSections[i].Width = w;
                ListSections[i].Top = FMarginTopBotton;

                ListSections[i].UFont = FSectionFont;
                ListSections[i].UTextColor = FSectionFontColor;
                ListSections[i].UStateOnLeftColor = FSectionStateOnLeftColor;
                ListSections[i].UStateOnRightColor = FSectionStateOnRightColor;
                ListSections[i].UStateOffColor = FSectionStateOffColor;
                ListSections[i].UStateFull = SectionState.Off;
                ListSections[i].UStateFullLast = SectionState.Off;
                ListSections[i].UStateSimpleManual = false;
                ListSections[i].UStateSimpleAuto = false;
                ListSections[i].UModeWork = FModeWork;
                ListSections[i].Left = Pos + (i * (w + FMarginInterSection));
                ListSections[i].UNumber = i + 1;
                ListSections[i].UPorcenjeTop = FSectionPorcenjeTop;



                ///Asigno los eventos de las clases generadas (en realidad son los mismos, pero los referencio para 
                ///saber cual clase ejecuto el evento)
                ListSections[i].MouseDown += delegate(object sender, MouseEventArgs e)
                {
                    switch (FModeWork)
                    {
                        case SectionsModeWork.AUTOVIRTUAL:
                            break;
                        case SectionsModeWork.AUTOREAL:
                            break;
                        case SectionsModeWork.MANUALVIRTUAL:
                        case SectionsModeWork.MANUAL:
                            ((BarSectGl)sender).UStateSimpleManual = !((BarSectGl)sender).UStateSimpleManual;
                            break;
                        case SectionsModeWork.MANUALBUTTON:
                            //Ejemplo: Off--> OnLeft-->OnRight-->OnLeft-->....

                            if (((BarSectGl)sender).UStateFull == SectionState.Off)
                            {
                                // From OFF, the bar turns on on the side opposite to the last one
                                // used, giving OnLeft, Off, OnRight, Off, OnLeft. UStateFullLast
                                // is not changed on the way to OFF.
                                if (((BarSectGl)sender).UStateFullLast == SectionState.OnLeft)
                                {
                                    ((BarSectGl)sender).UStateFull = SectionState.OnRight;
                                    ((BarSectGl)sender).UStateFullLast = SectionState.OnRight;
                                }
                                else
                                {
                                    ((BarSectGl)sender).UStateFull = SectionState.OnLeft;
                                    ((BarSectGl)sender).UStateFullLast = SectionState.OnLeft;
                                }
                            }
                            else
                            {
                                ((BarSectGl)sender).UStateFull = SectionState.Off;
                            }
                            break;

                    }




                };

                // The bar is added as a child only after its handler is attached, so it can
                // respond to clicks from its first appearance.
                Controls.Add(ListSections[i]);
            }
        }

        #endregion

        #region Eventos del puerto

        private void FSerialPort_OnSerialDataReceived(object sender, System.IO.Ports.SerialDataReceivedEventArgs e)
        {
            try
            {
                string[] DataSplit;
                int i;
                string TypeSect = string.Empty;
                string TypeMsn = string.Empty;
                byte[] Buff;
                string dat = string.Empty;

                int BytesToRead = FSerialPort.BytesToRead;
                Buff = new byte[BytesToRead];


                FSerialPort.Read(Buff, 0, BytesToRead);
                dat = Encoding.UTF8.GetString(Buff, 0, Buff.Length); //Trama completa

                // Bytes after the last '\n' stay in RxPartial and are joined to the next read. A
                // frame split across two DataReceived events is therefore parsed only once it is
                // whole.
                RxState.RxPartial += dat;


                string[] Rx = RxState.RxPartial.Split(new char[] { '\n' });

                if (Rx.Length > 1)
                {
                    // The last split element is either empty (the chunk ended on '\n') or an
                    // unfinished frame. Only the complete lines before it are processed.
                    RxState.RxPartial = Rx[Rx.Length - 1];

                    for (i = 0; i < Rx.Length - 1; i++)
                    {

                        // Lines of 8 characters or fewer are counted as format errors and never
                        // reach the checksum or field parsing.
                        if (Rx[i].Length > 8)
                        {

                            //Aqui se debe hacer la verificación del CRC de la trama
                            byte ChecksumCalc = CFuncionesRS232.ChecksumNMEAExtract(Rx[i]);
                            // The received checksum is compared with one recomputed over the same
                            // line. A mismatch drops the line silently and leaves the link
                            // counters untouched.
                            byte Checksum = Byte.Parse(CFuncionesRS232.ChecksumNMEAGenerar(Rx[i]).Substring(1), System.Globalization.NumberStyles.HexNumber);

                            if (ChecksumCalc == Checksum)
                            {
                                // A valid frame is the only thing that clears the failure state.
                                // Every send method that bumps Cont depends on this reset to stay
                                // below the threshold.
                                StatusRs232.Cont = 0;
                                StatusRs232.Fail = false;

                                DataSplit = Rx[i].Split(new char[] { ',' });
                                // Field 1 is the message type and field 2 the sector. Only sector
                                // "02" with types 00, 01, 02, 03 and 05 is stored. Any other valid
                                // frame still resets the link counter but is otherwise ignored.
                                TypeMsn = DataSplit[1];
                                TypeSect = DataSplit[2];

                                //Formateo y Bucle principal de control
                                if (TypeMsn == "00" && TypeSect == "02")
                                {
                                    // This runs on the serial port's worker thread and only stores
                                    // the raw line and raises a flag. Parsing is deferred to
                                    // ProccesMsnReceived, called from the caller's thread. A newer
                                    // frame of the same type overwrites an unprocessed one.
                                    RxState.OnLongMsn = true;
                                    RxState.RxFull02_00 = Rx[i];
                                    StatusRs232.NewMsn = true;
                                }
                                else if (TypeMsn == "01" && TypeSect == "02")
                                {
                                    RxState.OnLongMsnStats = true;
                                    RxState.RxFull02_01 = Rx[i];
                                    StatusRs232.NewMsn = true;
                                }
                                else if (TypeMsn == "02" && TypeSect == "02")
                                {
                                    RxState.OnLongMsnFail = true;
                                    RxState.RxFull02_02 = Rx[i];
                                    StatusRs232.NewMsn = true;
                                }
                                else if (TypeMsn == "03" && TypeSect == "02")
                                {
                                    // Type 03 carries no payload. It only signals that the module
                                    // reset its faults, so the sections can be resynchronised.
                                    RxState.OnLongMsnManRST = true;
                                    StatusRs232.NewMsn = true;
                                    StatusRs232.ResetModuloActive = true;
                                }
                                else if (TypeMsn == "05" && TypeSect == "02")
                                {
                                    RxState.OnLongMsnTest = true;
                                    RxState.RxFull02_05 = Rx[i];
                                    StatusRs232.NewMsn = true;
                                }
                            }
                        }
                        else
                        {
                            RxState.CountErrorFormat++;
                        }


                    }
                }

            }
            catch
            {
                // Any exception, such as a short split array, is swallowed and counted so the
                // receive handler never throws on the port thread. Lines already flagged in this
                // call remain flagged.
                RxState.CountError++;
            }

        }

        #endregion

        #region Secuencia de envío de mensajes tipo 02_00
        /// <summary>
        /// Procesa los mensajes 02_00 recibidos y carga las variables 
        /// </summary>
        public void ProccesMsnReceived()
        {
            StatusRs232.NewMsn = false;

            //-------------MENSAJE EN DONDE SE LEEN LAS SECCIONES-------------------
            if (RxState.OnLongMsn)
            {
                RxState.OnLongMsn = false;

                string[] DataSplit;
                string msn = RxState.RxFull02_00;

                DataSplit = msn.Split(new char[] { ',' });

                try
                {
                    Byte param = Convert.ToByte(DataSplit[3], 16);


                    // Bit 0 of the parameter byte is external play, bit 1 is regulator auto and
                    // bit 2 is sections auto.
                    InfoModule.PlayExtern = CFuncionesRS232.IsBitSet(param, 0);
                    InfoModule.ReguladoraAuto = CFuncionesRS232.IsBitSet(param, 1);
                    InfoModule.SectionsAuto = CFuncionesRS232.IsBitSet(param, 2);


                    //PLAY EXTERNO
                    //Validar el Play Externo
                    if (!FbPlayFlanco && InfoModule.PlayExtern)
                    {
                        FbPlayFlanco = InfoModule.PlayExtern;
                        OnPlayTrigger(EventArgs.Empty);
                    }
                    if (FbPlayFlanco && !InfoModule.PlayExtern)
                    {
                        FbPlayFlanco = InfoModule.PlayExtern;
                        OnStopTrigger(EventArgs.Empty);
                    }
                    //FIN PLAY EXTERNO


                    //Validar el cambio de modo de la reguladora
                    if ((!FbModeRegulatorFlanco && InfoModule.ReguladoraAuto) ||
                        (FbModeRegulatorFlanco && !InfoModule.ReguladoraAuto))
                    {
                        FbModeRegulatorFlanco = InfoModule.ReguladoraAuto;
                        OnChangeModeRegulator(EventArgs.Empty);
                    }
                    //Fin del cambio de modo de la reguladora


                    //Validar el cambio de modo de las secciones
                    if ((!FbModeSectionsFlanco && InfoModule.SectionsAuto) ||
                        (FbModeSectionsFlanco && !InfoModule.SectionsAuto))
                    {
                        FbModeSectionsFlanco = InfoModule.SectionsAuto;
                        OnChangeModeSections(EventArgs.Empty);
                    }
                    //Fin del cambio de modo de las secciones


                    InfoModule.LxM = Convert.ToSingle(DataSplit[4], CultureInfo.InvariantCulture);
                    InfoModule.LxHa = Convert.ToSingle(DataSplit[5], CultureInfo.InvariantCulture);
                    InfoModule.LevelTank = Convert.ToUInt16(DataSplit[6], 16);
                }
                catch
                {
                }
            }
            //-------------MENSAJE EN DONDE SE LEEN LAS SECCIONES-------------------

            //-------------MENSAJE EN DONDE LEEN LAS ESTADISTICAS -------------------
            if (RxState.OnLongMsnStats)
            {
                RxState.OnLongMsnStats = false;

                string[] DataSplit;
                string msn = RxState.RxFull02_01;

                DataSplit = msn.Split(new char[] { ',' });

                try
                {
                    InfoMain.Ha = Convert.ToSingle(DataSplit[3], CultureInfo.InvariantCulture);
                    InfoMain.Tn = Convert.ToSingle(DataSplit[4], CultureInfo.InvariantCulture);
                    InfoMain.Time = Convert.ToSingle(DataSplit[5], CultureInfo.InvariantCulture);
                }
                catch
                {
                }

            }
            //-------------MENSAJE EN DONDE LEEN LAS ESTADISTICAS -------------------


            //-------------MENSAJE EN FALLAS ------------------------------------
            if (RxState.OnLongMsnFail)
            {
                RxState.OnLongMsnFail = false;

                string[] DataSplit;
                string msn = RxState.RxFull02_02;

                DataSplit = msn.Split(new char[] { ',' });

                try
                {
                    // The flags are cleared before parsing. If a field fails to parse, the flags
                    // set so far are kept and the later fields keep their previous values.
                    Fail.SomeFail = false;
                    Fail.FlagSection = false;

                    Fail.SectionFail = Convert.ToByte(DataSplit[3], 16);
                    if (Fail.SectionFail != 0)
                    {
                        Fail.FlagSection = true;
                        Fail.SomeFail = true;
                    }

                    Fail.SectionVcc = Convert.ToByte(DataSplit[4], 16);
                    if (Fail.SectionVcc != 0)
                    {
                        Fail.FlagSection = true;
                        Fail.SomeFail = true;
                    }

                    Fail.FlagRegulator = false;
                    Fail.Regulator = Convert.ToByte(DataSplit[5], 16);
                    if (Fail.Regulator != 0)
                    {
                        Fail.FlagRegulator = true;
                        Fail.SomeFail = true;
                    }

                    Fail.FlagMaster = false;
                    Fail.Master = Convert.ToByte(DataSplit[6], 16);
                    if (Fail.Master != 0)
                    {
                        Fail.FlagMaster = true;
                        Fail.SomeFail = true;
                    }
                }
                catch
                {
                }
            }
        }


        #endregion


        /// <summary>
        /// This handles stored 02_05 test frames. It updates only the play edge events, not the
        /// mode-change events handled for 02_00.
        /// </summary>
        public void ProccesMsnReceived36_03()
        {
            if (RxState.OnLongMsnTest)
            {
                RxState.OnLongMsnTest = false;

                string[] DataSplit;
                string msn = RxState.RxFull02_05;

                DataSplit = msn.Split(new char[] { ',' });

                try
                {
                    InfoTestReceived.LxHa = Convert.ToSingle(DataSplit[3], CultureInfo.InvariantCulture);
                    InfoTestReceived.Error = Convert.ToSingle(DataSplit[4], CultureInfo.InvariantCulture);
                    InfoTestReceived.TermProportional = Convert.ToSingle(DataSplit[5], CultureInfo.InvariantCulture);
                    InfoTestReceived.TermIntegral= Convert.ToSingle(DataSplit[6], CultureInfo.InvariantCulture);
                    InfoTestReceived.Output= Convert.ToSingle(DataSplit[7], CultureInfo.InvariantCulture);
                    InfoTestReceived.LxM = Convert.ToSingle(DataSplit[8], CultureInfo.InvariantCulture);

    
                    Byte param = Convert.ToByte(DataSplit[9], 16);

                    InfoModule.PlayExtern = CFuncionesRS232.IsBitSet(param, 0);
                    InfoModule.ReguladoraAuto = CFuncionesRS232.IsBitSet(param, 1);
                    InfoModule.SectionsAuto = CFuncionesRS232.IsBitSet(param, 2);


                    //Validar el Play Externo
                    if (!FbPlayFlanco && InfoModule.PlayExtern)
                    {
                        FbPlayFlanco = InfoModule.PlayExtern;
                        OnPlayTrigger(EventArgs.Empty);
                    }
                    if (FbPlayFlanco && !InfoModule.PlayExtern)
                    {
                        FbPlayFlanco = InfoModule.PlayExtern;
                        OnStopTrigger(EventArgs.Empty);
                    }
                }
                catch
                {
                }
            }

        }
        #endregion

        #endregion

        #region Inicialización

        public PanelSectCorteGl()
        {
            InitializeComponent();
            Height = 37;
            Width = 800;
            UCountSections = 3;
            // The link starts in the failed state until the first valid frame arrives and clears
            // it.
            StatusRs232.Fail = true;
        }

        public override void Dispose()
        {
            if (FComponets != null)
            {
                FComponets.Dispose();
            }
            // FComponets owns the serial port, so disposing it also releases the port before the
            // base control.
            base.Dispose();
        }

        private void InitializeComponent()
        {
            this.FComponets = new System.ComponentModel.Container();
            this.FSerialPort = new System.IO.Ports.SerialPort(this.FComponets);
            this.SuspendLayout();
            // 
            // FSerialPort
            // 
            this.FSerialPort.BaudRate = 19200;
            this.FSerialPort.DataReceived += new System.IO.Ports.SerialDataReceivedEventHandler(this.FSerialPort_OnSerialDataReceived);
            _SerialPoller.SerialPoller.Watch(this.FSerialPort, this.FSerialPort_OnSerialDataReceived);
            // 
            // PanelSectCorteGl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Name = "PanelSectGl";
            this.ResumeLayout(false);

        }
        #endregion


    }

}
