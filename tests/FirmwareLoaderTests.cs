/*
 * Tests the firmware loader against simulated module bootloaders. SerialBootloader reads the
 * device end of a PtyCable on its own thread, cuts the byte stream into text lines, or into binary
 * frames after the open token, logs each unit and answers it. CanBootloader does the same over
 * CanPeer's bus, rebuilding each line from several CAN frames. The tests drive the LoaderFirmware
 * window in the order Loader, Pick, Update, Exit, then compare the device's log, after Seen has
 * collapsed repeats, with the expected sequence. Dispose clears a static flag of the string table
 * so that the next test loads it again.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using _LoaderFirmware;
using _MensajesPro;
using Privator.Firmware.Valdetix;

using static FieldTerminal.Tests.Ui;

namespace FieldTerminal.Tests
{
    /// <summary>
    /// Plays a module's bootloader on the device end of a PtyCable: the text bootloader ($00,46
    /// commands, ':' lines acknowledged with 0x06, 0x11 at the end) and, between the passthrough
    /// tokens, the framed binary one (0xAA, command, length, data, CRC-8). Log holds what it was
    /// sent, in order.
    /// </summary>
    sealed class SerialBootloader
    {
        /// <summary>
        /// The token that switches the stream into framed mode, compared byte by byte at the head
        /// of the buffer.
        /// </summary>
        static readonly byte[] Open = Encoding.ASCII.GetBytes("1685404292");
        static readonly byte[] Close = Encoding.ASCII.GetBytes("1685404271");
        /// <summary>
        /// Read by Run and written by Send, both on the reader thread, because Send is only called
        /// from Step.
        /// </summary>
        readonly FileStream port;
        /// <summary>
        /// Guarded by a lock because the reader thread appends while the test thread reads Log.
        /// </summary>
        readonly List<string> log = new List<string>();
        /// <summary>
        /// The four fields sent after "46,EE," in reply to the product query; a test may change it
        /// between two updates.
        /// </summary>
        public string Product = "64,75,3A,F2";
        /// <summary>Reply data for a framed command (null: no reply).</summary>
        public Func<byte, byte[], byte[]> Framed = (c, d) => null;

        /// <summary>
        /// The reader thread starts at once and is a background thread, so a Read that never
        /// returns does not keep the test process alive.
        /// </summary>
        public SerialBootloader(PtyCable cable)
        {
            port = cable.Device;
            new Thread(Run) { IsBackground = true }.Start();
        }

        /// <summary>
        /// A copy taken under the lock, so the caller can enumerate it while the thread keeps
        /// appending.
        /// </summary>
        public string[] Log
        {
            get { lock (log) return log.ToArray(); }
        }

        /// <summary>
        /// CRC-8 with initial value 0xFF and polynomial 0xCB, shifted most significant bit first,
        /// with no final XOR; empty input gives 0xFF. It both checks incoming frames and seals
        /// replies.
        /// </summary>
        public static byte Crc(IEnumerable<byte> data)
        {
            byte crc = 0xFF;
            foreach (byte b in data)
            {
                crc ^= b;
                for (int n = 0; n < 8; n++)
                    crc = (byte)((crc & 0x80) != 0 ? (crc << 1) ^ 0xCB : crc << 1);
            }
            return crc;
        }

        /// <summary>
        /// The checksum is the XOR of every character of the body, written as two upper-case hex
        /// digits; for a body of "A" the result is "$A*41\r\n".
        /// </summary>
        static string Text(string body)
        {
            byte sum = 0;
            foreach (char c in body)
                sum ^= (byte)c;
            return "$" + body + "*" + sum.ToString("X2") + "\r\n";
        }

        void Send(byte[] b)
        {
            port.Write(b, 0, b.Length);
            // Flushed after each reply so that the program reads it without waiting for more
            // output.
            port.Flush();
        }

        /// <summary>
        /// Reads are appended to the buffer and Step runs until it needs more bytes; a failed or
        /// zero-length read ends the thread, after which the simulated device no longer answers.
        /// </summary>
        void Run()
        {
            var buffer = new List<byte>();
            var chunk = new byte[512];
            // False for text lines, true between the open and close tokens.
            bool through = false;
            while (true)
            {
                int n;
                try
                {
                    n = port.Read(chunk, 0, chunk.Length);
                }
                catch (IOException)
                {
                    return;
                }
                if (n <= 0)
                    return;
                buffer.AddRange(chunk.Take(n));
                while (Step(buffer, ref through))
                {
                }
            }
        }

        /// <summary>
        /// Consumes one token, frame, byte or line and returns true, or returns false when the
        /// buffer holds only part of one. The token check comes first in either mode.
        /// </summary>
        bool Step(List<byte> b, ref bool through)
        {
            if (b.Count == 0)
                return false;
            // Only the token that leaves the current mode is looked for.
            byte[] token = through ? Close : Open;
            int m = 0;
            while (m < token.Length && m < b.Count && b[m] == token[m])
                m++;
            if (m == token.Length)
            {
                b.RemoveRange(0, m);
                through = !through;
                Add(through ? "open" : "close");
                return true;
            }
            // A buffer that is wholly a prefix of the token waits for more bytes; with only the
            // token's first three bytes received, Step returns false instead of treating them as
            // data.
            if (m == b.Count)
                return false;
            if (through)
            {
                // 0xE5 (stop sending) and anything else before a frame is skipped.
                if (b[0] != 0xAA)
                {
                    b.RemoveAt(0);
                    return true;
                }
                // A frame takes 5 + len bytes: 0xAA, the command, two big-endian length bytes, the
                // data and the CRC. With len 3 that is 8 bytes.
                if (b.Count < 5 || b.Count < 5 + ((b[2] << 8) | b[3]))
                    return false;
                int len = (b[2] << 8) | b[3];
                byte cmd = b[1];
                byte[] data = b.GetRange(4, len).ToArray();
                // The CRC covers the command, the length and the data, not 0xAA; a frame with a
                // bad CRC is still logged, marked " bad crc", and answered.
                bool good = Crc(b.GetRange(1, 3 + len)) == b[4 + len];
                b.RemoveRange(0, 5 + len);
                // A write logs as its command, then the data as dashed hex, as in "50
                // 08-18-00-00-…", which Seen later cuts.
                Add(cmd.ToString("X2") + (good ? "" : " bad crc") + (len > 0 ? " " + BitConverter.ToString(data) : ""));
                byte[] reply = Framed(cmd, data);
                if (reply != null)
                {
                    // The reply's command is the request's with its low bit set; the CRC is taken
                    // before 0xAA is inserted, so the start byte is left out exactly as in the
                    // check above.
                    var frame = new List<byte> { (byte)(cmd | 1), (byte)(reply.Length >> 8), (byte)reply.Length };
                    frame.AddRange(reply);
                    frame.Add(Crc(frame));
                    frame.Insert(0, 0xAA);
                    Send(frame.ToArray());
                }
                return true;
            }
            // In text mode a lone 0x11 byte is the end of the load and is logged as "end".
            if (b[0] == 0x11)
            {
                b.RemoveAt(0);
                Add("end");
                return true;
            }
            int eol = -1;
            for (int i = 0; i + 1 < b.Count && eol < 0; i++)
                if (b[i] == '\r' && b[i + 1] == '\n')
                    eol = i;
            // A line without its CR LF stays in the buffer until the rest arrives.
            if (eol < 0)
                return false;
            string line = Encoding.ASCII.GetString(b.GetRange(0, eol).ToArray());
            b.RemoveRange(0, eol + 2);
            Add(line);
            // The product query gets the product line, the update request gets "46,44,03", and
            // each ':' record gets one 0x06 byte; any other line is logged without a reply.
            if (line.StartsWith("$00,46,02,1A*"))
                Send(Encoding.ASCII.GetBytes(Text("46,EE," + Product)));
            else if (line.StartsWith("$00,46,02,02*"))
                Send(Encoding.ASCII.GetBytes(Text("46,44,03")));
            else if (line.StartsWith(":"))
                Send(new byte[] { 0x06 });
            return true;
        }

        void Add(string entry)
        {
            lock (log) log.Add(entry);
        }
    }

    /// <summary>
    /// Plays a module's CAN bootloader (PGN 0xFF53, source 0xE6) through CanPeer: it answers the
    /// product query with its code, the update request with 3 (ready) and each line with 0x06.
    /// </summary>
    sealed class CanBootloader : IDisposable
    {
        readonly List<string> log = new List<string>();
        readonly Thread thread;
        readonly UdpClient inbox;
        volatile bool stop;
        /// <summary>
        /// The line being rebuilt and how many of its bytes have arrived; only the reader thread
        /// touches them.
        /// </summary>
        byte[] line;
        int got;
        public byte[] Product = { 0x64, 0x75, 0x3A, 0xF2 };

        public CanBootloader()
        {
            // Touches CanPeer.Bus before the loader opens its CAN port.
            CanPeer.Bus.Drain();
            inbox = CanPeer.Bus.Inbox;
            thread = new Thread(Run) { IsBackground = true };
            thread.Start();
        }

        public string[] Log
        {
            get { lock (log) return log.ToArray(); }
        }

        /// <summary>
        /// An 8-byte payload: frame index 0, the payload length, the command, 128, then up to four
        /// payload bytes padded with 0xFF. The 4-byte product code just fits.
        /// </summary>
        void Reply(byte command, params byte[] payload)
        {
            var d = new byte[] { 0x00, (byte)payload.Length, command, 128, 0xFF, 0xFF, 0xFF, 0xFF };
            payload.CopyTo(d, 4);
            CanPeer.Bus.Send(0xFF53, 0xE6, d);
        }

        void Run()
        {
            var from = new IPEndPoint(IPAddress.Any, 0);
            while (!stop)
            {
                // Polled: under Mono a receive with a timeout can stall for a second while the
                // program busy-polls the bus.
                if (inbox.Available == 0)
                {
                    Thread.Sleep(1);
                    continue;
                }
                byte[] frame = inbox.Receive(ref from);
                // The PGN is read from bits 8 to 23 of the little-endian word at offset 8; the 8
                // data bytes start at offset 16.
                if (((BitConverter.ToUInt32(frame, 8) >> 8) & 0xFFFF) != 0xFF53)
                    continue;
                byte[] d = frame.Skip(16).Take(8).ToArray();
                // The low nibble of the first byte is the frame's index within a line. Index 0
                // with 0x02 in the third byte is a command whose code is in the fifth byte and
                // whose sender is in the fourth.
                int index = d[0] & 0x0F;
                if (index == 0 && d[2] == 0x02)
                {
                    lock (log) log.Add("code " + d[4] + " from " + d[3].ToString("X2"));
                    if (d[4] == 26)
                        Reply(3, Product);
                    else if (d[4] == 2)
                        Reply(2, 3);
                    continue;
                }
                if (index == 0)
                {
                    // A line's first frame gives its length and up to 4 bytes, and each later
                    // frame adds up to 7. The first 43-character record takes 4 + 6×7 = 46 ≥ 43,
                    // that is 7 frames, the last of them carrying 4 bytes.
                    line = new byte[d[1]];
                    got = 0;
                }
                int take = Math.Min(line.Length - got, index == 0 ? 4 : 7);
                Array.Copy(d, index == 0 ? 4 : 1, line, got, take);
                got += take;
                if (got == line.Length)
                {
                    lock (log) log.Add(Encoding.ASCII.GetString(line));
                    Reply(2, 0x06);
                }
            }
        }

        /// <summary>
        /// The flag is volatile and the loop sleeps only 1 ms between polls, so Join returns soon
        /// after the flag is set.
        /// </summary>
        public void Dispose()
        {
            stop = true;
            thread.Join();
        }
    }

    public class FirmwareLoaderTests : IDisposable
    {
        /// <summary>
        /// Intel HEX records: 16 bytes at address 0, 4 bytes at 0x0010, then the end-of-file
        /// record.
        /// </summary>
        static readonly string[] Lines = { ":10000000000102030405060708090A0B0C0D0E0F78", ":0400100010111213A6", ":00000001FF" };
        // The product line: its prefix and the code the pattern finds are hidden strings (tokens).
        static readonly string HexFile = "1685404414 1685404402\r\n" + string.Join("\r\n", Lines) + "\r\n";

        // The loader's texts load 043's table once a process; it is let go so that a later test
        // loads it again.
        public void Dispose()
        {
            // The private static flag is cleared through reflection.
            typeof(_GetStringIdiomaJr.GetStringIdiomaJr).GetField("HasBeenCalled", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, false);
        }

        static string Firmwares()
        {
            // The Firmwares folder beside the loader's assembly; the CodeBase URI is turned into a
            // local path.
            return Path.Combine(Path.GetDirectoryName(new Uri(typeof(LoaderFirmware).Assembly.CodeBase).LocalPath), "Firmwares");
        }

        static LoaderFirmware Loader(string port)
        {
            var loader = new LoaderFirmware(0, port, 9600, 1);
            loader.Show();
            // Messages are pumped once so that the window's controls exist before the test clicks
            // them.
            Application.DoEvents();
            return loader;
        }

        // Select File: the file is put in the firmware folder and picked from the list.
        static void Pick(LoaderFirmware loader, string name, byte[] content)
        {
            File.WriteAllBytes(Path.Combine(Firmwares(), name), content);
            // The handler is registered before the click, so it runs when the dialog appears; the
            // file is chosen by its button's text.
            WhenShown<_SelectFile.SelectFile>(f =>
            {
                f.Controls.OfType<Button>().First(b => b.Text == name).PerformClick();
                ((Button)f.Controls.Find("KeyOK", false)[0]).PerformClick();
            });
            Field<Button>(loader, "buttonSelectFile").PerformClick();
        }

        // Update: runs until the result box shows, and closes it.
        static void Update(LoaderFirmware loader)
        {
            WhenShown<CMensajeOK>(m => m.Close());
            Field<Button>(loader, "buttonUpdate").PerformClick();
        }

        // The exit key; the test's firmware files go too.
        static void Exit(LoaderFirmware loader)
        {
            // The tests' firmware files all have names beginning with t13.
            foreach (string file in Directory.GetFiles(Firmwares(), "t13*"))
                File.Delete(file);
            Click(Field<Control>(loader, "teclaFPSimpleSelectType"));
        }

        /// <summary>
        /// An updater image: the header (product NBG, version "Version 1.2.4"), then two images
        /// of 44 bytes each (40 of firmware, no padding, 4 more).
        /// </summary>
        static byte[] UpdaterFile()
        {
            // A 36-byte header: the short 36 (2 bytes), 29 bytes of text, the int 40 and one zero
            // byte, then two 44-byte images starting at 0x40 and 0x80, 124 bytes in all.
            var f = new List<byte>();
            f.AddRange(BitConverter.GetBytes((short)36));
            f.AddRange(Encoding.ASCII.GetBytes("NBG\0\0\0" + "B\0\0\0\0\0\0" + "AP" + "Version 1.2.4\0"));
            f.AddRange(BitConverter.GetBytes(40));
            f.Add(0);
            f.AddRange(Enumerable.Range(0, 44).Select(i => (byte)(0x40 + i)));
            f.AddRange(Enumerable.Range(0, 44).Select(i => (byte)(0x80 + i)));
            return f.ToArray();
        }

        [Fact]
        public void SerialTextBootloaderTakesTheLinesOfItsProductOnly()
        {
            using (var cable = new PtyCable())
            {
                var device = new SerialBootloader(cable) { Product = "01,02,03,04" };
                var loader = Loader(cable.ProgramPort);
                Pick(loader, "t13.SREC", Encoding.ASCII.GetBytes(HexFile));

                Update(loader);
                // With the wrong product only the product query goes out and no line is sent.
                Assert.Equal(LoaderFirmware.UpdateErrorStatus.ProductTypeDontMatch, LoaderFirmware.errorStatus);
                Assert.Equal(new[] { "$00,46,02,1A*5C" }, Seen(device.Log));

                device.Product = "64,75,3A,F2";
                Update(loader);
                // Waits for the device thread to log the final 0x11 before reading the log.
                PtyCable.Wait(() => device.Log.Contains("end"));
                Assert.Equal(LoaderFirmware.UpdateStatus.Done, LoaderFirmware.updateStatus);
                Assert.Equal(LoaderFirmware.UpdateErrorStatus.Sucess, LoaderFirmware.errorStatus);
                Assert.Equal(new[] { "$00,46,02,1A*5C", "$00,46,02,02*2E" }.Concat(Lines).Concat(new[] { "end" }), Seen(device.Log));
                Exit(loader);
            }
        }

        /// <summary>
        /// The write prefixes Seen keeps; the last two bytes, the address, step by 0x20 because
        /// each write carries 32 bytes.
        /// </summary>
        static string[] Writes = { "50 08-18-00-00-", "50 08-18-00-20-", "50 08-18-00-40-" };

        // The framed bootloader: version 1.2.3, application invalid (first image), product NBG,
        // 0x1A to the rest; the status replies come from the queue. Progress is noted as each
        // write, end and status poll arrives.
        static void PlayUpdater(SerialBootloader device, List<int> progress, params byte[][] statuses)
        {
            // Each 0x76 status poll takes the next reply from the queue.
            var status = new Queue<byte[]>(statuses);
            device.Framed = (cmd, data) =>
            {
                // Progress is read before the reply, so it shows the value at each write, end and
                // poll.
                if (cmd == 0x50 || cmd == 0x90 || cmd == 0x76)
                    progress.Add(FirmwareUpdater.Percentage);
                switch (cmd)
                {
                    case 0x72: return new byte[] { 1, 2, 3 };
                    case 0x70: return new byte[] { 1 };
                    case 0x78: return new byte[] { 0 };
                    case 0x76: return status.Dequeue();
                    default: return new byte[] { 0x1A };
                }
            };
        }

        // What a device was sent, each write cut after its address; a repeat (a retry, a second
        // status poll) counts once.
        static string[] Seen(string[] log)
        {
            // An entry equal to the one before it is dropped, and writes are cut to their first 15
            // characters; {"76","76","close"} becomes {"76","close"}.
            return log.Where((l, i) => i == 0 || l != log[i - 1]).Select(l => l.StartsWith("50 ") ? l.Substring(0, 15) : l).ToArray();
        }

        [Fact]
        public void PackedFileLoadsTheLinesThenTheUpdaterWhenItsVersionDiffers()
        {
            using (var cable = new PtyCable())
            {
                var device = new SerialBootloader(cable);
                var progress = new List<int>();
                PlayUpdater(device, progress, new byte[] { 1, 40 }, new byte[] { 3, 100 });
                byte[] hex = Encoding.ASCII.GetBytes(HexFile), updater = UpdaterFile();
                var packed = BitConverter.GetBytes(hex.Length).Concat(hex).Concat(BitConverter.GetBytes(updater.Length)).Concat(updater);
                var loader = Loader(cable.ProgramPort);
                Pick(loader, "t13.PIC", packed.Select(b => (byte)(b ^ 128)).ToArray());

                Update(loader);
                // Three closes: two version queries and the update itself.
                PtyCable.Wait(() => device.Log.Count(l => l == "close") == 3);
                Assert.Equal(FirmwareUpdater.UpdateStatus.Done, FirmwareUpdater.updateStatus);
                Assert.Equal(100, FirmwareUpdater.Percentage);
                var expected = new[] { "open", "72", "close", "$00,46,02,1A*5C", "$00,46,02,02*2E" }.Concat(Lines)
                    .Concat(new[] { "end", "open", "72", "close", "open", "70", "78", "10", "30 C0-40" }).Concat(Writes)
                    .Concat(new[] { "90", "76", "close" });
                Assert.Equal(expected, Seen(device.Log));
                // The header and the first image, 32 bytes a write, behind each write's address.
                byte[] sent = device.Log.Where(l => l.StartsWith("50 ")).Distinct().SelectMany(l => l.Substring(15).Split('-').Select(x => Convert.ToByte(x, 16))).ToArray();
                Assert.Equal(UpdaterFile().Take(36 + 44), sent);
                Assert.Equal(new[] { 0, 30, 60, 75, 75, 85 }, progress);
                Exit(loader);
            }
        }

        [Fact]
        public void UpdaterFileThatDoesNotOpenIsNotSentAndAFailedCheckIsAnError()
        {
            using (var cable = new PtyCable())
            {
                var device = new SerialBootloader(cable);
                var progress = new List<int>();
                // The last status reply begins with 2, which this test checks ends the update as
                // an UnknownError.
                PlayUpdater(device, progress, new byte[] { 1, 50 }, new byte[] { 2, 100 });
                var loader = Loader(cable.ProgramPort);

                // 60 bytes is short of the 80 the header and first image need, so nothing reaches
                // the device.
                Pick(loader, "t13.EHEX", UpdaterFile().Take(60).ToArray());
                Assert.False(FirmwareUpdater.isValidFile);
                Update(loader);
                Assert.Empty(device.Log);

                Pick(loader, "t13.EHEX", UpdaterFile());
                Update(loader);
                PtyCable.Wait(() => device.Log.Contains("close"));
                Assert.Equal(new[] { "open", "70", "78", "10", "30 C0-40" }.Concat(Writes).Concat(new[] { "90", "76", "close" }), Seen(device.Log));
                Assert.Equal(FirmwareUpdater.UpdateStatus.Error, FirmwareUpdater.updateStatus);
                Assert.Equal(FirmwareUpdater.UpdateErrorStatus.UnknownError, FirmwareUpdater.errorStatus);
                Exit(loader);
            }

            // The device unplugged while the image is written: the update ends as lost. The port
            // is opened to the bootloader as the loader does.
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".EHEX");
            File.WriteAllBytes(file, UpdaterFile());
            Assert.True(FirmwareUpdater.OpenFile(file));
            using (var unplugged = new PtyCable())
            using (var port = new SerialPort(unplugged.ProgramPort, 9600) { WriteTimeout = 100 })
            {
                var gone = new SerialBootloader(unplugged);
                PlayUpdater(gone, new List<int>());
                var play = gone.Framed;
                // The first write disposes the cable and gets no reply, as if the module were
                // pulled out mid-write.
                gone.Framed = (cmd, data) =>
                {
                    if (cmd != 0x50)
                        return play(cmd, data);
                    unplugged.Dispose();
                    return null;
                };
                port.Open();
                // The open token puts the simulated device into framed mode before the update
                // starts.
                port.Write(StringTable.bb(1685404292));
                FirmwareUpdater.StartUpdate(port);
                // Waits up to 10000 for the status to leave InProgress.
                PtyCable.Wait(() => FirmwareUpdater.updateStatus != FirmwareUpdater.UpdateStatus.InProgress, 10000);
            }
            File.Delete(file);
            Assert.Equal(FirmwareUpdater.UpdateStatus.Error, FirmwareUpdater.updateStatus);
            Assert.Equal(FirmwareUpdater.UpdateErrorStatus.CommuncationLost, FirmwareUpdater.errorStatus);
        }

        [Fact]
        public void CanLoaderAsksTheProductThenSendsTheLines()
        {
            using (var cable = new PtyCable())
            using (var device = new CanBootloader())
            {
                var loader = Loader(cable.ProgramPort);
                // The CAN line of the ports list: its port name E6 is the source address.
                Field<ComboBox>(loader, "comboBoxPorts").SelectedIndex = 2;
                Assert.False(Field<ComboBox>(loader, "comboBoxRate").Enabled);
                Pick(loader, "t13.SREC", Encoding.ASCII.GetBytes(HexFile));

                Update(loader);
                // Code 17 is the last command, sent after the lines.
                PtyCable.Wait(() => device.Log.Contains("code 17 from E6"));
                Assert.Equal(LoaderFirmware.UpdateStatus.Done, LoaderFirmware.updateStatus);
                Assert.Equal(new[] { "code 26 from E6", "code 2 from E6" }.Concat(Lines).Concat(new[] { "code 17 from E6" }), Seen(device.Log));

                // Back to a serial port with no speed chosen: the port waits for one.
                Field<ComboBox>(loader, "comboBoxRate").SelectedIndex = -1;
                Field<ComboBox>(loader, "comboBoxPorts").SelectedIndex = 0;
                Assert.True(Field<ComboBox>(loader, "comboBoxRate").Enabled);
                Exit(loader);
            }
        }
    }
}
