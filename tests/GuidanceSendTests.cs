/*
 * Checks that PilotSendTpFromBuff splits a buffer into 69-byte records and sends each one on the
 * shared CAN peer as an announce frame followed by ten numbered data packets. It also checks that
 * the modal send ends on the controller's acknowledgement, or as an error once its wait timer runs
 * out. A background thread plays the controller: it collects frames and answers once all of them
 * have arrived.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Xunit;
using _GuruCom;
using _PilotSendTpFromBuff;
using Timer = System.Windows.Forms.Timer;
using static FieldTerminal.Tests.Ui;

namespace FieldTerminal.Tests
{
    /// <summary>
    /// The guide buffer goes to the steering controller, played on the CAN socket by a thread.
    /// </summary>
    public class GuidanceSendTests
    {
        [Fact]
        public void SendTpFromBuffSendsEveryRecordInOrderAndEndsOnTheAcknowledgementOrTimesOut()
        {
            // Clears frames and filters left by other tests, which share CanPeer.Bus and GuruCom's
            // static filter list.
            CanPeer.Bus.Drain();
            GuruCom.ListFilterAGC_MESSAGES_E.Clear();
            // 138 bytes make exactly two 69-byte records; i * 7 wraps past 255, so byte positions
            // are not all the same value.
            byte[] buff = Enumerable.Range(0, 138).Select(i => (byte)(i * 7)).ToArray();
            var frames = new List<CanPeer.Frame>();
            var controller = new Thread(() =>
            {
                // Two records: one announce and ten packets each, then the pattern-received message.
                while (frames.Count < 22)
                    frames.AddRange(CanPeer.Bus.Received(50));
                // Answers only after all 22 frames: 2 records × (1 announce + 10 packets).
                CanPeer.Bus.Send(0xFFF8, 0xE6, 30, 0, (byte)GuruCom.AGC.AGC_MESSAGES_E.AGC_MESSAGE_PATTERNAB_RECEIVED_OK, 0, 0, 0, 0, 0);
            });
            controller.IsBackground = true;
            controller.Start();

            PilotSendTpFromBuff sender = new PilotSendTpFromBuff(411, 0, GuruCom.ABGC.PGN_ABGC_DATA, buff, "");
            // Stays modal until the acknowledgement or the timer ends it, while the controller
            // thread keeps running in the background.
            sender.ShowDialog();
            Assert.False(sender.ResuError);
            Assert.Equal(22, frames.Count);
            var sent = new List<byte>();
            for (int r = 0; r < 2; r++)
            {
                CanPeer.Frame announce = frames[r * 11];
                Assert.Equal(0xECFFu, announce.Pgn);
                // Bytes 1 and 2 hold the record length 69, low byte first, and byte 3 holds the
                // packet count 10; both records announce the same way.
                Assert.Equal(new byte[] { 32, 69, 0, 10, 255, 0xF4, 0xFF, 0 }, announce.Data);
                var record = new List<byte>();
                for (int p = 1; p <= 10; p++)
                {
                    CanPeer.Frame packet = frames[r * 11 + p];
                    Assert.Equal(0xEBFFu, packet.Pgn);
                    // Byte 0 counts packets from 1, and the other seven bytes carry data, so ten
                    // packets hold 70 bytes.
                    Assert.Equal(p, packet.Data[0]);
                    record.AddRange(packet.Data.Skip(1));
                }
                // Only the first 69 of those 70 bytes belong to the buffer.
                sent.AddRange(record.Take(69));
            }
            Assert.Equal(buff, sent);

            // Nobody acknowledges: the wait runs out and the send ends as an error.
            sender = new PilotSendTpFromBuff(411, 0, GuruCom.ABGC.PGN_ABGC_DATA, buff, "");
            // Field reaches the private wait timer through reflection and shortens it to 10 ms, so
            // the unanswered send ends quickly.
            Field<Timer>(sender, "timerWait").Interval = 10;
            sender.ShowDialog();
            Assert.True(sender.ResuError);
            // Drains the unanswered frames so later tests on the same bus start empty.
            CanPeer.Bus.Drain();
        }
    }
}
