// A small replacement of the outside HID helper library the program uses (namespace HID: Hid and
// report). Real devices are handed to the HidSharp package. When the environment variable
// HID_DEVICE_ADDRESS=host:port is set, the link goes instead over TCP to the device stand-in
// (stubs/DeviceStandIn), as shared/PROTOCOL.md "The HID link" describes: the program sends
// vid and pid (two 16-bit little-endian values), the stand-in answers one byte (1 opened,
// 0 refused), and after that every report crosses as 65 bytes, report id then 64 data bytes.
using System;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using HidSharp;

namespace HID
{
    /// <summary>
    /// One input or output report: the report id and its data bytes (64 for this device).
    /// </summary>
    public class report
    {
        public byte reportID;
        public byte[] reportBuff;

        public report(byte reportID, byte[] reportBuff)
        {
            this.reportID = reportID;
            this.reportBuff = reportBuff;
        }
    }

    /// <summary>
    /// One HID link at a time. Reports are read on a background thread and handed on through
    /// DataReceived; a link that breaks on its own raises DeviceRemoved once.
    /// </summary>
    public class Hid
    {
        private const int DataLength = 64;

        /// <summary>
        /// An open link: the stream and how many bytes one report takes on it, report id included.
        /// </summary>
        private class Link
        {
            public IDisposable Owner;     // the TcpClient, or the HidStream itself
            public Stream Stream;
            public bool Tcp;              // TCP reads must gather whole 65-byte reports
            public int InLength, OutLength;
            public IntPtr Handle;
            public bool Closed;           // set once, under stateLock, by CloseDevice or the break
        }

        private readonly object stateLock = new object();
        private readonly object writeLock = new object();
        private Link link;
        private int lastHandle;

        public event EventHandler<report> DataReceived;
        public event EventHandler DeviceRemoved;

        /// <summary>
        /// True while a link is open.
        /// </summary>
        public bool Opened
        {
            get { lock (stateLock) { return link != null; } }
        }

        /// <summary>
        /// Opens the device. Returns (IntPtr)(-1) when there is no such device (or the stand-in
        /// refuses it), else a handle that is not -1. An open link is closed first.
        /// </summary>
        public IntPtr OpenDevice(UInt16 vid, UInt16 pid)
        {
            CloseDevice(IntPtr.Zero);
            Link l;
            try
            {
                string address = Environment.GetEnvironmentVariable("HID_DEVICE_ADDRESS");
                l = string.IsNullOrEmpty(address) ? OpenHidSharp(vid, pid) : OpenTcp(address, vid, pid);
            }
            catch (Exception)
            {
                l = null;
            }
            if (l == null)
            {
                return (IntPtr)(-1);
            }
            lock (stateLock)
            {
                lastHandle = lastHandle % 0x7FFF + 1;   // 1..0x7FFF, never -1
                l.Handle = (IntPtr)lastHandle;
                link = l;
            }
            Thread reader = new Thread(ReadLoop);
            reader.IsBackground = true;
            reader.Name = "HID reader";
            reader.Start(l);
            return l.Handle;
        }

        /// <summary>
        /// Ends the link without raising DeviceRemoved. This class holds one link at most, so
        /// the handle only names it: the open link is closed whatever handle is given.
        /// Does not wait for the reading thread (a DataReceived handler may be the caller).
        /// </summary>
        public void CloseDevice(IntPtr handle)
        {
            Link l;
            lock (stateLock)
            {
                l = link;
                if (l == null)
                {
                    return;
                }
                l.Closed = true;
                link = null;
            }
            Dispose(l);
        }

        /// <summary>
        /// Writes one report: reportBuff padded with zeros (or cut) to 64 bytes. Nothing happens
        /// when no link is open; a write that fails ends the link as a break does.
        /// </summary>
        public void Write(report r)
        {
            Link l;
            lock (stateLock) { l = link; }
            if (l == null || r == null)
            {
                return;
            }
            byte[] buffer = new byte[l.OutLength];
            buffer[0] = r.reportID;
            if (r.reportBuff != null)
            {
                Array.Copy(r.reportBuff, 0, buffer, 1, Math.Min(r.reportBuff.Length, Math.Min(DataLength, buffer.Length - 1)));
            }
            try
            {
                lock (writeLock)
                {
                    l.Stream.Write(buffer, 0, buffer.Length);
                    l.Stream.Flush();
                }
            }
            catch (Exception)
            {
                Broken(l);
            }
        }

        private static Link OpenHidSharp(UInt16 vid, UInt16 pid)
        {
            HidDevice device = DeviceList.Local.GetHidDeviceOrNull(vid, pid, null, null);
            if (device == null)
            {
                return null;
            }
            HidStream stream = device.Open();
            stream.ReadTimeout = Timeout.Infinite;
            return new Link
            {
                Owner = stream,
                Stream = stream,
                InLength = device.GetMaxInputReportLength(),
                OutLength = Math.Max(device.GetMaxOutputReportLength(), DataLength + 1),
            };
        }

        private static Link OpenTcp(string address, UInt16 vid, UInt16 pid)
        {
            int colon = address.LastIndexOf(':');
            string host = address.Substring(0, colon);
            int port = int.Parse(address.Substring(colon + 1));
            TcpClient client = new TcpClient();
            try
            {
                client.NoDelay = true;
                client.Connect(host, port);
                NetworkStream stream = client.GetStream();
                stream.Write(new byte[] { (byte)vid, (byte)(vid >> 8), (byte)pid, (byte)(pid >> 8) }, 0, 4);
                // The answer should come at once; don't hang the caller on a silent peer.
                client.ReceiveTimeout = 3000;
                int answer = stream.ReadByte();
                client.ReceiveTimeout = 0;
                if (answer != 1)
                {
                    client.Close();
                    return null;
                }
                return new Link { Owner = client, Stream = stream, Tcp = true, InLength = DataLength + 1, OutLength = DataLength + 1 };
            }
            catch (Exception)
            {
                client.Close();
                return null;
            }
        }

        private void ReadLoop(object state)
        {
            Link l = (Link)state;
            byte[] buffer = new byte[Math.Max(l.InLength, DataLength + 1)];
            try
            {
                while (true)
                {
                    int count = l.Tcp ? ReadWhole(l.Stream, buffer, DataLength + 1) : l.Stream.Read(buffer, 0, buffer.Length);
                    if (count <= 0)
                    {
                        break;
                    }
                    byte[] data = new byte[DataLength];
                    Array.Copy(buffer, 1, data, 0, Math.Min(count - 1, DataLength));
                    lock (stateLock)
                    {
                        if (l.Closed)
                        {
                            return;
                        }
                    }
                    EventHandler<report> handler = DataReceived;
                    if (handler != null)
                    {
                        // A handler's own error is not a broken link: the reading goes on.
                        try { handler(this, new report(buffer[0], data)); }
                        catch (Exception) { ; }
                    }
                }
            }
            catch (Exception) { ; }
            Broken(l);
        }

        /// <summary>
        /// Reads exactly count bytes; 0 when the peer closed first.
        /// </summary>
        private static int ReadWhole(Stream stream, byte[] buffer, int count)
        {
            int done = 0;
            while (done < count)
            {
                int n = stream.Read(buffer, done, count - done);
                if (n <= 0)
                {
                    return 0;
                }
                done += n;
            }
            return done;
        }

        /// <summary>
        /// The link broke on its own: if it is still the open one, drop it and raise
        /// DeviceRemoved (once: Closed is set under the lock by whoever gets here first).
        /// </summary>
        private void Broken(Link l)
        {
            lock (stateLock)
            {
                if (l.Closed)
                {
                    return;
                }
                l.Closed = true;
                if (link == l)
                {
                    link = null;
                }
            }
            Dispose(l);
            EventHandler handler = DeviceRemoved;
            if (handler != null)
            {
                // Raised on the reading thread, or on a writer's: a handler's error must not end
                // either of them.
                try { handler(this, EventArgs.Empty); }
                catch (Exception) { ; }
            }
        }

        private static void Dispose(Link l)
        {
            try { l.Owner.Dispose(); }
            catch (Exception) { ; }
        }
    }
}
