/*
 * Wraps a FlexCAN port as a component that exchanges J1939-style and NMEA 2000 frames with a
 * steering controller. OpenPort sets the port to 250 kbit/s and installs an acceptance ID table,
 * read from an XML file beside the assembly or built from two defaults. Each UpdateEvent call
 * reads FIFO 0 under _lock, decodes every frame by PGN and page byte, updates the shared status
 * snapshots and raises the matching .NET event. UpdateTpRequest and TPGetBufferAllMsn gather and
 * join broadcast transport messages. Outgoing data leaves through WriteFrame as single frames, as
 * TpSend transport sequences, or as a fast-packet position record prepared by UpdateGpd and sent
 * by UpdateNmea2KGpdSend. Much of the state is static and shared by every instance, and the many
 * nested enums and structs describe the command and status pages these frames carry.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Runtime.InteropServices;
using ManagedWrappers.FlexCAN;
using System.Xml.Serialization;
using System.IO;
using System.Threading;
using System.Reflection;

namespace _GuruCom
{
    //---------------------------------------------------------------------------
    [ToolboxBitmapAttribute(@"D:\Dev\Mapeador\SITEMA NUEVO\LIBRERIAS TERMINADAS\GuruCom\PilotComV1-0\Antena5.bmp")]
    public class GuruCom : Component
    {
        #region Inicial---------------------------------------------------------
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Static, so every GuruCom instance shares one list. UpdateTpRequest appends a TpReceive
        /// for each announce frame and fills only the last entry with data frames, and
        /// TPGetBufferAllMsn joins every entry in order. Nothing in these methods removes entries,
        /// so they stay until cleared from outside.
        /// </summary>
        public static List<TpReceive> TpReceiveList = new List<TpReceive>();
        /// <summary>
        /// Created in both constructors and used by every send and receive method here. OpenPort
        /// calls InitPort on it and sets its bit rate, FIFO mode and ID table.
        /// </summary>
        public FlexCAN flexCAN;
        public static bool EnableModule = false;
        /// <summary>
        /// One-shot arm flag. UpdateEvent raises EventAgsFFF6P00 and updates
        /// Status.AGS_STEERING_ENGAGE_STATE only while this is true, then clears it, so it has to
        /// be set again before each page-0 report that should get through.
        /// </summary>
        public static bool TimerEventAgsFFF6P00 = false;
        /// <summary>
        /// One-shot arm flag for EventAgsFFF6P01, cleared by UpdateEvent as soon as one page-1
        /// frame has been passed on.
        /// </summary>
        public static bool TimerEventAgsFFF6P01 = false;
        public static bool TimerEventAgsFFF6P03 = false;
        /// <summary>
        /// Reused for every EventAgsFFF6P00 raise. Its MESSAGES field is overwritten by the next
        /// armed page-0 frame, so a handler that needs the value later should copy it rather than
        /// keep the object.
        /// </summary>
        private MyEventArgs_FFF6_P00 agsEventArgs = new MyEventArgs_FFF6_P00();
        /// <summary>
        /// A single static args object shared by all buffer events of all instances. UpdateEvent
        /// copies each frame's data into it just before raising, so a handler that stores the
        /// object sees its bytes change with the next frame.
        /// </summary>
        private static MyEventArgsBuffer sharedBufferArgs = new MyEventArgsBuffer();
        /// <summary>
        /// Reused for EventAgcFFF8P30. AGC_MESSAGE_STEERING_MESSAGE_E1 is written only for steering
        /// messages, so for any other message it still holds the last steering code seen.
        /// </summary>
        private MyEventArgs agcEventArgs = new MyEventArgs();
        /// <summary>
        /// OpenPort either replaces this with the deserialized file or adds two default entries to
        /// it. Its MyList is then turned into the FlexCAN ID table that the port uses.
        /// </summary>
        private IDTable idTable = new IDTable();
        /// <summary>
        /// Exclusion list. A page-0x1E frame whose message code is listed here does not raise
        /// EventAgcFFF8P30, and an empty list lets every non-steering message through.
        /// </summary>
        public static List<AGC.AGC_MESSAGES_E> ListFilterAGC_MESSAGES_E = new List<AGC.AGC_MESSAGES_E>();
        /// <summary>
        /// The same exclusion rule for steering sub-codes. It is checked only when the message is
        /// AGC_MESSAGE_STEERING_MESSAGE, and the code compared is data byte 3.
        /// </summary>
        public static List<AGC.AGC_MESSAGE_STEERING_MESSAGE_E> ListFilterAGC_MESSAGE_STEERING_MESSAGE_E = new List<AGC.AGC_MESSAGE_STEERING_MESSAGE_E>();

        #endregion Inicial
        //---------------------------------------------------------------------------
        public static object _lock = new object();
        //---------------------------------------------------------------------------
        public GuruCom()
        {
            InitializeComponent();
            // Both constructors create the port object in the same way. The InitPort call and the
            // bus configuration happen later, in OpenPort.
            flexCAN = new FlexCAN(1, 128);
        }
        //---------------------------------------------------------------------------
        public GuruCom(IContainer container)
        {
            // Registering with the container means the container disposes this component when it
            // disposes its own components.
            container.Add(this);
            InitializeComponent();
            flexCAN = new FlexCAN(1, 128);
        }
        //---------------------------------------------------------------------------
        protected override void Dispose(bool disposing)
        {
            // Standard component dispose pattern: child components are released only when
            // disposing is true, and then the base Component cleanup runs. Shutting down the port
            // is done by ClosePort through DeinitPort.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        //---------------------------------------------------------------------------
        private void InitializeComponent()
        {
        }
        //---------------------------------------------------------------------------
        [System.Serializable]
        public class IDTable
        {
            /// <summary>
            /// Defines the XML shape that OpenPort reads: a root IDTable element holding a MyList
            /// array of IDTableEntry elements. XmlSerializer fills the public list field through
            /// the public parameterless construction.
            /// </summary>
            [XmlArray("MyList")]
            [XmlArrayItem(typeof(FlexCAN.IDTableEntry), ElementName = "IDTableEntry")]
            public List<FlexCAN.IDTableEntry> MyList = new List<FlexCAN.IDTableEntry>();
        }
        //---------------------------------------------------------------------------
        #region Receive
        public struct TpStatusPatron
        {
            /// <summary>
            /// Static fields on a struct, so they act as process-wide values. UpdateTpRequest
            /// writes them from transport data frames whose sequence number is 1.
            /// </summary>
            public static int MsnCount;
            public static int MsnIndex;
        }
        public class TpMsnEB
        {
            /// <summary>
            /// Holds one raw 8-byte transport data frame. Byte 0 is the sequence number and bytes 1
            /// to 7 are the payload, which is why TPGetBufferAllMsn copies from offset 1.
            /// </summary>
            public byte[] Buff = new byte[8];
        }
        public class TpReceive
        {
            /// <summary>
            /// SizeBytes and SizePackets come from bytes 1-2 and byte 3 of the announce frame.
            /// SizeBytes limits how many payload bytes TPGetBufferAllMsn takes from this entry.
            /// </summary>
            public UInt16 SizeBytes;
            public byte SizePackets;
            /// <summary>
            /// Set from the 16-bit little-endian value at announce bytes 6 and 7.
            /// </summary>
            public int Png;
            public List<TpMsnEB> TpMsnEBList = new List<TpMsnEB>();
            /// <summary>
            /// Preallocates one buffer per announced packet, so UpdateTpRequest can store data
            /// frame n at index n - 1 in any arrival order. With sizePackets 0 the list stays empty
            /// and every data frame for this entry is dropped.
            /// </summary>
            public TpReceive(UInt16 sizeBytes, byte sizePackets, int png)
            {
                SizeBytes = sizeBytes;
                SizePackets = sizePackets;
                Png = png;
                TpMsnEBList.Clear();
                for (int index = 0; index < sizePackets; index++)
                {
                    TpMsnEBList.Add(new TpMsnEB());
                }
            }
        }
        #endregion
        //---------------------------------------------------------------------------
        public static class WrapperGuru
        {
            /// <summary>
            /// These values match the Windows system error codes of the same names: 0, 13, 87, 1413
            /// and 1460 in decimal.
            /// </summary>
            public static class WinError
            {
                public const UInt32 ERROR_SUCCESS = 0;
                public const UInt32 ERROR_INVALID_DATA = 0x0D;
                public const UInt32 ERROR_INVALID_PARAMETER = 0x57;
                public const UInt32 ERROR_INVALID_INDEX = 0x585;
                public const UInt32 ERROR_TIMEOUT = 0x5B4;
            }
        }
        //---------------------------------------------------------------------------
        public static class Setup
        {
            /// <summary>
            /// UpdateEvent uses this both as the window size it passes to AverageGrade360 and as
            /// the number of averaging passes it runs after EventSpeedActive is set. It is passed
            /// together with the 25-element YawAngleDegreeArray.
            /// </summary>
            public static int DegreesAverageCount = 5;
        }
        //---------------------------------------------------------------------------
        public static class Status
        {
            /// <summary>
            /// Updated only by armed page-0 frames of PGN 0xFFF6, from data byte 1. Between reports
            /// it keeps the last value.
            /// </summary>
            public static AGS.AGS_STEERING_ENGAGE_STATE_E AGS_STEERING_ENGAGE_STATE;
            public static bool PreConfigRedy = false;
            public static bool Enganched = false;
            public static bool ThereIsComunication = false;
            /// <summary>
            /// UpdateEvent sets this true on every 0xFFF6 frame, and this class never clears it.
            /// Code that uses it to detect lost traffic has to reset it itself between checks.
            /// </summary>
            public static bool ThereIsComunicationAux = false;
            /// <summary>
            /// OpenPort sets this false at the start and true once the ID table is installed.
            /// ClosePort clears it.
            /// </summary>
            public static bool PortOpend = false;
        }
        //---------------------------------------------------------------------------
        public static class FastPacket
        {
            /// <summary>
            /// UpdateGpd fills this list and UpdateNmea2KGpdSend reads it. Frame 0 takes bytes 0 to
            /// 5, and each later frame k takes bytes from offset 6 + (k - 1) × 7.
            /// </summary>
            public static List<byte> ListBytesGPD = new List<byte>();
            public static int FramesCount = 0;
            public static int Resto = 0;
            /// <summary>
            /// Three-bit fast-packet sequence counter, placed in the top bits of every frame's
            /// first byte. UpdateNmea2KGpdSend advances it after each complete send and wraps it
            /// from 7 back to 0.
            /// </summary>
            public static byte Sequence = 0;
            /// <summary>
            /// Reused for every frame of a send. Only the last frame, when it is short, pads its
            /// unused bytes with 0xFF, and every middle frame overwrites all seven payload bytes.
            /// </summary>
            public static byte[] Buff8 = new byte[8];
            /// <summary>
            /// Flattens a position record into ListBytesGPD and sets FramesCount and Resto for
            /// UpdateNmea2KGpdSend, which reads only these statics. Call it before each send.
            /// </summary>
            public static void UpdateGpd(ref _Nmea2KSoport.Nmea2KSoport.N2K_GPS_POSITION_DATA_T N2K_GPS_POSITION_DATA_T1)
            {
                // Marshal.SizeOf gives the unmanaged size of the struct, including any alignment
                // padding in its layout.
                int sizebuffer = Marshal.SizeOf(N2K_GPS_POSITION_DATA_T1);
                byte[] buffer = new byte[sizebuffer];

                IntPtr ptr = Marshal.AllocHGlobal(sizebuffer);
                try
                {
                    // The unmanaged block exists only for this copy and is freed in finally, even
                    // if marshaling throws.
                    Marshal.StructureToPtr(N2K_GPS_POSITION_DATA_T1, ptr, true);
                    Marshal.Copy(ptr, buffer, 0, sizebuffer);
                }
                finally
                {
                    Marshal.FreeHGlobal(ptr);
                }
                ListBytesGPD.Clear();
                ListBytesGPD.AddRange(buffer);
                // Removes three bytes by their original offsets 47, 35 and 3. Going from the
                // highest to the lowest keeps each index pointing at the byte it names in the
                // marshaled layout, because a removal shifts only the bytes after it. The struct
                // must marshal to at least 48 bytes or RemoveAt(47) throws.
                ListBytesGPD.RemoveAt(47);
                ListBytesGPD.RemoveAt(35);
                ListBytesGPD.RemoveAt(3);
                // 45 is the number of bytes sent after the six that ride in the first frame. 45 /
                // 7 = 6 full frames, plus one for the first frame, plus one for the remainder 3,
                // gives 8 frames. Those carry 6 + 6 × 7 + 3 = 51 bytes, the 0x33 count
                // UpdateNmea2KGpdSend writes, so ListBytesGPD must hold at least 51 bytes after
                // the removals or the last Array.Copy throws.
                int sizebuffer1 = 45;
                FramesCount = sizebuffer1 / 7;
                FramesCount++;
                // UpdateNmea2KGpdSend uses Resto as the byte count of the final frame. With 45 it
                // is 3, so that frame carries three data bytes and four 0xFF fillers.
                Resto = sizebuffer1 % 7;
                if (Resto != 0) FramesCount++;
            }
        }
        //---------------------------------------------------------------------------
        public bool UpdateTpRequest()
        {
            // Returns true when at least one frame in this read was a transport announce frame or
            // a transport data frame. It returns false otherwise, including when the read is
            // empty.
            bool methodResult = false;
            int index;
            // Reads FIFO 0, the same FIFO that UpdateEvent reads.
            FlexCAN.CANFrame[] buffer = flexCAN.ReadFIFO(0);
            for (index = 0; index < buffer.Length; index++)
            {
                // Masking with 0xFF00 keeps only the PDU format byte of the 29-bit identifier,
                // because in these destination-specific groups the next byte is an address and not
                // part of the PGN. For example, ID 0x1CEBFF1C gives 0xEB00.
                UInt32 J1939PGN = (UInt32)((buffer[index].ID >> 8) & 0xFF00);   // PDU2
                switch (J1939PGN)
                {
                    // 0xEB00 is the J1939 transport data frame. Its byte 0 is the sequence number,
                    // which starts at 1.
                    case 0xEB00:
                        methodResult = true;
                        int com = (int)buffer[index].Data[0];
                        // A frame with sequence 1 also carries bookkeeping that goes into
                        // TpStatusPatron. When byte 1 is 0, MsnCount is taken from byte 6 and
                        // MsnIndex is reset to 0; otherwise MsnIndex is taken from byte 2.
                        if (com == 1)
                        {
                            if (buffer[index].Data[1] == 0)
                            {
                                TpStatusPatron.MsnCount = buffer[index].Data[6];
                                TpStatusPatron.MsnIndex = 0;
                            }
                            else
                            {
                                TpStatusPatron.MsnIndex = buffer[index].Data[2];
                            }
                        }
                        // The frame goes into the most recently announced message only, at slot
                        // com - 1. A frame with sequence 0, with a sequence above that message's
                        // packet count, or arriving before any announce is dropped. Example: with
                        // 3 announced packets, sequence 3 fills slot 2 and sequence 4 is ignored.
                        if ((TpReceiveList.Count > 0) && (com >= 1) && (com <= TpReceiveList[TpReceiveList.Count - 1].TpMsnEBList.Count))
                        {
                            // Copies all eight data bytes, including the sequence number. CopyTo
                            // requires Data to be no longer than the 8-byte Buff.
                            buffer[index].Data.CopyTo(TpReceiveList[TpReceiveList.Count - 1].TpMsnEBList[com - 1].Buff, 0);
                        }

                        break;
                    // 0xEC00 is the connection management frame. Only control byte 0x20, the
                    // broadcast announce, is handled, and other control bytes still count toward
                    // the true result.
                    case 0xEC00:
                        methodResult = true;
                        if (buffer[index].Data[0] == 0x20)
                        {
                            // Bytes 1-2 give the total size in bytes and byte 3 gives the packet
                            // count. Both are stored in the new entry, which later data frames
                            // fill.
                            UInt16 ho1 = BitConverter.ToUInt16(buffer[index].Data, 1);
                            byte ho2 = buffer[index].Data[3];
                            UInt16 ph1 = BitConverter.ToUInt16(buffer[index].Data, 6);
                            // Each announce adds a new entry and makes it the target for data
                            // frames. If a second announce arrives before the first message's
                            // data, that data lands in the newer entry.
                            TpReceiveList.Add(new TpReceive(ho1, ho2, ph1));
                        }
                        break;
                    default:
                        break;
                }
            }

            return methodResult;
        }
        //---------------------------------------------------------------------------
        public static byte[] TPGetBufferAllMsn()
        {
            int index;
            int index1;
            int index2;
            int index3;
            int indexm=0;
            // The result length is the sum of every entry's SizeBytes, so an empty list gives a
            // zero-length array.
            for (index2 = 0; index2 < TpReceiveList.Count; index2++)
            {
                indexm += TpReceiveList[index2].SizeBytes;
            }

            byte[] methodResult = new byte[indexm];

            int restobytes;
            index3 = 0;
            for (index = 0; index < TpReceiveList.Count; index++)
            {
                restobytes = TpReceiveList[index].SizeBytes;
                // Each data frame contributes up to 7 payload bytes from after its sequence byte,
                // capped by what remains of SizeBytes. Example: SizeBytes 20 over 3 packets copies
                // 7, 7 and then 6 bytes, and a fourth packet would reach count 0 and stop the
                // loop.
                for (index1 = 0; index1 < TpReceiveList[index].TpMsnEBList.Count; index1++)
                {
                    int count = Math.Min(7, restobytes);
                    if (count <= 0)
                    {
                        break;
                    }
                    // Slots that never received a data frame still hold zeros, so a missing packet
                    // appears as zero bytes in the result rather than as an error.
                    Array.Copy(TpReceiveList[index].TpMsnEBList[index1].Buff, 1, methodResult, index3, count);
                    index3 += count;
                    restobytes -= count;
                }
            }

            return methodResult;
        }
        //---------------------------------------------------------------------------
        public void SendGpsPositionFast_GPF(ref _Nmea2KSoport.Nmea2KSoport.N2K_GPS_POSITION_FAST_T N2K_GPS_POSITION_FAST_T1)
        {
            // Builds a single frame for PGN 129025 with latitude in bytes 0-3 and longitude in
            // bytes 4-7. Each value is the first four bytes of BitConverter's host-order encoding,
            // which is little-endian on the usual Windows targets.
            byte[] buff = new byte[8];
            Array.Copy(BitConverter.GetBytes(N2K_GPS_POSITION_FAST_T1.Latitude), 0, buff, 0, 4);
            Array.Copy(BitConverter.GetBytes(N2K_GPS_POSITION_FAST_T1.Longitude), 0, buff, 4, 4);
            flexCAN.WriteFrame(129025, 8, buff);
        }
        //---------------------------------------------------------------------------
        public void SendGpsCourseSpeedGroudFast_GCSGF(ref _Nmea2KSoport.Nmea2KSoport.N2K_GPS_COURSE_SPEED_GROUND_FAST_T N2K_GPS_COURSE_SPEED_GROUND_FAST_T1)
        {
            byte[] buff = new byte[8];
            // The struct is marshaled straight into the 8-byte frame. Its marshaled size must be
            // at most 8 or Marshal.Copy throws, and if it is smaller the trailing bytes stay zero.
            int size = Marshal.SizeOf(N2K_GPS_COURSE_SPEED_GROUND_FAST_T1);
            IntPtr ptr = Marshal.AllocHGlobal(size);
            try
            {
                Marshal.StructureToPtr(N2K_GPS_COURSE_SPEED_GROUND_FAST_T1, ptr, true);
                Marshal.Copy(ptr, buff, 0, size);
            }
            finally
            {
                Marshal.FreeHGlobal(ptr);
            }
            // PGN 129026 is sent as one 8-byte frame.
            flexCAN.WriteFrame(129026, 8, buff);
        }
        //---------------------------------------------------------------------------
        public void UpdateNmea2KGpdSend()
        {
            // Sends the record prepared by UpdateGpd as a fast-packet sequence of FramesCount
            // frames on PGN 129029. It reads only the FastPacket statics, so UpdateGpd must have
            // run since the record last changed.
            int v;

            // Byte 0 of every frame holds the sequence counter in bits 5 to 7 and the frame index
            // in bits 0 to 4. Example: Sequence 2 gives v = 64, so frames 0 to 7 begin with 0x40
            // to 0x47.
            v = FastPacket.Sequence << 5;
            for (int index = 0; index < FastPacket.FramesCount; index++)
            {
                FastPacket.Buff8[0] = (byte)(v + index);
                if (index == 0)
                {
                    // The first frame carries the total length in byte 1 and the first six data
                    // bytes in bytes 2 to 7.
                    FastPacket.Buff8[1] = 0x33;
                    Array.Copy(FastPacket.ListBytesGPD.ToArray(), 0, FastPacket.Buff8, 2, 6);
                }
                else
                {
                    if (index == FastPacket.FramesCount - 1)
                    {
                        if (FastPacket.Resto != 0)
                        {
                            // For a short last frame, bytes 1 to 7 are first set to 0xFF so that
                            // the slots past Resto become padding, and then Resto bytes are copied
                            // in. Example: index 7 gives offset 6 + 6 × 7 = 48, which copies bytes
                            // 48 to 50.
                            int index1 = 6 + (index - 1) * 7;
                            for (int index2 = 1; index2 < FastPacket.Buff8.Length; index2++)
                                FastPacket.Buff8[index2] = 0xFF;
                            Array.Copy(FastPacket.ListBytesGPD.ToArray(), index1, FastPacket.Buff8, 1, FastPacket.Resto);
                        }
                        else
                        {
                            // Without a remainder the last frame is full and is filled the same
                            // way as a middle frame.
                            int index1 = 6 + (index - 1) * 7;
                            Array.Copy(FastPacket.ListBytesGPD.ToArray(), index1, FastPacket.Buff8, 1, 7);
                        }
                    }
                    else
                    {
                        // A middle frame k takes seven bytes from offset 6 + (k - 1) × 7, so frame
                        // 1 reads bytes 6 to 12 and frame 2 reads bytes 13 to 19.
                        int index1 = 6 + (index - 1) * 7;
                        Array.Copy(FastPacket.ListBytesGPD.ToArray(), index1, FastPacket.Buff8, 1, 7);
                    }
                }
                flexCAN.WriteFrame(129029, 8, FastPacket.Buff8);
            }
            // The counter advances once per whole record, so every frame of one record shares the
            // same sequence value. The counter cycles through 0 to 7 to fit its three bits.
            FastPacket.Sequence++;
            if (FastPacket.Sequence > 7)
                FastPacket.Sequence = 0;
        }
        //---------------------------------------------------------------------------
        public class HSI
        {
            /// <summary>
            /// PGN and 8-byte length of the hardware and software info page. UpdateEvent raises
            /// EventHsiFF05 for frames on PGN 0xFF05.
            /// </summary>
            public static uint PGN_HARDWARE_SOFTWARE_INFO = 0xFF05;
            public static byte SIZE_HARDWARE_SOFTWARE_INFO = 8;
            public static byte HSI_ADDRESS_EEPROM = 0x00;
            /// <summary>
            /// The fields add up to 8 bytes, and with the UInt16 at offset 0 the default sequential
            /// layout adds no padding.
            /// </summary>
            internal struct HsiPayload
            {
                UInt16 FirmwareApplicationId;
                byte FirmwareApplicationVersion;
                byte FirmwareLibraryVersion;
                byte HardwareId;
                byte HardwareMajorVersion;
                byte HardwareMinorVersion;
                byte Rvd;
            }
        }
        //---------------------------------------------------------------------------
        public class PCFG
        {
            /// <summary>
            /// PGN 0xFF04 with 8 bytes. PcfgPayload's UInt32 and two UInt16 fields fill exactly
            /// those 8 bytes.
            /// </summary>
            public static uint PGN_PCFG = 0xFF04;
            public static byte SIZE_PCFG = 8;
            internal struct PcfgPayload
            {
                UInt32 Rvd1;
                UInt16 MaxTempFrequency;
                UInt16 MinBootloaderFrequency;
            }
        }
        //---------------------------------------------------------------------------
        public class CC
        {
            /// <summary>
            /// UpdateEvent routes frames on PGN 0xFFC0 to EventCcFFC0P00 through P05 by the low
            /// nibble of byte 0. The payload structs below each lay out the 8 data bytes in a
            /// different way.
            /// </summary>
            public static uint PGN_CONFIGURE_COMMAND = 0xFFC0;
            public static byte SIZE_CONFIGURE_COMMAND = 8;
            internal struct CcPayloadA
            {
                byte Page;
                byte Param1;
                UInt16 Param2;
                UInt16 Param3;
                byte Param4;
                byte Param5;
            }
            internal struct CcPayloadB
            {
                byte Page;
                byte Param1;
                byte Param2;
                byte Param3;
                byte Param4;
                byte Param5;
                byte Param6;
                byte Param7;
            }
            /// <summary>
            /// Under the default sequential layout, a UInt16 right after the one-byte Page is
            /// aligned to offset 2. Marshaling this struct therefore yields 10 bytes, not the 8 its
            /// fields add up to.
            /// </summary>
            internal struct CcPayloadC
            {
                byte Page;
                UInt16 Param1;
                UInt16 Param2;
                byte Param3;
                byte Param4;
                byte Param5;
            }
            internal struct CcPayloadD
            {
                byte Page;
                byte Param1;
                byte Param2;
                byte Param3;
                byte Param4;
                byte Param5;
                byte Param6;
                byte Param7;
            }
            /// <summary>
            /// The same alignment effect applies: the UInt16 fields sit at 2, 4 and 8, so the
            /// struct marshals to 10 bytes.
            /// </summary>
            internal struct CcPayloadE
            {
                byte Page;
                UInt16 Param1;
                UInt16 Param2;
                byte Param3;
                UInt16 Param4;
            }
            internal struct CcPayloadF
            {
                byte Page;
                byte Param1;
                byte Param2;
                byte Param3;
                byte Param4;
                byte Param5;
                byte Param6;
            }
            internal struct CcPayloadG
            {
                byte Page;
                byte Param1;
                byte Param2;
                UInt16 Param3;
                byte Param4;
                byte Param5;
                byte Param6;
            }
            internal struct CcPayloadH
            {
                byte Page;
                byte Param1;
                byte Param2;
                byte Param3;
                byte Param4;
                byte Param5;
                byte Param6;
                byte Param7;
            }
            internal struct CcPayloadI
            {
                byte Page;
                byte Param1;
                byte Param2;
                byte Param3;
                byte Param4;
                byte Param5;
                byte Param6;
                byte Param7;
            }
            internal struct CcPayloadJ
            {
                byte Page;
                byte Param1;
                byte Param2;
                byte Param3;
                byte Param4;
                byte Param5;
                byte Param6;
                byte Param7;
            }
            internal struct CcPayloadK
            {
                byte Page;
                byte Param1;
                byte Param2;
                byte Param3;
                byte Param4;
                byte Param5;
                byte Param6;
                byte Param7;
            }
            internal struct CcPayloadL
            {
                byte Page;
                byte Param1;
                byte Param2;
                byte Param3;
                byte Param4;
                byte Param5;
                byte Param6;
                byte Param7;
            }
            internal struct CcPayloadM
            {
                byte Page;
                byte Param1;
                byte Param2;
                byte Param3;
                byte Param4;
                byte Param5;
                byte Param6;
                byte Param7;
            }
            internal struct CcPayloadN
            {
                byte Page;
                UInt16 Param1;
                UInt16 Param2;
                byte Param3;
                UInt16 Param4;
            }
            internal struct CcPayloadO
            {
                byte Page;
                UInt16 Param1;
                UInt16 Param2;
                byte Param3;
                UInt16 Param4;
            }
            internal struct CcPayloadP
            {
                byte Page;
                byte Param1;
                UInt16 Param2;
                UInt16 Param3;
                UInt16 Param4;
            }
            /// <summary>
            /// The int is aligned to offset 4 and the struct is rounded up to a multiple of 4, so
            /// it marshals to 12 bytes from 7 bytes of fields.
            /// </summary>
            internal struct CcPayloadQ
            {
                byte Page;
                int Param1;
                byte Param2;
                byte Param3;
            }
            /// <summary>
            /// The UInt16 fields sit at offsets 2, 4 and 6 and Param4 sits at 8, so the struct
            /// marshals to 10 bytes.
            /// </summary>
            internal struct CcPayloadR
            {
                byte Page;
                UInt16 Param1;
                UInt16 Param2;
                UInt16 Param3;
                byte Param4;
            }
            internal struct CcPayloadS
            {
                byte Page;
                byte Param1;
                byte Param2;
                byte Param3;
                byte Param4;
                byte Param5;
                byte Param6;
                byte Param7;
            }
            internal struct CcPayloadT
            {
                byte Page;
                byte Param1;
                byte Param2;
                byte Param3;
                byte Param4;
                byte Param5;
                byte Param6;
                byte Param7;
            }
            /// <summary>
            /// Param1 is aligned to offset 2 and the five bytes follow it from 4 to 8, so the
            /// struct marshals to 10 bytes.
            /// </summary>
            internal struct CcPayloadU
            {
                byte Page;
                UInt16 Param1;
                byte Param2;
                byte Param3;
                byte Param4;
                byte Param5;
                byte Param6;
            }
            /// <summary>
            /// The UInt32 is aligned to offset 8, so the struct marshals to 12 bytes from 8 bytes
            /// of fields.
            /// </summary>
            internal struct CcPayloadV
            {
                byte Page;
                UInt16 Param1;
                byte Param2;
                UInt32 Param3;
            }
            /// <summary>
            /// Values 0 to 3 follow declaration order, and the byte backing lets each value fit one
            /// payload byte.
            /// </summary>
            public enum CC_VEHICLE_STEER_TYPES : byte
            {
                CC_FRONT_STEER_VEHICLE = 0,
                CC_REAR_STEER_VEHICLE,
                CC_ARTICULATED_STEER_VEHICLE,
                CC_TRACKED_STEER_VEHICLE,
            }
            /// <summary>
            /// The fields total 8 bytes, but under the default layout each UInt16 is aligned to an
            /// even offset (Page at 0, then 2, 4, 6 and 8). Marshal.SizeOf therefore reports 10,
            /// and marshaling this struct into an 8-byte frame the way
            /// SendGpsCourseSpeedGroudFast_GCSGF does would throw.
            /// </summary>
            public struct CONFIGURE_COMMAND_NONSPEC_P0_T
            {
                public byte Page_Rvd1;
                public UInt16 WheelPerimeter;
                public UInt16 LaborWidth;
                public byte LaborWidthPercent;
                public UInt16 PulsesPerWheel;
            }
            /// <summary>
            /// Two bytes followed by three UInt16 fields at offsets 2, 4 and 6 give exactly 8
            /// marshaled bytes with no padding.
            /// </summary>
            public struct CONFIGURE_COMMAND_NONSPEC_P2_T
            {
                public byte Page_Rvd1;
                public byte PositionCorrection_EntryPoint_DiffSource;
                public UInt16 AntennaToPivot;
                public UInt16 PivotToImplement;
                public UInt16 DistanceBetweenAxes;
            }
            /// <summary>
            /// The UInt16 fields sit at 2, 4 and 6 and Rvd sits at 8, so marshaling gives 10 bytes.
            /// </summary>
            public struct CONFIGURE_COMMAND_NONSPEC_P3_T
            {
                public byte Page_Rvd1;
                public UInt16 AntennaToAxes;
                public UInt16 AntennaHeight;
                public UInt16 AntennaOffsetFromCenter;
                public byte Rvd;
            }
        }
        //---------------------------------------------------------------------------
        public class SD
        {
            /// <summary>
            /// A 202-byte length does not fit one 8-byte frame. TpSend is the method here that
            /// splits a buffer into numbered 7-byte packets.
            /// </summary>
            public static uint PGN_STEP_DATA_COMMAND = 0xFF06;
            public static byte SIZE_STEP_DATA_COMMAND = 202;
            public static byte MAX_STEP = 100;// DO NOT CHANGE THIS VALUE
            public enum STEP_DATA_E : byte
            {
                STPDATA_NO_ID = 0,
                STPDATA_DMC_RESPONSE = 1
            }
        }
        //---------------------------------------------------------------------------
        public class AS
        {
            /// <summary>
            /// Two bytes followed by three UInt16 fields at offsets 2, 4 and 6: 8 marshaled bytes.
            /// </summary>
            internal struct AsPayload
            {
                byte Page;
                byte Param1;
                UInt16 Param2;
                UInt16 Param3;
                UInt16 Param4;
            }
        }
        //---------------------------------------------------------------------------
        public class ABGC
        {
            public const UInt32 PGN_ABGC_DATA = 0xFFF4;
            public const UInt32 SIZE_ABGC_DATA = 69;//Packet sizes in bytes
            internal sealed class AbgcHeadlandPattern
            {
                private AbgcPoint Point0;
                private AbgcPoint Point1;
                private AbgcPoint Point2;
                private AbgcPoint[] Points = new AbgcPoint[5];
            }
            internal sealed class AbgcCirclePattern
            {
                private UInt16 Header;
                private UInt32 Param1;
                private UInt32 Param2;
                private UInt32 Param3;
                private byte Count;
                private AbgcFlags Flags;
                private UInt16[] Words = new UInt16[24];
            }
            internal sealed class AbgcLinePattern
            {
                private AbgcPoint Point0;
                private AbgcPoint Point1;
                private AbgcPoint Point2;
                private AbgcPoint Point3;
                private AbgcPoint Point4;
                private AbgcPoint Point5;
                private AbgcPoint[] Points = new AbgcPoint[2];
            }
            internal sealed class AbgcBezierPattern
            {
                private AbgcPoint Point0;
                private AbgcPoint Point1;
                private AbgcPoint Point2;
                private AbgcPoint[] Points = new AbgcPoint[5];
            }
            internal sealed class AbgcHeaderData
            {
                private UInt16 Header;
                private UInt32 Param1;
                private UInt32 Param2;
                private UInt32 Param3;
                private UInt16 Param4;
                private UInt32 Param5;
                private UInt32 Param6;
                private UInt32 Param7;
                private UInt16 Param8;
                private UInt16[] Words = new UInt16[17];
            }
            internal struct AbgcDataRecord
            {
                ABGC_DATA_TYPES_E DataType;
                UInt16 ProjectLatitude_x10pow7_deg;
                UInt16 ProjectLongitude_x10pow7_deg;
            }
            internal struct AbgcPointSet
            {
                AbgcPoint Point0;
                AbgcPoint Point1;
                AbgcPoint Point2;
                AbgcPoint Point3;
                AbgcPoint Point4;
                AbgcPoint Point5;
                AbgcPoint Point6;
                AbgcPoint Point7;
            }
            /// <summary>
            /// Two UInt32 coordinates, 8 bytes in all, which the pattern classes and AbgcPointSet
            /// are built from.
            /// </summary>
            internal struct AbgcPoint
            {
                UInt32 Latitude;
                UInt32 Longitude;
            }
            internal struct AbgcFlags
            {
                byte Value;
            }
            public enum ABGC_DATA_TYPES_E : byte
            {

                ABGC_HEADER_DT = 0,
                ABGC_LINE_DT = 0x1,
                ABGC_BEZIER_2ND_DT = 0x2,
                ABGC_BEZIER_3RD_DT = 0x3,
                ABGC_CIRCLE_DT = 0x4,
                ABGC_HEADLAND_CONFIG = 0x5, //Param1: Headland minimum radius (0.01m) Param0: Headland turn Direction (0 Right, 1 Left) Param2: Stackable?
                ABGC_LAST_DT = 0x6,
            }
        }
        //---------------------------------------------------------------------------
        public static class AGC
        {
            /// <summary>
            /// PGN 0xFFF8 carries the autoguide pages, and UpdateEvent picks the event by byte 0.
            /// The event names give that byte in decimal: 0x1E is 30, 0x1F 31, 0x20 32, 0x21 33,
            /// 0x22 34, 0x23 35, 0x29 41, 0x2D 45, 0x2E 46, 0x37 55, 0x38 56 and 0x40 64.
            /// </summary>
            public static UInt32 PGN_AUTOGUIDE_COMMAND = 0xFFF8;
            public static byte SIZE_AUTOGUIDE_COMMAND = 8;
            public static List<string> ListMESSAGES_E = new List<string>();
            public static List<string> ListSTEERING_MESSAGE_E = new List<string>();
            /// <summary>
            /// Builds the page-30 frame layout that UpdateEvent decodes for EventAgcFFF8P30: 0x1E,
            /// then the command, message and short parameter bytes, then LongParam in bytes 4-7 in
            /// host order. Example: Command 2, Message 0, ShortParam 0 and LongParam 1 give 1E 02
            /// 00 00 01 00 00 00 on a little-endian host.
            /// </summary>
            public static byte[] GetBytesP30(byte Command, byte Message, byte ShortParam, UInt32 LongParam)
            {
                byte[] buff = new byte[8];
                buff[0] = 0x1E;
                buff[1] = Command;
                buff[2] = Message;
                buff[3] = ShortParam;
                Array.Copy(BitConverter.GetBytes(LongParam), 0, buff, 4, 4);
                return buff;
            }
            internal struct AgcPageAlpha
            {
                byte Page;
                byte Param1;
                UInt16 Param2;
                UInt16 Param3;
                UInt16 Param4;
            }
            internal struct AgcPageBravo
            {
                byte Page;
                byte Param1;
                UInt16 Param2;
                UInt16 Param3;
                UInt16 Param4;
            }
            /// <summary>
            /// Param2 lands at offset 2 and Param3 at 4, so the struct marshals to exactly 8 bytes.
            /// </summary>
            internal struct AgcPageCharlie
            {
                byte Page;
                byte Param1;
                UInt16 Param2;
                UInt32 Param3;
            }
            internal struct AgcPageDelta
            {
                byte Page;
                byte Param1;
                UInt16 Param2;
                UInt16 Param3;
                UInt16 Param4;
            }
            /// <summary>
            /// The UInt32 after two bytes is aligned to offset 4 and the UInt16 lands at 8, so the
            /// struct marshals to 12 bytes.
            /// </summary>
            internal struct AgcPageEcho
            {
                byte Page;
                byte Param1;
                UInt32 Param2;
                UInt16 Param3;
            }
            internal struct AgcPageFoxtrot
            {
                byte Page;
                byte Param1;
                UInt16 Param2;
                UInt16 Param3;
                UInt16 Param4;
            }
            /// <summary>
            /// Five single bytes and a UInt16 at offset 6: 8 marshaled bytes.
            /// </summary>
            internal struct AgcPageGolf
            {
                byte Page;
                byte Param1;
                byte Param2;
                byte Param3;
                byte Param4;
                byte Param5;
                UInt16 Param6;
            }
            internal struct AgcPageHotel
            {
                byte Page;
                byte Param1;
                UInt16 Param2;
                byte Param3;
                byte Param4;
                UInt16 Param5;
            }
            public enum MOTOR_LOCKS_STATES : byte
            {
                MOTOR_LOCK_FREE,
                MOTOR_LOCK_CLOCKWISE,
                MOTOR_LOCK_COUNTERCLOCKWISE
            }
            public enum AUTOGUIDE_HEADING_COMPENSATION_MODES : byte
            {
                AUTOGUIDE_HC_OFF = 0,
                AUTOGUIDE_HC_ROLL,
                AUTOGUIDE_HC_YAW,
                AUTOGUIDE_HC_ROLL_AND_YAW,
            }
            public enum AUTOGUIDE_MOUNTING_POSITIONS : byte
            {
                AUTOGUIDE_MOUNTING_HORIZONTAL_FORWARD = 0,
                AUTOGUIDE_MOUNTING_HORIZONTAL_BACKWARD,
                AUTOGUIDE_MOUNTING_VERTICAL_UP,
                AUTOGUIDE_MOUNTING_VERTICAL_DOWN,
                AUTOGUIDE_MOUNTING_CUSTOM,
                /// <summary>
                /// Values run 0 to 5 in order, so AUTOGUIDE_MOUNTING_LAST equals the number of
                /// members declared before it.
                /// </summary>
                AUTOGUIDE_MOUNTING_LAST,
            }
            public enum AUTOGUIDE_PARAMETERS : byte
            {
                AUTOGUIDE_PARAMETER_MX = 0,
                AUTOGUIDE_PARAMETER_HX,
                AUTOGUIDE_PARAMETER_MY,
                AUTOGUIDE_PARAMETER_HY,
                AUTOGUIDE_PARAMETER_MZ,
                AUTOGUIDE_PARAMETER_HZ,
                AUTOGUIDE_PARAMETER_GX2,
                AUTOGUIDE_PARAMETER_GX1,
                AUTOGUIDE_PARAMETER_GX0,
                AUTOGUIDE_PARAMETER_GY2,
                AUTOGUIDE_PARAMETER_GY1,
                AUTOGUIDE_PARAMETER_GY0,
                AUTOGUIDE_PARAMETER_GZ2,
                AUTOGUIDE_PARAMETER_GZ1,
                AUTOGUIDE_PARAMETER_GZ0,
                AUTOGUIDE_PARAMETER_MHB_CC,
                AUTOGUIDE_PARAMETER_HHB_CC,
                AUTOGUIDE_PARAMETER_MHB_CCW,
                AUTOGUIDE_PARAMETER_HHB_CCW,
                /// <summary>
                /// The implicit values run 0 to 18 in order, so AUTOGUIDE_PARAMETER_LAST_ is 19,
                /// the number of members declared before it.
                /// </summary>
                AUTOGUIDE_PARAMETER_LAST_,
            }
            public enum AUTOGUIDE_MOTOR_DISENGAGE_SENSITIVITYS : byte
            {
                AUTOGUIDE_MOTOR_DISENGAGE_LOW_SENSITIVITY = 0,
                AUTOGUIDE_MOTOR_DISENGAGE_MEDIUM_SENSITIVITY,
                AUTOGUIDE_MOTOR_DISENGAGE_HIGH_SENSITIVITY,
                AUTOGUIDE_MOTOR_DISENGAGE_SENSITIVITY_DISABLED,
            }
            public enum AUTOGUIDE_TERRAIN_COMPENSATIONS : byte
            {
                AUTOGUIDE_TC_OFF = 0,
                AUTOGUIDE_TC_T1,
                // DO NOT CHANGE OR DELETE THESE TYPE.
                //These values used to compare valid options
                AUTOGUIDE_TC_T2,
                AUTOGUIDE_TC_T3,
            }
            public enum AGC_COMMAND_E : byte
            {
                // DO NOT DELETE OR CHANGE THESE VALUES.
                // They are used to create the page declaration
                AGC_COMMAND_POINTA = 0,
                AGC_COMMAND_POINTB,
                AGC_COMMAND_DRIFTAJUST,
                AGC_COMMAND_DMC_START_CALIB,
                AGC_COMMAND_ROLL_POINT1_CALIB,
                AGC_COMMAND_ROLL_POINT2_CALIB,
                AGC_COMMAND_CANCEL_CALIBRATIONS,
                AGC_COMMAND_FREE_PLAY_START_CALIB,
                AGC_COMMAND_FREE_PLAY_INCREASE_ANGLE,
                AGC_COMMAND_FREE_PLAY_DECREASE_ANGLE,
                AGC_COMMAND_FREE_PLAY_END_CALIBRATION,
                AGC_COMMAND_FACTORY_IMU_START_CALIBRATION,
                AGC_COMMAND_FACTORY_IMU_END_CALIBRATION,
                AGC_COMMAND_IMU_SELF_TEST,
                AGC_COMMAND_LOCK_MOTOR_CONTROL,
                AGC_COMMAND_START_HYDRAULIC_ACTUATOR_CALIB,
                AGC_COMMAND_START_WHEEL_SENSOR_CALIB,
                AGC_COMMAND_DEMO_MODE_STEER,
                AGC_COMMAND_NORMAL_MODE_STEER,
                AGC_COMMAND_ENGAGE_EVENT_STEER,
                AGC_COMMAND_DISENGAGE_EVENT_STEER,
                AGC_COMMAND_START_DIRECT_DRIVE_CALIB,
                AGC_COMMAND_CANCEL_POINTAB,
                AGC_COMMAND_MANUAL_HYD_ACT_CALIB_START,
                AGC_COMMAND_MANUAL_HYD_ACT_CALIB_DUTY,
                AGC_COMMAND_MANUAL_HYD_ACT_CALIB_END,
                AGC_COMMAND_DRIFT_MODIFY,
                AGC_COMMAND_CALIB_TURNRADIUS_START_RIGHT,
                AGC_COMMAND_CALIB_TURNRADIUS_START_LEFT,
                AGC_COMMAND_HEADLANDTURN_ENABLE,
                AGC_COMMAND_HEADLANDTURN_CANCEL,

                /// <summary>
                /// Implicit values continue across the blank line:
                /// AGC_COMMAND_START_WHEEL_ESTIMATOR_CALIB is 31 and AGC_COMMAND_SYSTEM_CMD is 38.
                /// Inserting or moving any member above therefore shifts every later code sent on
                /// the wire.
                /// </summary>
                AGC_COMMAND_START_WHEEL_ESTIMATOR_CALIB,
                AGC_COMMAND_AB_PATTERN_PAUSE,
                AGC_COMMAND_AB_PATTERN_START,
                AGC_COMMAND_OVERRIDE_CALIB,
                AGC_COMMAND_STEERING_CMD,
                AGC_COMMAND_SPEED_CMD,
                AGC_COMMAND_MOUNTING_CALIB_CMD,
                AGC_COMMAND_SYSTEM_CMD,

                /// <summary>
                /// The explicit values jump to 0xEE and above, so 39 through 0xED have no member.
                /// </summary>
                AGC_COMMAND_SET_HIGH_SIDE = 0xEE,
                AGC_COMMAND_SET_5VSENS = 0xEF,
                AGC_COMMAND_USERCOMMAND = 0xF0,
            };
            public enum AGC_COMMAND_MOUNTING_CALIB_E : byte
            {
                AGC_COMMAND_MOUNTING_CALIB_NO_COMMAND = 0,
                AGC_COMMAND_MOUNTING_CALIB_CANCEL = 1,
                AGC_COMMAND_MOUNTING_CALIB_FIRST_POINT = 2,
                AGC_COMMAND_MOUNTING_CALIB_SECOND_POINT = 3,
                AGC_COMMAND_MOUNTING_CALIB_FORWARD = 4,
            }
            public enum AGC_COMMAND_OVERRIDE_CALIB_E : byte
            {
                AGC_COMMAND_OVERRIDE_CALIB_NO_CMD = 0,
                AGC_COMMAND_OVERRIDE_CALIB_START_CALIBRATION = 1,
                AGC_COMMAND_OVERRIDE_CALIB_CANCEL_CALIBRATION = 2,
                AGC_COMMAND_OVERRIDE_CALIB_WAIT_FOR_MOVEMENT = 3,
                AGC_COMMAND_OVERRIDE_CALIB_WAIT_FOR_REST = 4,
            }
            public enum AGC_COMMAND_SPEED_E : byte
            {
                AGC_COMMAND_SPEED_NO_CMD = 0,
                AGC_COMMAND_SPEED_SWITCH_ENGAGE_DISENGAGE = 1,
                AGC_COMMAND_SPEED_ENGAGE = 2,
                AGC_COMMAND_SPEED_DISENGAGE = 3,
                AGC_COMMAND_SPEED_STOP_EXTERNAL_REF = 50,
                AGC_COMMAND_SPEED_START_EXTERNAL_REF_SPEED = 51,
                AGC_COMMAND_SPEED_EXTERNAL_REF_SPEED_VALUE = 52,
                AGC_COMMAND_SPEED_START_EXTERNAL_REF_ACCELERATION = 53,
                AGC_COMMAND_SPEED_EXTERNAL_REF_ACCELERATION_VALUE = 54,
            }
            public enum AGC_COMMAND_STEERING_E : byte
            {
                AGC_COMMAND_STEERING_NO_CMD = 0,
                AGC_COMMAND_STEERING_SWITCH_ENGAGE_DISENGAGE = 1,
                AGC_COMMAND_STEERING_ENGAGE = 2,
                AGC_COMMAND_STEERING_DISENGAGE = 3,
                AGC_COMMAND_STEERING_STOP_EXTERNAL_REF = 50,
                AGC_COMMAND_STEERING_START_EXTERNAL_REF_CURVATURE = 51,
                AGC_COMMAND_STEERING_EXTERNAL_REF_CURVATURE_VALUE = 52,
                AGC_COMMAND_STEERING_START_EXTERNAL_REF_WHEEL_ANGLE = 53,
                AGC_COMMAND_STEERING_EXTERNAL_REF_WHEEL_ANGLE_VALUE = 54,
                AGC_COMMAND_STEERING_START_EXTERNAL_REF_YAW_RATE = 55,
                AGC_COMMAND_STEERING_EXTERNAL_REF_YAW_RATE_VALUE = 56,
            }
            public enum AGC_COMMAND_SYSTEM_E : byte
            {
                AGC_COMMAND_SYSTEM_NO_COMMAND = 0,
                AGC_COMMAND_SYSTEM_RESET_FILTERS = 1,
                AGC_COMMAND_SYSTEM_RESET_GUIDANCE_INT = 2,
            }
            public enum AGC_HBRIDGE_E : byte
            {
                AGC_HBRIDGE_PIN_A = 1,
                AGC_HBRIDGE_PIN_B = 2,
            }
            public enum AGC_HIGH_SIDE_WORKING_MODE : byte
            {
                AGC_HIGH_SIDE_MODE_OFF = 0,
                AGC_HIGH_SIDE_MODE_ON = 1,
            }
            public enum AGC_H_BRIDGE_WORKING_MODE : byte
            {
                AGC_H_BRIDGE_MODE_OFF = 0,
                AGC_H_BRIDGE_MODE_LOW = 1,
                AGC_H_BRIDGE_MODE_HIGH = 2,
                AGC_H_BRIDGE_MODE_PWM = 3,
            }
            public enum AGC_IMU_SELF_TEST_MODE : byte
            {
                AGC_IMU_SELF_TEST_OFF = 0,
                AGC_IMU_SELF_TEST_ONE = 1,
                AGC_IMU_SELF_TEST_TWO = 2,
            }
            /// <summary>
            /// Value 16 has no member, and 90 is declared out of numeric order. UpdateEvent casts
            /// data byte 2 directly to this type, so an unnamed code still arrives as an
            /// AGC_MESSAGES_E that holds the raw number.
            /// </summary>
            public enum AGC_MESSAGES_E : byte
            {
                AGC_MESSAGE_DMC_STARTED_CALIB = 0,
                AGC_MESSAGE_DMC_SUCCESSFUL_CALIB = 1,
                AGC_MESSAGE_DMC_INTERRUPTED_BY_USER_CALIB = 2,
                AGC_MESSAGE_DMC_CANT_START_CALIB_MACHINE_MOVING = 3,
                AGC_MESSAGE_DMC_CANT_START_CALIB_BATTERY_VOLTAGE = 4,
                AGC_MESSAGE_DMC_ERROR_CALIB_NO_MOTOR_FEEDBACK = 5,
                AGC_MESSAGE_DMC_ERROR_CALIB_MOTOR_RPM_TOO_HIGH = 6,
                AGC_MESSAGE_DMC_ERROR_CALIB_MOTOR_RPM_TOO_LOW = 7,
                AGC_MESSAGE_DMC_ERROR_CALIB_MOTOR_CURRENT_TOO_HIGH = 8,
                AGC_MESSAGE_DMC_ERROR_CALIB_BAD_IDENTIFICATION = 9,
                AGC_MESSAGE_DMC_ERROR_CALIB_UNKNOWN = 10,
                AGC_MESSAGE_ROLL_STARTED_POINT1_CALIB = 11,
                AGC_MESSAGE_ROLL_STARTED_POINT2_CALIB = 12,
                AGC_MESSAGE_ROLL_SUCCESSFUL_POINT1_CALIB = 13,
                AGC_MESSAGE_ROLL_SUCCESSFUL_POINT2_CALIB = 14,
                AGC_MESSAGE_ROLL_ERROR_CANT_START_MACHINE_MOVING_CALIB = 15,
                AGC_MESSAGE_ROLL_ERROR_NOT_STEADY_CALIB = 17,
                AGC_MESSAGE_ROLL_ERROR_BIAS_ANGLE_OUT_OF_RANGE_CALIB = 18,
                AGC_MESSAGE_ROLL_INTERRUPTED_BY_USER_CALIB = 19,
                AGC_MESSAGE_POINTA_OK = 20,
                AGC_MESSAGE_POINTB_OK = 21,
                AGC_MESSAGE_POINTB_ERROR_DISTANCE_TOO_SHORT = 22,
                AGC_MESSAGE_DRIFT_ADJUSTED = 23,
                AGC_MESSAGE_DRIFT_ERROR_NO_POINTS_DEFINED = 24,
                AGC_MESSAGE_FREE_PLAY_STARTED_CALIB = 25,
                AGC_MESSAGE_FREE_PLAY_SUCESSFUL_CALIB = 26,
                AGC_MESSAGE_FREE_PLAY_ERROR_ANGLE_REACH_HIGHER_LIMIT = 27,
                AGC_MESSAGE_FREE_PLAY_ERROR_ANGLE_REACH_LOWER_LIMIT = 28,
                AGC_MESSAGE_FREE_PLAY_INTERRUPTED_BY_USER_CALIB = 29,
                AGC_MESSAGE_DMC_ERROR_CALIB_ENCODER = 30,
                AGC_MESSAGE_DMC_ERROR_CALIB_MOTOR_ORIENTATION = 31,
                AGC_MESSAGE_DMC_ERROR_CALIB_NO_MOTOR_CURRENT = 32,
                AGC_MESSAGE_ACT_HYDRA_CALIB_STARTED = 33,
                AGC_MESSAGE_ACT_HYDRA_CALIB_SUCCESFULL = 34,
                AGC_MESSAGE_ACT_HYDRA_INTERRUPTED_BY_USER_CALIB = 35,
                AGC_MESSAGE_ACT_HYDRA_CANT_START_CALIB_MACHINE_MOVING = 36,
                AGC_MESSAGE_ACT_HYDRA_ERROR_CALIB_NO_MIN_PWM = 37,
                AGC_MESSAGE_ACT_HYDRA_ERROR_CALIB_ACTUATOR_MOTION_TIMEOUT = 38,
                AGC_MESSAGE_ACT_HYDRA_ERROR_CALIB_BAD_CONFIGURATION = 90,
                AGC_MESSAGE_PWM_WARNING_SYSTEM_SLOW = 39,
                AGC_MESSAGE_WHEEL_SENSOR_TABLE_ERROR = 40,
                AGC_MESSAGE_SENSOR_ERROR_CALIB_VOLTAGE_EXCURSION = 41,
                AGC_MESSAGE_WHEEL_CALIB_SUCCESSFUL = 42,
                AGC_MESSAGE_WHEEL_CALIB_STARTED = 43,
                AGC_MESSAGE_WHEEL_SENSOR_CALIB_ERROR_LOW_SPEED = 88,
                AGC_MESSAGE_WHEEL_SENSOR_CALIB_ERROR_BAD_CONFIG = 89,
                AGC_MESSAGE_WHEEL_INTERRUPTED_BY_USER_CALIB = 44,
                AGC_MESSAGE_WHEEL_SENSOR_CALIB_INTERRUPTED_LOW_SPEED = 87,
                AGC_MESSAGE_WHEEL_HYDRA_TIMEOUT_WARNING_CALIB = 45,
                AGC_MESSAGE_WHEEL_HYDRA_FAIL_CALIB = 46,
                AGC_MESSAGE_DIRECT_DRIVE_CALIB_STARTED = 47,
                AGC_MESSAGE_DIRECT_DRIVE_CALIB_SUCCESSFUL = 48,
                AGC_MESSAGE_DIRECT_DRIVE_CALIB_INTERRUPTED_BY_USER = 49,
                AGC_MESSAGE_DIRECT_DRIVE_CALIB_CANT_START_MACHINE_MOVING = 50,
                AGC_MESSAGE_DIRECT_DRIVE_CALIB_TIMEOUT = 51,
                AGC_MESSAGE_DIRECT_DRIVE_CALIB_CANNOT_START_MOTOR = 52,
                AGC_MESSAGE_DIRECT_DRIVE_CALIB_ERROR = 53,
                AGC_MESSAGE_DIRECT_DRIVE_CALIB_FAIL = 54,
                AGC_MESSAGE_DIRECT_DRIVE_CALIB_NO_MOTOR_DETECTED = 55,
                AGC_MESSAGE_POINTAB_CANCELLED = 56,
                AGC_MESSAGE_MANUAL_HYD_ACT_CALIB_SUCCESSFUL = 57,
                AGC_MESSAGE_MANUAL_HYD_ACT_CALIB_STARTED = 58,
                AGC_MESSAGE_MANUAL_HYD_ACT_CALIB_CANNOT_START = 59,
                AGC_MESSAGE_MANUAL_HYD_ACT_CALIB_INTERRUPTED_BY_USER = 60,
                AGC_MESSAGE_MANUAL_HYD_ACT_CALIB_FAIL = 61,
                AGC_MESSAGE_MANUAL_HYD_ACT_CALIB_TIMEOUT = 62,
                AGC_MESSAGE_POINTAB_ERROR_NO_GPS = 63,
                AGC_MESSAGE_POINT_A_ERROR_IMUS = 64,
                AGC_MESSAGE_PATTERNAB_RECEIVED_OK = 65,
                AGC_MESSAGE_DRIFT_ERROR_NO_GPS = 66,
                AGC_MESSAGE_CALIB_TURNRADIUS_INTERRUPTED_BY_USER = 67,
                AGC_MESSAGE_CALIB_TURNRADIUS_STARTED_RIGHT = 68,
                AGC_MESSAGE_CALIB_TURNRADIUS_STARTED_LEFT = 69,
                AGC_MESSAGE_CALIB_TURNRADIUS_SUCCESS_RIGHT = 70,
                AGC_MESSAGE_CALIB_TURNRADIUS_SUCCESS_LEFT = 71,
                AGC_MESSAGE_CALIB_TURNRADIUS_ERROR_WRONG_DIRECTION = 72,
                AGC_MESSAGE_CALIB_TURNRADIUS_ERROR_SPEED_TOO_LOW = 73,
                AGC_MESSAGE_CALIB_TURNRADIUS_ERROR_RADIUS_TOO_SMALL = 74,
                AGC_MESSAGE_CALIB_TURNRADIUS_ERROR_CANNOT_FIT = 75,
                AGC_MESSAGE_CALIB_TURNRADIUS_ERROR_UNKNOWN = 76,
                AGC_MESSAGE_DRIFT_ERROR = 77,
                /// <summary>
                /// Only this code makes UpdateEvent read byte 3 as an
                /// AGC_MESSAGE_STEERING_MESSAGE_E and apply the steering filter instead of the
                /// message filter.
                /// </summary>
                AGC_MESSAGE_STEERING_MESSAGE = 78,
                AGC_MESSAGE_WHEEL_ESTIMATOR_CALIB = 79,
                AGC_MESSAGE_WHEEL_ESTIMATOR = 80,
                AGC_MESSAGE_AB_PATTERN_READY = 81,
                AGC_MESSAGE_AB_PATTERN_PAUSED = 82,
                AGC_MESSAGE_AB_PATTERN_STARTED = 83,
                AGC_MESSAGE_AB_PATTERN_CLOSED = 84,
                AGC_MESSAGE_AB_PATTERN_AUTOCLOSED = 85,
                AGC_MESSAGE_AB_ERROR_TOO_MANY_BEZIERS = 86,
                AGC_MESSAGE_CALIB_ERROR_LICENSE_INVALID = 91,
                AGC_MESSAGE_AB_ERROR_AREA_TOO_SMALL = 92,
                AGC_MESSAGE_OVERRIDE_CALIB = 93,
                AGC_MESSAGE_SPEED_MESSAGE = 94,
                AGC_MESSAGE_MOUNTING_CALIB = 95,
                AGC_MESSAGE_SYSTEM = 96,
                AGC_MESSAGE_USERMESSAGE = 240,
            }
            /// <summary>
            /// Each member is a single bit, so several errors combine with bitwise OR; for example,
            /// 0x003 is ACCX and ACCY together. Without a Flags attribute, ToString on such a
            /// combination prints the number instead of member names.
            /// </summary>
            public enum AGC_MESSAGE_IMU_ERROR_E : uint
            {
                AGC_MESSAGE_IMU_ERROR_ACCX_VOLTAGE_ERROR = 0x001,
                AGC_MESSAGE_IMU_ERROR_ACCY_VOLTAGE_ERROR = 0x002,
                AGC_MESSAGE_IMU_ERROR_ACCZ_VOLTAGE_ERROR = 0x004,
                AGC_MESSAGE_IMU_ERROR_GYROP_VOLTAGE_ERROR = 0x008,
                AGC_MESSAGE_IMU_ERROR_GYROQ_VOLTAGE_ERROR = 0x010,
                AGC_MESSAGE_IMU_ERROR_GYROR_VOLTAGE_ERROR = 0x020,
                AGC_MESSAGE_IMU_ERROR_GYROP_TEMP_VOLTAGE_ERROR = 0x040,
                AGC_MESSAGE_IMU_ERROR_GYROQ_TEMP_VOLTAGE_ERROR = 0x080,
                AGC_MESSAGE_IMU_ERROR_GYROR_TEMP_VOLTAGE_ERROR = 0x100,
                AGC_MESSAGE_IMU_ERROR_G_ERROR = 0x200,
                AGC_MESSAGE_IMU_ERROR_REFERENCE_VOLTAGE_ERROR = 0x400,
                AGC_MESSAGE_IMU_ERROR_CALIB_ERROR = 0x800,
            }
            public enum AGC_MESSAGE_MOUNTING_CALIB_E : byte
            {
                AGC_MESSAGE_MOUNTING_CALIB_NO_MESSAGE = 0,
                AGC_MESSAGE_MOUNTING_CALIB_CANCELLED = 1,
                AGC_MESSAGE_MOUNTING_CALIB_STARTED_POINT_1 = 2,
                AGC_MESSAGE_MOUNTING_CALIB_SUCCESSFUL_POINT_1 = 3,
                AGC_MESSAGE_MOUNTING_CALIB_STARTED_POINT_2 = 4,
                AGC_MESSAGE_MOUNTING_CALIB_SUCCESSFUL_POINT_2 = 5,
                AGC_MESSAGE_MOUNTING_CALIB_STARTED_FORWARD = 6,
                AGC_MESSAGE_MOUNTING_CALIB_SUCCESSFUL_FORWARD_STILL = 7,
                AGC_MESSAGE_MOUNTING_CALIB_SUCCESSFUL_FORWARD = 8,
                AGC_MESSAGE_MOUNTING_CALIB_ERROR_CANT_START_MACHINE_MOVING = 9,
                AGC_MESSAGE_MOUNTING_CALIB_ERROR_CANT_START_HEADING_NOT_READY = 10,
                AGC_MESSAGE_MOUNTING_CALIB_ERROR_NOT_STEADY = 11,
                AGC_MESSAGE_MOUNTING_CALIB_ERROR_DIRECTION_NOT_INVERTED = 12,
                AGC_MESSAGE_MOUNTING_CALIB_WARNING_FORWARD_DIRECTION_TIMEOUT = 13,
                AGC_MESSAGE_MOUNTING_CALIB_WARNING_COULD_NOT_DETERMINE_FORWARD_DIRECTION = 14,
            }
            public enum AGC_MESSAGE_OVERRIDE_CALIB_E : byte
            {
                AGC_MESSAGE_OVERRIDE_CALIB_NO_MSG = 0,
                AGC_MESSAGE_OVERRIDE_CALIB_STARTED = 1,
                AGC_MESSAGE_OVERRIDE_CALIB_CANCELLED = 2,
                AGC_MESSAGE_OVERRIDE_CALIB_REST_VALUE_OK = 3,
                AGC_MESSAGE_OVERRIDE_CALIB_WAITING_FOR_MOVEMENT = 4,
                AGC_MESSAGE_OVERRIDE_CALIB_MOVEMENT_DETECTED = 5,
                AGC_MESSAGE_OVERRIDE_CALIB_DELTA_VALUE_OK = 6,
                AGC_MESSAGE_OVERRIDE_CALIB_WAITING_FOR_REST = 7,
                AGC_MESSAGE_OVERRIDE_CALIB_REST_DETECTED = 8,
                AGC_MESSAGE_OVERRIDE_CALIB_FINISHED = 9,
                AGC_MESSAGE_OVERRIDE_CALIB_ERROR_REST_VALUE_UNSTABLE = 10,
                AGC_MESSAGE_OVERRIDE_CALIB_ERROR_NO_MOVEMENT = 11,
                AGC_MESSAGE_OVERRIDE_CALIB_ERROR_DELTA_VALUE_BELOW_THRESHOLD = 12,
                AGC_MESSAGE_OVERRIDE_CALIB_ERROR_REST_VALUE_INCONSISTENT = 13,
                AGC_MESSAGE_OVERRIDE_CALIB_ERROR_UNKNOWN = 14,
                AGC_MESSAGE_OVERRIDE_CALIB_ERROR_WRONG_ACTUATOR = 15,
                AGC_MESSAGE_OVERRIDE_CALIB_ERROR_WRONG_SENSOR_TYPE = 16,
            }
            public enum AGC_MESSAGE_SPEED_MESSAGE_E : byte
            {
                AGC_MESSAGE_SPEED_MESSAGE_NO_MESSAGE = 0,
                AGC_MESSAGE_SPEED_MESSAGE_ENGAGE_ERROR_UNSUPPORTED = 1,
                AGC_MESSAGE_SPEED_MESSAGE_DISENGAGED_NO_GPS = 50,
                AGC_MESSAGE_SPEED_MESSAGE_DISENGAGED_NO_GPS_FIX = 51,
                AGC_MESSAGE_SPEED_MESSAGE_DISENGAGED_UNKNOWN = 52,
                AGC_MESSAGE_SPEED_MESSAGE_DISENGAGED_POWER_TRAIN_ERROR = 53,
                AGC_MESSAGE_SPEED_MESSAGE_DISENGAGED_BY_COMMAND = 54,
                AGC_MESSAGE_SPEED_MESSAGE_ENGAGED_ON_APPROACH = 150,
                AGC_MESSAGE_SPEED_MESSAGE_ENGAGED_ONLINE = 151,
                AGC_MESSAGE_SPEED_MESSAGE_ENGAGED_POWER_MODE = 152,
                AGC_MESSAGE_SPEED_MESSAGE_EXT_REF_SPEED_STARTED = 180,
                AGC_MESSAGE_SPEED_MESSAGE_EXT_REF_ACCELERATION_STARTED = 181,
                AGC_MESSAGE_SPEED_MESSAGE_EXT_REF_STOPPED_ON_COMMAND = 185,
                AGC_MESSAGE_SPEED_MESSAGE_EXT_REF_STOPPED_NO_REFERENCE = 186,
                AGC_MESSAGE_SPEED_MESSAGE_EXT_REF_STOPPED_STATUS_ERROR = 187,
                AGC_MESSAGE_SPEED_MESSAGE_EXT_REF_START_ERROR_NOT_IDLE = 188,
                AGC_MESSAGE_SPEED_MESSAGE_EXT_REF_START_ERROR_STATUS_ERROR = 189,
            }
            /// <summary>
            /// Members are grouped by value range rather than declared order: engage errors 1-12
            /// and 70-84, disengage reasons 13-19 and 100-117, headland codes 21-62, engaged states
            /// 150-152 and warnings 200-205.
            /// </summary>
            public enum AGC_MESSAGE_STEERING_MESSAGE_E : byte
            {
                AGC_MESSAGE_STEERING_MESSAGE_NO_MESSAGE = 0,
                AGC_MESSAGE_STEERING_MESSAGE_ENGAGE_ERROR_DESCRIPTION_TOO_FAR = 1,
                AGC_MESSAGE_STEERING_MESSAGE_ENGAGE_ERROR_DESCRIPTION_ANGLE_TOO_HIGH = 2,
                AGC_MESSAGE_STEERING_MESSAGE_ENGAGE_ERROR_DESCRIPTION_SPEED_TOO_FAST = 3,
                AGC_MESSAGE_STEERING_MESSAGE_ENGAGE_ERROR_DESCRIPTION_SPEED_TOO_SLOW = 4,
                AGC_MESSAGE_STEERING_MESSAGE_ENGAGE_ERROR_DESCRIPTION_MOTOR_CURRENT_TOO_HIGH = 5,
                AGC_MESSAGE_STEERING_MESSAGE_ENGAGE_ERROR_DESCRIPTION_NO_PATH_DEFINED = 6,
                AGC_MESSAGE_STEERING_MESSAGE_ENGAGE_ERROR_CANT_ACHIEVE_ON_LINE_CONDITIONS = 7,
                AGC_MESSAGE_STEERING_MESSAGE_ENGAGE_ERROR_DESCRIPTION_BAD_ACTUATOR_CALIB = 8,
                AGC_MESSAGE_STEERING_MESSAGE_ENGAGE_ERROR_DESCRIPTION_BAD_TERRAIN_COMP_CALIB = 9,
                AGC_MESSAGE_STEERING_MESSAGE_ENGAGE_ERROR_ACTUATOR_NOT_DETECTED = 10,
                AGC_MESSAGE_STEERING_MESSAGE_ENGAGE_ERROR_ACTUATOR_ERROR = 11,
                AGC_MESSAGE_STEERING_MESSAGE_ENGAGE_ERROR_HEADING_NOT_AVAILABLE = 12,
                AGC_MESSAGE_STEERING_MESSAGE_ENGAGE_ERROR_SPEED_SENSE_UNDETERMINED = 70,
                AGC_MESSAGE_STEERING_MESSAGE_ENGAGE_ERROR_SPEED_SENSE_BACKWARDS = 71,
                AGC_MESSAGE_STEERING_MESSAGE_ENGAGE_ERROR_CALIBRATING = 72,
                AGC_MESSAGE_STEERING_MESSAGE_ENGAGE_ERROR_WHEEL_ANGLE_NOT_READY = 73,
                AGC_MESSAGE_STEERING_MESSAGE_ENGAGE_ERROR_WAE_ERROR = 84,
                AGC_MESSAGE_STEERING_MESSAGE_ENGAGE_ERROR_BAD_POTE_CALIBRATION = 74,
                AGC_MESSAGE_STEERING_MESSAGE_ENGAGE_ERROR_DEFINING_AB_PATTERN = 75,
                AGC_MESSAGE_STEERING_MESSAGE_ENGAGE_ERROR_RECEIVING_AB_PATTERN = 76,
                AGC_MESSAGE_STEERING_MESSAGE_ENGAGE_ERROR_NO_GPS_FIX = 77,
                AGC_MESSAGE_STEERING_MESSAGE_ENGAGE_ERROR_WHEEL_SENSOR_NOT_DETECTED = 78,
                AGC_MESSAGE_STEERING_MESSAGE_ENGAGE_ERROR_WHEEL_SENSOR_ERROR = 79,
                AGC_MESSAGE_STEERING_MESSAGE_ENGAGE_ERROR_WHEEL_SENSOR_BAD_CONFIGURATION = 80,
                AGC_MESSAGE_STEERING_MESSAGE_ENGAGE_ERROR_LICENSE_INVALID = 81,
                AGC_MESSAGE_STEERING_MESSAGE_ENGAGE_ERROR_STEERING_WHEEL_MOVEMENT_NEEDED = 82,
                AGC_MESSAGE_STEERING_MESSAGE_ENGAGE_ERROR_IMU_ERROR = 83,
                AGC_MESSAGE_STEERING_MESSAGE_ENGAGE_WARNING_IMU_ERROR = 200,
                AGC_MESSAGE_STEERING_MESSAGE_ENGAGE_WARNING_SPEED_SENSE_UNDETERMINED = 201,
                AGC_MESSAGE_STEERING_MESSAGE_ENGAGE_WARNING_SPEED_SENSE_BACKWARDS = 202,
                AGC_MESSAGE_STEERING_MESSAGE_ENGAGE_WARNING_GPS_LOW_FREQ = 203,
                AGC_MESSAGE_STEERING_MESSAGE_ENGAGE_WARNING_GPS_HIGH_FREQ = 204,
                AGC_MESSAGE_STEERING_MESSAGE_ENGAGE_WARNING_GPS_MULTIPLE_SOURCES = 205,
                AGC_MESSAGE_STEERING_MESSAGE_ENGAGE_ENGAGED_ON_APPROACH = 150,
                AGC_MESSAGE_STEERING_MESSAGE_ENGAGE_ENGAGED_ONLINE = 151,
                AGC_MESSAGE_STEERING_MESSAGE_ENGAGE_ENGAGED_POWER_STEERING = 152,
                AGC_MESSAGE_STEERING_MESSAGE_ENGAGE_DISENGAGED_USER_OVERRIDE = 13,
                AGC_MESSAGE_STEERING_MESSAGE_ENGAGE_DISENGAGED_SPEED_TOO_LOW = 14,
                AGC_MESSAGE_STEERING_MESSAGE_ENGAGE_DISENGAGED_MOTOR_CURRENT_TOO_HIGH = 112,
                AGC_MESSAGE_STEERING_MESSAGE_ENGAGE_DISENGAGED_NO_GPS = 15,
                AGC_MESSAGE_STEERING_MESSAGE_ENGAGE_DISENGAGED_NO_GPS_FIX = 16,
                AGC_MESSAGE_STEERING_MESSAGE_ENGAGE_DISENGAGED_UNKNOWN = 17,
                AGC_MESSAGE_STEERING_MESSAGE_ENGAGE_DISENGAGED_CALIBRATION = 18,
                AGC_MESSAGE_STEERING_MESSAGE_ENGAGE_DISENGAGED_WAE_REINIT = 19,
                AGC_MESSAGE_STEERING_MESSAGE_ENGAGE_DISENGAGED_CONFIGURATION_CHANGED = 100,
                AGC_MESSAGE_STEERING_MESSAGE_ENGAGE_DISENGAGED_DEFINING_AB_PATTERN = 101,
                AGC_MESSAGE_STEERING_MESSAGE_ENGAGE_DISENGAGED_RECEIVING_AB_PATTERN = 102,
                AGC_MESSAGE_STEERING_MESSAGE_ENGAGE_DISENGAGED_ON_COMMAND = 103,
                AGC_MESSAGE_STEERING_MESSAGE_ENGAGE_DISENGAGED_POTE_V_SPIKES = 110,
                AGC_MESSAGE_STEERING_MESSAGE_ENGAGE_DISENGAGED_POTE_V_OUTSIDE_RANGE = 111,
                AGC_MESSAGE_STEERING_MESSAGE_ENGAGE_DISENGAGED_ACTUATOR_NOT_DETECTED = 113,
                AGC_MESSAGE_STEERING_MESSAGE_ENGAGE_DISENGAGED_ACTUATOR_ERROR = 114,
                AGC_MESSAGE_STEERING_MESSAGE_ENGAGE_DISENGAGED_WHEEL_SENSOR_NOT_DETECTED = 115,
                AGC_MESSAGE_STEERING_MESSAGE_ENGAGE_DISENGAGED_WHEEL_SENSOR_ERROR = 116,
                AGC_MESSAGE_STEERING_MESSAGE_ENGAGE_DISENGAGED_GPS_SOURCE_CHANGED = 117,
                AGC_MESSAGE_STEERING_MESSAGE_HEADLAND_DISENGAGED_SPEED_TOO_HIGH = 21,
                AGC_MESSAGE_STEERING_MESSAGE_HEADLAND_DISENGAGED_ERROR_TOO_BIG = 22,
                AGC_MESSAGE_STEERING_MESSAGE_HEADLAND_ERROR_STEER_NOT_ONLINE = 30,
                AGC_MESSAGE_STEERING_MESSAGE_HEADLAND_ERROR_NEAR_SWATH_DIFFERENT_FROM_CURRENT = 31,
                AGC_MESSAGE_STEERING_MESSAGE_HEADLAND_ERROR_NEAR_POSITION_BEHIND = 32,
                AGC_MESSAGE_STEERING_MESSAGE_HEADLAND_ERROR_NEAR_SENSE_OPPOSITE = 33,
                AGC_MESSAGE_STEERING_MESSAGE_HEADLAND_ERROR_UNKNOWN = 34,
                AGC_MESSAGE_STEERING_MESSAGE_HEADLAND_ERROR_UNSUPPORTED = 35,
                AGC_MESSAGE_STEERING_MESSAGE_HEADLAND_CANCELLED_WAITING_TIMED_OUT = 40,
                AGC_MESSAGE_STEERING_MESSAGE_HEADLAND_CANCELLED_BY_USER = 41,
                AGC_MESSAGE_STEERING_MESSAGE_HEADLAND_CANCELLED_SPEED_TOO_HIGH = 42,
                AGC_MESSAGE_STEERING_MESSAGE_HEADLAND_ALARM_ERROR_BIG = 50,
                AGC_MESSAGE_STEERING_MESSAGE_HEADLAND_ALARM_SPEED_TOO_HIGH = 51,
                AGC_MESSAGE_STEERING_MESSAGE_HEADLAND_STATUS_HEADLAND_PENDING = 60,
                AGC_MESSAGE_STEERING_MESSAGE_HEADLAND_STATUS_HEADLAND_TURN_STARTED = 61,
                AGC_MESSAGE_STEERING_MESSAGE_HEADLAND_STATUS_HEADLAND_TURN_ENDED = 62,
            }
            public enum AGC_MESSAGE_SYSTEM_E : byte
            {
                AGC_MESSAGE_SYSTEM_NO_MESSAGE = 0,
                AGC_MESSAGE_SYSTEM_RESET_FILTERS_OK = 1,
                AGC_MESSAGE_SYSTEM_RESET_GUIDANCE_INT_OK = 2,
            }
            public enum AGC_MESSAGE_WHEEL_ESTIMATOR_CALIB_E : byte
            {
                AGC_MESSAGE_WHEEL_ESTIMATOR_CALIB_NO_DESCRIPTION = 0,
                AGC_MESSAGE_WHEEL_ESTIMATOR_CALIB_STARTED = 1,
                AGC_MESSAGE_WHEEL_ESTIMATOR_CALIB_SUCCESSFUL = 2,
                AGC_MESSAGE_WHEEL_ESTIMATOR_CALIB_INTERRUPTED_BY_USER = 3,
                AGC_MESSAGE_WHEEL_ESTIMATOR_CALIB_FAIL_K_DIDNT_CONVERGE = 4,
                AGC_MESSAGE_WHEEL_ESTIMATOR_CALIB_FAIL_UNKNOWN = 5,
                AGC_MESSAGE_WHEEL_ESTIMATOR_CALIB_TIMEOUT_WARNING = 6,
                AGC_MESSAGE_WHEEL_ESTIMATOR_CALIB_INTERRUPTED_LOW_SPEED = 7,
                AGC_MESSAGE_WHEEL_ESTIMATOR_CALIB_ERROR_LOW_SPEED = 8,
                AGC_MESSAGE_WHEEL_ESTIMATOR_CALIB_ERROR_SPEED_SENSE_UNDETERMINED = 9,
                AGC_MESSAGE_WHEEL_ESTIMATOR_CALIB_ERROR_SPEED_SENSE_BACKWARDS = 10,
            }
            public enum AGC_MESSAGE_WHEEL_ESTIMATOR_E : byte
            {
                AGC_MESSAGE_WHEEL_ESTIMATOR_NO_DESCRIPTION = 0,
                AGC_MESSAGE_WHEEL_ESTIMATOR_INIT_STARTED = 1,
                AGC_MESSAGE_WHEEL_ESTIMATOR_INIT_SUCCESSFUL = 2,
                AGC_MESSAGE_WHEEL_ESTIMATOR_INIT_FAILED = 3,
                AGC_MESSAGE_WHEEL_ESTIMATOR_ACTIVE_FAILED = 4,
                AGC_MESSAGE_WHEEL_ESTIMATOR_DEACTIVATED = 5,
            }
            public enum AGC_PATTERN_CLASSES : byte
            {
                AGC_PTRN_CLASS_LINE = 0,
                AGC_PTRN_CLASS_CURVE = 1,
                AGC_PTRN_CLASS_CLOSED_CURVE = 2,
                AGC_PTRN_CLASS_NO_PATTERN = 15,
            }
            public enum AGC_PATTERN_TYPES : byte
            {
                AGC_PTRN_TYPE_AB_LINE = 0,
                AGC_PTRN_TYPE_2POINT_LINE = 32,
                AGC_PTRN_TYPE_APLUS_LINE = 48,
                AGC_PTRN_TYPE_USER_DEFINED_CURVE = 1,
                AGC_PTRN_TYPE_CIRCLE = 2,
                AGC_PTRN_TYPE_CONTOUR = 18,
            }
            /// <summary>
            /// Has the same byte values as AGC_COMMAND_SPEED_E, member for member.
            /// </summary>
            public enum AGC_SPEED_COMMAND_E : byte
            {
                AGC_SPEED_COMMAND_NO_COMMAND = 0,
                AGC_SPEED_COMMAND_SWITCH_ENGAGE_DISENGAGE = 1,
                AGC_SPEED_COMMAND_ENGAGE = 2,
                AGC_SPEED_COMMAND_DISENGAGE = 3,
                AGC_SPEED_COMMAND_STOP_EXTERNAL_REF = 50,
                AGC_SPEED_COMMAND_START_EXTERNAL_REF_SPEED = 51,
                AGC_SPEED_COMMAND_EXTERNAL_REF_SPEED_VALUE = 52,
                AGC_SPEED_COMMAND_START_EXTERNAL_REF_ACCELERATION = 53,
                AGC_SPEED_COMMAND_EXTERNAL_REF_ACCELERATION_VALUE = 54,
            }
            public enum AGC_SPEED_TABLE_POINT : byte
            {
                SPEED_TABLE_LOW_SPEED = 0,
                SPEED_TABLE_HIGH_SPEED = 1,
            }
            /// <summary>
            /// Has the same byte values as AGC_COMMAND_STEERING_E, member for member.
            /// </summary>
            public enum AGC_STEERING_COMMAND_E : byte
            {
                AGC_STEERING_COMMAND_NO_COMMAND = 0,
                AGC_STEERING_COMMAND_SWITCH_ENGAGE_DISENGAGE = 1,
                AGC_STEERING_COMMAND_ENGAGE = 2,
                AGC_STEERING_COMMAND_DISENGAGE = 3,
                AGC_STEERING_COMMAND_STOP_EXTERNAL_REF = 50,
                AGC_STEERING_COMMAND_START_EXTERNAL_REF_CURVATURE = 51,
                AGC_STEERING_COMMAND_EXTERNAL_REF_CURVATURE_VALUE = 52,
                AGC_STEERING_COMMAND_START_EXTERNAL_REF_WHEEL_ANGLE = 53,
                AGC_STEERING_COMMAND_EXTERNAL_REF_WHEEL_ANGLE_VALUE = 54,
                AGC_STEERING_COMMAND_START_EXTERNAL_REF_YAW_RATE = 55,
                AGC_STEERING_COMMAND_EXTERNAL_REF_YAW_RATE_VALUE = 56,
            }
            /// <summary>
            /// Values are implicit, from 0 for AGC_UC_IGNORE_COMMAND up to 29 for
            /// AGC_UC_SHOW_HL_ERROR, so the member order fixes the byte that is sent.
            /// </summary>
            public enum AGC_USER_COMMAND_E : byte
            {
                AGC_UC_IGNORE_COMMAND = 0,
                AGC_UC_HYD_SET_POINT,
                AGC_UC_HB_PWM,
                AGC_UC_NULL,
                AGC_UC_HYD_DEAD_BAND,
                AGC_UC_HYD_KV,
                AGC_UC_HYD_POWER_BAND,
                AGC_UC_HYD_APPROACH_FACTOR,
                AGC_UC_HYD_KI,
                AGC_UC_HYD_KD,
                AGC_UC_FILT_POLO,
                AGC_UC_FILT_TEORIC_GAIN,
                AGC_UC_FILT_DESIRED_GAIN,
                AGC_UC_INTEGRATOR,
                AGC_UC_DEAD_BAND,
                AGC_UC_FILTER_WHEEL,
                AGC_UC_FILT_RETARDO_DESIRED,
                AGC_UC_OFFSET_THRESHOLD_MTS,
                AGC_UC_DD_FREEPLAY_SPEED,
                AGC_UC_DD_FREEPLAY_DEADBAND,
                AGC_UC_MAX_SPEED_DD_CONST,
                AGC_UC_USE_HEADING_COMPENSATION,
                AGC_UC_HEADLAND_CURVATURE_GAIN,
                AGC_UC_HEADLAND_FEEDFW_FILTER,
                AGC_UC_HEADLAND_HEADING_WEIGHT,
                AGC_UC_HEADLAND_SET_SPEED,
                AGC_UC_HEADLAND_CONTROL_SPEED,
                AGC_UC_HEADLAND_CURV_LOOKAHEAD,
                AGC_UC_HEADLAND_LOOKAHEAD_MIN,
                AGC_UC_SHOW_HL_ERROR,
            };
            public enum AGC_USER_MESSAGE_E : byte
            {
                AGC_UM_AB_LINE_DEBUG = 1,
                AGC_UM_ABGC_TYPE = 2,
                AGC_NED_TC = 3,
            }
            public enum AGC_VEHICLE_HYD_USER_OVERRIDE_SENSORS : byte
            {
                AGC_VEHICLE_HYD_USER_OVERRIDE_SENSOR_NO_SENSOR = 0,
                AGC_VEHICLE_HYD_USER_OVERRIDE_SENSOR_ANALOG_VALUE = 1,
                AGC_VEHICLE_HYD_USER_OVERRIDE_SENSOR_ANALOG_FREQUENCY = 2,
                AGC_VEHICLE_HYD_USER_OVERRIDE_SENSOR_DIGITAL_FREQUENCY = 3,
                AGC_VEHICLE_HYD_USER_OVERRIDE_SENSOR_DIGITAL_DUTY_CYCLE_POSITION = 4,
                AGC_VEHICLE_HYD_USER_OVERRIDE_SENSOR_DIGITAL_DUTY_CYCLE_SPEED = 5,
                AGC_VEHICLE_HYD_USER_OVERRIDE_SENSOR_LAST = 6,
            }
            public enum AGC_VEHICLE_STEER_ACTUATOR_TYPES : byte
            {
                AGC_STEERING_ACT_EXTERNAL_MOTOR = 0,
                AGC_STEERING_ACT_HYDRAULIC_PWM = 1,
                AGC_STEERING_ACT_EMBEDDED_MOTOR_DELTA_POS = 2,
                AGC_STEERING_ACT_HYDRAULIC_PVED_CL = 3,
                AGC_STEERING_ACT_EMBEDDED_MOTOR_SPEED = 4,
                AGC_STEERING_ACT_TERRAN_DIFF_DRIVE_REAR = 100,
                AGC_STEERING_ACT_TERRAN_DIFF_DRIVE_FRONT = 101,
                AGC_STEERING_ACT_TERRAN_SKID = 102,
                AGC_STEERING_ACT_INVALID_LICENSE = 240,
                AGC_STEERING_ACT_NO_ACTUATOR = 250,
            }
            public enum AGC_VEHICLE_WHEEL_ANGLE_SENSOR_SOURCES : byte
            {
                AGC_VEHICLE_WHEEL_ANGLE_SENSOR_NO_SENSOR = 0,
                AGC_VEHICLE_WHEEL_ANGLE_SENSOR_ADC = 1,
                AGC_VEHICLE_WHEEL_ANGLE_SENSOR_PVED = 2,
            }
            /// <summary>
            /// Four bytes followed by a UInt32 at offset 4 marshal to exactly 8 bytes, in the same
            /// order that GetBytesP30 writes by hand.
            /// </summary>
            public struct AUTOGUIDE_COMMAND_P30_T
            {
                public byte Page; /// Must be 0x30
                public byte Command; /// Check AGC_COMMAND_E.
                public byte Message;    /// Message that generated this command
                public byte ShortParam;
                public UInt32 LongParam;
            };
            /// <summary>
            /// Eight single bytes, so the struct marshals to exactly one frame with no padding.
            /// </summary>
            public struct AUTOGUIDE_COMMAND_P31_T
            {
                public byte Page;
                public byte UserSensitivity;
                public byte SteeringActuatorType;
                public byte TerrainCompensation;
                public byte CFG_ApproachAggressiveness; /// valor de 0 a 100. Se lo multiplica por .5 para llegar a 0 a 50 en el código.
                public byte CFG_OnLineAggressivenessLowSpeed;/// valor de 0 a 100. Se lo multiplica por .5 para llegar a 0 a 50 en el código.
                public byte CFG_OnLineAggressivenessHighSpeed;/// valor de 0 a 100. Se lo multiplica por .5 para llegar a 0 a 50 en el código.
                public byte WheelPotentiometerUsage;
            };
            /// <summary>
            /// Two bytes followed by three UInt16 fields at offsets 2, 4 and 6: 8 marshaled bytes.
            /// </summary>
            public struct AUTOGUIDE_COMMAND_P32_T
            {
                public byte Page;
                public byte MotorDisengageSensitivity;
                public UInt16 MaxEngageDistance;//valor de 0 a 500 cm
                public UInt16 MaxEngageAngle;//valor de 0 a 30 grados
                public UInt16 MaxEngageSpeed;//valor de 0 a 50 (Kmh*10)
            };
            #region NONSPEC
            /// <summary>
            /// MountingPosition and HeadingCompMode are plain bytes that hold
            /// AUTOGUIDE_MOUNTING_POSITIONS and AUTOGUIDE_HEADING_COMPENSATION_MODES values. With
            /// the UInt16 fields at 2 and 6, the struct marshals to 8 bytes.
            /// </summary>
            public struct AUTOGUIDE_COMMAND_P35_T
            {
                public byte Page;
                public byte MountingPosition;// cambiado de AUTOGUIDE_MOUNTING_POSITIONS_E TO byte
                public UInt16 RollMountingBiasAngle;
                public byte HeadingCompMode;// cambiado de AUTOGUIDE_HEADING_COMPENSATION_MODES_E TO byte
                public byte Rvd1;
                public UInt16 Rvd2;
            };
            #endregion
            /// <summary>
            /// Two bytes followed by three UInt16 fields: 8 marshaled bytes.
            /// </summary>
            public struct AUTOGUIDE_COMMAND_P45_T
            {
                public byte Page;
                public byte Rvd1;
                public UInt16 SteerMotorCurrent;
                public UInt16 SteerMotorRiseTime;
                public UInt16 SteerMotorDelayTime;
            };
            public struct AUTOGUIDE_COMMAND_P46_T
            {
                public byte Page;
                public byte Rvd1;
                public UInt16 MaxSteerMotorSpeed;
                public UInt16 CFG_MotorSpeedLow;
                public UInt16 CFG_MotorSpeedHigh;
            };
            /// <summary>
            /// Two bytes followed by three UInt16 fields at offsets 2, 4 and 6: 8 marshaled bytes.
            /// </summary>
            public struct AUTOGUIDE_COMMAND_P55_T
            {
                public byte Page;
                public byte HeadlandTurn_Aggressiveness_s;//valores non-spec, entre 0 y 5s en uint8
                public UInt16 HeadlandSpeed_mps; // hasta 3.0 con resolución 1mm/s
                public UInt16 ActuatorSpeed;
                public UInt16 ActuatorDelay; // cuanto esperar antes de comenzar
            };
            public struct AUTOGUIDE_COMMAND_P56_T
            {
                public byte Page;
                public byte bfSymmetricalHLPattern;//HEADLAND_SYMMETRICAL_FLAG_E
                public UInt16 MinimumRadiusRight; // Radio en METROS 
                public UInt16 MinimumRadiusLeft;
                public UInt16 ExitAppertureOffset; // Offset respecto del exit point por defecto de 20m, resolucion de 1cm
            };
            public struct AUTOGUIDE_COMMAND_P61
            {
                byte
                Page;///Must be 0x61
                byte InitialPointCondition;
                UInt16 DestinyPoint_Lat;
                UInt16 DestinyPoint_Lon;
                UInt16 Rvd;
            }
            public struct AUTOGUIDE_COMMAND_P63
            {
                byte
                Page;///Must be 0x63
                byte UserSensitivity;
                UInt16 SteeringActuatorType;
                UInt16 TerrainCompensation;
                UInt16 AutoGuideMode;
            }
            public struct AUTOGUIDE_COMMAND_P64
            {
                byte
                Page;///Must be 0x64
                byte InitialPointCondition;
                UInt16 DestinyPoint_Lat;
                UInt16 DestinyPoint_Lon;
                UInt16 WheelSensorTable;
            }
            public struct AUTOGUIDE_COMMAND_P65
            {
                byte
                Page;///Must be 0x65
                byte UserSensitivity;
                UInt16 SteeringActuatorType;
                UInt16 TerrainCompensation;
                UInt16 AutoGuideMode;
            }
            public struct AUTOGUIDE_COMMAND_P66
            {
                byte
                Page;///Must be 0x66
                byte bfPattern;
                UInt16 Altitude;
                UInt16 Vdop_hdop;
                UInt16 Magvar;
            }
            public struct AUTOGUIDE_COMMAND_P67
            {
                byte
                Page;///Must be 0x67
                byte Pgn_high;
                UInt16 NextPattern;
                UInt16 Pgn_low;
                UInt16 Parameter;
            }
        }
        //---------------------------------------------------------------------------
        public class AGS
        {
            /// <summary>
            /// Must hold at least 17 strings for GetStringSTEERING_ENGAGE_STATE_E to name every
            /// state: indices 0 to 15 by enum value, and index 16 for the error state.
            /// </summary>
            public static List<string> ListSTEERING_ENGAGE_STATE_E = new List<string>();
            /// <summary>
            /// Maps a state to its text by index. Values 0 to 15 index the list directly, and the
            /// error state (200) is redirected to index 16. Example:
            /// AGS_STEERING_ENGAGE_STATE_CALIBRATING (4) returns item 4, while an unfilled or short
            /// list, or an unnamed value such as 17, throws inside the try and yields an empty
            /// string.
            /// </summary>
            public static string GetStringSTEERING_ENGAGE_STATE_E(AGS.AGS_STEERING_ENGAGE_STATE_E Var)
            {
                try
                {
                    // the last one is at the end of ListSTEERING_ENGAGE_STATE_E
                    if (Var == AGS.AGS_STEERING_ENGAGE_STATE_E.AGS_STEERING_ENGAGE_STATE_ERROR)
                    {
                        return ListSTEERING_ENGAGE_STATE_E[16];
                    }
                    return ListSTEERING_ENGAGE_STATE_E[(int)Var];
                }
                catch
                {
                    return string.Empty;
                }
            }
            public class AuxPage3
            {
                /// <summary>
                /// A 25-slot history that is passed to AverageGrade360 on every page-3 frame,
                /// together with Setup.DegreesAverageCount.
                /// </summary>
                public static float[] YawAngleDegreeArray = new float[25];
                /// <summary>
                /// Degrees come from raw × 0.002 − 64, so the raw range 0 to 65535 spans −64 to
                /// about +67 degrees. The radian copy multiplies by 0.01745.
                /// </summary>
                public static float RollAngleDegree;
                public static float RollAngleRadian;
                public static float PitchAngleDegree;
                public static float PitchAngleRadian;
                /// <summary>
                /// Raw × 0.0078125, which is 1/128, gives 0 to just under 512 degrees before
                /// averaging.
                /// </summary>
                public static float YawAngleDegree;
                public static float YawAngleRadian;
                /// <summary>
                /// When set, the next page-3 frame runs the yaw averaging Setup.DegreesAverageCount
                /// times instead of once, and UpdateEvent then clears the flag.
                /// </summary>
                public static bool EventSpeedActive;
            }
            internal struct AgsPageOne
            {
                byte Page;
                byte Param1;
                UInt16 Param2;
                UInt16 Param3;
                UInt16 Param4;
            }
            /// <summary>
            /// EngageState is a byte-backed enum, so the layout is eight single bytes.
            /// </summary>
            internal struct AgsStatusPage
            {
                byte Page;
                AGS_STEERING_ENGAGE_STATE_E EngageState;
                byte Param1;
                byte Param2;
                byte Param3;
                byte Param4;
                byte Param5;
                byte Param6;
            }
            internal struct AgsPageTwo
            {
                byte Page;
                byte Param1;
                UInt16 Param2;
                UInt16 Param3;
                UInt16 Param4;
            }
            internal struct AgsPageThree
            {
                byte Page;
                byte Param1;
                UInt16 Param2;
                UInt16 Param3;
                UInt16 Param4;
            }
            internal struct AgsPageFour
            {
                byte Page;
                byte Param1;
                UInt16 Param2;
                UInt16 Param3;
                UInt16 Param4;
            }
            internal struct AgsPageFive
            {
                byte Page;
                byte Param1;
                UInt16 Param2;
                UInt16 Param3;
                byte Param4;
                byte Param5;
            }
            internal struct AgsPageSix
            {
                byte Page;
                byte Param1;
                UInt16 Param2;
                UInt16 Param3;
                UInt16 Param4;
            }
            internal struct AgsPageSeven
            {
                byte Page;
                byte Param1;
                UInt16 Param2;
                UInt16 Param3;
                UInt16 Param4;
            }
            internal struct AgsPageEight
            {
                byte Page;
                byte Param1;
                UInt16 Param2;
                UInt16 Param3;
                UInt16 Param4;
            }
            internal struct AgsPageNine
            {
                byte Page;
                byte Param1;
                UInt16 Param2;
                UInt16 Param3;
                UInt16 Param4;
            }
            internal struct AgsPageTen
            {
                byte Page;
                byte Param1;
                UInt16 Param2;
                UInt16 Param3;
                UInt16 Param4;
            }
            internal struct AgsPageEleven
            {
                byte Page;
                byte Param1;
                UInt16 Param2;
                UInt16 Param3;
                UInt16 Param4;
            }
            internal struct AgsPageTwelve
            {
                byte Page;
                byte Param1;
                UInt16 Param2;
                UInt16 Param3;
                UInt16 Param4;
            }
            internal struct AgsPageThirteen
            {
                byte Page;
                byte Param1;
                UInt16 Param2;
                UInt16 Param3;
                UInt16 Param4;
            }
            /// <summary>
            /// Static fields on a struct act as process-wide values. UpdateEvent writes them from
            /// page 0x14 of PGN 0xFFF6.
            /// </summary>
            public struct SimulatorSteer
            {
                /// <summary>
                /// Computed as raw × 0.002 − 64, like roll: raw 32000 gives 0 km/h and raw 35000
                /// gives 6.
                /// </summary>
                public static float Demo_Speed_kph;
                /// <summary>
                /// Computed as raw × 0.001 − 32: raw 32000 gives 0 degrees and raw 42000 gives 10.
                /// </summary>
                public static float Demo_WheelAngle_deg;
            }
            /// <summary>
            /// Implicit values run 0 to 15 in declared order, then 200 for the error state.
            /// UpdateEvent casts data byte 1 straight to this type, so any other byte arrives as an
            /// unnamed value.
            /// </summary>
            public enum AGS_STEERING_ENGAGE_STATE_E : byte
            {
                // DO NOT DELETE OR CHANGE THESE VALUES.
                // They are used to create the page declaration
                AGS_STEERING_ENGAGE_STATE_ENGAGED,
                AGS_STEERING_ENGAGE_STATE_ON_APPROACH,
                AGS_STEERING_ENGAGE_STATE_ENGAGE_ALLOWED,
                AGS_STEERING_ENGAGE_STATE_DISENGAGED,
                AGS_STEERING_ENGAGE_STATE_CALIBRATING,
                AGS_STEERING_ENGAGE_STATE_TURNING_HEADLAND,
                AGS_STEERING_ENGAGE_STATE_CALIBRATING_ROLL,
                AGS_STEERING_ENGAGE_STATE_CALIBRATING_DMC,
                AGS_STEERING_ENGAGE_STATE_CALIBRATING_HYDRAULIC_ACTUATOR,
                AGS_STEERING_ENGAGE_STATE_CALIBRATING_HYDRAULIC_ACTUATOR_MANUAL,
                AGS_STEERING_ENGAGE_STATE_CALIBRATING_WHEEL_SENSOR,
                AGS_STEERING_ENGAGE_STATE_CALIBRATING_DIRECT_DRIVE,
                AGS_STEERING_ENGAGE_STATE_CALIBRATING_TURN_RADIUS,
                AGS_STEERING_ENGAGE_STATE_HEADLAND_PENDING,
                AGS_STEERING_ENGAGE_STATE_CALIBRATING_WHEEL_ESTIMATOR,
                AGS_STEERING_ENGAGE_STATE_CALIBRATING_OVERRIDE_SENSOR,
                AGS_STEERING_ENGAGE_STATE_ERROR = 200,
            }
        }
        //---------------------------------------------------------------------------
        public class DS
        {
            internal struct DsPayload
            {
                byte String_id;
                byte Firmware_level;
                byte GPSOscillator;
                byte CPLDApplication;
                byte HardwareLevel;
                byte Rvd1;
                byte Rvd2;
                byte Rvd3;
            }
        }
        //---------------------------------------------------------------------------
        public class FS
        {
            internal struct FsPayload
            {
                byte Page;
                byte Page_index;
                UInt16 CPLD_Firmware_token;
                UInt16 PA_Firmware_token;
                UInt16 PS_Firmware_token;
            }
        }
        //---------------------------------------------------------------------------
        #region Headland
        public static class Headland
        {
            /// <summary>
            /// The UInt32 fields are aligned to multiples of 4, so the layout marshals to 36 bytes
            /// from 30 bytes of fields, well beyond one frame.
            /// </summary>
            internal struct HeadlandPayload
            {
                UInt16 Page_Phase_Mode;
                UInt32 DistanceToEnd;
                UInt32 CurrentRadius;
                UInt32 RotationAngle;
                UInt16 Time;
                UInt32 FutureRadius;
                UInt32 LineDistance;
                UInt32 LineAngle;
                UInt16 Rvd;
            }
        }
        #endregion Headland
        public class MyEventArgs_FFF6_P00 : EventArgs
        {
            /// <summary>
            /// Holds byte 1 of an armed page-0 frame on PGN 0xFFF6.
            /// </summary>
            public AGS.AGS_STEERING_ENGAGE_STATE_E MESSAGES;
        }
        public class MyEventArgs : EventArgs
        {
            /// <summary>
            /// Holds data byte 2 of a page-0x1E frame on PGN 0xFFF8.
            /// </summary>
            public AGC.AGC_MESSAGES_E AGC_MESSAGES_E1;
            public AGC.AGC_MESSAGE_STEERING_MESSAGE_E AGC_MESSAGE_STEERING_MESSAGE_E1;
            /// <summary>
            /// Holds byte 3, the same byte that supplies the steering sub-code when AGC_MESSAGES_E1
            /// is AGC_MESSAGE_STEERING_MESSAGE.
            /// </summary>
            public byte ShortParam;
            /// <summary>
            /// Holds bytes 4-7 read with BitConverter.ToUInt32, the counterpart of what GetBytesP30
            /// writes.
            /// </summary>
            public UInt32 LongParam;
        }
        public class MyEventArgsBuffer : EventArgs
        {
            /// <summary>
            /// Fixed at 8 bytes. UpdateEvent fills it with CopyTo at offset 0, which requires each
            /// frame's Data to be no longer than 8 bytes.
            /// </summary>
            public byte[] Buffer=new byte[8];
        }
        #region New Event
        /// <summary>
        /// Raised only for page-0 frames of PGN 0xFFF6 while TimerEventAgsFFF6P00 is set, carrying
        /// the engage state from byte 1.
        /// </summary>
        public event EventHandler<MyEventArgs_FFF6_P00> EventAgsFFF6P00;
        /// <summary>
        /// Every raiser here follows one pattern: check for subscribers, then call them. Handlers
        /// run synchronously on the thread that called UpdateEvent, while _lock is held.
        /// </summary>
        protected virtual void OnEventAgsFFF6P00(MyEventArgs_FFF6_P00 e)
        {
            if (EventAgsFFF6P00 != null)
            {
                EventAgsFFF6P00(this, e);
            }
        }
        /// <summary>
        /// Raised for armed page-1 frames of PGN 0xFFF6, carrying the raw 8 bytes.
        /// </summary>
        public event EventHandler<MyEventArgsBuffer> EventAgsFFF6P01;
        protected virtual void OnEventAgsFFF6P01(MyEventArgsBuffer e)
        {
            if (EventAgsFFF6P01 != null)
            {
                EventAgsFFF6P01(this, e);
            }
        }
        /// <summary>
        /// Raised for every page-3 frame of PGN 0xFFF6, before AGS.AuxPage3 is updated from that
        /// same frame. Handlers that read AuxPage3 therefore see the previous frame's roll, pitch
        /// and yaw.
        /// </summary>
        public event EventHandler<MyEventArgsBuffer> EventAgsFFF6P03;
        protected virtual void OnEventAgsFFF6P03(MyEventArgsBuffer e)
        {
            if (EventAgsFFF6P03 != null)
            {
                EventAgsFFF6P03(this, e);
            }
        }
        /// <summary>
        /// Raised for PGN 0xFFC0 frames whose byte-0 low nibble is 0. Handlers receive byte 0 with
        /// its high nibble already cleared.
        /// </summary>
        public event EventHandler<MyEventArgsBuffer> EventCcFFC0P00;
        protected virtual void OnEventCcFFC0P00(MyEventArgsBuffer e)
        {
            if (EventCcFFC0P00 != null)
            {
                EventCcFFC0P00(this, e);
            }
        }
        /// <summary>
        /// The same as P00, for low nibble 1.
        /// </summary>
        public event EventHandler<MyEventArgsBuffer> EventCcFFC0P01;
        protected virtual void OnEventCcFFC0P01(MyEventArgsBuffer e)
        {
            if (EventCcFFC0P01 != null)
            {
                EventCcFFC0P01(this, e);
            }
        }
        /// <summary>
        /// The same as P00, for low nibble 2.
        /// </summary>
        public event EventHandler<MyEventArgsBuffer> EventCcFFC0P02;
        protected virtual void OnEventCcFFC0P02(MyEventArgsBuffer e)
        {
            if (EventCcFFC0P02 != null)
            {
                EventCcFFC0P02(this, e);
            }
        }
        /// <summary>
        /// The same as P00, for low nibble 3.
        /// </summary>
        public event EventHandler<MyEventArgsBuffer> EventCcFFC0P03;
        protected virtual void OnEventCcFFC0P03(MyEventArgsBuffer e)
        {
            if (EventCcFFC0P03 != null)
            {
                EventCcFFC0P03(this, e);
            }
        }
        /// <summary>
        /// The same as P00, for low nibble 4.
        /// </summary>
        public event EventHandler<MyEventArgsBuffer> EventCcFFC0P04;
        protected virtual void OnEventCcFFC0P04(MyEventArgsBuffer e)
        {
            if (EventCcFFC0P04 != null)
            {
                EventCcFFC0P04(this, e);
            }
        }
        /// <summary>
        /// The same as P00, for low nibble 5. Low nibbles 6 to 15 raise no event.
        /// </summary>
        public event EventHandler<MyEventArgsBuffer> EventCcFFC0P05;
        protected virtual void OnEventCcFFC0P05(MyEventArgsBuffer e)
        {
            if (EventCcFFC0P05 != null)
            {
                EventCcFFC0P05(this, e);
            }
        }
        /// <summary>
        /// Raised for page 0x1E unless the matching filter list excludes the code. The args object
        /// is reused from one raise to the next.
        /// </summary>
        public event EventHandler<MyEventArgs> EventAgcFFF8P30;
        protected virtual void OnEventAgcFFF8P30(MyEventArgs e)
        {
            if (EventAgcFFF8P30 != null)
            {
                EventAgcFFF8P30(this, e);
            }
        }
        /// <summary>
        /// Raised for PGN 0xFFF8 frames with byte 0 equal to 0x1F.
        /// </summary>
        public event EventHandler<MyEventArgsBuffer> EventAgcFFF8P31;
        protected virtual void OnEventAgcFFF8P31(MyEventArgsBuffer e)
        {
            if (EventAgcFFF8P31 != null)
            {
                EventAgcFFF8P31(this, e);
            }
        }
        /// <summary>
        /// Raised for PGN 0xFFF8 frames with byte 0 equal to 0x20.
        /// </summary>
        public event EventHandler<MyEventArgsBuffer> EventAgcFFF8P32;
        protected virtual void OnEventAgcFFF8P32(MyEventArgsBuffer e)
        {
            if (EventAgcFFF8P32 != null)
            {
                EventAgcFFF8P32(this, e);
            }
        }
        /// <summary>
        /// Raised for page 0x21 when byte 1 is 0. T1 takes byte 1 equal to 1, and any other byte-1
        /// value raises neither event.
        /// </summary>
        public event EventHandler<MyEventArgsBuffer> EventAgcFFF8P33T0;
        protected virtual void OnEventAgcFFF8P33T0(MyEventArgsBuffer e)
        {
            if (EventAgcFFF8P33T0 != null)
            {
                EventAgcFFF8P33T0(this, e);
            }
        }
        public event EventHandler<MyEventArgsBuffer> EventAgcFFF8P33T1;
        protected virtual void OnEventAgcFFF8P33T1(MyEventArgsBuffer e)
        {
            if (EventAgcFFF8P33T1 != null)
            {
                EventAgcFFF8P33T1(this, e);
            }
        }
        /// <summary>
        /// Raised for PGN 0xFFF8 frames with byte 0 equal to 0x22.
        /// </summary>
        public event EventHandler<MyEventArgsBuffer> EventAgcFFF8P34;
        protected virtual void OnEventAgcFFF8P34(MyEventArgsBuffer e)
        {
            if (EventAgcFFF8P34 != null)
            {
                EventAgcFFF8P34(this, e);
            }
        }
        /// <summary>
        /// Raised for PGN 0xFFF8 frames with byte 0 equal to 0x23.
        /// </summary>
        public event EventHandler<MyEventArgsBuffer> EventAgcFFF8P35;
        protected virtual void OnEventAgcFFF8P35(MyEventArgsBuffer e)
        {
            if (EventAgcFFF8P35 != null)
            {
                EventAgcFFF8P35(this, e);
            }
        }
        /// <summary>
        /// Raised for PGN 0xFFF8 frames with byte 0 equal to 0x29.
        /// </summary>
        public event EventHandler<MyEventArgsBuffer> EventAgcFFF8P41;
        protected virtual void OnEventAgcFFF8P41(MyEventArgsBuffer e)
        {
            if (EventAgcFFF8P41 != null)
            {
                EventAgcFFF8P41(this, e);
            }
        }
        /// <summary>
        /// Raised for PGN 0xFFF8 frames with byte 0 equal to 0x2D.
        /// </summary>
        public event EventHandler<MyEventArgsBuffer> EventAgcFFF8P45;
        protected virtual void OnEventAgcFFF8P45(MyEventArgsBuffer e)
        {
            if (EventAgcFFF8P45 != null)
            {
                EventAgcFFF8P45(this, e);
            }
        }
        /// <summary>
        /// Raised for PGN 0xFFF8 frames with byte 0 equal to 0x2E.
        /// </summary>
        public event EventHandler<MyEventArgsBuffer> EventAgcFFF8P46;
        protected virtual void OnEventAgcFFF8P46(MyEventArgsBuffer e)
        {
            if (EventAgcFFF8P46 != null)
            {
                EventAgcFFF8P46(this, e);
            }
        }
        /// <summary>
        /// Raised for PGN 0xFFF8 frames with byte 0 equal to 0x37.
        /// </summary>
        public event EventHandler<MyEventArgsBuffer> EventAgcFFF8P55;
        protected virtual void OnEventAgcFFF8P55(MyEventArgsBuffer e)
        {
            if (EventAgcFFF8P55 != null)
            {
                EventAgcFFF8P55(this, e);
            }
        }
        /// <summary>
        /// Raised for PGN 0xFFF8 frames with byte 0 equal to 0x38.
        /// </summary>
        public event EventHandler<MyEventArgsBuffer> EventAgcFFF8P56;
        protected virtual void OnEventAgcFFF8P56(MyEventArgsBuffer e)
        {
            if (EventAgcFFF8P56 != null)
            {
                EventAgcFFF8P56(this, e);
            }
        }
        /// <summary>
        /// Raised for PGN 0xFFF8 frames with byte 0 equal to 0x40.
        /// </summary>
        public event EventHandler<MyEventArgsBuffer> EventAgcFFF8P64;
        protected virtual void OnEventAgcFFF8P64(MyEventArgsBuffer e)
        {
            if (EventAgcFFF8P64 != null)
            {
                EventAgcFFF8P64(this, e);
            }
        }
        /// <summary>
        /// Raised for every frame on PGN 0xFF05 with its raw data, with no page check.
        /// </summary>
        public event EventHandler<MyEventArgsBuffer> EventHsiFF05;
        protected virtual void OnEventHsiFF05(MyEventArgsBuffer e)
        {
            if (EventHsiFF05 != null)
            {
                EventHsiFF05(this, e);
            }
        }
        #endregion
        //---------------------------------------------------------------------------
        // API_PortOpen - Open a port for the id MGR driver
        //---------------------------------------------------------------------------
        public bool OpenPort(UInt32 dwIndex, byte sourceAddress, string FileFilter)//sourceAddress byte GPS REceivers can leave this at 0
        {
            // Configures the port and installs the acceptance table. Inside this method,
            // methodResult only marks whether the default filter entries have to be added.
            bool methodResult = false;

            string filename;
            // The directory of this assembly, taken from its CodeBase URI and converted to a local
            // path. The ID table file is looked up there and not in the working directory.
            string path = Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().GetName().CodeBase).LocalPath);

            // Cleared first so that the flag stays false if any step below throws.
            Status.PortOpend = false;
            flexCAN.InitPort();
            // 250 kbit/s is the J1939 and NMEA 2000 bus rate. The receive FIFO is turned on, and
            // loopback, listen-only and own-frame reception are turned off.
            flexCAN.Bitrate = 250000;
            flexCAN.ListenOnly = false;
            flexCAN.Loopback = false;
            flexCAN.ReceiveOwn = false;
            flexCAN.TimerSync = false;
            flexCAN.FIFOEnabled = true;

            FlexCAN.MCR_ID_Formats format = FlexCAN.MCR_ID_Formats.FORMAT_A;

            {
                // Example: a FileFilter of "GPS" looks for IDTable_GPS.xml beside the assembly.
                filename = path + @"\IDTable_" + FileFilter + @".xml";

                methodResult = false;
                // A file with entries replaces idTable as it is. A missing file, or a file whose
                // list is empty, falls through to the built-in entries, and a malformed file makes
                // Deserialize throw, which leaves PortOpend false.
                if (File.Exists(filename))
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(IDTable));
                    using (FileStream fs = new FileStream(filename, FileMode.Open, FileAccess.Read))
                    {
                        idTable = (IDTable)serializer.Deserialize(fs);
                    }
                    if (idTable.MyList.Count == 0)
                    {
                        methodResult = true;
                    }
                }
                else
                {
                    methodResult = true;
                }
                if (methodResult)
                {
                    // Two extended-ID entries are added and then set through indices 0 and 1, each
                    // with IDMask 0xFF on its ID.
                    idTable.MyList.Add(new FlexCAN.IDTableEntry());
                    idTable.MyList.Add(new FlexCAN.IDTableEntry());
                    ////
                    idTable.MyList[0].Extended = true;
                    idTable.MyList[0].ExtendedMask = true;
                    idTable.MyList[0].ID = 0xE8;
                    idTable.MyList[0].IDMask = 0xFF;
                    ////
                    idTable.MyList[1].Extended = true;
                    idTable.MyList[1].ExtendedMask = true;
                    idTable.MyList[1].ID = 0xE6;
                    idTable.MyList[1].IDMask = 0xFF;
                    ////
                }
            }

            // The table is built in FORMAT_A from whatever MyList holds, file entries or defaults,
            // and assigned to the port before PortOpend is set.
            FlexCAN.IDTable canIdTable = new FlexCAN.IDTable(format, idTable.MyList.ToArray());

            flexCAN.IdTable = canIdTable;
            Status.PortOpend = true;

            return false;
        }
        //---------------------------------------------------------------------------
        public bool ClosePort(UInt32 dwIndex)
        {
            // Deinitializes the port and clears PortOpend.
            flexCAN.DeinitPort();
            Status.PortOpend = false;

            return false;
        }
        //---------------------------------------------------------------------------
        public void TpSend(UInt32 Pgn, byte Da, byte[] Buff)
        {
            // Sends Buff as a J1939 broadcast transport sequence: one 0xEC00 announce frame, then
            // numbered 0xEB00 data frames of seven bytes each. Da goes in the low byte of the
            // value passed to WriteFrame.
            byte[] buff = new byte[8];
            int index;
            int index3;
            UInt16 KCVT = (UInt16)Buff.Length;
            int KCVPACK;
            int index1;
            // The packet count rounds up: 20 bytes give 20 / 7 = 2 with remainder 6, so 3 packets.
            // The count travels in one byte, so lengths above 255 × 7 = 1785 bytes do not fit.
            KCVPACK = KCVT / 7;
            index1 = KCVT % 7;
            if (index1 != 0)
                KCVPACK++;
            uint DataFrame1 = 0xec00u | Da;
            // Announce layout: control byte 0x20, size in bytes 1-2, packet count in byte 3, 0xFF
            // in byte 4, and the low three bytes of Pgn in bytes 5-7.
            buff[0] = 0x20;
            Array.Copy(BitConverter.GetBytes(KCVT), 0, buff, 1, 2);
            buff[3] = (byte)KCVPACK;
            buff[4] = 0xFF;
            Array.Copy(BitConverter.GetBytes(Pgn), 0, buff, 5, 3);
            flexCAN.WriteFrame(DataFrame1, 8, buff);
            DataFrame1 = 0xeb00u | Da;
            for (index = 0; index < KCVPACK; index++)
            {
                int index4;
                index4 = index * 7;
                // Sequence numbers start at 1, which matches UpdateTpRequest storing each frame at
                // index com - 1.
                buff[0] = (byte)(index + 1);
                // For a short last packet the unused tail is set to 0xFF; because buff is reused
                // across packets, the previous packet's bytes would otherwise remain there.
                // Example: 20 bytes leave 6 for packet 3, copied from offset 14 into bytes 1-6,
                // and byte 7 becomes 0xFF.
                if ((index == KCVPACK - 1) && (index1 != 0))
                {
                    int ri1;

                    ri1 = 7 - index1;
                    Array.Copy(Buff, index4, buff, 1, index1);
                    for (index3 = 0; index3 < ri1; index3++)
                        buff[7 - index3] = 0xff;
                }
                else
                {
                    // A full packet copies seven bytes from offset index × 7.
                    Array.Copy(Buff, index4, buff, 1, 7);
                }
                flexCAN.WriteFrame(DataFrame1, 8, buff);
            }
        }
        //---------------------------------------------------------------------------
        public void UpdateEvent()
        {
            {
                try
                {
                    // The whole batch, including every handler call, runs while _lock is held.
                    System.Threading.Monitor.Enter(_lock);

                    int index;

                    // Each call reads one batch from FIFO 0. CountMsnLevelFIFO records that
                    // batch's size, and CountMsnReceived accumulates the total across calls.
                    FlexCAN.CANFrame[] buffer = flexCAN.ReadFIFO(0);
                    flexCAN.CountMsnLevelFIFO = (uint)buffer.Length;
                    flexCAN.CountMsnReceived += flexCAN.CountMsnLevelFIFO;
                    for (index = 0; index < buffer.Length; index++)
                    {
                        // Shifting out the source address and casting to UInt16 keeps the PF and
                        // PS bytes and drops the priority and data-page bits. For example, ID
                        // 0x18FFF61C gives 0xFFF6.
                        UInt16 J1939PGN = (UInt16)(buffer[index].ID >> 8);
                        switch (J1939PGN)
                        {
                            // Frames on 0xFFF7 are matched and dropped.
                            case 0xFFF7:
                                break;
                            case 0xFF05:
                                buffer[index].Data.CopyTo(sharedBufferArgs.Buffer, 0);
                                OnEventHsiFF05(sharedBufferArgs);
                                break;
                            case 0xFFC0:
                                // The high nibble of byte 0 is cleared in the frame itself, so the
                                // low nibble alone picks the page, and the copy handed to handlers
                                // carries the masked byte. Repeating the mask before each test
                                // changes nothing and at most one page matches; for example, byte
                                // 0 of 0x32 becomes 0x02 and raises EventCcFFC0P02.
                                buffer[index].Data[0] &= 0x0f;
                                if (buffer[index].Data[0] == 0x00)
                                {
                                    buffer[index].Data.CopyTo(sharedBufferArgs.Buffer, 0);
                                    OnEventCcFFC0P00(sharedBufferArgs);
                                }
                                buffer[index].Data[0] &= 0x0f;
                                if (buffer[index].Data[0] == 0x01)
                                {
                                    buffer[index].Data.CopyTo(sharedBufferArgs.Buffer, 0);
                                    OnEventCcFFC0P01(sharedBufferArgs);
                                }
                                buffer[index].Data[0] &= 0x0f;
                                if (buffer[index].Data[0] == 0x02)
                                {
                                    buffer[index].Data.CopyTo(sharedBufferArgs.Buffer, 0);
                                    OnEventCcFFC0P02(sharedBufferArgs);
                                }
                                buffer[index].Data[0] &= 0x0f;
                                if (buffer[index].Data[0] == 0x03)
                                {
                                    buffer[index].Data.CopyTo(sharedBufferArgs.Buffer, 0);
                                    OnEventCcFFC0P03(sharedBufferArgs);
                                }
                                buffer[index].Data[0] &= 0x0f;
                                if (buffer[index].Data[0] == 0x04)
                                {
                                    buffer[index].Data.CopyTo(sharedBufferArgs.Buffer, 0);
                                    OnEventCcFFC0P04(sharedBufferArgs);
                                }
                                buffer[index].Data[0] &= 0x0f;
                                if (buffer[index].Data[0] == 0x05)
                                {
                                    buffer[index].Data.CopyTo(sharedBufferArgs.Buffer, 0);
                                    OnEventCcFFC0P05(sharedBufferArgs);
                                }
                                break;
                            case 0xFFF6:
                                // Any frame on this PGN counts as traffic, whatever its page.
                                Status.ThereIsComunicationAux = true;
                                // Because the arm flag is checked first, an unarmed page-0 frame
                                // leaves Status.AGS_STEERING_ENGAGE_STATE unchanged.
                                if ((TimerEventAgsFFF6P00) && (buffer[index].Data[0] == 0x00))
                                {
                                    TimerEventAgsFFF6P00 = false;
                                    Status.AGS_STEERING_ENGAGE_STATE = (AGS.AGS_STEERING_ENGAGE_STATE_E)buffer[index].Data[1];
                                    agsEventArgs.MESSAGES = (AGS.AGS_STEERING_ENGAGE_STATE_E)buffer[index].Data[1];
                                    OnEventAgsFFF6P00(agsEventArgs);
                                }
                                if ((TimerEventAgsFFF6P01) && (buffer[index].Data[0] == 0x01))
                                {
                                    TimerEventAgsFFF6P01 = false;
                                    buffer[index].Data.CopyTo(sharedBufferArgs.Buffer, 0);
                                    OnEventAgsFFF6P01(sharedBufferArgs);
                                }
                                // Page 3 is not gated by an arm flag: it raises its event and then
                                // updates AuxPage3.
                                if (buffer[index].Data[0] == 0x03)
                                {
                                    buffer[index].Data.CopyTo(sharedBufferArgs.Buffer, 0);
                                    OnEventAgsFFF6P03(sharedBufferArgs);
                                    UInt16 ho;
                                    ho = BitConverter.ToUInt16(buffer[index].Data, 2);
                                    // Roll example: raw 32000 gives 32000 × 0.002 − 64 = 0
                                    // degrees, and raw 32500 gives 1 degree. The factor 0.01745
                                    // approximates π / 180.
                                    AGS.AuxPage3.RollAngleDegree = ((float)ho) * 0.002f - 64f;
                                    AGS.AuxPage3.RollAngleRadian = AGS.AuxPage3.RollAngleDegree * 0.01745f;
                                    ho = BitConverter.ToUInt16(buffer[index].Data, 4);
                                    AGS.AuxPage3.PitchAngleDegree = ((float)ho) * 0.002f - 64f;
                                    AGS.AuxPage3.PitchAngleRadian = AGS.AuxPage3.PitchAngleDegree * 0.01745f;
                                    ho = BitConverter.ToUInt16(buffer[index].Data, 6);
                                    // Yaw example: raw 11520 × 0.0078125 = 90 degrees, before
                                    // averaging.
                                    AGS.AuxPage3.YawAngleDegree = ((float)ho) * 0.0078125f;
                                    // index1 sets how many times the averaging call runs: once
                                    // normally, or Setup.DegreesAverageCount times right after
                                    // EventSpeedActive was set. The flag is cleared here, so the
                                    // repeated run happens only once per setting.
                                    int index1 = 1;
                                    if (AGS.AuxPage3.EventSpeedActive)
                                    {
                                        AGS.AuxPage3.EventSpeedActive = false;
                                        index1 = Setup.DegreesAverageCount;
                                    }
                                    // Each pass hands the previous result back to AverageGrade360
                                    // together with the shared YawAngleDegreeArray, so
                                    // YawAngleDegree ends up as the last value returned.
                                    for (int index2 = 0; index2 < index1; index2++)
                                        AGS.AuxPage3.YawAngleDegree = _GeometryGuaja.GeometryGua.Angle.AverageGrade360(AGS.AuxPage3.YawAngleDegreeArray, Setup.DegreesAverageCount, AGS.AuxPage3.YawAngleDegree);

                                    AGS.AuxPage3.YawAngleRadian = AGS.AuxPage3.YawAngleDegree * 0.01745f;
                                }
                                // Page 0x14 updates only the simulator values and raises no event.
                                if (buffer[index].Data[0] == 0x14)
                                {
                                    AGS.SimulatorSteer.Demo_Speed_kph = (float)BitConverter.ToUInt16(buffer[index].Data, 2);

                                    AGS.SimulatorSteer.Demo_Speed_kph = AGS.SimulatorSteer.Demo_Speed_kph * 0.002f - 64;

                                    AGS.SimulatorSteer.Demo_WheelAngle_deg = (float)BitConverter.ToUInt16(buffer[index].Data, 4);

                                    AGS.SimulatorSteer.Demo_WheelAngle_deg = AGS.SimulatorSteer.Demo_WheelAngle_deg * 0.001f - 32;
                                }
                                break;
                            case 0xFFF8:
                                // 0x1E is page 30. Event30 and Event31 both start true, and the
                                // branch below turns off the one that does not apply, so only one
                                // filter decides.
                                if (buffer[index].Data[0] == 0x1E)
                                {
                                    bool Event30 = true;
                                    bool Event31 = true;
                                    agcEventArgs.AGC_MESSAGES_E1 = (GuruCom.AGC.AGC_MESSAGES_E)buffer[index].Data[2];
                                    // For any message other than the steering one, Event31 is
                                    // forced false, and Event30 survives unless the code is listed
                                    // in ListFilterAGC_MESSAGES_E.
                                    if (agcEventArgs.AGC_MESSAGES_E1 != AGC.AGC_MESSAGES_E.AGC_MESSAGE_STEERING_MESSAGE)
                                    {

                                        if (ListFilterAGC_MESSAGES_E.Count > 0)
                                        {
                                            for (int index1 = 0; index1 < ListFilterAGC_MESSAGES_E.Count; index1++)
                                            {
                                                if (agcEventArgs.AGC_MESSAGES_E1 == ListFilterAGC_MESSAGES_E[index1])
                                                {
                                                    Event30 = false;
                                                    break;
                                                }
                                            }
                                        }
                                        Event31 = false;
                                    }
                                    else
                                    {
                                        // For the steering message, byte 3 is read as the sub-code
                                        // and only the steering filter applies. Example: with
                                        // NO_MESSAGE (0) in that filter, a frame with byte 2 = 78
                                        // and byte 3 = 0 raises nothing.
                                        agcEventArgs.AGC_MESSAGE_STEERING_MESSAGE_E1 = (AGC.AGC_MESSAGE_STEERING_MESSAGE_E)buffer[index].Data[3];
                                        if (ListFilterAGC_MESSAGE_STEERING_MESSAGE_E.Count > 0)
                                        {
                                            for (int index1 = 0; index1 < ListFilterAGC_MESSAGE_STEERING_MESSAGE_E.Count; index1++)
                                            {
                                                if (agcEventArgs.AGC_MESSAGE_STEERING_MESSAGE_E1 == ListFilterAGC_MESSAGE_STEERING_MESSAGE_E[index1])
                                                {
                                                    Event31 = false;
                                                    break;
                                                }
                                            }
                                        }

                                        Event30 = false;

                                    }
                                    // Because one flag is always forced false, this test is true
                                    // exactly when the filter that applies did not list the code.
                                    if ((Event31) || (Event30))
                                    {
                                        // ShortParam and LongParam are filled only when the event
                                        // is raised, so filtered frames leave the previous values
                                        // in the reused args.
                                        agcEventArgs.ShortParam = buffer[index].Data[3];
                                        agcEventArgs.LongParam = BitConverter.ToUInt32(buffer[index].Data, 4);
                                        OnEventAgcFFF8P30(agcEventArgs);
                                    }
                                }
                                // The remaining tests are independent checks of byte 0, so a frame
                                // raises at most one of these events by its page value. Page 0x21
                                // also needs byte 1 to be 0 or 1.
                                if (buffer[index].Data[0] == 0x1F)
                                {

                                    buffer[index].Data.CopyTo(sharedBufferArgs.Buffer, 0);
                                    OnEventAgcFFF8P31(sharedBufferArgs);
                                }
                                if (buffer[index].Data[0] == 0x20)
                                {

                                    buffer[index].Data.CopyTo(sharedBufferArgs.Buffer, 0);
                                    OnEventAgcFFF8P32(sharedBufferArgs);
                                }
                                if ((buffer[index].Data[0] == 0x21) && (buffer[index].Data[1] == 0x00))
                                {

                                    buffer[index].Data.CopyTo(sharedBufferArgs.Buffer, 0);
                                    OnEventAgcFFF8P33T0(sharedBufferArgs);
                                }
                                if ((buffer[index].Data[0] == 0x21) && (buffer[index].Data[1] == 0x01))
                                {

                                    buffer[index].Data.CopyTo(sharedBufferArgs.Buffer, 0);
                                    OnEventAgcFFF8P33T1(sharedBufferArgs);
                                }
                                if (buffer[index].Data[0] == 0x22)
                                {

                                    buffer[index].Data.CopyTo(sharedBufferArgs.Buffer, 0);
                                    OnEventAgcFFF8P34(sharedBufferArgs);
                                }
                                if (buffer[index].Data[0] == 0x23)
                                {

                                    buffer[index].Data.CopyTo(sharedBufferArgs.Buffer, 0);
                                    OnEventAgcFFF8P35(sharedBufferArgs);
                                }
                                if (buffer[index].Data[0] == 0x29)
                                {

                                    buffer[index].Data.CopyTo(sharedBufferArgs.Buffer, 0);
                                    OnEventAgcFFF8P41(sharedBufferArgs);
                                }
                                if (buffer[index].Data[0] == 0x2D)
                                {

                                    buffer[index].Data.CopyTo(sharedBufferArgs.Buffer, 0);
                                    OnEventAgcFFF8P45(sharedBufferArgs);
                                }
                                if (buffer[index].Data[0] == 0x2E)
                                {

                                    buffer[index].Data.CopyTo(sharedBufferArgs.Buffer, 0);
                                    OnEventAgcFFF8P46(sharedBufferArgs);
                                }
                                if (buffer[index].Data[0] == 0x37)
                                {

                                    buffer[index].Data.CopyTo(sharedBufferArgs.Buffer, 0);
                                    OnEventAgcFFF8P55(sharedBufferArgs);
                                }
                                if (buffer[index].Data[0] == 0x38)
                                {

                                    buffer[index].Data.CopyTo(sharedBufferArgs.Buffer, 0);
                                    OnEventAgcFFF8P56(sharedBufferArgs);
                                }
                                if (buffer[index].Data[0] == 0x40)
                                {

                                    buffer[index].Data.CopyTo(sharedBufferArgs.Buffer, 0);
                                    OnEventAgcFFF8P64(sharedBufferArgs);
                                }
                                break;
                            default:
                                break;
                        }
                    }
                }
                finally
                {
                    // Released in finally so that an exception from ReadFIFO or from a handler
                    // does not leave _lock held. The exception still propagates to the caller.
                    System.Threading.Monitor.Exit(_lock);
                }
            }
        }
    }
}
