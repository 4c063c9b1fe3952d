// Stands in for the 16-output DSP device, since there is no USB host here. It speaks
// shared/PROTOCOL.md over loopback TCP: the HID stub (stubs/HID, with HID_DEVICE_ADDRESS
// set) connects, sends vid and pid, and after a 1 every report crosses as 65 bytes (report id,
// then 64 data bytes). The device holds one set of records per mode plus the system values, and
// builds every reply from that held state. In loader mode it takes an upgrade image instead.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace DeviceStandIn
{
    public class Device
    {
        private const ushort Vid = 0x1816, NormalPid = 0x2816, LoaderPid = 0x2817;
        private const int SoftwareVersion = 12, HardwareVersion = 10, LoaderVersion = 20;
        private const string Model = "DSP16";

        // Record types 0x00..0x08 of PROTOCOL.md: their lengths, and which are held per channel.
        private static readonly int[] RecordLength = { 8, 4, 2, 8, 5, 1, 1, 4, 96 };
        private static readonly bool[] PerChannel = { true, true, true, true, true, false, false, false, true };
        private static readonly byte[] UpgradeKey = { 0xAE, 0xED, 0xDE, 0xEA, 0x00, 0x01, 0x02, 0x03, 0x04, 0x05 };

        public int Mode;
        public byte BootMode, Language, Lock;
        public int Baud = 115200;
        public string[] ModeNames = new string[8];
        /// <summary>
        /// The last image the loader accepted (null before).
        /// </summary>
        public byte[] Image;
        /// <summary>
        /// Every checked normal-mode frame received (the whole 64-byte report), in order.
        /// </summary>
        public readonly List<byte[]> Frames = new List<byte[]>();
        /// <summary>
        /// While true, normal-mode frames go unanswered and unstored, as a device that stopped.
        /// </summary>
        public volatile bool Silent;

        /// <summary>
        /// True while in loader mode (product id 0x2817).
        /// </summary>
        public bool Loader { get { return state == State.Loader; } }

        // Restarting: between modes, when it shows no product id at all.
        private enum State { Normal, Loader, Restarting }
        private volatile State state;

        // records[mode][type][channel]; channel 0 only for the types without a channel.
        private readonly byte[][][][] records = new byte[8][][][];

        private class Link
        {
            public TcpClient Client;
            public NetworkStream Stream;
            public bool Loader;          // opened as the loader (0x2817)
            public bool Connected;       // sent "connect" (0xE1 0x07 1): gets level pushes
            public readonly object WriteLock = new object();
        }

        private readonly object sync = new object();
        private readonly List<Link> links = new List<Link>();
        private TcpListener listener;
        private volatile bool running;
        // Bumped by Stop and by each mode switch, so a delayed step of an earlier one is dropped.
        private int epoch;
        private readonly DateTime started = DateTime.Now;

        // Loader state: the header's values and what the packets brought so far.
        private bool headerSeen;
        private ushort headerChecksum;
        private int headerLength, nextPacket;
        private MemoryStream received = new MemoryStream();

        public Device(bool loader = false)
        {
            for (int m = 0; m < 8; m++)
            {
                records[m] = new byte[RecordLength.Length][][];
                for (int t = 0; t < RecordLength.Length; t++)
                {
                    records[m][t] = new byte[PerChannel[t] ? 16 : 1][];
                    for (int c = 0; c < records[m][t].Length; c++)
                    {
                        records[m][t][c] = new byte[RecordLength[t]];
                    }
                }
                FillDefaults(m);
                ModeNames[m] = "场景 " + (m + 1);
            }
            state = loader ? State.Loader : State.Normal;
        }

        /// <summary>
        /// Starting values, chosen to differ from the program's own defaults so a read shows;
        /// each mode differs from the others by its channel gains (+ mode number).
        /// </summary>
        private void FillDefaults(int m)
        {
            byte[][][] set = records[m];
            set[5][0][0] = 50;                                  // volume %
            set[6][0][0] = 81;                                  // source
            Put16(set[7][0], 0, 12); set[7][0][2] = 3; set[7][0][3] = 4;   // noise, attack, release
            for (int c = 0; c < 16; c++)
            {
                byte[] common = set[0][c];
                Put16(common, 0, 990 - c + m);                  // gain, dB x 10 + 1000
                common[2] = 0;                                  // mute
                common[3] = (byte)(c % 2);                      // phase
                Put32(common, 4, 10 * c);                       // delay, 0.1 ms
                Put16(set[1][c], 0, 1000); Put16(set[1][c], 2, 1000);     // Mic, Axe
                Put16(set[2][c], 0, 1000);                      // Music
                byte[] xover = set[3][c];
                Put16(xover, 0, 30 + c); xover[2] = 1; xover[3] = 2;      // HPF, HT, HS
                Put16(xover, 4, 18000); xover[6] = 0; xover[7] = 1;       // LPF, LT, LS
                byte[] comp = set[4][c];
                Put16(comp, 0, 70); comp[2] = 5; comp[3] = 2; comp[4] = 3; // threshold, attack, release, rate
                for (int k = 0; k < 12; k++)
                {
                    // 12 bands from 31 Hz up, spread evenly on a log scale (31 Hz .. 15.9 kHz).
                    int at = k * 8;
                    Put16(set[8][c], at, (int)Math.Round(31 * Math.Pow(2, k * 9.0 / 11)));
                    Put16(set[8][c], at + 2, 240 + k);          // gain, dB x 10 + 240
                    Put16(set[8][c], at + 4, 80 + k);           // Q index
                    set[8][c][at + 6] = 0;                      // spare
                    set[8][c][at + 7] = (byte)(k % 3);          // type
                }
            }
        }

        /// <summary>
        /// The bytes held for one record (PROTOCOL.md's table; the live array). The channel is
        /// ignored for the types without one (volume, source, noise).
        /// </summary>
        public byte[] Record(int mode, byte type, byte channel)
        {
            return records[mode][type][PerChannel[type] ? channel : 0];
        }

        /// <summary>
        /// Listens on host:port; each link is served on its own background thread.
        /// </summary>
        public void Start(string host, int port)
        {
            IPAddress address;
            if (!IPAddress.TryParse(host, out address))
            {
                address = Array.Find(Dns.GetHostAddresses(host), a => a.AddressFamily == AddressFamily.InterNetwork)
                          ?? Dns.GetHostAddresses(host)[0];
            }
            listener = new TcpListener(address, port);
            if (Environment.OSVersion.Platform == PlatformID.Unix)
            {
                // Links this side closed sit in TIME_WAIT on the port; let a new Start bind anyway.
                listener.Server.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
            }
            listener.Start();
            running = true;
            StartThread(AcceptLoop, listener);
            StartThread(PushLoop, null);
        }

        /// <summary>
        /// Stops listening and closes all links.
        /// </summary>
        public void Stop()
        {
            running = false;
            lock (sync)
            {
                epoch++;
            }
            try { listener?.Stop(); }
            catch (Exception) { ; }
            DropLinks();
        }

        private static void StartThread(Action<object> work, object arg)
        {
            Thread thread = new Thread(o => work(o));
            thread.IsBackground = true;
            thread.Start(arg);
        }

        private void AcceptLoop(object arg)
        {
            TcpListener l = (TcpListener)arg;
            try
            {
                while (running)
                {
                    TcpClient client = l.AcceptTcpClient();
                    StartThread(Serve, client);
                }
            }
            catch (Exception) { ; }   // the listener was stopped
        }

        /// <summary>
        /// One link: the vid/pid handshake, then one 65-byte report after another.
        /// </summary>
        private void Serve(object arg)
        {
            TcpClient client = (TcpClient)arg;
            Link link = new Link { Client = client, Stream = client.GetStream() };
            try
            {
                client.NoDelay = true;
                byte[] hello = new byte[4];
                client.ReceiveTimeout = 5000;
                if (!ReadWhole(link.Stream, hello))
                {
                    return;
                }
                client.ReceiveTimeout = 0;
                int vid = hello[0] | (hello[1] << 8), pid = hello[2] | (hello[3] << 8);
                bool shown;
                lock (sync)
                {
                    shown = running && vid == Vid &&
                            ((state == State.Normal && pid == NormalPid) || (state == State.Loader && pid == LoaderPid));
                    if (shown)
                    {
                        link.Loader = state == State.Loader;
                        links.Add(link);
                    }
                }
                link.Stream.WriteByte((byte)(shown ? 1 : 0));
                if (!shown)
                {
                    return;
                }
                byte[] report = new byte[65];
                while (ReadWhole(link.Stream, report))
                {
                    byte[] data = new byte[64];
                    Array.Copy(report, 1, data, 0, 64);
                    if (link.Loader)
                    {
                        LoaderFrame(link, data);
                    }
                    else
                    {
                        NormalFrame(link, data);
                    }
                }
            }
            catch (Exception) { ; }   // the link broke or was dropped
            finally
            {
                lock (sync)
                {
                    links.Remove(link);
                }
                client.Close();
            }
        }

        private static bool ReadWhole(Stream stream, byte[] buffer)
        {
            int done = 0;
            while (done < buffer.Length)
            {
                int n = stream.Read(buffer, done, buffer.Length - done);
                if (n <= 0)
                {
                    return false;
                }
                done += n;
            }
            return true;
        }

        /// <summary>
        /// Sends one 64-byte report (after report id 0). A failed send closes the link.
        /// </summary>
        private static void Send(Link link, byte[] data)
        {
            byte[] report = new byte[65];
            Array.Copy(data, 0, report, 1, Math.Min(64, data.Length));
            try
            {
                lock (link.WriteLock)
                {
                    link.Stream.Write(report, 0, report.Length);
                }
            }
            catch (Exception)
            {
                link.Client.Close();
            }
        }

        private void DropLinks()
        {
            Link[] all;
            lock (sync)
            {
                all = links.ToArray();
                links.Clear();
            }
            foreach (Link link in all)
            {
                link.Client.Close();
            }
        }

        /// <summary>
        /// Runs a step after a delay, unless Stop or another mode switch came in between.
        /// </summary>
        private void Later(int milliseconds, int forEpoch, Action step)
        {
            StartThread(o =>
            {
                Thread.Sleep(milliseconds);
                lock (sync)
                {
                    if (!running || epoch != forEpoch)
                    {
                        return;
                    }
                }
                step();
            }, null);
        }

        // ---------------------------------------------------------------- normal mode

        /// <summary>
        /// 20-byte frame checksum (also for the 64-byte reports, over 62 bytes): x = XOR of the
        /// bytes, then x ^ (x >> 3).
        /// </summary>
        private static byte Checksum(byte[] b, int count)
        {
            int x = 0;
            for (int i = 0; i < count; i++)
            {
                x ^= b[i];
            }
            return (byte)(x ^ (x >> 3));
        }

        private void NormalFrame(Link link, byte[] f)
        {
            if (Silent || f[0] != 0xB8 || f[1] != 0x8B || f[19] != 0x0D || f[18] != Checksum(f, 18))
            {
                return;   // silent, not a frame, or a damaged one
            }
            lock (Frames)
            {
                Frames.Add((byte[])f.Clone());
            }
            byte op = f[3], function = f[5], d0 = f[6];
            switch (op)
            {
                case 0xC1:
                    if (function == 0x00)
                    {
                        List<byte[]> replies;
                        lock (sync)
                        {
                            replies = ReadAll();
                        }
                        foreach (byte[] reply in replies)
                        {
                            Send(link, reply);
                        }
                    }
                    break;
                case 0x02:
                    Store(f[5], f[6], f[7], f);
                    break;
                case 0xE1:
                    Control(link, function, d0, f);
                    break;
                case 0x04:
                    if (function == 0x00 && Same(f, 6, UpgradeKey))
                    {
                        BeginUpgrade();
                    }
                    break;
            }
        }

        private static bool Same(byte[] b, int at, byte[] what)
        {
            for (int i = 0; i < what.Length; i++)
            {
                if (b[at + i] != what[i])
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// A write (op 0x02): the current mode's record, one frame; for type 0x08 band `index`
        /// (8 bytes) of the channel's EQ record.
        /// </summary>
        private void Store(byte type, byte channel, byte index, byte[] f)
        {
            if (type >= RecordLength.Length || (PerChannel[type] && channel >= 16))
            {
                return;
            }
            lock (sync)
            {
                byte[] record = Record(Mode, type, channel);
                int at = index * 8;
                int count = Math.Min(8, record.Length - at);
                if (count > 0)
                {
                    Array.Copy(f, 8, record, at, count);
                }
            }
        }

        private void Control(Link link, byte function, byte d0, byte[] f)
        {
            switch (function)
            {
                case 0x07:   // connect / disconnect
                    List<Link> earlier = new List<Link>();
                    lock (sync)
                    {
                        if (d0 == 1)
                        {
                            earlier = links.FindAll(l => l != link && l.Connected && !l.Loader);
                        }
                        link.Connected = d0 == 1;
                    }
                    // Another controller took the device: tell the ones connected before.
                    foreach (Link l in earlier)
                    {
                        Send(l, Push(0xA4, 1));
                    }
                    break;
                case 0x0D:   // heartbeat
                    Send(link, Push(0xA3, 1));
                    break;
                case 0x01:   // recall mode
                    if (d0 < 8)
                    {
                        Mode = d0;
                    }
                    break;
                case 0x02:
                    BootMode = d0;
                    break;
                case 0x03:
                    Language = d0;
                    break;
                case 0x04:
                    Lock = d0;
                    break;
                case 0x05:
                    Baud = f[6] | (f[7] << 8) | (f[8] << 16) | (f[9] << 24);
                    break;
            }
        }

        /// <summary>
        /// A device-to-program report: header, function, bytes 6 and 7; the caller fills the
        /// data and seals it.
        /// </summary>
        private static byte[] Reply(byte kind, byte function, int b6, int b7)
        {
            byte[] r = new byte[64];
            r[0] = 0xB8; r[1] = 0x8B; r[2] = 0x00; r[3] = kind; r[4] = 0x38;
            r[5] = function; r[6] = (byte)b6; r[7] = (byte)b7;
            return r;
        }

        private static byte[] Seal(byte[] r)
        {
            r[62] = Checksum(r, 62);
            r[63] = 0x0D;
            return r;
        }

        private static byte[] Push(byte function, int b6)
        {
            return Seal(Reply(0x06, function, b6, 0));
        }

        /// <summary>
        /// The 74 replies to "read all", in PROTOCOL.md's order, from the current mode's set.
        /// Called under sync.
        /// </summary>
        private List<byte[]> ReadAll()
        {
            List<byte[]> list = new List<byte[]>();
            int mode = Mode;
            byte[] r = Reply(0x05, 0xA0, Record(mode, 5, 0)[0], 0);
            r[8] = Record(mode, 6, 0)[0];
            Array.Copy(Record(mode, 7, 0), 0, r, 14, 4);
            list.Add(Seal(r));
            for (byte c = 0; c < 16; c++)
            {
                r = Reply(0x05, 0x00, c, 0);
                Array.Copy(Record(mode, 2, c), 0, r, 14, 2);
                list.Add(Seal(r));
                r = Reply(0x05, 0x10, c, 0);
                Array.Copy(Record(mode, 0, c), 0, r, 14, 8);
                Array.Copy(Record(mode, 3, c), 0, r, 22, 8);
                Array.Copy(Record(mode, 4, c), 0, r, 30, 5);
                Array.Copy(Record(mode, 1, c), 0, r, 48, 4);
                list.Add(Seal(r));
                for (int half = 0; half < 2; half++)
                {
                    r = Reply(0x05, 0x11, c, half * 6);
                    Array.Copy(Record(mode, 8, c), half * 48, r, 14, 48);
                    list.Add(Seal(r));
                }
            }
            Encoding gbk = Encoding.GetEncoding("GBK");
            for (int m = 0; m < 8; m++)
            {
                r = Reply(0x05, 0x62, m, 0);
                byte[] name = gbk.GetBytes(ModeNames[m] ?? "");
                for (int i = 0; i < 48; i++)
                {
                    r[14 + i] = i < name.Length ? name[i] : (byte)' ';
                }
                list.Add(Seal(r));
            }
            r = Reply(0x05, 0x63, mode, BootMode);
            r[14] = Language;
            r[15] = Lock;
            Put32(r, 18, Baud);
            Put16(r, 22, SoftwareVersion);
            Put16(r, 24, HardwareVersion);
            list.Add(Seal(r));
            return list;
        }

        /// <summary>
        /// Every ~100 ms, pushes the output levels (0xA1) to each connected link.
        /// </summary>
        private void PushLoop(object arg)
        {
            while (running)
            {
                Thread.Sleep(100);
                List<Link> targets;
                byte[] r = Reply(0x06, 0xA1, 0, 0);
                lock (sync)
                {
                    targets = links.FindAll(l => l.Connected && !l.Loader);
                    if (targets.Count == 0)
                    {
                        continue;
                    }
                    double t = (DateTime.Now - started).TotalSeconds;
                    int volume = Record(Mode, 5, 0)[0];
                    for (byte c = 0; c < 16; c++)
                    {
                        r[22 + c] = Level(volume, Record(Mode, 0, c), c, t);
                    }
                }
                Seal(r);
                foreach (Link link in targets)
                {
                    Send(link, r);
                }
            }
        }

        /// <summary>
        /// A meter level 0..100: volume (%) scaled by the channel gain (dB x 10 + 1000), swaying
        /// slowly between 70 % and 100 % of that so the meters move; 0 when muted.
        /// </summary>
        private static byte Level(int volume, byte[] common, int channel, double t)
        {
            if (common[2] != 0)
            {
                return 0;
            }
            double gainDb = ((common[0] | (common[1] << 8)) - 1000) / 10.0;
            double sway = 0.85 + 0.15 * Math.Sin(2 * Math.PI * (t * 0.5 + channel / 16.0));
            double level = volume * Math.Pow(10, gainDb / 20) * sway;
            return (byte)Math.Max(0, Math.Min(100, Math.Round(level)));
        }

        /// <summary>
        /// The upgrade switch: links are dropped shortly after (leaving the program time to close
        /// its own side first, as UpgradeFrm does right after this write), and about 1 s after
        /// the command the device shows up as the loader.
        /// </summary>
        private void BeginUpgrade()
        {
            int e;
            lock (sync)
            {
                if (state != State.Normal)
                {
                    return;
                }
                state = State.Restarting;
                e = ++epoch;
            }
            Later(200, e, DropLinks);
            Later(1000, e, () =>
            {
                lock (sync)
                {
                    headerSeen = false;
                    received = new MemoryStream();
                    state = State.Loader;
                }
            });
        }

        // ---------------------------------------------------------------- loader mode

        /// <summary>
        /// A loader frame: 0xBB 0xCC, type at 2, command/packet number at 4..7, length n at
        /// 8..9, payload at 10, XOR of bytes 0..9+n at 10+n, 0x0D at 11+n.
        /// </summary>
        private void LoaderFrame(Link link, byte[] f)
        {
            if (f[0] != 0xBB || f[1] != 0xCC)
            {
                return;
            }
            int n = f[8] | (f[9] << 8);
            if (12 + n > f.Length || f[11 + n] != 0x0D)
            {
                return;
            }
            byte x = 0;
            for (int i = 0; i < 10 + n; i++)
            {
                x ^= f[i];
            }
            bool xorOk = x == f[10 + n];
            byte type = f[2];
            if (!xorOk && type != 2)
            {
                return;   // only a damaged packet gets a NACK; other damaged frames are dropped
            }
            byte[] answer;
            lock (sync)
            {
                switch (type)
                {
                    case 0:   // version query
                        byte[] v = new byte[16];
                        Put16(v, 0, LoaderVersion);
                        Put16(v, 2, HardwareVersion);
                        Put16(v, 4, SoftwareVersion);
                        byte[] model = Encoding.ASCII.GetBytes(Model.PadRight(10));
                        Array.Copy(model, 0, v, 6, 10);
                        answer = v;
                        break;
                    case 1:   // header: checksum, image length, packet length
                        bool headerOk = n >= 14;
                        if (headerOk)
                        {
                            headerChecksum = (ushort)(f[14] | (f[15] << 8));
                            headerLength = f[16] | (f[17] << 8) | (f[18] << 16) | (f[19] << 24);
                            headerSeen = true;
                            nextPacket = 0;
                            received = new MemoryStream();
                        }
                        answer = Ack(headerOk);
                        break;
                    case 2:   // packet: must check and be the next one
                        int number = f[4] | (f[5] << 8) | (f[6] << 16) | (f[7] << 24);
                        bool packetOk = xorOk && headerSeen && number == nextPacket;
                        if (packetOk)
                        {
                            received.Write(f, 10, n);
                            nextPacket++;
                        }
                        answer = Ack(packetOk);
                        break;
                    case 3:   // end: length and checksum of what came must match the header
                        byte[] image = received.ToArray();
                        bool endOk = headerSeen && image.Length == headerLength && Sum16(image) == headerChecksum;
                        if (endOk)
                        {
                            Image = image;
                            headerSeen = false;
                            int e = ++epoch;
                            // The device restarts into its program: links dropped, normal mode.
                            Later(1000, e, () =>
                            {
                                lock (sync)
                                {
                                    state = State.Normal;
                                }
                                DropLinks();
                            });
                        }
                        answer = Ack(endOk);
                        break;
                    default:
                        return;
                }
            }
            // Answer a little later, as a device writing its flash does.
            Thread.Sleep(10);
            Send(link, LoaderReply(type == 0 ? (byte)0 : (byte)1, answer));
        }

        private static byte[] Ack(bool ok)
        {
            return new byte[] { ok ? (byte)0xAA : (byte)0xEE };
        }

        /// <summary>
        /// 0xBB 0xCC, type, 0x00, n, the n bytes, XOR of bytes 0..4+n, 0x0D.
        /// </summary>
        private static byte[] LoaderReply(byte type, byte[] payload)
        {
            int n = payload.Length;
            byte[] r = new byte[64];
            r[0] = 0xBB; r[1] = 0xCC; r[2] = type; r[3] = 0x00; r[4] = (byte)n;
            Array.Copy(payload, 0, r, 5, n);
            byte x = 0;
            for (int i = 0; i < 5 + n; i++)
            {
                x ^= r[i];
            }
            r[5 + n] = x;
            r[6 + n] = 0x0D;
            return r;
        }

        /// <summary>
        /// 16-bit wrapping sum of little-endian byte pairs; an odd last byte is left out
        /// (as UpgradeFrm.DownloadDataThread computes the header's checksum).
        /// </summary>
        private static ushort Sum16(byte[] b)
        {
            int sum = 0;
            for (int i = 0; i + 1 < b.Length; i += 2)
            {
                sum += b[i] | (b[i + 1] << 8);
            }
            return (ushort)sum;
        }

        private static void Put16(byte[] b, int at, int v)
        {
            b[at] = (byte)v;
            b[at + 1] = (byte)(v >> 8);
        }

        private static void Put32(byte[] b, int at, int v)
        {
            Put16(b, at, v);
            Put16(b, at + 2, v >> 16);
        }
    }
}
