/*
 * Tests for the CAN layer, run against a loopback UDP socket that acts as a device on the bus.
 * CanPeer is created once per process; it picks a port for each side and publishes them in
 * FLEXCAN_PEER and FLEXCAN_PORT before any CAN port opens. Each test then opens a GuruCom or
 * GuruCanComm, drains the bus, sends or injects frames, and checks the 29-bit identifiers and the
 * data bytes. Frames travel as 24-byte datagrams with the identifier at offset 8, the data length
 * at 14 and up to eight data bytes from 16. GuruCom state that is static is cleared or switched
 * off by the tests that use it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Xml.Serialization;
using Xunit;
using _GuruCanComm;
using _GuruCom;
using _Nmea2KSoport;

namespace FieldTerminal.Tests
{
    /// <summary>
    /// Plays a device on the CAN bus through the adapter stand-in's socket: it receives the frames
    /// the program sends (FLEXCAN_PEER) and sends frames to the program (FLEXCAN_PORT). The ports
    /// are set before any CAN port of the process is opened: touch CanPeer.Bus first.
    /// </summary>
    public sealed class CanPeer
    {
        /// <summary>
        /// This field is static and readonly, so the constructor runs once and sets the environment
        /// before the first port opens; for that reason Open reads it before calling OpenPort.
        /// </summary>
        public static readonly CanPeer Bus = new CanPeer();
        /// <summary>The device's socket: what the program sends arrives here.</summary>
        public readonly UdpClient Inbox;
        readonly int programPort;

        CanPeer()
        {
            Inbox = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0));
            // A second socket is bound only to find a free loopback port, then closed so the
            // program can bind that port for the frames this class sends.
            var probe = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0));
            programPort = ((IPEndPoint)probe.Client.LocalEndPoint).Port;
            probe.Close();
            Environment.SetEnvironmentVariable("FLEXCAN_PEER", ((IPEndPoint)Inbox.Client.LocalEndPoint).Port.ToString());
            Environment.SetEnvironmentVariable("FLEXCAN_PORT", programPort.ToString());
        }

        public struct Frame
        {
            public uint Id;
            public byte[] Data;
            /// <summary>
            /// The PGN is taken from bits 8 to 23 of the identifier, so 0x18FFF880 gives 0xFFF8.
            /// Bit 16 of a 17-bit PGN such as 0x1F805 is lost here.
            /// </summary>
            public uint Pgn { get { return (Id >> 8) & 0xFFFF; } }
        }

        /// <summary>Sends a 29-bit frame from the device at address source.</summary>
        public void Send(uint pgn, byte source, params byte[] data)
        {
            // A 24-byte datagram leaves 8 bytes for data from offset 16; longer data makes CopyTo
            // throw.
            var d = new byte[24];
            BitConverter.GetBytes(1u).CopyTo(d, 0);
            // Priority 6 goes in bits 26 to 28 and the PGN sits above the source byte, so PGN
            // 0xFFF8 sent from 0xE6 gives 0x18FFF8E6.
            BitConverter.GetBytes((6u << 26) | (pgn << 8) | source).CopyTo(d, 8);
            BitConverter.GetBytes((ushort)data.Length).CopyTo(d, 14);
            data.CopyTo(d, 16);
            Inbox.Send(d, d.Length, new IPEndPoint(IPAddress.Loopback, programPort));
            System.Threading.Thread.Sleep(5);
        }

        /// <summary>
        /// The frames the program sent, waiting up to the timeout for the first and 50 ms for each
        /// next. The socket is polled: under Mono a receive with a timeout can stall for a second
        /// while the program busy-polls the bus.
        /// </summary>
        public List<Frame> Received(int timeoutMs = 300)
        {
            var frames = new List<Frame>();
            var quiet = System.Diagnostics.Stopwatch.StartNew();
            // The limit is timeoutMs until the first frame arrives, then 50 ms counted from the
            // latest frame, because quiet restarts on each one.
            while (quiet.ElapsedMilliseconds < (frames.Count == 0 ? timeoutMs : 50))
            {
                if (Inbox.Available == 0)
                {
                    Thread.Sleep(1);
                    continue;
                }
                var ep = new IPEndPoint(IPAddress.Any, 0);
                byte[] d = Inbox.Receive(ref ep);
                // Each datagram is read back with the layout Send writes: identifier at 8, length
                // at 14, data from 16.
                frames.Add(new Frame { Id = BitConverter.ToUInt32(d, 8), Data = d.Skip(16).Take(BitConverter.ToUInt16(d, 14)).ToArray() });
                quiet.Restart();
            }
            return frames;
        }

        /// <summary>
        /// Empties both sides of the bus: what the program sent, and what a test's device sent
        /// that no dialog read (the adapter keeps one queue for the whole process).
        /// </summary>
        public void Drain()
        {
            // The frames returned here are thrown away.
            Received(20);
            new ManagedWrappers.FlexCAN.FlexCAN(1, 128).ReadFIFO(0);
        }
    }

    public class CanBusTests
    {
        static GuruCom Open()
        {
            // Touching Bus first sets the port variables before OpenPort runs.
            var bus = CanPeer.Bus;
            var guru = new GuruCom();
            guru.OpenPort(1, 128, "test");
            // One UpdateEvent after opening, followed by Drain, lets each test start with nothing
            // queued on either side.
            guru.UpdateEvent();
            bus.Drain();
            return guru;
        }

        [Fact]
        public void WriteFramePutsIdAndBytesOnTheBus()
        {
            var guru = Open();
            guru.flexCAN.WriteFrame(0xFFF8, 8, new byte[] { 31, 1, 2, 3, 4, 5, 6, 7 });
            // This overload sends 30 and 19, then the next bytes as given, then the 32-bit value
            // little-endian, so 0x01020304 becomes 4, 3, 2, 1.
            guru.flexCAN.WriteFrame(0xFFF8, 19, 0, 0, 0x01020304);
            // A request to 0xE6 goes out as PGN 0xEA00 with the destination in its low byte,
            // giving 0x18EAE680, and carries 0x1F805 in three little-endian bytes.
            guru.flexCAN.WriteFrame(0x1F805, 0xE6);
            var frames = CanPeer.Bus.Received();
            Assert.Equal(3, frames.Count);
            // The program's frames carry priority 6 and source 0x80.
            Assert.Equal(0x18FFF880u, frames[0].Id);
            Assert.Equal(new byte[] { 31, 1, 2, 3, 4, 5, 6, 7 }, frames[0].Data);
            Assert.Equal(new byte[] { 30, 19, 0, 0, 4, 3, 2, 1 }, frames[1].Data);
            Assert.Equal(0x18EAE680u, frames[2].Id);
            Assert.Equal(new byte[] { 0x05, 0xF8, 0x01 }, frames[2].Data);
            guru.ClosePort(1);

            // A filter table that another reader holds open still opens the port: it is only read.
            string table = Path.Combine(Path.GetDirectoryName(typeof(GuruCom).Assembly.Location), "inuse_IDFlexCan.xml");
            // An empty IDTable is serialized so the file holds valid XML for OpenPort to read.
            using (var file = File.Create(table))
                new XmlSerializer(typeof(GuruCom.IDTable)).Serialize(file, new GuruCom.IDTable());
            using (new FileStream(table, FileMode.Open, FileAccess.Read, FileShare.Read))
                guru.OpenPort(1, 128, "inuse");
            Assert.True(GuruCom.Status.PortOpend);
            guru.ClosePort(1);
            File.Delete(table);
        }

        [Fact]
        public void ControllerFramesRaiseTheirEventsAndOtherSourcesAreDropped()
        {
            var guru = Open();
            var seen = new List<string>();
            guru.EventAgsFFF6P00 += (s, e) => seen.Add("FFF6/0 " + e.MESSAGES);
            guru.EventAgcFFF8P30 += (s, e) => seen.Add("FFF8/30 " + (byte)e.AGC_MESSAGES_E1);
            guru.EventCcFFC0P03 += (s, e) => seen.Add("FFC0/3 " + e.Buffer[1]);
            guru.EventHsiFF05 += (s, e) => seen.Add("FF05 " + e.Buffer[0]);
            // These flags are static members shared by every GuruCom. ThereIsCommPilotAux is
            // cleared first, so a true value afterwards can only come from the frames below.
            GuruCom.TimerEventAgsFFF6P00 = true;
            GuruCom.Status.ThereIsCommPilotAux = false;

            CanPeer.Bus.Send(0xFFF6, 0xE6, 0, 3, 0, 0, 0, 0, 0, 0);
            CanPeer.Bus.Send(0xFFF8, 0xE6, 30, 0, 21, 0, 0, 0, 0, 0);
            // PGN FFC0 from source 0xE8 is accepted, while the same PGN from 0x55 two lines below
            // is dropped, so the list ends up with four entries in send order.
            CanPeer.Bus.Send(0xFFC0, 0xE8, 3, 77, 0, 0, 0, 0, 0, 0);
            CanPeer.Bus.Send(0xFF05, 0xE6, 9, 1, 2, 3, 4, 5, 6, 7);
            CanPeer.Bus.Send(0xFFC0, 0x55, 3, 99, 0, 0, 0, 0, 0, 0);
            // Events are raised here, when UpdateEvent reads the queued frames.
            guru.UpdateEvent();

            Assert.Equal(new[] { "FFF6/0 AGS_STEERING_ENGAGE_STATE_DISENGAGED", "FFF8/30 21", "FFC0/3 77", "FF05 9" }, seen);
            Assert.True(GuruCom.Status.ThereIsCommPilotAux);
            guru.ClosePort(1);
        }

        [Fact]
        public void TransportProtocolBothWays()
        {
            var guru = Open();
            byte[] buffer = Enumerable.Range(1, 40).Select(i => (byte)i).ToArray();
            // Forty bytes do not fit in one frame, so TpSend first sends an announcement on PGN
            // 0xEC00 to 0xE6 and then follows it with data frames on PGN 0xEB00.
            guru.TpSend(0xFFF4, 0xE6, buffer);
            var frames = CanPeer.Bus.Received();
            Assert.Equal(0x18ECE680u, frames[0].Id);
            // Control byte 32, then the size 40 little-endian, then 6 packets because 40 / 7
            // rounds up to 6, then 255, then PGN 0xFFF4 in three little-endian bytes.
            Assert.Equal(new byte[] { 32, 40, 0, 6, 255, 0xF4, 0xFF, 0 }, frames[0].Data);
            // One announcement plus six data frames. Each data frame holds a sequence byte and 7
            // data bytes, 42 in all, so only the first 40 are compared.
            Assert.Equal(7, frames.Count);
            var sent = new List<byte>();
            for (int i = 1; i < frames.Count; i++)
            {
                Assert.Equal(0x18EBE680u, frames[i].Id);
                Assert.Equal(i, frames[i].Data[0]);
                sent.AddRange(frames[i].Data.Skip(1));
            }
            Assert.Equal(buffer, sent.Take(40));

            // TpReceiveList is static, so it is cleared before this receive.
            GuruCom.TpReceiveList.Clear();
            // The device announces 10 bytes in 2 packets for PGN 0xFFC0, addressed to 0x80.
            CanPeer.Bus.Send(0xEC80, 0xE6, 32, 10, 0, 2, 255, 0xC0, 0xFF, 0);
            // Packet 2 arrives before packet 1 and holds bytes 8 to 10 followed by 255 padding.
            // Getting 1 to 10 in order shows that reassembly goes by sequence number, not by
            // arrival.
            CanPeer.Bus.Send(0xEB80, 0xE6, 2, 8, 9, 10, 255, 255, 255, 255);
            CanPeer.Bus.Send(0xEB80, 0xE6, 1, 1, 2, 3, 4, 5, 6, 7);
            Assert.True(guru.UpdateTpRequest());
            Assert.Equal(Enumerable.Range(1, 10).Select(i => (byte)i).ToArray(), GuruCom.TPGetBufferAllMsn());
            guru.ClosePort(1);
        }

        [Fact]
        public void Nmea2000PositionGoesOutAndDecodesBack()
        {
            var guru = Open();
            // Latitude and longitude are in units of 1e-7 degree, so -346000000 is -34.6.
            var fast = new Nmea2KSoport.N2K_GPS_POSITION_FAST_T { Latitude = -346000000, Longitude = -584000000 };
            guru.SendGpsPositionFast_GPF(ref fast);
            // Course 15708 in units of 1e-4 rad is 1.5708 rad, about 90 degrees; speed 500 in
            // units of 0.01 m/s is 5 m/s, or 18 km/h.
            var cog = new Nmea2KSoport.N2K_GPS_COURSE_SPEED_GROUND_FAST_T { CourseOverGround = 15708, SpeedOverGround = 500 };
            guru.SendGpsCourseSpeedGroudFast_GCSGF(ref cog);
            // HDOP 90 and PDOP 150 are in units of 0.01 and come back as 0.9 and 1.5.
            var gpd = new Nmea2KSoport.N2K_GPS_POSITION_DATA_T { SID = 1, PosDate = 20000, PosTime = 432000000, LatitudeLow = 0, LatitudeHigh = 0, NumberOfSVs = 11, HDOP = 90, PDOP = 150 };
            gpd.UpdateTypeOfSystem_GNSSMethod(Nmea2KSoport.TYPE_OF_SYSTEM_E.GPS_SBAS, Nmea2KSoport.GNSS_METHOD_E.DGNSS_FIX);
            // UpdateGpd hands the record to FastPacket before UpdateNmea2KGpdSend sends it.
            GuruCom.FastPacket.UpdateGpd(ref gpd);
            // Two sets: the reader starts counting a set's frames at a change of sequence, so the
            // second is read whatever set it saw last.
            guru.UpdateNmea2KGpdSend();
            guru.UpdateNmea2KGpdSend();
            var frames = CanPeer.Bus.Received();
            // The two single-frame PGNs go out first. The fast-packet PGN 0x1F805 takes 8 frames
            // per send, 16 for the two sends.
            Assert.Equal(new uint[] { 0x1F801, 0x1F802 }, frames.Take(2).Select(f => (f.Id >> 8) & 0x1FFFF));
            Assert.Equal(16, frames.Count(f => ((f.Id >> 8) & 0x1FFFF) == 0x1F805));

            // Enable is static and is switched off again at the end of the test.
            GuruCom.Nmea2Read.Enable = true;
            foreach (var f in frames)
                CanPeer.Bus.Send(f.Pgn | 0x10000, 0xE6, f.Data);
            guru.UpdateEvent();
            Assert.True(GuruCom.Nmea2Read.NewMessage);
            Assert.Equal(-34.6, GuruCom.Nmea2Read.Fast.Latitude, 6);
            Assert.Equal(-58.4, GuruCom.Nmea2Read.Fast.Longitude, 6);
            Assert.Equal(18.0, GuruCom.Nmea2Read.Fast.SpeedKmByH, 3);
            Assert.Equal(90.0, GuruCom.Nmea2Read.Fast.CourseOverGroundDegree, 1);
            Assert.Equal(20000, GuruCom.Nmea2Read.GNSSPositionData.PosDate);
            Assert.Equal(432000000u, GuruCom.Nmea2Read.GNSSPositionData.PosTime);
            Assert.Equal(11, GuruCom.Nmea2Read.GNSSPositionData.NumberOfSVs);
            Assert.Equal(0.9f, GuruCom.Nmea2Read.GNSSPositionData.HDOP, 3);
            Assert.Equal(1.5f, GuruCom.Nmea2Read.GNSSPositionData.PDOP, 3);
            Assert.Equal((byte)Nmea2KSoport.GNSS_METHOD_E.DGNSS_FIX, GuruCom.Nmea2Read.GNSSPositionData.GNSSMethod);
            GuruCom.Nmea2Read.Enable = false;
            guru.ClosePort(1);
        }

        [Fact]
        public void GuruCanCommSendsAndReceivesFF53()
        {
            var bus = CanPeer.Bus;
            var comm = new GuruCanComm();
            comm.OpenPort(1, 128, "test");
            bus.Drain();
            byte[] got = null;
            // The buffer is cloned so that got keeps the frame's bytes after the handler returns.
            comm.EventFF53 += (s, e) => got = (byte[])e.Buffer.Clone();
            comm.flexCAN.WriteFrame(0xFF53, 8, new byte[] { 0x3A, 1, 2, 3, 4, 5, 6, 7 });
            var frames = bus.Received();
            Assert.Single(frames);
            // The frame carries the same priority 6 and source 0x80 as GuruCom's frames, with PGN
            // 0xFF53.
            Assert.Equal(0x18FF5380u, frames[0].Id);
            bus.Send(0xFF53, 0xE6, 0x06, 0, 0, 0, 0, 0, 0, 0);
            comm.UpdateEvent();
            Assert.Equal(0x06, got[0]);
            comm.ClosePort(1);
        }
    }
}
