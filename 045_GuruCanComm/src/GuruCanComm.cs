namespace _GuruCanComm
{
    #region USING STATEMENTS

    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Threading;
    using ManagedWrappers;
    using System.Xml.Serialization;
    using System.IO;
    using System.Reflection;

    #endregion

    [System.Drawing.ToolboxBitmapAttribute(@"D:\jdoe\Privator\Mapeador\SITEMA NUEVO\LIBRERIAS TERMINADAS\GuruCanComm\PilotComV1-0\Antena5.bmp")]
    public class GuruCanComm : Component
	{
        #region Internal declarations

        public static class Setup
        {
            public static bool EnableModule;

            static Setup()
            {
            }
        }

        /// <summary>
        /// Sirve como guia para saber si el mapa CAN tiene comunicación
        /// </summary>
        public static class Status
        {
            /// <summary>
            /// Static fields shared by every GuruCanComm in the process.
            /// </summary>
            public static bool ThereIsComunication = false;
            public static bool ThereIsComunicationAux = false;
            public static bool PortOpend = false;

            static Status()
            {
               

            }
        }

        /// <summary>
        /// Tomado de el ISObus wrapper winerrors.cs
        /// </summary>
        public static  class WrapperGuru
        {
            public static class WinError
            {
                /// <summary>
                /// CONSTANT: operation was successful
                /// </summary>
                public const uint ERROR_SUCCESS = 0;

                /// <summary>
                /// CONSTANT: the data is invalid
                /// </summary>
                public const uint ERROR_INVALID_DATA = 13;

                /// <summary>
                /// CONSTANT: one or more arguments are not correct
                /// </summary>
                public const uint ERROR_INVALID_PARAMETER = 87;

                /// <summary>
                /// CONSTANT: the specified index is invalid
                /// </summary>
                public const uint ERROR_INVALID_INDEX = 1413;

                /// <summary>
                /// CONSTANT: operation timed out without receiving some reply
                /// </summary>
                public const uint ERROR_TIMEOUT = 1460;
            }
        }

        #endregion

        #region Member declarations

        private System.ComponentModel.IContainer components;

        //Apuntador al wrapper
        public ManagedWrappers.FlexCAN.FlexCAN flexCAN;
        private IDTable idTable = new IDTable();  //Lista de nodos observados en el bus CAN

        #endregion

        #region Constructors

        /// <summary>
        /// Build and initialize the FlexCAN wrapper
        /// </summary>
        public GuruCanComm()
        {
            //REQUIRED FOR DESIGN MODE SUPPORT
            InitializeComponent();

            flexCAN = new ManagedWrappers.FlexCAN.FlexCAN(1, 128);
        }

        /// <summary>
        /// Build and initialize the FlexCAN wrapper
        /// </summary>
        /// <param name="container">IContainer object for design mode support</param>
        public GuruCanComm(System.ComponentModel.IContainer container)
        {
            //REQUIRED FOR DESIGN MODE SUPPORT
            container.Add(this);
            InitializeComponent();

            flexCAN = new ManagedWrappers.FlexCAN.FlexCAN(1, 128);
        }  
     
        #endregion

        #region Eventos entrantes del FlexCAN(Observador de CAN)

        /// <summary>
        /// Static, so calls to UpdateEvent are serialized across every instance, not only within
        /// one.
        /// </summary>
        public static object _lock = new object();

        static MyEventArgsBuffer sharedBufferArgs = new MyEventArgsBuffer();
        //Por medio de periodicos lee el bus CAN
        public void UpdateEvent()
        {
            try
            {
                //Lock the Syncro section so the tasks can safely free the memory usage
                Monitor.Enter(_lock);

                //Read the maximum amount of messages from the FIFO (define in the .cnf file)
                ManagedWrappers.FlexCAN.FlexCAN.CANFrame[] frames = flexCAN.ReadFIFO(0);

                //Keep track of messages
                flexCAN.CountMsnLevelFIFO = (uint)frames.Length;                  //Guardo el número de tramas en el buffer circular
                // Counts every frame read, matching or not. The uint wraps to zero on overflow in
                // the default unchecked context.
                flexCAN.CountMsnReceived += flexCAN.CountMsnLevelFIFO;

                for (int i=0; i<frames.Length; i++)
                {
                    // Dropping the low 8 bits leaves bits 8 and up; the ushort cast keeps bits 8
                    // to 23. For example, ID 0x18FF5312 gives 0xFF53, while bits 24 and above are
                    // discarded, so any priority value in those bits does not change the match.
                    ushort aux = (ushort)(frames[i].ID >> 8);
                    switch (aux)
                    {
                        case 0xFF53:
                            
                            // sharedBufferArgs is one static instance shared by every GuruCanComm and every
                            // frame, so each EventFF53 handler sees the same Buffer object, which
                            // the next matching frame overwrites. Copy the bytes inside the
                            // handler if they are needed later.
                            frames[i].Data.CopyTo(sharedBufferArgs.Buffer,0);
                            OnEventFF53(sharedBufferArgs);
                            break;
                        default:
                            break;
                    }
                }
            }
            finally
            {
                //Unlock the Syncro section
                Monitor.Exit(_lock);
            }
        }

        #region Colocado por estética en el editor
  

        /// <summary>
        /// Clean up any resources being used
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
        /// Required method for Designer support
        /// </summary>
        private void InitializeComponent()
        {
        }
        #endregion

        #endregion

        #region Funciones de control general

        /// <summary>
        /// Open the port
        /// </summary>
        /// <param name="dwIndex">Index, set to 0 </param>
        /// <returns>Always false</returns>
        public bool OpenPort(uint dwIndex, byte sourceAddress, string FileFilter)
        {
            // Encuentro el directorio del ensamblado
            string root = Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().GetName().CodeBase).LocalPath);
            bool Uno = false;

            Status.PortOpend = false;

            // Port settings are written after InitPort and before the ID table, which is assigned
            // last.
            flexCAN.InitPort();
            flexCAN.Bitrate = 250000;   //Inicializo a la velocidad de sistema
            flexCAN.ListenOnly = false;
            flexCAN.Loopback = false;
            flexCAN.ReceiveOwn = false;
            flexCAN.TimerSync = false;
            flexCAN.FIFOEnabled = true;

            // The file name is FileFilter plus ".xml", placed next to the assembly.
            string aux = root + StringResolver.bc(-1259596292) + FileFilter + @".xml";
            Uno = false;
            if (File.Exists(aux))
            {
                XmlSerializer serializer = new XmlSerializer(typeof(IDTable));
                using (FileStream fs = new FileStream(aux, FileMode.Open, FileAccess.Read))
                {
                    // Replaces the whole table. XmlSerializer throws InvalidOperationException on
                    // malformed XML, and the port settings above have already been applied by
                    // then.
                    idTable = (IDTable)serializer.Deserialize(fs);
                    if (idTable.MyList.Count == 0)
                    {
                        Uno = true;
                    }
                }
            }
            else
            {
                Uno = true;
            }

            // Falls back to two extended-ID filter entries when the file is missing or its list is
            // empty. The mask 0xFF sets only the low 8 bits, so those entries compare only the
            // last byte of the ID, 0xE8 or 0xE6.
            if (Uno)
            {
                idTable.MyList.Clear();
                idTable.MyList.Add(new ManagedWrappers.FlexCAN.FlexCAN.IDTableEntry());
                idTable.MyList.Add(new ManagedWrappers.FlexCAN.FlexCAN.IDTableEntry());
                idTable.MyList[0].Extended = true;
                idTable.MyList[0].ExtendedMask = true;
                idTable.MyList[0].ID = 0x000000E8;
                idTable.MyList[0].IDMask = 0x000000FF;
                idTable.MyList[1].Extended = true;
                idTable.MyList[1].ExtendedMask = true;
                idTable.MyList[1].ID = 0x000000E6;
                idTable.MyList[1].IDMask = 0x000000FF;
            }

            // FORMAT_A is applied to every entry, loaded or default alike.
            ManagedWrappers.FlexCAN.FlexCAN.IDTable idTable1 = new ManagedWrappers.FlexCAN.FlexCAN.IDTable(ManagedWrappers.FlexCAN.FlexCAN.MCR_ID_Formats.FORMAT_A, idTable.MyList.ToArray());
            flexCAN.IdTable = idTable1;

            Status.PortOpend = true;

            // Always returns false, even on success; callers check Status.PortOpend instead.
            return false;
        }

        /// <summary>
        /// Close the port
        /// </summary>
        /// <param name="dwIndex">Index, set to 0 </param>
        /// <returns>Always false</returns>
        public bool ClosePort(uint dwIndex)
        {
            flexCAN.DeinitPort();
            
            Status.PortOpend = false;
            
            return false;
        }
        #endregion

        #region Table ID
        [Serializable]
        public class IDTable
        {
            [XmlArrayItem(typeof(ManagedWrappers.FlexCAN.FlexCAN.IDTableEntry), ElementName = "IDTableEntry"), XmlArray("MyList")]
            public List<ManagedWrappers.FlexCAN.FlexCAN.IDTableEntry> MyList = new List<ManagedWrappers.FlexCAN.FlexCAN.IDTableEntry>();
        }
        #endregion

        #region Evento (2) Aplicación que registra eventos de control CAN
        public class MyEventArgsBuffer : EventArgs
        {
            /// <summary>
            /// Eight bytes, the classic CAN payload size. CopyTo throws if a frame's Data is
            /// longer, and a shorter frame leaves the old bytes in the tail.
            /// </summary>
            public byte[] Buffer = new byte[8];
        }

        public event EventHandler<MyEventArgsBuffer> EventFF53;
        protected virtual void OnEventFF53(MyEventArgsBuffer e)
        {
            // Reading the field twice can race with unsubscription on another thread.
            if (EventFF53 != null)
            {
                EventFF53(this, e);
            }
        }
        #endregion

    }
}
