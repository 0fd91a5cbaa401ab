/*
 * Wraps a FlexCAN port as a designer component: OpenPort sets the bit rate and installs an
 * acceptance filter read from an XML file beside the assembly or built from two defaults, and
 * ClosePort shuts the port. GPS data leaves in one of three ways: as single frames; as a fast
 * packet that FastPacket.UpdateGpd prepares and UpdateNmea2KGpdSend splits; or as a
 * transport-protocol transfer from TpSend. Callers poll: UpdateEvent reads the receive FIFO under
 * the static _lock and routes each frame by PGN and page byte to events or static status classes,
 * and UpdateTpRequest gathers transport-protocol frames into TpReceiveList for TPGetBufferAllMsn
 * to join. Filter lists, the event buffer and all decoded values are static and shared by every
 * instance.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Threading;
using System.Xml.Serialization;

using ManagedWrappers.FlexCAN;
namespace _GuruCom
{
    [ToolboxBitmapAttribute(@"D:\Developer\Fieldmaps\Mapeador\SITEMA NUEVO\LIBRERIAS TERMINADAS\GuruCom\PilotComV1-0\Antena5.bmp")]
    public class GuruCom : Component
    {
        private IContainer components;
        /// <summary>
        /// Both constructors create it with arguments 1 and 128. OpenPort configures it, ClosePort
        /// deinitializes it, and every send and poll method in this class reads or writes frames
        /// through it.
        /// </summary>
        public FlexCAN flexCAN;
        /// <summary>
        /// One instance is reused for every page-0 engage-state event, so a handler that keeps the
        /// reference sees its MESSAGES field overwritten by the next page-0 frame. Copy the value
        /// if it is needed after the handler returns.
        /// </summary>
        MyEventArgs_FFF6_P00 engageStateArgs = new MyEventArgs_FFF6_P00();
        /// <summary>
        /// One instance is reused for every page-30 event. AGC_MESSAGE_STEERING_MESSAGE_E1 is
        /// written only for steering-message frames, so after a frame with any other message code
        /// it still holds the sub-code of the last steering frame.
        /// </summary>
        MyEventArgs page30Args = new MyEventArgs();
        /// <summary>
        /// Serializable shape of the filter file that OpenPort reads. The attributes make the XML
        /// hold a MyList element containing IDTableEntry elements, each deserialized into a
        /// FlexCAN.IDTableEntry.
        /// </summary>
        [Serializable]
        public class IDTable
        {
            [XmlArrayItem(typeof(FlexCAN.IDTableEntry), ElementName = "IDTableEntry"), XmlArray("MyList")]
            public List<FlexCAN.IDTableEntry> MyList = new List<FlexCAN.IDTableEntry>();
        }
        /// <summary>
        /// OpenPort replaces this on each call with the deserialized file. When the file is absent
        /// or its list is empty, OpenPort refills it with the two default entries instead. Its list
        /// is then copied into the port's ID table.
        /// </summary>
        IDTable idFilterTable = new IDTable();
        public GuruCom()
        {
            this.InitializeComponent();
            flexCAN = new FlexCAN(1, 128);
        }
        public GuruCom(IContainer container)
        {
            // The component is added to the container before anything else, so disposing the
            // container calls Dispose on this component. Add is called directly on the argument,
            // so a null container throws a NullReferenceException here.
            container.Add(this);
            this.InitializeComponent();
            flexCAN = new FlexCAN(1, 128);
        }

        public static bool EnableModule = false;

        /// <summary>
        /// One-shot gates for page-0 and page-1 frames of PGN 0xfff6. UpdateEvent raises those
        /// events only while the matching flag is true and clears it at once, so whoever wants the
        /// next event must set the flag again. Frames arriving while it is false are dropped. Being
        /// static, one flag serves all instances.
        /// </summary>
        public static bool TimerEventAgsFFF6P00 = false;
        public static bool TimerEventAgsFFF6P01 = false;
        public static bool TimerEventAgsFFF6P03 = false;

        /// <summary>
        /// Exclusion list for page-30 message codes other than the steering message: a frame whose
        /// code appears here does not raise EventAgcFFF8P30. Example: adding AGC_MESSAGE_POINTA_OK
        /// (value 20) silences frames whose byte 2 is 20.
        /// </summary>
        public static List<AGC.AGC_MESSAGES_E> ListFilterAGC_MESSAGES_E = new List<AGC.AGC_MESSAGES_E>();
        /// <summary>
        /// Exclusion list for steering sub-codes. It is read only when byte 2 of a page-30 frame is
        /// AGC_MESSAGE_STEERING_MESSAGE (value 78), and a byte-3 sub-code found here suppresses the
        /// event.
        /// </summary>
        public static List<AGC.AGC_MESSAGE_STEERING_MESSAGE_E> ListFilterAGC_MESSAGE_STEERING_MESSAGE_E = new List<AGC.AGC_MESSAGE_STEERING_MESSAGE_E>();
        /// <summary>
        /// Holds one TpReceive per connection announcement seen by UpdateTpRequest, in arrival
        /// order, and data frames always go into the last entry. Entries accumulate, and
        /// TPGetBufferAllMsn joins every entry, so older transfers still present come first in its
        /// result.
        /// </summary>
        public static List<TpReceive> TpReceiveList = new List<TpReceive>();
        /// <summary>
        /// UpdateEvent holds this for a whole FIFO batch, including every event handler it calls.
        /// It is static, so UpdateEvent calls on different GuruCom instances also run one at a
        /// time. Code reading the static decoded values can take it to see one frame's values
        /// together.
        /// </summary>
        public static object _lock = new object();
        /// <summary>
        /// Being static, this one array is also shared between GuruCom instances. Only the static
        /// _lock in UpdateEvent keeps two instances from writing it at the same time.
        /// </summary>
        static MyEventArgsBuffer sharedBufferArgs = new MyEventArgsBuffer();
        /// <summary>
        /// Releases only the designer container. It does not call ClosePort or touch flexCAN, so
        /// disposal leaves the port state unchanged.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
        }

        /// <summary>
        /// Raised for page 0 of PGN 0xfff6 with engageStateArgs, and only while
        /// TimerEventAgsFFF6P00 is set. Like every event here, it fires synchronously on the thread
        /// calling UpdateEvent while _lock is held. A slow handler therefore delays the rest of the
        /// batch and any other thread waiting for _lock.
        /// </summary>
        public event EventHandler<MyEventArgs_FFF6_P00> EventAgsFFF6P00;

        /// <summary>
        /// Protected virtual so a subclass can intercept the raise; an override that skips the base
        /// call stops all handlers for this event. The same pattern repeats in every On method
        /// below.
        /// </summary>
        protected virtual void OnEventAgsFFF6P00(MyEventArgs_FFF6_P00 e)
        {
            if (this.EventAgsFFF6P00 != null)
            {
                EventAgsFFF6P00(this, e);
            }
        }
        /// <summary>
        /// Carries the raw page-1 frame in sharedBufferArgs.Buffer and is gated the same way, by
        /// TimerEventAgsFFF6P01.
        /// </summary>
        public event EventHandler<MyEventArgsBuffer> EventAgsFFF6P01;

        protected virtual void OnEventAgsFFF6P01(MyEventArgsBuffer e)
        {
            if (this.EventAgsFFF6P01 != null)
            {
                EventAgsFFF6P01(this, e);
            }
        }
        /// <summary>
        /// Raised for every page-3 frame before UpdateEvent decodes the angles into AGS.AuxPage3
        /// and AntennaStatus1Var. During the handler those statics still hold the previous frame's
        /// values, and the new raw bytes are only in the buffer.
        /// </summary>
        public event EventHandler<MyEventArgsBuffer> EventAgsFFF6P03;

        protected virtual void OnEventAgsFFF6P03(MyEventArgsBuffer e)
        {
            if (this.EventAgsFFF6P03 != null)
            {
                EventAgsFFF6P03(this, e);
            }
        }

        /// <summary>
        /// Raised with page30Args after the exclusion filters, with byte 3 in ShortParam and bytes
        /// 4 to 7 in LongParam.
        /// </summary>
        public event EventHandler<MyEventArgs> EventAgcFFF8P30;

        protected virtual void OnEventAgcFFF8P30(MyEventArgs e)
        {
            if (this.EventAgcFFF8P30 != null)
            {
                EventAgcFFF8P30(this, e);
            }
        }
        /// <summary>
        /// Pages 31, 32, 34, 35, 41, 45, 46, 55, 56 and 64 of PGN 0xfff8 each raise their own
        /// event. Each passes the frame unchanged in the shared buffer, and no field is decoded
        /// before the handler runs.
        /// </summary>
        public event EventHandler<MyEventArgsBuffer> EventAgcFFF8P31;

        protected virtual void OnEventAgcFFF8P31(MyEventArgsBuffer e)
        {
            if (this.EventAgcFFF8P31 != null)
            {
                EventAgcFFF8P31(this, e);
            }
        }
        public event EventHandler<MyEventArgsBuffer> EventAgcFFF8P32;

        protected virtual void OnEventAgcFFF8P32(MyEventArgsBuffer e)
        {
            if (this.EventAgcFFF8P32 != null)
            {
                EventAgcFFF8P32(this, e);
            }
        }
        /// <summary>
        /// Page 33 is split on byte 1: value 0 raises this event and value 1 raises
        /// EventAgcFFF8P33T1. Any other byte-1 value raises neither.
        /// </summary>
        public event EventHandler<MyEventArgsBuffer> EventAgcFFF8P33T0;

        protected virtual void OnEventAgcFFF8P33T0(MyEventArgsBuffer e)
        {
            if (this.EventAgcFFF8P33T0 != null)
            {
                EventAgcFFF8P33T0(this, e);
            }
        }
        public event EventHandler<MyEventArgsBuffer> EventAgcFFF8P33T1;

        protected virtual void OnEventAgcFFF8P33T1(MyEventArgsBuffer e)
        {
            if (this.EventAgcFFF8P33T1 != null)
            {
                EventAgcFFF8P33T1(this, e);
            }
        }
        public event EventHandler<MyEventArgsBuffer> EventAgcFFF8P34;

        protected virtual void OnEventAgcFFF8P34(MyEventArgsBuffer e)
        {
            if (this.EventAgcFFF8P34 != null)
            {
                EventAgcFFF8P34(this, e);
            }
        }

        public event EventHandler<MyEventArgsBuffer> EventAgcFFF8P35;

        protected virtual void OnEventAgcFFF8P35(MyEventArgsBuffer e)
        {
            if (this.EventAgcFFF8P35 != null)
            {
                EventAgcFFF8P35(this, e);
            }
        }
        public event EventHandler<MyEventArgsBuffer> EventAgcFFF8P41;

        protected virtual void OnEventAgcFFF8P41(MyEventArgsBuffer e)
        {
            if (this.EventAgcFFF8P41 != null)
            {
                EventAgcFFF8P41(this, e);
            }
        }
        public event EventHandler<MyEventArgsBuffer> EventAgcFFF8P45;

        protected virtual void OnEventAgcFFF8P45(MyEventArgsBuffer e)
        {
            if (this.EventAgcFFF8P45 != null)
            {
                EventAgcFFF8P45(this, e);
            }
        }

        public event EventHandler<MyEventArgsBuffer> EventAgcFFF8P46;

        protected virtual void OnEventAgcFFF8P46(MyEventArgsBuffer e)
        {
            if (this.EventAgcFFF8P46 != null)
            {
                EventAgcFFF8P46(this, e);
            }
        }
        public event EventHandler<MyEventArgsBuffer> EventAgcFFF8P55;

        protected virtual void OnEventAgcFFF8P55(MyEventArgsBuffer e)
        {
            if (this.EventAgcFFF8P55 != null)
            {
                EventAgcFFF8P55(this, e);
            }
        }
        public event EventHandler<MyEventArgsBuffer> EventAgcFFF8P56;

        protected virtual void OnEventAgcFFF8P56(MyEventArgsBuffer e)
        {
            if (this.EventAgcFFF8P56 != null)
            {
                EventAgcFFF8P56(this, e);
            }
        }
        public event EventHandler<MyEventArgsBuffer> EventAgcFFF8P64;

        protected virtual void OnEventAgcFFF8P64(MyEventArgsBuffer e)
        {
            if (this.EventAgcFFF8P64 != null)
            {
                EventAgcFFF8P64(this, e);
            }
        }
        /// <summary>
        /// Raised for every frame of PGN 0xff05 whatever its first byte, with the raw frame in the
        /// shared buffer.
        /// </summary>
        public event EventHandler<MyEventArgsBuffer> EventHsiFF05;

        protected virtual void OnEventHsiFF05(MyEventArgsBuffer e)
        {
            if (this.EventHsiFF05 != null)
            {
                EventHsiFF05(this, e);
            }
        }

        /// <summary>
        /// Copies the first four bytes of the BitConverter form of Latitude into bytes 0 to 3 of
        /// one frame, and those of Longitude into bytes 4 to 7, in machine byte order. Only these
        /// two fields reach the bus. The length passed to WriteFrame is the SIZE constant, not the
        /// array length.
        /// </summary>
        public void SendGpsPositionFast_GPF(ref _Nmea2KSoport.Nmea2KSoport.N2K_GPS_POSITION_FAST_T N2K_GPS_POSITION_FAST_T1)
        {
            byte[] Message = new byte[8];

            Array.Copy(BitConverter.GetBytes(N2K_GPS_POSITION_FAST_T1.Latitude), 0, Message, 0, 4);
            Array.Copy(BitConverter.GetBytes(N2K_GPS_POSITION_FAST_T1.Longitude), 0, Message, 4, 4);

            flexCAN.WriteFrame(_Nmea2KSoport.Nmea2KSoport.PGN_N2K_GPS_POSITION_FAST, _Nmea2KSoport.Nmea2KSoport.SIZE_N2K_GPS_POSITION_FAST, Message);
        }
        /// <summary>
        /// Marshals the whole structure into unmanaged memory and copies it into an eight-byte
        /// frame, so field order and padding follow the structure's marshalling layout.
        /// Marshal.Copy throws if SizeOf exceeds 8. The finally block frees the memory whether or
        /// not marshalling succeeds, and the frame is written only after that.
        /// </summary>
        public void SendGpsCourseSpeedGroudFast_GCSGF(ref _Nmea2KSoport.Nmea2KSoport.N2K_GPS_COURSE_SPEED_GROUND_FAST_T N2K_GPS_COURSE_SPEED_GROUND_FAST_T1)
        {
            int Size = System.Runtime.InteropServices.Marshal.SizeOf(N2K_GPS_COURSE_SPEED_GROUND_FAST_T1);
            IntPtr Ptr = System.Runtime.InteropServices.Marshal.AllocHGlobal(Size);
            Byte[] Message = new Byte[8];

            try
            {
                System.Runtime.InteropServices.Marshal.StructureToPtr(N2K_GPS_COURSE_SPEED_GROUND_FAST_T1, Ptr, true);
                System.Runtime.InteropServices.Marshal.Copy(Ptr, Message, 0, Size);
            }
            finally
            {
                System.Runtime.InteropServices.Marshal.FreeHGlobal(Ptr);
            }
            flexCAN.WriteFrame(_Nmea2KSoport.Nmea2KSoport.PGN_N2K_GPS_COURSE_SPEED_GROUND_FAST, _Nmea2KSoport.Nmea2KSoport.SIZE_N2K_GPS_COURSE_SPEED_GROUND_FAST, Message);
        }

        /// <summary>
        /// Sends the bytes that FastPacket.UpdateGpd prepared as a series of eight-byte frames
        /// under one PGN, so UpdateGpd must first set ListBytesGPD, FramesCount and Resto. Byte 0
        /// of each frame carries the message sequence in its top three bits and the frame index
        /// below them. Example: Sequence 3 and frame 2 give 3 &lt;&lt; 5 = 96 plus 2, which is byte
        /// 98.
        /// </summary>
        public void UpdateNmea2KGpdSend()
        {
            int Byte0 = (FastPacket.Sequence << 5);
            for (int ixMfs = 0; ixMfs < FastPacket.FramesCount; ixMfs++)
            {
                FastPacket.Buff8[0] = (byte)(Byte0 + ixMfs);
                if (ixMfs == 0)
                {
                    // Only frame 0 carries the total length, in byte 1, so it holds six payload
                    // bytes (list indexes 0 to 5) instead of seven.
                    FastPacket.Buff8[1] = _Nmea2KSoport.Nmea2KSoport.SIZE_N2K_GPS_POSITION_DATA;
                    Array.Copy(FastPacket.ListBytesGPD.ToArray(), 0, FastPacket.Buff8, 2, 6);
                }
                else if (ixMfs == FastPacket.FramesCount - 1)
                {
                    if (FastPacket.Resto != 0)
                    {
                        // Frame n starts at list index 6 + (n - 1) * 7, after the six bytes of
                        // frame 0: frame 1 at 6, frame 2 at 13. Bytes 1 to 7 are set to 0xFF
                        // first, so the unused tail of a short last frame is padded rather than
                        // left over from the previous frame. Example with FramesCount 8 and Resto
                        // 3: frame 7 reads indexes 48 to 50, and bytes 4 to 7 stay 0xFF.
                        int Ix = 6 + ((ixMfs - 1) * 7);
                        for (int ix = 1; ix < FastPacket.Buff8.Length; ix++)
                        {
                            FastPacket.Buff8[ix] = 0xff;
                        }
                        Array.Copy(FastPacket.ListBytesGPD.ToArray(), Ix, FastPacket.Buff8, 1, FastPacket.Resto);
                    }
                    else
                    {
                        int Ix = 6 + ((ixMfs - 1) * 7);
                        Array.Copy(FastPacket.ListBytesGPD.ToArray(), Ix, FastPacket.Buff8, 1, 7);
                    }
                }
                else
                {
                    int Ix = 6 + ((ixMfs - 1) * 7);
                    Array.Copy(FastPacket.ListBytesGPD.ToArray(), Ix, FastPacket.Buff8, 1, 7);
                }
                // The single static Buff8 is rewritten for each frame and handed to WriteFrame
                // before the next frame changes it.
                flexCAN.WriteFrame(_Nmea2KSoport.Nmea2KSoport.PGN_N2K_GPS_POSITION_DATA, 8, FastPacket.Buff8);
            }

            // Sequence advances once per message and wraps from 7 back to 0, keeping it within the
            // three bits it has in byte 0.
            FastPacket.Sequence++;
            if (FastPacket.Sequence > 7)
            {
                FastPacket.Sequence = 0;
            }
        }

        /// <summary>
        /// Reads a FIFO batch and keeps only transport-protocol frames: connection announcements
        /// create a TpReceive in TpReceiveList, and data frames fill its packet slots. Returns true
        /// if the batch held at least one such frame, even one that was dropped. This method
        /// ignores all other frames in the batch.
        /// </summary>
        public bool UpdateTpRequest()
        {
            FlexCAN.CANFrame[] msg;
            bool Result = false;

            msg = flexCAN.ReadFIFO(0);
            for (int i = 0; i < msg.Length; i++)
            {
                // Moves identifier bits 16 to 23 into bits 8 to 15 and keeps only those. Example:
                // ID 0x18EB1C80 shifted right by 8 gives 0x18EB1C, and masking with 0xFF00 gives
                // 0xEB00, the data-frame case.
                uint PF = ((msg[i].ID >> 8) & 0x0000ff00);
                switch (PF)
                {
                    case 0x0000EB00:
                        {
                            Result = true;
                            // Byte 0 of a data frame is its 1-based packet number. For packet 1,
                            // byte 1 decides what TpStatusPatron records: zero resets MsnIndex and
                            // takes MsnCount from byte 6, while any other value makes byte 2 the
                            // new MsnIndex.
                            int PktCtrl = msg[i].Data[0];
                            if (PktCtrl == 1)
                            {
                                if (msg[i].Data[1] == 0)
                                {
                                    TpStatusPatron.MsnCount = msg[i].Data[6];
                                    TpStatusPatron.MsnIndex = 0;
                                }
                                else
                                {
                                    TpStatusPatron.MsnIndex = msg[i].Data[2];
                                }
                            }
                            // A frame is stored only when its packet number is 1 or more, an
                            // announcement exists, and the number fits the last announcement's
                            // slot count; other frames are dropped without trace. Example: after
                            // an announcement of 3 packets, packet 3 goes to slot 2 and packet 4
                            // is dropped. A repeated number overwrites its slot.
                            if (PktCtrl < 1)
                            {
                                // error
                            }
                            else if (TpReceiveList.Count == 0 || PktCtrl > TpReceiveList[TpReceiveList.Count - 1].TpMsnEBList.Count)
                            {
                                // error
                            }
                            else
                            {
                                // All eight bytes are kept, packet number included;
                                // TPGetBufferAllMsn skips byte 0 when joining.
                                msg[i].Data.CopyTo(TpReceiveList[TpReceiveList.Count - 1].TpMsnEBList[PktCtrl - 1].Buff, 0);
                            }
                        }
                        break;
                    case 0x0000EC00:
                        {
                            Result = true;
                            // Only announcements whose control byte is 32 create a transfer, the
                            // same value TpSend writes. Bytes 1 and 2 give the byte count and byte
                            // 3 the packet count. The new entry becomes the target for all
                            // following data frames, even if an earlier transfer is still
                            // incomplete.
                            if (msg[i].Data[0] == 32)
                            {
                                UInt16 Png, TpSizeBytes;

                                byte TpSizePackets;

                                TpSizeBytes = BitConverter.ToUInt16(msg[i].Data, 1);
                                TpSizePackets = msg[i].Data[3];
                                // Png takes bytes 6 and 7 as a 16-bit value in machine byte order.
                                Png = BitConverter.ToUInt16(msg[i].Data, 6);
                                TpReceiveList.Add(new TpReceive(TpSizeBytes, TpSizePackets, Png));
                            }
                        }
                        break;
                }

            }
            return Result;
        }
        /// <summary>
        /// Joins the payloads of every transfer in TpReceiveList, in list order, into one array
        /// sized by the sum of their byte counts. Each packet gives bytes 1 to 7, except the last,
        /// which gives SizeBytes % 7 bytes, or 7 when that is zero. Example: SizeBytes 20 with 3
        /// packets copies 7 + 7 + 6 = 20 bytes. Slots never filled contribute zeros, and an empty
        /// list returns an empty array.
        /// </summary>
        public static byte[] TPGetBufferAllMsn()
        {
            int sizeTotal = 0;
            for (int i = 0; i < TpReceiveList.Count; i++)
            {
                sizeTotal += TpReceiveList[i].SizeBytes;
            }
            byte[] BuffResult = new byte[sizeTotal];
            int ByteIx = 0;
            for (int i = 0; i < TpReceiveList.Count; i++)
            {
                int Resto = TpReceiveList[i].SizeBytes % 7;
                // The copies match the array size only when SizePackets equals SizeBytes / 7
                // rounded up. With SizeBytes 20, four packets would copy 27 bytes and Array.Copy
                // throws, while two packets copy 13 and leave 7 trailing zeros.
                for (int ixp = 0; ixp < TpReceiveList[i].TpMsnEBList.Count; ixp++)
                {
                    if (ixp < TpReceiveList[i].TpMsnEBList.Count - 1)
                    {
                        Array.Copy(TpReceiveList[i].TpMsnEBList[ixp].Buff, 1, BuffResult, ByteIx, 7); ByteIx += 7;
                    }
                    else
                    {
                        if (Resto == 0)
                        {
                            Resto = 7;
                        }
                        Array.Copy(TpReceiveList[i].TpMsnEBList[ixp].Buff, 1, BuffResult, ByteIx, Resto); ByteIx += Resto;
                    }
                }
            }
            return BuffResult;
        }

        /// <summary>
        /// One raw data frame: byte 0 is the packet number and bytes 1 to 7 are the payload.
        /// </summary>
        public class TpMsnEB
        {
            public byte[] Buff = new byte[8];
        }

        /// <summary>
        /// One announced transfer. The constructor preallocates one empty TpMsnEB per announced
        /// packet so data frames can be stored by number in any order. An announcement of 0 packets
        /// gives no slots, so every data frame for it is dropped.
        /// </summary>
        public class TpReceive
        {
            public UInt16 SizeBytes;
            public byte SizePackets;
            public Int32 Png;
            public List<TpMsnEB> TpMsnEBList = new List<TpMsnEB>();
            public TpReceive(UInt16 sizeBytes, byte sizePackets, Int32 png)
            {
                SizeBytes = sizeBytes;
                SizePackets = sizePackets;
                Png = png;
                TpMsnEBList.Clear();
                for (int ix = 0; ix < sizePackets; ix++)
                {
                    TpMsnEBList.Add(new TpMsnEB());
                }
            }
        }
        /// <summary>
        /// Its fields are static, so they hold one value for the whole program rather than one per
        /// transfer or per instance. UpdateTpRequest writes them from packet-1 data frames.
        /// </summary>
        public struct TpStatusPatron
        {
            public static int MsnCount;
            public static int MsnIndex;
        }
        /// <summary>
        /// Reinitializes and configures the port, loads the acceptance filter and marks
        /// Status.PortOpend. The filter file path is the assembly's folder, a backslash, then
        /// FileFilter followed by _IDFlexCan.xml, so FileFilter Pilot gives Pilot_IDFlexCan.xml.
        /// PortOpend is cleared at the start and set only at the end, so an exception from the XML
        /// read leaves it false. The return value is false on every path, so callers learn the
        /// result from Status.PortOpend.
        /// </summary>
        public bool OpenPort(uint dwIndex, byte sourceAddress, string FileFilter)
        {
            bool Defaul;
            Defaul = false;
            Status.PortOpend = false;
            flexCAN.InitPort();
            // These settings are applied after InitPort on every open, so a port reopened after
            // ClosePort again gets the 250000 bit rate, FIFO mode, and neither loopback nor
            // listen-only.
            flexCAN.Bitrate = 250000;
            flexCAN.ListenOnly = false;
            flexCAN.Loopback = false;
            flexCAN.ReceiveOwn = false;
            flexCAN.TimerSync = false;
            flexCAN.FIFOEnabled = true;

            string DirApp = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            string PutrPath = DirApp + "\\" + FileFilter + "_IDFlexCan.xml";

            Defaul = false;
            if (File.Exists(PutrPath))
            {
                XmlSerializer mySerializer = new XmlSerializer(typeof(IDTable));
                using (FileStream myFileStream = new FileStream(PutrPath, FileMode.Open, FileAccess.Read))
                {
                    // The deserialized table replaces idFilterTable completely. An empty list in the file is
                    // treated the same as a missing file.
                    idFilterTable = (IDTable)mySerializer.Deserialize(myFileStream);
                }
                if (idFilterTable.MyList.Count == 0)
                {
                    Defaul = true;
                }
            }
            else
            {
                Defaul = true;
            }

            // The defaults are two extended-ID entries, 0xE8 and 0xE6, each with mask 0xFF. The
            // list is cleared first because, when the file is missing, idFilterTable still holds
            // whatever an earlier OpenPort loaded.
            if (Defaul)
            {
                idFilterTable.MyList.Clear();
                idFilterTable.MyList.Add(new FlexCAN.IDTableEntry());
                idFilterTable.MyList.Add(new FlexCAN.IDTableEntry());
                idFilterTable.MyList[0].Extended = true;
                idFilterTable.MyList[0].ExtendedMask = true;
                idFilterTable.MyList[0].ID = (uint)0xE8;
                idFilterTable.MyList[0].IDMask = (uint)0xff;
                idFilterTable.MyList[1].Extended = true;
                idFilterTable.MyList[1].ExtendedMask = true;
                idFilterTable.MyList[1].ID = (uint)0xE6;
                idFilterTable.MyList[1].IDMask = (uint)0xff;
            }

            // The port receives an array built from the list at this moment. Later Add or Remove
            // calls on idFilterTable.MyList do not change that array until OpenPort runs again.
            FlexCAN.IDTable tableID = new FlexCAN.IDTable(FlexCAN.MCR_ID_Formats.FORMAT_A, idFilterTable.MyList.ToArray());

            flexCAN.IdTable = tableID;

            Status.PortOpend = true;

            return false;
        }

        /// <summary>
        /// Deinitializes the port and clears Status.PortOpend. Like OpenPort, it returns false.
        /// </summary>
        public bool ClosePort(uint dwIndex)
        {
            flexCAN.DeinitPort();
            Status.PortOpend = false;
            return false;
        }

        /// <summary>
        /// Reads the receive FIFO and routes each frame by the PGN taken from bits 8..23 of its
        /// identifier. Most frames are copied into the shared static buffer sharedBufferArgs and raised as
        /// events, and the rest update the static status classes. Each event handler runs while
        /// _lock is held.
        /// </summary>
        public void UpdateEvent()
        {
            // Monitor.Exit in the finally block releases the lock even when a handler or a decode
            // throws. The exception still ends the batch, so the remaining frames of that batch
            // are not processed.
            try
            {
                Monitor.Enter(_lock);
                {
                    FlexCAN.CANFrame[] msg = flexCAN.ReadFIFO(0);

                    // CountMsnLevelFIFO takes this batch's size, and CountMsnReceived adds it to a
                    // running total. Example: batches of 3 and then 5 frames leave 5 and 8.
                    flexCAN.CountMsnLevelFIFO = (uint)msg.Length;
                    flexCAN.CountMsnReceived = flexCAN.CountMsnReceived + flexCAN.CountMsnLevelFIFO;

                    for (int i = 0; i < msg.Length; i++)
                    {
                        // Bits 8 to 23 of the identifier are taken as the PGN. Example: ID
                        // 0x18FFF61C shifted right by 8 gives 0x18FFF6, which the ushort cast cuts
                        // to 0xFFF6.
                        ushort Pgn = (ushort)((msg[i].ID >> 8));
                        switch (Pgn)
                        {
                            case 0xffc0:
                                {
                                    byte Page = msg[i].Data[0];
                                    // Unless Setup.AdaptToSms is set, only the low four bits
                                    // select the page, so byte 0x21 becomes page 1. With
                                    // AdaptToSms set the raw byte is used, so any value above 17
                                    // matches no case and the frame is dropped.
                                    if (Setup.AdaptToSms == false)
                                    {
                                        Page = (byte)(Page & 0x0f);
                                    }
                                    switch (Page)
                                    {
                                        case (byte)CC.CC_VEHICLE_STEER_TYPES.CC_FRONT_STEER_VEHICLE:
                                            // For pages 0 to 5, the masked page is written back
                                            // into byte 0 before the copy, so handlers see the
                                            // plain page number. Pages 6 to 17 copy the frame
                                            // unchanged, so with masking on, a raw byte 0x36
                                            // reaches the page-6 handler still as 0x36.
                                            msg[i].Data[0] = Page;
                                            // sharedBufferArgs is one static buffer shared by every buffered
                                            // event. Handlers must copy Buffer before they return,
                                            // because the next frame in the batch overwrites it.
                                            msg[i].Data.CopyTo(sharedBufferArgs.Buffer, 0);
                                            OnEventCcFFC0P00(sharedBufferArgs);
                                            break;
                                        case (byte)CC.CC_VEHICLE_STEER_TYPES.CC_REAR_STEER_VEHICLE:
                                            msg[i].Data[0] = Page;
                                            msg[i].Data.CopyTo(sharedBufferArgs.Buffer, 0);
                                            OnEventCcFFC0P01(sharedBufferArgs);
                                            break;
                                        case (byte)CC.CC_VEHICLE_STEER_TYPES.CC_ARTICULATED_STEER_VEHICLE:
                                            msg[i].Data[0] = Page;
                                            msg[i].Data.CopyTo(sharedBufferArgs.Buffer, 0);
                                            OnEventCcFFC0P02(sharedBufferArgs);
                                            break;
                                        case (byte)CC.CC_VEHICLE_STEER_TYPES.CC_TRACKED_STEER_VEHICLE:
                                            msg[i].Data[0] = Page;
                                            msg[i].Data.CopyTo(sharedBufferArgs.Buffer, 0);
                                            OnEventCcFFC0P03(sharedBufferArgs);
                                            break;
                                        case 4:
                                            msg[i].Data[0] = Page;
                                            msg[i].Data.CopyTo(sharedBufferArgs.Buffer, 0);
                                            OnEventCcFFC0P04(sharedBufferArgs);
                                            break;
                                        case 5:
                                            msg[i].Data[0] = Page;
                                            msg[i].Data.CopyTo(sharedBufferArgs.Buffer, 0);
                                            OnEventCcFFC0P05(sharedBufferArgs);
                                            break;
                                        case 6:
                                            msg[i].Data.CopyTo(sharedBufferArgs.Buffer, 0);
                                            OnEventCcFFC0P06(sharedBufferArgs);
                                            break;
                                        case 7:
                                            msg[i].Data.CopyTo(sharedBufferArgs.Buffer, 0);
                                            OnEventCcFFC0P07(sharedBufferArgs);
                                            break;
                                        case 8:
                                            msg[i].Data.CopyTo(sharedBufferArgs.Buffer, 0);
                                            OnEventCcFFC0P08(sharedBufferArgs);
                                            break;
                                        case 9:
                                            msg[i].Data.CopyTo(sharedBufferArgs.Buffer, 0);
                                            OnEventCcFFC0P09(sharedBufferArgs);
                                            break;
                                        case 10:
                                            msg[i].Data.CopyTo(sharedBufferArgs.Buffer, 0);
                                            OnEventCcFFC0P0A(sharedBufferArgs);
                                            break;
                                        case 11:
                                            msg[i].Data.CopyTo(sharedBufferArgs.Buffer, 0);
                                            OnEventCcFFC0P0B(sharedBufferArgs);
                                            break;
                                        case 12:
                                            msg[i].Data.CopyTo(sharedBufferArgs.Buffer, 0);
                                            OnEventCcFFC0P0C(sharedBufferArgs);
                                            break;
                                        case 13:
                                            msg[i].Data.CopyTo(sharedBufferArgs.Buffer, 0);
                                            OnEventCcFFC0P0D(sharedBufferArgs);
                                            break;
                                        case 14:
                                            msg[i].Data.CopyTo(sharedBufferArgs.Buffer, 0);
                                            OnEventCcFFC0P0E(sharedBufferArgs);
                                            break;
                                        case 15:
                                            msg[i].Data.CopyTo(sharedBufferArgs.Buffer, 0);
                                            OnEventCcFFC0P0F(sharedBufferArgs);
                                            break;
                                        case 16:
                                            msg[i].Data.CopyTo(sharedBufferArgs.Buffer, 0);
                                            OnEventCcFFC0P10(sharedBufferArgs);
                                            break;
                                        case 17:
                                            msg[i].Data.CopyTo(sharedBufferArgs.Buffer, 0);
                                            OnEventCcFFC0P11(sharedBufferArgs);
                                            break;
                                    }
                                }
                                break;
                            case 0xfff6:
                                {
                                    byte Page = msg[i].Data[0];
                                    // Set on every frame of PGN 0xfff6 whatever its page; nothing
                                    // in this method clears it.
                                    Status.ThereIsCommPilotAux = true;
                                    switch (Page)
                                    {
                                        case 0:
                                            if (TimerEventAgsFFF6P00)
                                            {
                                                TimerEventAgsFFF6P00 = false;
                                                // Byte 1 is cast straight to the enum with no range
                                                // check, so a byte outside the named values, such as
                                                // 50, still becomes an enum value. Status and the
                                                // event args get the same value.
                                                GuruCom.Status.AGS_STEERING_ENGAGE_STATE = (AGS.AGS_STEERING_ENGAGE_STATE_E)msg[i].Data[1];
                                                engageStateArgs.MESSAGES = (AGS.AGS_STEERING_ENGAGE_STATE_E)msg[i].Data[1];
                                                OnEventAgsFFF6P00(engageStateArgs);
                                            }
                                            break;
                                        case 1:
                                            if (TimerEventAgsFFF6P01)
                                            {
                                                TimerEventAgsFFF6P01 = false;
                                                msg[i].Data.CopyTo(sharedBufferArgs.Buffer, 0);
                                                OnEventAgsFFF6P01(sharedBufferArgs);
                                            }
                                            break;
                                        case AGS.AntennaStatus1.Page:
                                            {
                                                msg[i].Data.CopyTo(sharedBufferArgs.Buffer, 0);
                                                OnEventAgsFFF6P03(sharedBufferArgs);
                                                UInt16 Temp;
                                                // Bytes 2, 4 and 6 are read as unsigned 16-bit
                                                // values. Roll and pitch use raw * 0.002 - 64, so
                                                // 32000 gives 0 degrees and 40000 gives 16. Yaw uses
                                                // raw * 0.0078125, so 23040 gives 180. The radian
                                                // values use factor 0.01745, so 16 degrees gives
                                                // 0.2792.
                                                Temp = System.BitConverter.ToUInt16(msg[i].Data, 2);
                                                AGS.AuxPage3.RollAngleDegree = (Temp * 0.002F) - 64.0F;
                                                AGS.AuxPage3.RollAngleRadian = AGS.AuxPage3.RollAngleDegree * 0.01745F;
                                                Temp = System.BitConverter.ToUInt16(msg[i].Data, 4);
                                                AGS.AuxPage3.PitchAngleDegree = (Temp * 0.002F) - 64.0F;
                                                AGS.AuxPage3.PitchAngleRadian = AGS.AuxPage3.PitchAngleDegree * 0.01745F;
                                                Temp = System.BitConverter.ToUInt16(msg[i].Data, 6);
                                                AGS.AuxPage3.YawAngleDegree = Temp * 0.0078125F;
                                                // Yaw is normally smoothed by one AverageGrade360
                                                // call per frame, using YawAngleDegreeArray and
                                                // Setup.DegreesAverageCount. On the first page-3
                                                // frame after AGS.AuxPage3.EventSpeedActive is set,
                                                // the call repeats DegreesAverageCount times, each
                                                // time taking the previous result as input. The flag
                                                // is then cleared, so this happens once per setting.
                                                int ForAverage = 1;
                                                if (AGS.AuxPage3.EventSpeedActive)
                                                {
                                                    AGS.AuxPage3.EventSpeedActive = false;
                                                    ForAverage = Setup.DegreesAverageCount;
                                                }
                                                for (int ix = 0; ix < ForAverage; ix++)
                                                {
                                                    AGS.AuxPage3.YawAngleDegree = _GeometryGuaja.GeometryGua.Angle.AverageGrade360(AGS.AuxPage3.YawAngleDegreeArray, Setup.DegreesAverageCount, AGS.AuxPage3.YawAngleDegree);
                                                }
                                                AGS.AuxPage3.YawAngleRadian = AGS.AuxPage3.YawAngleDegree * 0.01745F;
                                                // The same bytes 2, 4 and 6 are also stored as
                                                // signed values. Example: raw 40000 gives 16 degrees
                                                // of roll above but Inclination_i16 -25536, since
                                                // 40000 - 65536 = -25536.
                                                AGS.AntennaStatus1Var.Inclination_i16 = System.BitConverter.ToInt16(msg[i].Data, 2);
                                                AGS.AntennaStatus1Var.Offset_i16 = System.BitConverter.ToInt16(msg[i].Data, 4);
                                                AGS.AntennaStatus1Var.Displacement_i16 = System.BitConverter.ToInt16(msg[i].Data, 6);
                                            }
                                            break;
                                        // Pages 4, 6, 7, 9 and 10 only copy fields from fixed
                                        // offsets into the AGS status structs, with no scaling.
                                        // Pages not listed in this switch, such as 2, 5 or 8, are
                                        // ignored.
                                        case AGS.AntennaStatus2.Page:
                                            AGS.AntennaStatus2Var.CorrectionX_i16 = System.BitConverter.ToInt16(msg[i].Data, 2);
                                            AGS.AntennaStatus2Var.CorrectionY_i16 = System.BitConverter.ToInt16(msg[i].Data, 4);
                                            AGS.AntennaStatus2Var.FilteredHeading_ui16 = System.BitConverter.ToUInt16(msg[i].Data, 6);
                                            break;
                                        case AGS.GyroStatus1.Page:
                                            AGS.GyroStatus1Var.AngularVelocity_i16 = System.BitConverter.ToInt16(msg[i].Data, 2);
                                            AGS.GyroStatus1Var.LimitAngularVelocity_i16 = System.BitConverter.ToInt16(msg[i].Data, 4);
                                            AGS.GyroStatus1Var.AngularVelocitySetPoint_i16 = System.BitConverter.ToInt16(msg[i].Data, 6);
                                            break;
                                        case AGS.GyroStatus2.Page:
                                            AGS.GyroStatus2Var.AngularVelocityError_i16 = System.BitConverter.ToInt16(msg[i].Data, 2);
                                            break;
                                        case AGS.PilotStatus1.Page:
                                            AGS.PilotStatus1Var.HeadingSetPoint_ui16 = System.BitConverter.ToUInt16(msg[i].Data, 2);
                                            AGS.PilotStatus1Var.CurrentHeading_ui16 = System.BitConverter.ToUInt16(msg[i].Data, 4);
                                            AGS.PilotStatus1Var.HeadingError_i16 = System.BitConverter.ToInt16(msg[i].Data, 6);
                                            break;
                                        case AGS.PilotStatus2.Page:
                                            AGS.PilotStatus2Var.MotorSetPointRPM_i16 = System.BitConverter.ToInt16(msg[i].Data, 2);
                                            AGS.PilotStatus2Var.DistanceError_i16 = System.BitConverter.ToInt16(msg[i].Data, 4);
                                            break;
                                        // Page 20 scales two unsigned values: speed is raw * 0.002
                                        // - 64 and wheel angle is raw * 0.001 - 32. Example: speed
                                        // raw 35000 gives 6, and wheel raw 32000 gives 0.
                                        case 20:
                                            AGS.SimulatorSteer.Demo_Speed_kph = System.BitConverter.ToUInt16(msg[i].Data, 2);
                                            AGS.SimulatorSteer.Demo_Speed_kph = (AGS.SimulatorSteer.Demo_Speed_kph * 0.002F) - 64.0F;
                                            AGS.SimulatorSteer.Demo_WheelAngle_deg = System.BitConverter.ToUInt16(msg[i].Data, 4);
                                            AGS.SimulatorSteer.Demo_WheelAngle_deg = (AGS.SimulatorSteer.Demo_WheelAngle_deg * 0.001F) - 32.0F;
                                            break;
                                    }
                                }
                                break;
                            case 0xfff8:
                                // Page 30 is decoded into page30Args. It is raised only if its message
                                // code passes the filter lists below, and an empty filter list
                                // lets every code through.
                                if (msg[i].Data[0] == 30)
                                {
                                    bool xOk, xOk2;

                                    xOk = true;
                                    xOk2 = true;

                                    // Byte 2 decides which exclusion list applies. For the
                                    // steering message code (78), only the steering list is
                                    // checked against byte 3; for any other code, only
                                    // ListFilterAGC_MESSAGES_E is checked. The other flag is
                                    // forced false, so the raise decision rests on the one list
                                    // that applies. Example: code 20 with 20 in the message list
                                    // gives xOk false and no event.
                                    page30Args.AGC_MESSAGES_E1 = (AGC.AGC_MESSAGES_E)(msg[i].Data[2]);

                                    if (page30Args.AGC_MESSAGES_E1 != AGC.AGC_MESSAGES_E.AGC_MESSAGE_STEERING_MESSAGE)
                                    {

                                        if (ListFilterAGC_MESSAGES_E.Count > 0)
                                        {
                                            for (int ix = 0; ix < ListFilterAGC_MESSAGES_E.Count; ix++)
                                            {
                                                if (page30Args.AGC_MESSAGES_E1 == ListFilterAGC_MESSAGES_E[ix])
                                                {
                                                    xOk = false;
                                                    break;
                                                }
                                            }
                                        }
                                        xOk2 = false;
                                    }
                                    else
                                    {
                                        page30Args.AGC_MESSAGE_STEERING_MESSAGE_E1 = (AGC.AGC_MESSAGE_STEERING_MESSAGE_E)(msg[i].Data[3]);

                                        if (ListFilterAGC_MESSAGE_STEERING_MESSAGE_E.Count > 0)
                                        {
                                            for (int ix = 0; ix < ListFilterAGC_MESSAGE_STEERING_MESSAGE_E.Count; ix++)
                                            {
                                                if (page30Args.AGC_MESSAGE_STEERING_MESSAGE_E1 == ListFilterAGC_MESSAGE_STEERING_MESSAGE_E[ix])
                                                {
                                                    xOk2 = false;
                                                    break;
                                                }
                                            }
                                        }
                                        xOk = false;
                                    }

                                    if ((xOk2) || (xOk))
                                    {
                                        // ShortParam is byte 3 for every code, so for steering
                                        // messages it repeats the sub-code decoded above.
                                        page30Args.ShortParam = msg[i].Data[3];
                                        page30Args.LongParam = System.BitConverter.ToUInt32(msg[i].Data, 4);
                                        OnEventAgcFFF8P30(page30Args);
                                    }
                                }
                                // These checks are separate ifs, but byte 0 can equal only one
                                // page number, so at most one of them runs per frame. A page-30
                                // frame also passes through them without matching.
                                if (msg[i].Data[0] == 31)
                                {
                                    msg[i].Data.CopyTo(sharedBufferArgs.Buffer, 0);
                                    OnEventAgcFFF8P31(sharedBufferArgs);
                                }
                                if (msg[i].Data[0] == 32)
                                {
                                    msg[i].Data.CopyTo(sharedBufferArgs.Buffer, 0);
                                    OnEventAgcFFF8P32(sharedBufferArgs);
                                }
                                if ((msg[i].Data[0] == 33) && (msg[i].Data[1] == 0))
                                {
                                    msg[i].Data.CopyTo(sharedBufferArgs.Buffer, 0);
                                    OnEventAgcFFF8P33T0(sharedBufferArgs);
                                }
                                if ((msg[i].Data[0] == 33) && (msg[i].Data[1] == 1))
                                {
                                    msg[i].Data.CopyTo(sharedBufferArgs.Buffer, 0);
                                    OnEventAgcFFF8P33T1(sharedBufferArgs);
                                }
                                if (msg[i].Data[0] == 34)
                                {
                                    msg[i].Data.CopyTo(sharedBufferArgs.Buffer, 0);
                                    OnEventAgcFFF8P34(sharedBufferArgs);
                                }
                                if (msg[i].Data[0] == 35)
                                {
                                    msg[i].Data.CopyTo(sharedBufferArgs.Buffer, 0);
                                    OnEventAgcFFF8P35(sharedBufferArgs);
                                }
                                if (msg[i].Data[0] == 41)
                                {
                                    msg[i].Data.CopyTo(sharedBufferArgs.Buffer, 0);
                                    OnEventAgcFFF8P41(sharedBufferArgs);
                                }
                                if (msg[i].Data[0] == 45)
                                {

                                    msg[i].Data.CopyTo(sharedBufferArgs.Buffer, 0);
                                    OnEventAgcFFF8P45(sharedBufferArgs);
                                }
                                if (msg[i].Data[0] == 46)
                                {
                                    msg[i].Data.CopyTo(sharedBufferArgs.Buffer, 0);
                                    OnEventAgcFFF8P46(sharedBufferArgs);
                                }
                                if (msg[i].Data[0] == 55)
                                {
                                    msg[i].Data.CopyTo(sharedBufferArgs.Buffer, 0);
                                    OnEventAgcFFF8P55(sharedBufferArgs);
                                }
                                if (msg[i].Data[0] == 56)
                                {
                                    msg[i].Data.CopyTo(sharedBufferArgs.Buffer, 0);
                                    OnEventAgcFFF8P56(sharedBufferArgs);
                                }
                                if (msg[i].Data[0] == 64)
                                {
                                    msg[i].Data.CopyTo(sharedBufferArgs.Buffer, 0);
                                    OnEventAgcFFF8P64(sharedBufferArgs);
                                }
                                break;
                            case 0xffa0:
                                // When logging is enabled, bytes 0 to 3 and 4 to 7 become a signed
                                // X and Y point. Each list stops growing at LogInfo.LogMax (6000
                                // by default), and later points are dropped rather than replacing
                                // old ones.
                                if (GuruCom.LogInfo.EnableLog)
                                {
                                    LogInfo.PointXY PointXY1;

                                    PointXY1 = new LogInfo.PointXY();
                                    PointXY1.X = BitConverter.ToInt32(msg[i].Data, 0);
                                    PointXY1.Y = BitConverter.ToInt32(msg[i].Data, 4);
                                    if (GuruCom.LogInfo.ListMsnFFA0.Count < GuruCom.LogInfo.LogMax)
                                    {
                                        GuruCom.LogInfo.ListMsnFFA0.Add(PointXY1);
                                    }
                                }
                                break;
                            // PGN 0xffa1 fills the second list the same way; SaveToFile pairs the
                            // two lists by index.
                            case 0xffa1:
                                if (GuruCom.LogInfo.EnableLog)
                                {
                                    GuruCom.LogInfo.PointXY PointXY1;

                                    PointXY1 = new LogInfo.PointXY();
                                    PointXY1.X = BitConverter.ToInt32(msg[i].Data, 0);
                                    PointXY1.Y = BitConverter.ToInt32(msg[i].Data, 4);
                                    if (GuruCom.LogInfo.ListMsnFFA1.Count < GuruCom.LogInfo.LogMax)
                                    {
                                        GuruCom.LogInfo.ListMsnFFA1.Add(PointXY1);
                                    }
                                }
                                break;
                            case 0xff05:
                                {
                                    msg[i].Data.CopyTo(sharedBufferArgs.Buffer, 0);
                                    OnEventHsiFF05(sharedBufferArgs);
                                }
                                break;
                            case 0xf801:
                                {
                                    // Latitude and longitude are signed 32-bit values scaled by
                                    // 1e-7, so raw 401234567 gives 40.1234567. Both also go into
                                    // LlaCurrent, and NewMessage is set for a reader to notice;
                                    // nothing here clears it. When Enable is false, the frame is
                                    // ignored.
                                    if (Nmea2Read.Enable)
                                    {
                                        Nmea2Read.NewMessage = true;
                                        Nmea2Read.Fast.Latitude = BitConverter.ToInt32(msg[i].Data, 0);
                                        Nmea2Read.Fast.Latitude = Nmea2Read.Fast.Latitude * 0.0000001;
                                        Nmea2Read.Fast.Longitude = BitConverter.ToInt32(msg[i].Data, 4);
                                        Nmea2Read.Fast.Longitude = Nmea2Read.Fast.Longitude * 0.0000001;
                                        Nmea2Read.LlaCurrent.Latitude = Nmea2Read.Fast.Latitude;
                                        Nmea2Read.LlaCurrent.Longitude = Nmea2Read.Fast.Longitude;
                                    }
                                }
                                break;
                            case 0xf802:
                                {
                                    if (Nmea2Read.Enable)
                                    {
                                        UInt16 Temp1;
                                        Temp1 = BitConverter.ToUInt16(msg[i].Data, 2);
                                        // Course is raw * 36 / 6283.184, so raw 15708 gives about
                                        // 90.0. Speed is raw * 0.036, so raw 1000 gives 36. Bytes
                                        // 0 and 1 are not read.
                                        Nmea2Read.Fast.CourseOverGroundDegree = (((Temp1 * 36.0F) / 6283.184F));
                                        Temp1 = BitConverter.ToUInt16(msg[i].Data, 4);
                                        Nmea2Read.Fast.SpeedKmByH = ((Temp1 * 0.036F));
                                    }
                                }
                                break;
                            case 0xf805:
                                {
                                    if (Nmea2Read.Enable)
                                    {
                                        // Each frame of PGN 0xf805 is one piece of a multi-frame
                                        // message. ProcessGPDsingleFrame stores it in GPDdata and
                                        // returns true only once seven frames of the same sequence
                                        // have arrived. Only then are the fields below decoded
                                        // from fixed offsets in GPDdata.
                                        if (Nmea2Read.ProcessGPDsingleFrame(msg[i].Data))
                                        {
                                            Int64 Temp64;

                                            // Latitude and longitude are signed 64-bit values at
                                            // offsets 7 and 15, scaled by 1e-16.
                                            Temp64 = BitConverter.ToInt64(Nmea2Read.GPDdata, 7);
                                            Nmea2Read.GNSSPositionData.Latitude = Temp64;
                                            Nmea2Read.GNSSPositionData.Latitude = Nmea2Read.GNSSPositionData.Latitude * 1e-16;
                                            Temp64 = BitConverter.ToInt64(Nmea2Read.GPDdata, 15);
                                            Nmea2Read.GNSSPositionData.Longitude = Temp64;
                                            Nmea2Read.GNSSPositionData.Longitude = Nmea2Read.GNSSPositionData.Longitude * 1e-16;

                                            Nmea2Read.GNSSPositionData.PosDate = BitConverter.ToUInt16(Nmea2Read.GPDdata, 1);
                                            Nmea2Read.GNSSPositionData.PosTime = BitConverter.ToUInt32(Nmea2Read.GPDdata, 3);
                                            Nmea2Read.GNSSPositionData.NumberOfSVs = Nmea2Read.GPDdata[33];
                                            // Byte 31 packs two four-bit fields: 0x42 gives
                                            // TypeOfSystem 2 from the low nibble and GNSSMethod 4
                                            // from the high nibble.
                                            Nmea2Read.GNSSPositionData.TypeOfSystem = (byte)((0x0F & Nmea2Read.GPDdata[31]));
                                            Nmea2Read.GNSSPositionData.GNSSMethod = (byte)(Nmea2Read.GPDdata[31] >> 4);
                                            Nmea2Read.GNSSPositionData.GNSSMethod = (byte)(0x0F & Nmea2Read.GNSSPositionData.GNSSMethod);

                                            // HDOP and PDOP are unsigned hundredths, so raw 120
                                            // gives 1.2.
                                            Nmea2Read.GNSSPositionData.HDOP = (float)BitConverter.ToUInt16(Nmea2Read.GPDdata, 34) / 100;
                                            Nmea2Read.GNSSPositionData.PDOP = (float)BitConverter.ToUInt16(Nmea2Read.GPDdata, 36) / 100;

                                            // Altitude joins two 32-bit halves: the signed value
                                            // at offset 27 times 4294.97, plus the unsigned value
                                            // at offset 23 divided by 1e6. Example: high 0 and low
                                            // 150000000 give 150, while high 1 and low 0 give
                                            // 4294.97. Of the decoded fields, only altitude is
                                            // copied into LlaCurrent here.
                                            Int32 LatitudeHigh = BitConverter.ToInt32(Nmea2Read.GPDdata, 27);
                                            UInt32 LatitudeLow = BitConverter.ToUInt32(Nmea2Read.GPDdata, 23);
                                            Nmea2Read.GNSSPositionData.Altitude = (LatitudeHigh * 4294.97) + (LatitudeLow / 1000000.0);
                                            Nmea2Read.LlaCurrent.Altitude = Nmea2Read.GNSSPositionData.Altitude;

                                        }
                                    }
                                }
                                break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(_lock);
            }
        }
        /// <summary>
        /// The eighteen EventCcFFC0 events carry frames of PGN 0xffc0 for pages 0 to 17 (0x11),
        /// each with the frame in the shared buffer. UpdateEvent masks byte 0 before choosing the
        /// page.
        /// </summary>
        public event EventHandler<MyEventArgsBuffer> EventCcFFC0P00;

        protected virtual void OnEventCcFFC0P00(MyEventArgsBuffer e)
        {
            if (this.EventCcFFC0P00 != null)
            {
                EventCcFFC0P00(this, e);
            }
        }
        public event EventHandler<MyEventArgsBuffer> EventCcFFC0P01;

        protected virtual void OnEventCcFFC0P01(MyEventArgsBuffer e)
        {
            if (this.EventCcFFC0P01 != null)
            {
                EventCcFFC0P01(this, e);
            }
        }
        public event EventHandler<MyEventArgsBuffer> EventCcFFC0P02;

        protected virtual void OnEventCcFFC0P02(MyEventArgsBuffer e)
        {
            if (this.EventCcFFC0P02 != null)
            {
                EventCcFFC0P02(this, e);
            }
        }
        public event EventHandler<MyEventArgsBuffer> EventCcFFC0P03;

        protected virtual void OnEventCcFFC0P03(MyEventArgsBuffer e)
        {
            if (this.EventCcFFC0P03 != null)
            {
                EventCcFFC0P03(this, e);
            }
        }
        public event EventHandler<MyEventArgsBuffer> EventCcFFC0P04;

        protected virtual void OnEventCcFFC0P04(MyEventArgsBuffer e)
        {
            if (this.EventCcFFC0P04 != null)
            {
                EventCcFFC0P04(this, e);
            }
        }

        public event EventHandler<MyEventArgsBuffer> EventCcFFC0P05;

        protected virtual void OnEventCcFFC0P05(MyEventArgsBuffer e)
        {
            if (this.EventCcFFC0P05 != null)
            {
                EventCcFFC0P05(this, e);
            }
        }
        public event EventHandler<MyEventArgsBuffer> EventCcFFC0P06;

        protected virtual void OnEventCcFFC0P06(MyEventArgsBuffer e)
        {
            if (this.EventCcFFC0P06 != null)
            {
                EventCcFFC0P06(this, e);
            }
        }
        public event EventHandler<MyEventArgsBuffer> EventCcFFC0P07;

        protected virtual void OnEventCcFFC0P07(MyEventArgsBuffer e)
        {
            if (this.EventCcFFC0P07 != null)
            {
                EventCcFFC0P07(this, e);
            }
        }
        public event EventHandler<MyEventArgsBuffer> EventCcFFC0P08;

        protected virtual void OnEventCcFFC0P08(MyEventArgsBuffer e)
        {
            if (this.EventCcFFC0P08 != null)
            {
                EventCcFFC0P08(this, e);
            }
        }
        public event EventHandler<MyEventArgsBuffer> EventCcFFC0P09;

        protected virtual void OnEventCcFFC0P09(MyEventArgsBuffer e)
        {
            if (this.EventCcFFC0P09 != null)
            {
                EventCcFFC0P09(this, e);
            }
        }
        public event EventHandler<MyEventArgsBuffer> EventCcFFC0P0A;

        protected virtual void OnEventCcFFC0P0A(MyEventArgsBuffer e)
        {
            if (this.EventCcFFC0P0A != null)
            {
                EventCcFFC0P0A(this, e);
            }
        }

        public event EventHandler<MyEventArgsBuffer> EventCcFFC0P0B;

        protected virtual void OnEventCcFFC0P0B(MyEventArgsBuffer e)
        {
            if (this.EventCcFFC0P0B != null)
            {
                EventCcFFC0P0B(this, e);
            }
        }
        public event EventHandler<MyEventArgsBuffer> EventCcFFC0P0C;

        protected virtual void OnEventCcFFC0P0C(MyEventArgsBuffer e)
        {
            if (this.EventCcFFC0P0C != null)
            {
                EventCcFFC0P0C(this, e);
            }
        }
        public event EventHandler<MyEventArgsBuffer> EventCcFFC0P0D;

        protected virtual void OnEventCcFFC0P0D(MyEventArgsBuffer e)
        {
            if (this.EventCcFFC0P0D != null)
            {
                EventCcFFC0P0D(this, e);
            }
        }
        public event EventHandler<MyEventArgsBuffer> EventCcFFC0P0E;

        protected virtual void OnEventCcFFC0P0E(MyEventArgsBuffer e)
        {
            if (this.EventCcFFC0P0E != null)
            {
                EventCcFFC0P0E(this, e);
            }
        }
        public event EventHandler<MyEventArgsBuffer> EventCcFFC0P0F;

        protected virtual void OnEventCcFFC0P0F(MyEventArgsBuffer e)
        {
            if (this.EventCcFFC0P0F != null)
            {
                EventCcFFC0P0F(this, e);
            }
        }

        public event EventHandler<MyEventArgsBuffer> EventCcFFC0P10;

        protected virtual void OnEventCcFFC0P10(MyEventArgsBuffer e)
        {
            if (this.EventCcFFC0P10 != null)
            {
                EventCcFFC0P10(this, e);
            }
        }
        public event EventHandler<MyEventArgsBuffer> EventCcFFC0P11;

        protected virtual void OnEventCcFFC0P11(MyEventArgsBuffer e)
        {
            if (this.EventCcFFC0P11 != null)
            {
                EventCcFFC0P11(this, e);
            }
        }

        /// <summary>
        /// Sends Buff as a transport-protocol transfer to destination Da: one announcement frame on
        /// identifier 0xEC00 + Da, then numbered data frames on 0xEB00 + Da, written back to back.
        /// Example: Da 0x1C gives identifiers 0xEC1C and 0xEB1C.
        /// </summary>
        public void TpSend(uint Pgn, byte Da, byte[] Buff)
        {
            byte[] Message;
            uint ID;

            // The packet count is Length / 7 rounded up: 20 bytes give 2 with remainder 6, so 3
            // packets. The casts limit SizeBytes to 65535 and SizePackets to 255, so a Buff longer
            // than 1785 bytes (255 * 7) gets a wrapped packet count. An empty Buff sends only the
            // announcement.
            UInt16 SizeBytes = (ushort)Buff.Length;
            byte SizePackets = (byte)(SizeBytes / 7);
            int Resto = SizeBytes % 7;
            if (Resto != 0)
            {
                SizePackets++;
            }

            ID = (uint)(0xEC00 + Da);

            Message = new byte[8];
            // Announcement layout: byte 0 is 32, bytes 1 and 2 hold the byte count, byte 3 the
            // packet count, and byte 4 is 255. Bytes 5 to 7 hold the low three bytes of Pgn in
            // machine byte order. UpdateTpRequest expects 32 in byte 0 of announcements.
            Message[0] = 32;
            Array.Copy(BitConverter.GetBytes(SizeBytes), 0, Message, 1, 2);
            Message[3] = SizePackets;
            Message[4] = 255;

            Array.Copy(BitConverter.GetBytes(Pgn), 0, Message, 5, 3);
            flexCAN.WriteFrame(ID, 8, Message);

            ID = (uint)(0xEB00 + Da);

            for (int ix = 0; ix < SizePackets; ix++)
            {
                int BufIx = ix * 7;
                // Message is reused across frames. Full frames overwrite bytes 1 to 7, and the
                // short last frame pads its 7 - Resto trailing bytes with 0xFF. Example: Resto 6
                // writes 0xFF only at byte 7, while Resto 1 writes it at bytes 2 to 7.
                Message[0] = (byte)(ix + 1);
                if ((ix == (SizePackets - 1)) && (Resto != 0))
                {
                    int InvRes = 7 - Resto;
                    Array.Copy(Buff, BufIx, Message, 1, Resto);
                    for (int jx = 0; jx < InvRes; jx++)
                    {
                        Message[7 - jx] = 0xff;
                    }
                }
                else
                {
                    Array.Copy(Buff, BufIx, Message, 1, 7);
                }
                flexCAN.WriteFrame(ID, 8, Message);
            }
        }

        /// <summary>
        /// Holds constants only: PGN_ABGC_DATA 0xfff4, a 69-byte data size, and data types numbered
        /// 0 to 6.
        /// </summary>
        public class ABGC
        {
            public const uint PGN_ABGC_DATA = 0xfff4;
            public const uint SIZE_ABGC_DATA = 69;
            public enum ABGC_DATA_TYPES_E : byte
            {
                ABGC_HEADER_DT = 0,
                ABGC_LINE_DT = 1,
                ABGC_BEZIER_2ND_DT = 2,
                ABGC_BEZIER_3RD_DT = 3,
                ABGC_CIRCLE_DT = 4,
                ABGC_HEADLAND_CONFIG = 5,
                ABGC_LAST_DT = 6,
            }
        }

        /// <summary>
        /// Holds the page-30 frame builder and the byte-sized enums that page-30 frames carry.
        /// PGN_AUTOGUIDE_COMMAND and SIZE_AUTOGUIDE_COMMAND are static fields rather than
        /// constants, so any code can reassign them.
        /// </summary>
        public static class AGC
        {
            public static UInt32 PGN_AUTOGUIDE_COMMAND = 0xffF8;
            public static byte SIZE_AUTOGUIDE_COMMAND = 8;
            /// <summary>
            /// Lays out a page-30 frame the way UpdateEvent reads one: page 30, command, message
            /// and short parameter, then LongParam in machine byte order. Example: (3, 0, 0, 1000)
            /// gives 30, 3, 0, 0, 0xE8, 0x03, 0, 0 on a little-endian machine.
            /// </summary>
            public static byte[] GetBytesP30(byte Command, byte Message, byte ShortParam, uint LongParam)
            {
                byte[] Buff = new byte[8];
                Buff[0] = 30;
                Buff[1] = Command;
                Buff[2] = Message;
                Buff[3] = ShortParam;
                Array.Copy(BitConverter.GetBytes(LongParam), 0, Buff, 4, 4);
                return Buff;
            }
            /// <summary>
            /// Values after 250 continue implicitly: DDmControl is 251 and the next two are 252 and
            /// 253.
            /// </summary>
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
                DDmControl,
                AGC_VEHICLE_STEER_ACTUATOR_TYPE_STANDARD_ELECTRIC,
                AGC_VEHICLE_STEER_ACTUATOR_TYPE_AUTOMATIC_STEER_MAGNET,
            };
            public enum AGC_VEHICLE_WHEEL_ANGLE_SENSOR_SOURCES : byte
            {
                AGC_VEHICLE_WHEEL_ANGLE_SENSOR_NO_SENSOR = 0,
                AGC_VEHICLE_WHEEL_ANGLE_SENSOR_ADC = 1,
                AGC_VEHICLE_WHEEL_ANGLE_SENSOR_PVED = 2,
            }
            public enum AUTOGUIDE_MOUNTING_POSITIONS : byte
            {
                AUTOGUIDE_MOUNTING_HORIZONTAL_FORWARD = 0,
                AUTOGUIDE_MOUNTING_HORIZONTAL_BACKWARD,
                AUTOGUIDE_MOUNTING_VERTICAL_UP,
                AUTOGUIDE_MOUNTING_VERTICAL_DOWN,
                AUTOGUIDE_MOUNTING_CUSTOM,
                AUTOGUIDE_MOUNTING_LAST
            }
            public enum AUTOGUIDE_TERRAIN_COMPENSATIONS : byte
            {
                AUTOGUIDE_TC_OFF,
                AUTOGUIDE_TC_T1,
                AUTOGUIDE_TC_T2,
                AUTOGUIDE_TC_T3
            };
            public enum AUTOGUIDE_MOTOR_DISENGAGE_SENSITIVITYS : byte
            {
                AUTOGUIDE_MOTOR_DISENGAGE_LOW_SENSITIVITY,
                AUTOGUIDE_MOTOR_DISENGAGE_MEDIUM_SENSITIVITY,
                AUTOGUIDE_MOTOR_DISENGAGE_HIGH_SENSITIVITY,
                AUTOGUIDE_MOTOR_DISENGAGE_SENSITIVITY_DISABLED,
            };
            public enum MOTOR_LOCKS_STATES : byte
            {
                MOTOR_LOCK_FREE = 0,
                MOTOR_LOCK_CLOCKWISE = 1,
                MOTOR_LOCK_COUNTERCLOCKWISE = 2
            };
            public enum AUTOGUIDE_HEADING_COMPENSATION_MODES : byte
            {
                AUTOGUIDE_HC_OFF,
                AUTOGUIDE_HC_ROLL,
                AUTOGUIDE_HC_YAW,
                AUTOGUIDE_HC_ROLL_AND_YAW
            }
            public static List<string> ListMESSAGES_E = new List<string>();
            public static List<string> ListSTEERING_MESSAGE_E = new List<string>();
            public enum AGC_USER_COMMAND_E : byte
            {
                AGC_UC_IGNORE_COMMAND = 0,
                AGC_UC_HYD_SET_POINT = 1,
                AGC_UC_HB_PWM = 2,
                AGC_UC_NULL = 3,
                AGC_UC_HYD_DEAD_BAND = 4,
                AGC_UC_HYD_KV = 5,
                AGC_UC_HYD_POWER_BAND = 6,
                AGC_UC_HYD_APPROACH_FACTOR = 7,
                AGC_UC_HYD_KI = 8,
                AGC_UC_HYD_KD = 9,
                AGC_UC_FILT_POLO = 10,
                AGC_UC_FILT_TEORIC_GAIN = 11,
                AGC_UC_FILT_DESIRED_GAIN = 12,
                AGC_UC_INTEGRATOR = 13,
                AGC_UC_DEAD_BAND = 14,
                AGC_UC_FILTER_WHEEL = 15,
                AGC_UC_FILT_RETARDO_DESIRED = 16,
                AGC_UC_OFFSET_THRESHOLD_MTS = 17,
                AGC_UC_DD_FREEPLAY_SPEED = 18,
                AGC_UC_DD_FREEPLAY_DEADBAND = 19,
                AGC_UC_MAX_SPEED_DD_CONST = 20,
                AGC_UC_USE_HEADING_COMPENSATION = 21,
                AGC_UC_HEADLAND_CURVATURE_GAIN = 22,
                AGC_UC_HEADLAND_FEEDFW_FILTER = 23,
                AGC_UC_HEADLAND_HEADING_WEIGHT = 24,
                AGC_UC_HEADLAND_SET_SPEED = 25,
                AGC_UC_HEADLAND_CONTROL_SPEED = 26,
                AGC_UC_HEADLAND_CURV_LOOKAHEAD = 27,
                AGC_UC_HEADLAND_LOOKAHEAD_MIN = 28,
                AGC_UC_SHOW_HL_ERROR = 29,
            };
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
            public enum AGC_USER_MESSAGE_E : byte
            {
                AGC_UM_AB_LINE_DEBUG = 1,
                AGC_UM_ABGC_TYPE,
                AGC_NED_TC,
            };
            /// <summary>
            /// Implicit values run from POINTA at 0 to SYSTEM_CMD at 38 with no gaps. SET_HIGH_SIDE
            /// then jumps to 0xEE, SET_5VSENS follows at 0xEF, and USERCOMMAND is 0xF0.
            /// </summary>
            public enum AGC_COMMAND_E : byte
            {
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
                AGC_COMMAND_START_WHEEL_ESTIMATOR_CALIB,
                AGC_COMMAND_AB_PATTERN_PAUSE,
                AGC_COMMAND_AB_PATTERN_START,
                AGC_COMMAND_OVERRIDE_CALIB,
                AGC_COMMAND_STEERING_CMD,
                AGC_COMMAND_SPEED_CMD,
                AGC_COMMAND_MOUNTING_CALIB_CMD,
                AGC_COMMAND_SYSTEM_CMD,
                AGC_COMMAND_SET_HIGH_SIDE = 0xEE,
                AGC_COMMAND_SET_5VSENS,
                AGC_COMMAND_USERCOMMAND = 0xF0
            };
            public enum AGC_COMMAND_MOUNTING_CALIB_E : byte
            {
                AGC_COMMAND_MOUNTING_CALIB_NO_COMMAND,
                AGC_COMMAND_MOUNTING_CALIB_CANCEL,
                AGC_COMMAND_MOUNTING_CALIB_FIRST_POINT,
                AGC_COMMAND_MOUNTING_CALIB_SECOND_POINT,
                AGC_COMMAND_MOUNTING_CALIB_FORWARD
            };
            public enum AGC_COMMAND_OVERRIDE_CALIB_E : byte
            {
                AGC_COMMAND_OVERRIDE_CALIB_NO_CMD,
                AGC_COMMAND_OVERRIDE_CALIB_START_CALIBRATION,
                AGC_COMMAND_OVERRIDE_CALIB_CANCEL_CALIBRATION,
                AGC_COMMAND_OVERRIDE_CALIB_WAIT_FOR_MOVEMENT,
                AGC_COMMAND_OVERRIDE_CALIB_WAIT_FOR_REST
            };
            /// <summary>
            /// NO_CMD to DISENGAGE take 0 to 3, and the external-reference commands restart at 50,
            /// so START_EXTERNAL_REF_SPEED is 51 and EXTERNAL_REF_ACCELERATION_VALUE is 54.
            /// </summary>
            public enum AGC_COMMAND_SPEED_E : byte
            {
                AGC_COMMAND_SPEED_NO_CMD = 0,
                AGC_COMMAND_SPEED_SWITCH_ENGAGE_DISENGAGE,
                AGC_COMMAND_SPEED_ENGAGE,
                AGC_COMMAND_SPEED_DISENGAGE,
                AGC_COMMAND_SPEED_STOP_EXTERNAL_REF = 50,
                AGC_COMMAND_SPEED_START_EXTERNAL_REF_SPEED,
                AGC_COMMAND_SPEED_EXTERNAL_REF_SPEED_VALUE,
                AGC_COMMAND_SPEED_START_EXTERNAL_REF_ACCELERATION,
                AGC_COMMAND_SPEED_EXTERNAL_REF_ACCELERATION_VALUE,
            }
            /// <summary>
            /// Same numbering as the speed commands: 0 to 3, then 50 to 56, ending with
            /// EXTERNAL_REF_YAW_RATE_VALUE at 56.
            /// </summary>
            public enum AGC_COMMAND_STEERING_E : byte
            {
                AGC_COMMAND_STEERING_NO_CMD = 0,
                AGC_COMMAND_STEERING_SWITCH_ENGAGE_DISENGAGE,
                AGC_COMMAND_STEERING_ENGAGE,
                AGC_COMMAND_STEERING_DISENGAGE,
                AGC_COMMAND_STEERING_STOP_EXTERNAL_REF = 50,
                AGC_COMMAND_STEERING_START_EXTERNAL_REF_CURVATURE,
                AGC_COMMAND_STEERING_EXTERNAL_REF_CURVATURE_VALUE,
                AGC_COMMAND_STEERING_START_EXTERNAL_REF_WHEEL_ANGLE,
                AGC_COMMAND_STEERING_EXTERNAL_REF_WHEEL_ANGLE_VALUE,
                AGC_COMMAND_STEERING_START_EXTERNAL_REF_YAW_RATE,
                AGC_COMMAND_STEERING_EXTERNAL_REF_YAW_RATE_VALUE,
            }
            public enum AGC_COMMAND_SYSTEM_E : byte
            {
                AGC_COMMAND_SYSTEM_NO_COMMAND = 0,
                AGC_COMMAND_SYSTEM_RESET_FILTERS,
                AGC_COMMAND_SYSTEM_RESET_GUIDANCE_INT,
            }
            /// <summary>
            /// Explicit values break the implicit count in several places, and later members keep
            /// counting from the last explicit one. Worked through: 16 is skipped,
            /// BAD_CONFIGURATION is 90 but PWM_WARNING_SYSTEM_SLOW resets to 39, and the
            /// direct-drive block starts at 47. AGC_MESSAGE_STEERING_MESSAGE therefore lands at 78,
            /// the value UpdateEvent tests. After LICENSE_INVALID at 91, the count runs to
            /// INVALID_STEERING_SETTING at 123, and USERMESSAGE is 0xF0.
            /// </summary>
            public enum AGC_MESSAGES_E : byte
            {
                AGC_MESSAGE_DMC_STARTED_CALIB = 0,
                AGC_MESSAGE_DMC_SUCCESSFUL_CALIB,
                AGC_MESSAGE_DMC_INTERRUPTED_BY_USER_CALIB,
                AGC_MESSAGE_DMC_CANT_START_CALIB_MACHINE_MOVING,
                AGC_MESSAGE_DMC_CANT_START_CALIB_BATTERY_VOLTAGE,
                AGC_MESSAGE_DMC_ERROR_CALIB_NO_MOTOR_FEEDBACK,
                AGC_MESSAGE_DMC_ERROR_CALIB_MOTOR_RPM_TOO_HIGH,
                AGC_MESSAGE_DMC_ERROR_CALIB_MOTOR_RPM_TOO_LOW,
                AGC_MESSAGE_DMC_ERROR_CALIB_MOTOR_CURRENT_TOO_HIGH,
                AGC_MESSAGE_DMC_ERROR_CALIB_BAD_IDENTIFICATION,
                AGC_MESSAGE_DMC_ERROR_CALIB_UNKNOWN,
                AGC_MESSAGE_ROLL_STARTED_POINT1_CALIB,
                AGC_MESSAGE_ROLL_STARTED_POINT2_CALIB,
                AGC_MESSAGE_ROLL_SUCCESSFUL_POINT1_CALIB,
                AGC_MESSAGE_ROLL_SUCCESSFUL_POINT2_CALIB,
                AGC_MESSAGE_ROLL_ERROR_CANT_START_MACHINE_MOVING_CALIB,
                AGC_MESSAGE_ROLL_ERROR_NOT_STEADY_CALIB = 17,
                AGC_MESSAGE_ROLL_ERROR_BIAS_ANGLE_OUT_OF_RANGE_CALIB,
                AGC_MESSAGE_ROLL_INTERRUPTED_BY_USER_CALIB,
                AGC_MESSAGE_POINTA_OK,
                AGC_MESSAGE_POINTB_OK,
                AGC_MESSAGE_POINTB_ERROR_DISTANCE_TOO_SHORT,
                AGC_MESSAGE_DRIFT_ADJUSTED,
                AGC_MESSAGE_DRIFT_ERROR_NO_POINTS_DEFINED,
                AGC_MESSAGE_FREE_PLAY_STARTED_CALIB,
                AGC_MESSAGE_FREE_PLAY_SUCESSFUL_CALIB,
                AGC_MESSAGE_FREE_PLAY_ERROR_ANGLE_REACH_HIGHER_LIMIT,
                AGC_MESSAGE_FREE_PLAY_ERROR_ANGLE_REACH_LOWER_LIMIT,
                AGC_MESSAGE_FREE_PLAY_INTERRUPTED_BY_USER_CALIB,
                AGC_MESSAGE_DMC_ERROR_CALIB_ENCODER,
                AGC_MESSAGE_DMC_ERROR_CALIB_MOTOR_ORIENTATION,
                AGC_MESSAGE_DMC_ERROR_CALIB_NO_MOTOR_CURRENT,
                AGC_MESSAGE_ACT_HYDRA_CALIB_STARTED = 33,
                AGC_MESSAGE_ACT_HYDRA_CALIB_SUCCESFULL,
                AGC_MESSAGE_ACT_HYDRA_INTERRUPTED_BY_USER_CALIB,
                AGC_MESSAGE_ACT_HYDRA_CANT_START_CALIB_MACHINE_MOVING,
                AGC_MESSAGE_ACT_HYDRA_ERROR_CALIB_NO_MIN_PWM,
                AGC_MESSAGE_ACT_HYDRA_ERROR_CALIB_ACTUATOR_MOTION_TIMEOUT,
                AGC_MESSAGE_ACT_HYDRA_ERROR_CALIB_BAD_CONFIGURATION = 90,
                AGC_MESSAGE_PWM_WARNING_SYSTEM_SLOW = 39,
                AGC_MESSAGE_WHEEL_SENSOR_TABLE_ERROR,
                AGC_MESSAGE_SENSOR_ERROR_CALIB_VOLTAGE_EXCURSION,
                AGC_MESSAGE_WHEEL_CALIB_SUCCESSFUL,
                AGC_MESSAGE_WHEEL_CALIB_STARTED,
                AGC_MESSAGE_WHEEL_SENSOR_CALIB_ERROR_LOW_SPEED = 88,
                AGC_MESSAGE_WHEEL_SENSOR_CALIB_ERROR_BAD_CONFIG = 89,
                AGC_MESSAGE_WHEEL_INTERRUPTED_BY_USER_CALIB = 44,
                AGC_MESSAGE_WHEEL_SENSOR_CALIB_INTERRUPTED_LOW_SPEED = 87,
                AGC_MESSAGE_WHEEL_HYDRA_TIMEOUT_WARNING_CALIB = 45,
                AGC_MESSAGE_WHEEL_HYDRA_FAIL_CALIB,
                AGC_MESSAGE_DIRECT_DRIVE_CALIB_STARTED = 47,
                AGC_MESSAGE_DIRECT_DRIVE_CALIB_SUCCESSFUL,
                AGC_MESSAGE_DIRECT_DRIVE_CALIB_INTERRUPTED_BY_USER,
                AGC_MESSAGE_DIRECT_DRIVE_CALIB_CANT_START_MACHINE_MOVING,
                AGC_MESSAGE_DIRECT_DRIVE_CALIB_TIMEOUT,
                AGC_MESSAGE_DIRECT_DRIVE_CALIB_CANNOT_START_MOTOR,
                AGC_MESSAGE_DIRECT_DRIVE_CALIB_ERROR,
                AGC_MESSAGE_DIRECT_DRIVE_CALIB_FAIL,
                AGC_MESSAGE_DIRECT_DRIVE_CALIB_NO_MOTOR_DETECTED,
                AGC_MESSAGE_POINTAB_CANCELLED,
                AGC_MESSAGE_MANUAL_HYD_ACT_CALIB_SUCCESSFUL,
                AGC_MESSAGE_MANUAL_HYD_ACT_CALIB_STARTED,
                AGC_MESSAGE_MANUAL_HYD_ACT_CALIB_CANNOT_START,
                AGC_MESSAGE_MANUAL_HYD_ACT_CALIB_INTERRUPTED_BY_USER,
                AGC_MESSAGE_MANUAL_HYD_ACT_CALIB_FAIL,
                AGC_MESSAGE_MANUAL_HYD_ACT_CALIB_TIMEOUT,
                AGC_MESSAGE_POINTAB_ERROR_NO_GPS,
                AGC_MESSAGE_POINT_A_ERROR_IMUS,
                AGC_MESSAGE_PATTERNAB_RECEIVED_OK,
                AGC_MESSAGE_DRIFT_ERROR_NO_GPS,
                AGC_MESSAGE_CALIB_TURNRADIUS_INTERRUPTED_BY_USER,
                AGC_MESSAGE_CALIB_TURNRADIUS_STARTED_RIGHT,
                AGC_MESSAGE_CALIB_TURNRADIUS_STARTED_LEFT,
                AGC_MESSAGE_CALIB_TURNRADIUS_SUCCESS_RIGHT,
                AGC_MESSAGE_CALIB_TURNRADIUS_SUCCESS_LEFT,
                AGC_MESSAGE_CALIB_TURNRADIUS_ERROR_WRONG_DIRECTION,
                AGC_MESSAGE_CALIB_TURNRADIUS_ERROR_SPEED_TOO_LOW,
                AGC_MESSAGE_CALIB_TURNRADIUS_ERROR_RADIUS_TOO_SMALL,
                AGC_MESSAGE_CALIB_TURNRADIUS_ERROR_CANNOT_FIT,
                AGC_MESSAGE_CALIB_TURNRADIUS_ERROR_UNKNOWN,
                AGC_MESSAGE_DRIFT_ERROR,
                AGC_MESSAGE_STEERING_MESSAGE,
                AGC_MESSAGE_WHEEL_ESTIMATOR_CALIB,
                AGC_MESSAGE_WHEEL_ESTIMATOR,
                AGC_MESSAGE_AB_PATTERN_READY,
                AGC_MESSAGE_AB_PATTERN_PAUSED,
                AGC_MESSAGE_AB_PATTERN_STARTED,
                AGC_MESSAGE_AB_PATTERN_CLOSED,
                AGC_MESSAGE_AB_PATTERN_AUTOCLOSED,
                AGC_MESSAGE_AB_ERROR_TOO_MANY_BEZIERS,
                AGC_MESSAGE_CALIB_ERROR_LICENSE_INVALID = 91,
                AGC_MESSAGE_AB_ERROR_AREA_TOO_SMALL,
                AGC_MESSAGE_OVERRIDE_CALIB,
                AGC_MESSAGE_SPEED_MESSAGE,
                AGC_MESSAGE_MOUNTING_CALIB,
                AGC_MESSAGE_SYSTEM,
                AGC_AUTOGUIDE_CENTER_ON_REF,
                AGC_AUTOGUIDE_SET_REF,
                AGC_GUIDE_ENGAGE_OFF_EVT,
                AGC_GUIDE_LEFT_EVT,
                AGC_GUIDE_RIGTH_EVT,
                AGC_MESSAGE_BUS_VOLTAGE_HIGH,
                AGC_MESSAGE_BUS_VOLTAGE_LOW,
                AGC_MESSAGE_MOTOR_CONTROL_SATURATION,
                AGC_MESSAGE_MOTOR_CURRENT_HIGH_LIMIT,
                AGC_MESSAGE_MOTOR_CURRENT_LOW_LIMIT,
                AGC_MESSAGE_MOTOR_CURRENT_SENSOR_MALFUNCTION,
                AGC_MESSAGE_MOTOR_MOVEMENT_DELAY,
                AGC_MESSAGE_MOTOR_SHORT_CIRCUIT_CURRENT,
                AGC_MESSAGE_MOTOR_STAND_STILL_CURRENT_LIMIT,
                AGC_MESSAGE_PWM_BUS_VOLTAGE_HIGH,
                AGC_MESSAGE_PWM_BUS_VOLTAGE_LOW,
                AGC_MESSAGE_PWM_CABLE_DETACHED,
                AGC_MESSAGE_PWM_CALIBRATION_ERROR,
                AGC_MESSAGE_PWM_SENSOR_MALFUNT,
                AGC_MESSAGE_PWM_STEERING_READY,
                AGC_MESSAGE_PWM_VEHICLE_LEFT_LIMIT,
                AGC_MESSAGE_PWM_VEHICLE_RIGHT_LIMIT,
                AGC_MESSAGE_SET_DRIFT_LINE,
                AGC_MESSAGE_STEERING_ERROR,
                AGC_MESSAGE_STEERING_OK,
                AGC_MESSAGE_STEERING_READY,
                INVALID_STEERING_SETTING,
                AGC_MESSAGE_USERMESSAGE = 0xF0
            };
            /// <summary>
            /// Single-bit flags stored as uint, so several can be set at once: 0x0003 means both
            /// the ACCX and ACCY voltage errors.
            /// </summary>
            public enum AGC_MESSAGE_IMU_ERROR_E : uint
            {
                AGC_MESSAGE_IMU_ERROR_ACCX_VOLTAGE_ERROR = 0x0001,
                AGC_MESSAGE_IMU_ERROR_ACCY_VOLTAGE_ERROR = 0x0002,
                AGC_MESSAGE_IMU_ERROR_ACCZ_VOLTAGE_ERROR = 0x0004,
                AGC_MESSAGE_IMU_ERROR_GYROP_VOLTAGE_ERROR = 0x0008,
                AGC_MESSAGE_IMU_ERROR_GYROQ_VOLTAGE_ERROR = 0x0010,
                AGC_MESSAGE_IMU_ERROR_GYROR_VOLTAGE_ERROR = 0x0020,
                AGC_MESSAGE_IMU_ERROR_GYROP_TEMP_VOLTAGE_ERROR = 0x0040,
                AGC_MESSAGE_IMU_ERROR_GYROQ_TEMP_VOLTAGE_ERROR = 0x0080,
                AGC_MESSAGE_IMU_ERROR_GYROR_TEMP_VOLTAGE_ERROR = 0x0100,
                AGC_MESSAGE_IMU_ERROR_G_ERROR = 0x0200,
                AGC_MESSAGE_IMU_ERROR_REFERENCE_VOLTAGE_ERROR = 0x0400,
                AGC_MESSAGE_IMU_ERROR_CALIB_ERROR = 0x0800,
            }
            public enum AGC_MESSAGE_MOUNTING_CALIB_E : byte
            {
                AGC_MESSAGE_MOUNTING_CALIB_NO_MESSAGE = 0,
                AGC_MESSAGE_MOUNTING_CALIB_CANCELLED,
                AGC_MESSAGE_MOUNTING_CALIB_STARTED_POINT_1,
                AGC_MESSAGE_MOUNTING_CALIB_SUCCESSFUL_POINT_1,
                AGC_MESSAGE_MOUNTING_CALIB_STARTED_POINT_2,
                AGC_MESSAGE_MOUNTING_CALIB_SUCCESSFUL_POINT_2,
                AGC_MESSAGE_MOUNTING_CALIB_STARTED_FORWARD,
                AGC_MESSAGE_MOUNTING_CALIB_SUCCESSFUL_FORWARD_STILL,
                AGC_MESSAGE_MOUNTING_CALIB_SUCCESSFUL_FORWARD,
                AGC_MESSAGE_MOUNTING_CALIB_ERROR_CANT_START_MACHINE_MOVING,
                AGC_MESSAGE_MOUNTING_CALIB_ERROR_CANT_START_HEADING_NOT_READY,
                AGC_MESSAGE_MOUNTING_CALIB_ERROR_NOT_STEADY,
                AGC_MESSAGE_MOUNTING_CALIB_ERROR_DIRECTION_NOT_INVERTED,
                AGC_MESSAGE_MOUNTING_CALIB_WARNING_FORWARD_DIRECTION_TIMEOUT,
                AGC_MESSAGE_MOUNTING_CALIB_WARNING_COULD_NOT_DETERMINE_FORWARD_DIRECTION,
            }
            public enum AGC_MESSAGE_OVERRIDE_CALIB_E : byte
            {
                AGC_MESSAGE_OVERRIDE_CALIB_NO_MSG = 0,
                AGC_MESSAGE_OVERRIDE_CALIB_STARTED,
                AGC_MESSAGE_OVERRIDE_CALIB_CANCELLED,
                AGC_MESSAGE_OVERRIDE_CALIB_REST_VALUE_OK,
                AGC_MESSAGE_OVERRIDE_CALIB_WAITING_FOR_MOVEMENT,
                AGC_MESSAGE_OVERRIDE_CALIB_MOVEMENT_DETECTED,
                AGC_MESSAGE_OVERRIDE_CALIB_DELTA_VALUE_OK,
                AGC_MESSAGE_OVERRIDE_CALIB_WAITING_FOR_REST,
                AGC_MESSAGE_OVERRIDE_CALIB_REST_DETECTED,
                AGC_MESSAGE_OVERRIDE_CALIB_FINISHED,
                AGC_MESSAGE_OVERRIDE_CALIB_ERROR_REST_VALUE_UNSTABLE,
                AGC_MESSAGE_OVERRIDE_CALIB_ERROR_NO_MOVEMENT,
                AGC_MESSAGE_OVERRIDE_CALIB_ERROR_DELTA_VALUE_BELOW_THRESHOLD,
                AGC_MESSAGE_OVERRIDE_CALIB_ERROR_REST_VALUE_INCONSISTENT,
                AGC_MESSAGE_OVERRIDE_CALIB_ERROR_UNKNOWN,
                AGC_MESSAGE_OVERRIDE_CALIB_ERROR_WRONG_ACTUATOR,
                AGC_MESSAGE_OVERRIDE_CALIB_ERROR_WRONG_SENSOR_TYPE,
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
            /// Every value is explicit and listed out of numeric order. Each fits the byte
            /// UpdateEvent casts from byte 3 of a page-30 frame, and a byte with no named value
            /// still casts without error.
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
                AGC_MESSAGE_SYSTEM_RESET_FILTERS_OK,
                AGC_MESSAGE_SYSTEM_RESET_GUIDANCE_INT_OK,
            }
            public enum AGC_HIGH_SIDE_WORKING_MODE : byte
            {
                AGC_HIGH_SIDE_MODE_OFF = 0,
                AGC_HIGH_SIDE_MODE_ON,
            }
            public enum AGC_HBRIDGE_E : byte
            {
                AGC_HBRIDGE_PIN_A = 1,
                AGC_HBRIDGE_PIN_B
            };
            public enum AGC_H_BRIDGE_WORKING_MODE : byte
            {
                AGC_H_BRIDGE_MODE_OFF = 0,
                AGC_H_BRIDGE_MODE_LOW,
                AGC_H_BRIDGE_MODE_HIGH,
                AGC_H_BRIDGE_MODE_PWM
            };
            public enum AGC_IMU_SELF_TEST_MODE : byte
            {
                AGC_IMU_SELF_TEST_OFF = 0,
                AGC_IMU_SELF_TEST_ONE,
                AGC_IMU_SELF_TEST_TWO,
            }
            public enum AGC_PATTERN_TYPES : byte
            {
                AGC_PTRN_TYPE_AB_LINE = 0,
                AGC_PTRN_TYPE_2POINT_LINE = 0x20,
                AGC_PTRN_TYPE_APLUS_LINE = 0x30,
                AGC_PTRN_TYPE_USER_DEFINED_CURVE = 0x01,
                AGC_PTRN_TYPE_CIRCLE = 0x02,
                AGC_PTRN_TYPE_CONTOUR = 0x12,
            }
            public enum AGC_PATTERN_CLASSES : byte
            {
                AGC_PTRN_CLASS_LINE = 0,
                AGC_PTRN_CLASS_CURVE = 1,
                AGC_PTRN_CLASS_CLOSED_CURVE = 2,
                AGC_PTRN_CLASS_NO_PATTERN = 0x0F,
            }
            public enum AGC_SPEED_COMMAND_E : byte
            {
                AGC_SPEED_COMMAND_NO_COMMAND = 0,
                AGC_SPEED_COMMAND_SWITCH_ENGAGE_DISENGAGE,
                AGC_SPEED_COMMAND_ENGAGE,
                AGC_SPEED_COMMAND_DISENGAGE,
                AGC_SPEED_COMMAND_STOP_EXTERNAL_REF = 50,
                AGC_SPEED_COMMAND_START_EXTERNAL_REF_SPEED,
                AGC_SPEED_COMMAND_EXTERNAL_REF_SPEED_VALUE,
                AGC_SPEED_COMMAND_START_EXTERNAL_REF_ACCELERATION,
                AGC_SPEED_COMMAND_EXTERNAL_REF_ACCELERATION_VALUE,
            }
            public enum AGC_SPEED_TABLE_POINT : byte
            {
                SPEED_TABLE_LOW_SPEED = 0,
                SPEED_TABLE_HIGH_SPEED = 1,
            }
            public enum AGC_MESSAGE_WHEEL_ESTIMATOR_E : byte
            {
                AGC_MESSAGE_WHEEL_ESTIMATOR_NO_DESCRIPTION = 0x00,
                AGC_MESSAGE_WHEEL_ESTIMATOR_INIT_STARTED,
                AGC_MESSAGE_WHEEL_ESTIMATOR_INIT_SUCCESSFUL,
                AGC_MESSAGE_WHEEL_ESTIMATOR_INIT_FAILED,
                AGC_MESSAGE_WHEEL_ESTIMATOR_ACTIVE_FAILED,
                AGC_MESSAGE_WHEEL_ESTIMATOR_DEACTIVATED,
            }
            public enum AGC_MESSAGE_WHEEL_ESTIMATOR_CALIB_E : byte
            {
                AGC_MESSAGE_WHEEL_ESTIMATOR_CALIB_NO_DESCRIPTION = 0x00,
                AGC_MESSAGE_WHEEL_ESTIMATOR_CALIB_STARTED,
                AGC_MESSAGE_WHEEL_ESTIMATOR_CALIB_SUCCESSFUL,
                AGC_MESSAGE_WHEEL_ESTIMATOR_CALIB_INTERRUPTED_BY_USER,
                AGC_MESSAGE_WHEEL_ESTIMATOR_CALIB_FAIL_K_DIDNT_CONVERGE,
                AGC_MESSAGE_WHEEL_ESTIMATOR_CALIB_FAIL_UNKNOWN,
                AGC_MESSAGE_WHEEL_ESTIMATOR_CALIB_TIMEOUT_WARNING,
                AGC_MESSAGE_WHEEL_ESTIMATOR_CALIB_INTERRUPTED_LOW_SPEED,
                AGC_MESSAGE_WHEEL_ESTIMATOR_CALIB_ERROR_LOW_SPEED,
                AGC_MESSAGE_WHEEL_ESTIMATOR_CALIB_ERROR_SPEED_SENSE_UNDETERMINED,
                AGC_MESSAGE_WHEEL_ESTIMATOR_CALIB_ERROR_SPEED_SENSE_BACKWARDS,
            }
            public enum AGC_STEERING_COMMAND_E : byte
            {
                AGC_STEERING_COMMAND_NO_COMMAND = 0,
                AGC_STEERING_COMMAND_SWITCH_ENGAGE_DISENGAGE,
                AGC_STEERING_COMMAND_ENGAGE,
                AGC_STEERING_COMMAND_DISENGAGE,
                AGC_STEERING_COMMAND_STOP_EXTERNAL_REF = 50,
                AGC_STEERING_COMMAND_START_EXTERNAL_REF_CURVATURE,
                AGC_STEERING_COMMAND_EXTERNAL_REF_CURVATURE_VALUE,
                AGC_STEERING_COMMAND_START_EXTERNAL_REF_WHEEL_ANGLE,
                AGC_STEERING_COMMAND_EXTERNAL_REF_WHEEL_ANGLE_VALUE,
                AGC_STEERING_COMMAND_START_EXTERNAL_REF_YAW_RATE,
                AGC_STEERING_COMMAND_EXTERNAL_REF_YAW_RATE_VALUE,
            }
            /// <summary>
            /// Four bytes followed by a 32-bit value at offset 4 make eight bytes with no padding
            /// under default sequential layout, matching the frame GetBytesP30 builds.
            /// </summary>
            public struct AUTOGUIDE_COMMAND_P30_T
            {
                public byte Page;
                public byte Command;
                public byte Message;
                public byte ShortParam;
                public UInt32 LongParam;
            };
            public struct AUTOGUIDE_COMMAND_P31_T
            {
                public byte Page;
                public byte UserSensitivity;
                public byte SteeringActuatorType;
                public byte TerrainCompensation;
                public byte CFG_ApproachAggressiveness;
                public byte CFG_OnLineAggressivenessLowSpeed;
                public byte CFG_OnLineAggressivenessHighSpeed;
                public byte WheelPotentiometerUsage;
            };
            /// <summary>
            /// The two single bytes put the three 16-bit fields at even offsets 2, 4 and 6, so
            /// marshalling adds no padding and the struct fills exactly eight bytes.
            /// </summary>
            public struct AUTOGUIDE_COMMAND_P32_T
            {
                public byte Page;
                public byte MotorDisengageSensitivity;
                public UInt16 MaxEngageDistance;
                public UInt16 MaxEngageAngle;
                public UInt16 MaxEngageSpeed;
            };
            /// <summary>
            /// P35 through P56 each come to eight bytes with every 16-bit field at an even offset.
            /// P35 places a byte pair at offsets 4 and 5 between its 16-bit fields.
            /// </summary>
            public struct AUTOGUIDE_COMMAND_P35_T
            {
                public byte Page;
                public byte MountingPosition;
                public UInt16 RollMountingBiasAngle;
                public byte HeadingCompMode;
                public byte Rvd1;
                public UInt16 Rvd2;
            };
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
            public struct AUTOGUIDE_COMMAND_P55_T
            {
                public byte Page;
                public byte HeadlandTurn_Aggressiveness_s;
                public UInt16 HeadlandSpeed_mps;
                public UInt16 ActuatorSpeed;
                public UInt16 ActuatorDelay;
            };
            public struct AUTOGUIDE_COMMAND_P56_T
            {
                public byte Page;
                public byte bfSymmetricalHLPattern;
                public UInt16 MinimumRadiusRight;
                public UInt16 MinimumRadiusLeft;
                public UInt16 ExitAppertureOffset;
            };
            public enum AUTOGUIDE_PARAMETERS : byte
            {
                AUTOGUIDE_PARAMETER_MX = 0, //0
                AUTOGUIDE_PARAMETER_HX, //1
                AUTOGUIDE_PARAMETER_MY, //2
                AUTOGUIDE_PARAMETER_HY, //3
                AUTOGUIDE_PARAMETER_MZ, //4
                AUTOGUIDE_PARAMETER_HZ, //5
                AUTOGUIDE_PARAMETER_GX2, //6
                AUTOGUIDE_PARAMETER_GX1, //7
                AUTOGUIDE_PARAMETER_GX0, //8
                AUTOGUIDE_PARAMETER_GY2, //9
                AUTOGUIDE_PARAMETER_GY1, //10
                AUTOGUIDE_PARAMETER_GY0, //11
                AUTOGUIDE_PARAMETER_GZ2, //12
                AUTOGUIDE_PARAMETER_GZ1, //13
                AUTOGUIDE_PARAMETER_GZ0, //14
                AUTOGUIDE_PARAMETER_MHB_CC, //15
                AUTOGUIDE_PARAMETER_HHB_CC,//16
                AUTOGUIDE_PARAMETER_MHB_CCW,//17
                AUTOGUIDE_PARAMETER_HHB_CCW, //18
                AUTOGUIDE_PARAMETER_LAST_, //19
            }
            public struct AUTOGUIDE_COMMAND_P61
            {
                private byte Page;
                private byte Command;
                private UInt16 SetPoint;
                private UInt16 PositiveLimit;
                private UInt16 NegativeLimit;
            };
            public struct AUTOGUIDE_COMMAND_P63
            {
                private byte Page;
                private byte DeadBand;
                private UInt16 ParametroKv;
                private UInt16 ParametroKp;
                private UInt16 HighLimit;
            };
            public struct AUTOGUIDE_COMMAND_P64
            {
                private byte Page;
                private byte PowerBand;
                private UInt16 ParametroKi;
                private UInt16 PwmSaturation;
                private UInt16 PwmDecrease;
            };
            public struct AUTOGUIDE_COMMAND_P65
            {
                private byte Page;
                private byte ApproachAggresiveness;
                private UInt16 ParametroKd;
                private UInt16 NoMoveThreshold;
                private UInt16 TimeThreshold;
            };
            public struct AUTOGUIDE_COMMAND_P66
            {
                private byte Page;
                private byte ApproachTiming;
                private UInt16 PoloFilter;
                private UInt16 DesiredGain;
                private UInt16 MaxProbableDT;
            };
            public struct AUTOGUIDE_COMMAND_P67
            {
                private byte Page;
                private byte DeadBand;
                private UInt16 WheelFilter;
                private UInt16 Integrator;
                private UInt16 ErrorAmp;
            };
        }
        public class AGS
        {
            /// <summary>
            /// States 0 to 15 are implicit. ERROR is 200, and the four members after it take 201 to
            /// 204.
            /// </summary>
            public enum AGS_STEERING_ENGAGE_STATE_E : byte
            {
                AGS_STEERING_ENGAGE_STATE_ENGAGED = 0,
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
                DISABLE_HARDWARE,
                BUTTON_STATE_SWITCH_IS_ON,
                BUTTON_STATE_SWITCH_IS_OFF,
                READY_TO_ENG,
            };
            /// <summary>
            /// UpdateEvent fills these from pages 3, 4, 6, 7, 9 and 10 of PGN 0xfff6 while _lock is
            /// held. Each holds a static copy of the last frame of its page.
            /// </summary>
            public static AntennaStatus1 AntennaStatus1Var;
            public static AntennaStatus2 AntennaStatus2Var;
            public static GyroStatus1 GyroStatus1Var;
            public static GyroStatus2 GyroStatus2Var;
            public static PilotStatus1 PilotStatus1Var;
            public static PilotStatus2 PilotStatus2Var;
            public static List<string> ListSTEERING_ENGAGE_STATE_E = new List<string>();
            /// <summary>
            /// Looks up a display string by state. ERROR (200) reads index 16, directly after the
            /// sixteen states 0 to 15, and every other state uses its own numeric value as the
            /// index. A state such as DISABLE_HARDWARE (201), or a list shorter than the index,
            /// throws inside the try, and an empty string is returned instead.
            /// </summary>
            public static string GetStringSTEERING_ENGAGE_STATE_E(AGS.AGS_STEERING_ENGAGE_STATE_E Var)
            {
                try
                {
                    if (Var == _GuruCom.GuruCom.AGS.AGS_STEERING_ENGAGE_STATE_E.AGS_STEERING_ENGAGE_STATE_ERROR)
                    {
                        return GuruCom.AGS.ListSTEERING_ENGAGE_STATE_E[16];
                    }
                    else
                    {
                        return GuruCom.AGS.ListSTEERING_ENGAGE_STATE_E[(int)Var];
                    }
                }
                catch
                {
                    return string.Empty;
                }


            }
            /// <summary>
            /// Page is a const so it can serve as a case label in UpdateEvent. The three instance
            /// fields take bytes 2, 4 and 6 of a page-3 frame, read as signed values.
            /// </summary>
            public struct AntennaStatus1
            {
                public const byte Page = 3;
                public byte relleno;
                public Int16 Inclination_i16;
                public Int16 Offset_i16;
                public Int16 Displacement_i16;
            }
            public struct AntennaStatus2
            {
                public const byte Page = 4;
                public byte relleno;
                public Int16 CorrectionX_i16;
                public Int16 CorrectionY_i16;
                public UInt16 FilteredHeading_ui16;
            }
            /// <summary>
            /// These status structs and the ones below are filled straight from the frame with no
            /// scaling, so their values stay in the raw units sent on the bus.
            /// </summary>
            public struct GyroStatus1
            {
                public const byte Page = 6;
                public byte relleno1;
                public Int16 AngularVelocity_i16;
                public Int16 LimitAngularVelocity_i16;
                public Int16 AngularVelocitySetPoint_i16;
            }
            public struct GyroStatus2
            {
                public const byte Page = 7;
                public byte relleno1;
                public Int16 AngularVelocityError_i16;
                public Int16 Relleno2;
                public Int16 Relleno3;
            };
            public struct PilotStatus1
            {
                public const byte Page = 9;
                public byte relleno1;
                public UInt16 HeadingSetPoint_ui16;
                public UInt16 CurrentHeading_ui16;
                public Int16 HeadingError_i16;
            };
            public struct PilotStatus2
            {
                public const byte Page = 10;
                public byte relleno1;
                public Int16 MotorSetPointRPM_i16;
                public Int16 DistanceError_i16;
                public Int16 Relleno2;
            };
            /// <summary>
            /// Static scaled values from page-3 frames. YawAngleDegreeArray holds 25 entries for
            /// AverageGrade360. UpdateEvent reads and clears EventSpeedActive, and setting it makes
            /// the next page-3 frame run the averaging call DegreesAverageCount times.
            /// </summary>
            public class AuxPage3
            {
                public static float RollAngleDegree;
                public static float RollAngleRadian;
                public static float PitchAngleDegree;
                public static float PitchAngleRadian;
                public static float YawAngleDegree;
                public static float YawAngleRadian;
                public static float[] YawAngleDegreeArray = new float[25];
                public static bool EventSpeedActive = false;
            }
            /// <summary>
            /// A struct with only static fields, so its values are global. Page 20 of PGN 0xfff6
            /// writes them.
            /// </summary>
            public struct SimulatorSteer
            {
                public static float Demo_Speed_kph;
                public static float Demo_WheelAngle_deg;
            }
        }

        public class AS
        {
        }

        /// <summary>
        /// PGN_CONFIGURE_COMMAND equals the 0xffc0 that UpdateEvent routes to the EventCcFFC0
        /// events. The steer-type values 0 to 3 are the case labels for its first four pages.
        /// </summary>
        public class CC
        {
            public static UInt32 PGN_CONFIGURE_COMMAND = 0xffc0;
            public static byte SIZE_CONFIGURE_COMMAND = 8;
            public enum CC_VEHICLE_STEER_TYPES : byte
            {
                CC_FRONT_STEER_VEHICLE = 0,
                CC_REAR_STEER_VEHICLE = 1,
                CC_ARTICULATED_STEER_VEHICLE = 2,
                CC_TRACKED_STEER_VEHICLE = 3,
            }
            /// <summary>
            /// Under default sequential marshalling, each 16-bit field aligns to an even offset.
            /// WheelPerimeter therefore sits at offset 2 after a pad byte, another pad follows
            /// LaborWidthPercent at offset 7, and Marshal.SizeOf gives 10 rather than the 8 bytes
            /// of fields.
            /// </summary>
            public struct CONFIGURE_COMMAND_NONSPEC_P0_T
            {
                public byte Page_Rvd1;
                public UInt16 WheelPerimeter;
                public UInt16 LaborWidth;
                public byte LaborWidthPercent;
                public UInt16 PulsesPerWheel;
            };
            /// <summary>
            /// Two single bytes ahead of the 16-bit fields put them at offsets 2, 4 and 6, so this
            /// one marshals to exactly eight bytes.
            /// </summary>
            public struct CONFIGURE_COMMAND_NONSPEC_P2_T
            {
                public byte Page_Rvd1;
                public byte PositionCorrection_EntryPoint_DiffSource;
                public UInt16 AntennaToPivot;
                public UInt16 PivotToImplement;
                public UInt16 DistanceBetweenAxes;
            };
            /// <summary>
            /// The same alignment rule applies: AntennaToAxes sits at offset 2, the three 16-bit
            /// fields end at offset 7, Rvd sits at 8, and the size rounds up to 10.
            /// </summary>
            public struct CONFIGURE_COMMAND_NONSPEC_P3_T
            {
                public byte Page_Rvd1;
                public UInt16 AntennaToAxes;
                public UInt16 AntennaHeight;
                public UInt16 AntennaOffsetFromCenter;
                public byte Rvd;
            };
        }

        public class DS
        {
        }
        public class FS
        {
        }
        /// <summary>
        /// Collects points from PGN 0xffa0 and 0xffa1 while EnableLog is set and writes them as
        /// text on request. ClearLists empties both lists; neither SaveToFile nor turning off
        /// EnableLog does.
        /// </summary>
        public static class LogInfo
        {
            public static string PathFileLog = string.Empty;
            public static string NameFile = "hslin";
            public static bool EnableLog = false;
            public static int LogMax = 6000;

            public static void ClearLists()
            {
                ListMsnFFA0.Clear();
                ListMsnFFA1.Clear();
            }
            public class PointXY
            {
                public Int32 X;
                public Int32 Y;
            }
            public static List<PointXY> ListMsnFFA0 = new List<PointXY>();
            public static List<PointXY> ListMsnFFA1 = new List<PointXY>();

            /// <summary>
            /// Writes one line per index up to the shorter list's length, so extra points without a
            /// partner are left out. Each value is divided by 100 and printed with two decimals, so
            /// X 12345 prints as 123.45. The file is overwritten, its folder is created if missing,
            /// and the current culture decides the decimal separator.
            /// </summary>
            public static void SaveToFile()
            {
                string tFilename = PathFileLog + "\\" + NameFile + ".txt";
                string TempString;
                int Count;
                Count = ListMsnFFA0.Count;
                if (ListMsnFFA1.Count < Count)
                {
                    Count = ListMsnFFA1.Count;
                }
                if (!Directory.Exists(Path.GetDirectoryName(tFilename)))
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(tFilename));
                }
                using (StreamWriter DStreamWriter2 = new StreamWriter(tFilename, false))
                {
                    for (int ix = 0; ix < Count; ix++)
                    {
                        TempString = (ListMsnFFA0[ix].X / 100.0F).ToString("0.00") + ", "
                                    + (ListMsnFFA0[ix].Y / 100.0F).ToString("0.00") + ", "
                                    + (ListMsnFFA1[ix].X / 100.0F).ToString("0.00") + ", "
                                    + (ListMsnFFA1[ix].Y / 100.0F).ToString("0.00");
                        DStreamWriter2.WriteLine(TempString);
                    }
                }
            }
        }
        /// <summary>
        /// Static state passed from UpdateGpd to UpdateNmea2KGpdSend: the payload bytes, the frame
        /// count and remainder for them, the three-bit message sequence, and one eight-byte buffer
        /// reused for every frame.
        /// </summary>
        public static class FastPacket
        {
            public static List<byte> ListBytesGPD = new List<byte>();
            public static int FramesCount = 0;
            public static int Resto = 0;
            public static byte Sequence = 0;
            public static byte[] Buff8 = new byte[8];
            /// <summary>
            /// Marshals the position structure into bytes and removes three bytes before
            /// UpdateNmea2KGpdSend splits the result into frames.
            /// </summary>
            public static void UpdateGpd(ref _Nmea2KSoport.Nmea2KSoport.N2K_GPS_POSITION_DATA_T N2K_GPS_POSITION_DATA_T1)
            {
                int Size = System.Runtime.InteropServices.Marshal.SizeOf(N2K_GPS_POSITION_DATA_T1);
                byte[] Message = new byte[Size];

                IntPtr Ptr = System.Runtime.InteropServices.Marshal.AllocHGlobal(Size);

                try
                {
                    System.Runtime.InteropServices.Marshal.StructureToPtr(N2K_GPS_POSITION_DATA_T1, Ptr, true);
                    System.Runtime.InteropServices.Marshal.Copy(Ptr, Message, 0, Size);
                }
                finally
                {
                    System.Runtime.InteropServices.Marshal.FreeHGlobal(Ptr);
                }
                // The list is rebuilt on every call, so a send always uses the latest structure.
                // RemoveAt(45) needs at least 46 marshalled bytes.
                ListBytesGPD.Clear();
                ListBytesGPD.AddRange(Message);
                // The marshalling pads after SID, NumberOfSVs and NumberOfReferenceStations
                // (offsets 1, 35 and 45). The bytes are removed from the highest index to the
                // lowest so each RemoveAt does not shift the indexes still to be removed.
                ListBytesGPD.RemoveAt(45);
                ListBytesGPD.RemoveAt(35);
                ListBytesGPD.RemoveAt(1);

                // The frame arithmetic uses a fixed 45 rather than the list length. 45 / 7 = 6,
                // adding 1 gives 7, and 45 % 7 = 3 adds an eighth frame, so FramesCount is 8 and
                // Resto is 3. UpdateNmea2KGpdSend then reads list indexes up to 50, so the list
                // must keep at least 51 bytes after the removals or Array.Copy throws.
                int NumBytes = 45;
                FramesCount = NumBytes / 7;
                FramesCount++;
                Resto = NumBytes % 7;
                if (Resto != 0)
                {
                    FramesCount++;
                }
            }
        }
        /// <summary>
        /// PGN_HARDWARE_SOFTWARE_INFO equals the 0xff05 that UpdateEvent raises as EventHsiFF05.
        /// </summary>
        public class HSI
        {
            public static UInt32 PGN_HARDWARE_SOFTWARE_INFO = 0xff05;
            public static byte SIZE_HARDWARE_SOFTWARE_INFO = 8;

            public static byte HSI_ADDRESS_EEPROM = 0;
        }
        public static class Headland
        {

        }

        /// <summary>
        /// One instance, sharedBufferArgs, serves every buffered event, so the next frame
        /// overwrites Buffer.
        /// </summary>
        public class MyEventArgsBuffer : EventArgs
        {
            public byte[] Buffer = new byte[8];
        }
        public class MyEventArgs_FFF6_P00 : EventArgs
        {
            public AGS.AGS_STEERING_ENGAGE_STATE_E MESSAGES;
        }
        /// <summary>
        /// UpdateEvent fills these from page-30 frames. Byte 2 gives the message code and byte 3
        /// the steering sub-code (for steering messages only). Byte 3 also becomes ShortParam, and
        /// bytes 4 to 7 become LongParam.
        /// </summary>
        public class MyEventArgs : EventArgs
        {
            public AGC.AGC_MESSAGES_E AGC_MESSAGES_E1;
            public AGC.AGC_MESSAGE_STEERING_MESSAGE_E AGC_MESSAGE_STEERING_MESSAGE_E1;
            public byte ShortParam;
            public UInt32 LongParam;
        }

        /// <summary>
        /// Holds GPS values decoded from PGNs 0xf801, 0xf802 and 0xf805, which UpdateEvent writes
        /// only while Enable is true. LlaCurrent takes latitude and longitude from 0xf801 frames
        /// but altitude from completed 0xf805 messages, so its parts can come from different
        /// moments.
        /// </summary>
        public static class Nmea2Read
        {
            public static _GnssUtils.GnssUtils.LLApointD LlaCurrent; //posición actual en grados

            public enum GPD_status_t : byte
            {
                GPD_Idle = 0,
                GPD_Process,
                GPD_Finish
            } ;
            /// <summary>
            /// Static reassembly state for ProcessGPDsingleFrame. Being static, it serves one
            /// message stream for the whole program.
            /// </summary>
            public struct GPDreceiver
            {
                public static UInt16 IndexPackets;
                public static UInt16 SizeBytes;
                public static byte SizePackets;
                public static byte FrameCount;
                public static GPD_status_t Status;
                public static byte GlobalSequence;
                public static byte LastGlobalSequence;
                public static byte FrameSequence;
                public static byte LastFrameSequence;
            }

            public static bool Enable = false;
            public static bool NewMessage = false;
            public static class Fast
            {
                public static float CourseOverGroundDegree;
                public static float SpeedKmByH;
                public static double Latitude;
                public static double Longitude;
            }
            /// <summary>
            /// Holds one reassembled message. Frame 0 fills indexes 0 to 5, frame n fills from 6 +
            /// (n - 1) * 7 onward, and frame 7 ends at index 54. Bytes from frames that did not
            /// arrive keep the previous message's values.
            /// </summary>
            public static byte[] GPDdata = new byte[56];
            public static class GNSSPositionData
            {
                public static byte SID;
                public static UInt16 PosDate;
                public static UInt32 PosTime;
                public static UInt32 LatitudeLow;
                public static Int32 LatitudeHigh;
                public static UInt32 LongitudeLow;
                public static Int32 LongitudeHigh;
                public static double Altitude;
                public static byte TypeOfSystem;
                public static byte GNSSMethod;
                public static byte GNSSIntegrity_Rvd;
                public static byte NumberOfSVs;
                public static float HDOP;
                public static float PDOP;
                public static Int32 GeoidalSeparation;
                public static byte NumberOfReferenceStations;
                public static UInt16 ReferenceStationType1_ReferenceStationID1;
                public static UInt16 AgeOfDGNSSCorrections1;
                public static UInt16 ReferenceStationTypeN_ReferenceStationIDN;
                public static UInt16 AgeOfDGNSSCorrectionsN;
                public static double Latitude;
                public static double Longitude;
            }
            /// <summary>
            /// Splits byte 0 into a message sequence (high nibble) and a frame index (low nibble),
            /// so 0x23 is frame 3 of sequence 2. A new sequence resets the count, and the frame
            /// that starts it counts as 1. Returns true exactly when the count reaches 7, and an
            /// eighth frame of the same sequence returns false. The count includes repeated indexes
            /// and does not check which frames arrived.
            /// </summary>
            public static bool ProcessGPDsingleFrame(byte[] data)
            {
                Byte Sequence = data[0];

                GPDreceiver.FrameSequence = (byte)(Sequence & 0x0f);
                GPDreceiver.GlobalSequence = (byte)((Sequence & 0xf0) >> 4);

                if (GPDreceiver.GlobalSequence != GPDreceiver.LastGlobalSequence)
                {
                    GPDreceiver.FrameCount = 0;
                }
                GPDreceiver.FrameCount++;
                if (GPDreceiver.FrameSequence == 0)
                {
                    // Completion depends on the frame count, not on SizeBytes.
                    GPDreceiver.SizeBytes = data[1];
                    Array.Copy(data, 2, GPDdata, 0, 6);
                }
                else if (GPDreceiver.FrameSequence <= 7)
                {
                    UInt16 Offs = (UInt16)(((GPDreceiver.FrameSequence - 1) * 7) + 6);
                    Array.Copy(data, 1, GPDdata, Offs, 7);
                }
                else
                {
                    // Indexes 8 to 15 are not stored and undo the increment above, so they do not
                    // add to the count. A new sequence number in such a frame still resets the
                    // count to 0 and updates LastGlobalSequence.
                    GPDreceiver.FrameCount--;
                }
                GPDreceiver.LastGlobalSequence = GPDreceiver.GlobalSequence;
                if (GPDreceiver.FrameCount == 7)
                {
                    return true;
                }
                return false;
            }
        }
        public class PCFG
        {
            public static UInt32 PGN_PCFG = 0xff04;
            public static byte SIZE_PCFG = 8;


        }

        public class SD
        {
            public enum STEP_DATA_E : byte
            {
                STPDATA_NO_ID = 0,
                STPDATA_DMC_RESPONSE
            }
            public static UInt32 PGN_STEP_DATA_COMMAND = 0xff06;
            public static byte SIZE_STEP_DATA_COMMAND = 202;
            public static byte MAX_STEP = 100;

        }
        /// <summary>
        /// DegreesAverageCount feeds the yaw averaging in UpdateEvent, both as the count passed to
        /// AverageGrade360 and as the repeat count after EventSpeedActive. AdaptToSms turns off the
        /// low-nibble page masking for PGN 0xffc0.
        /// </summary>
        public static class Setup
        {
            public static int DegreesAverageCount = 5;
            public static bool AdaptToSms = false;
        }
        /// <summary>
        /// This class writes three of these: PortOpend in OpenPort and ClosePort,
        /// AGS_STEERING_ENGAGE_STATE from page-0 frames of PGN 0xfff6, and ThereIsCommPilotAux from
        /// any 0xfff6 frame.
        /// </summary>
        public static class Status
        {
            public static AGS.AGS_STEERING_ENGAGE_STATE_E AGS_STEERING_ENGAGE_STATE;
            public static bool PreConfigRedy = false;
            public static bool Enganched = false;
            public static bool ThereIsComunication = false;
            public static bool ThereIsComunicationAux = false;
            public static bool PortOpend = false;
            public static bool ThereIsCommPilot = false;
            public static bool ThereIsCommPilotAux = false;
        }
        public static class WrapperGuru
        {
            public static class WinError
            {
                public const uint ERROR_SUCCESS = 0;
                // Data received is invalid
                public const uint ERROR_INVALID_DATA = 13;
                public const uint ERROR_INVALID_PARAMETER = 87;
                public const uint ERROR_INVALID_INDEX = 1413;
                public const uint ERROR_TIMEOUT = 1460;
            }
        }
    }
}
