using System.Collections.Generic;
using System.IO.Ports;
using System.Threading;

namespace _SerialPoller
{
    /// <summary>
    /// Mono does not raise SerialPort.DataReceived. One background thread polls each watched port
    /// while it is open and calls its handler when bytes are waiting, as the event would.
    /// </summary>
    public static class SerialPoller
    {
        static readonly Dictionary<SerialPort, SerialDataReceivedEventHandler> watched = new Dictionary<SerialPort, SerialDataReceivedEventHandler>();
        static Thread thread;

        public static void Watch(SerialPort port, SerialDataReceivedEventHandler handler)
        {
            lock (watched)
            {
                watched[port] = handler;
                if (thread == null)
                {
                    thread = new Thread(Poll) { IsBackground = true, Name = "SerialPoller" };
                    thread.Start();
                }
            }
        }

        static void Poll()
        {
            while (true)
            {
                KeyValuePair<SerialPort, SerialDataReceivedEventHandler>[] ports;
                lock (watched)
                {
                    ports = new KeyValuePair<SerialPort, SerialDataReceivedEventHandler>[watched.Count];
                    ((ICollection<KeyValuePair<SerialPort, SerialDataReceivedEventHandler>>)watched).CopyTo(ports, 0);
                }
                foreach (var entry in ports)
                {
                    try
                    {
                        if (entry.Key.IsOpen && entry.Key.BytesToRead > 0)
                            entry.Value(entry.Key, null);
                    }
                    catch (System.Exception)
                    {
                        // A port closed between the check and the read: the next round skips it.
                    }
                }
                Thread.Sleep(20);
            }
        }
    }
}
