using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DeviceStandIn;
using SelvoRo;
using SelvoRo.Page;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SelvoRo.Tests
{
    /// <summary>
    /// The program as Program.Main starts it, once for the whole run, on its own UI thread, with
    /// the device stand-in on a free loopback port (HID_DEVICE_ADDRESS).
    /// </summary>
    public static class App
    {
        public static MainFrm Form;
        public static Device Device;
        private static readonly object startLock = new object();

        public static void Start()
        {
            lock (startLock)
            {
                if (Form != null)
                    return;
                TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                int port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
                Device = new Device();
                Device.Start("127.0.0.1", port);
                Environment.SetEnvironmentVariable("HID_DEVICE_ADDRESS", "127.0.0.1:" + port);
                MainFrm form = null;
                ManualResetEvent shown = new ManualResetEvent(false);
                Thread ui = new Thread(() =>
                {
                    form = new MainFrm();
                    form.Shown += (s, e) => shown.Set();
                    Application.Run(form);
                });
                ui.SetApartmentState(ApartmentState.STA);
                ui.IsBackground = true;
                ui.Start();
                Assert.True(shown.WaitOne(30000), "MainFrm did not show");
                Form = form;
                WaitUntil(() => !Get<System.Windows.Forms.Timer>(Form, "RecoveryTimer").Enabled);
            }
        }

        public static T Ui<T>(Func<T> f)
        {
            Start();
            return (T)Form.Invoke(f);
        }

        public static void Ui(Action a)
        {
            Start();
            Form.Invoke(a);
        }

        public static void WaitUntil(Func<bool> condition, int milliseconds = 15000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            while (!(bool)Form.Invoke(condition))
            {
                Assert.True(DateTime.Now < end, "timed out waiting");
                Thread.Sleep(20);
            }
        }

        /// <summary>
        /// A private field of the program's own code.
        /// </summary>
        public static T Get<T>(object owner, string name)
        {
            Type type = owner.GetType();
            FieldInfo field = null;
            while (field == null && type != null)
            {
                field = type.GetField(name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
                type = type.BaseType;
            }
            return (T)field.GetValue(owner);
        }

        public static object Call(object owner, string name, params object[] args)
        {
            return owner.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(owner, args);
        }

        /// <summary>
        /// Clicks 联 机 and waits until the read has ended (reply 0x63 sets IsPass again).
        /// </summary>
        public static void Connect()
        {
            Disconnect();
            Ui(() => Form.Online.PerformClick());
            WaitUntil(() => SendData.IsPass && !Form.ReadProgressBar.Visible);
        }

        public static void Disconnect()
        {
            Start();
            if (!MainFrm.hid.Opened)
                return;
            Ui(() => Form.Online.PerformClick());
            WaitUntil(() => !MainFrm.hid.Opened);
        }

        /// <summary>
        /// Clicks a page button (Bt_Home, Bt_Gain, Bt_System, Bt_Out1..16) as the user does.
        /// </summary>
        public static void ShowPage(string button)
        {
            Ui(() => Call(Form, "PageSwitching", Get<Label>(Form, button), EventArgs.Empty));
        }

        /// <summary>
        /// The frames the stand-in has received since the call to ClearFrames, each its 20 bytes.
        /// </summary>
        public static List<byte[]> Frames()
        {
            lock (Device.Frames)
                return Device.Frames.Select(f => f.Take(20).ToArray()).ToList();
        }

        public static void ClearFrames()
        {
            Thread.Sleep(100);
            lock (Device.Frames)
                Device.Frames.Clear();
        }

        /// <summary>
        /// Waits until the stand-in has received a frame of this operation and type/function.
        /// </summary>
        public static byte[] WaitFrame(byte op, byte function, Func<byte[], bool> match = null)
        {
            DateTime end = DateTime.Now.AddSeconds(10);
            while (true)
            {
                byte[] frame = Frames().LastOrDefault(f => f[3] == op && f[5] == function && (match == null || match(f)));
                if (frame != null)
                    return frame;
                Assert.True(DateTime.Now < end, "no frame " + op.ToString("X2") + " " + function.ToString("X2"));
                Thread.Sleep(20);
            }
        }

        /// <summary>
        /// A device report as PROTOCOL.md lays it out (byte 3 0x05 reply or 0x06 push), handed to
        /// MainFrm.hid_DataReceived as the HID link's reading thread does.
        /// </summary>
        public static void Receive(byte kind, byte function, Action<byte[]> fill, bool goodChecksum = true)
        {
            byte[] b = new byte[64];
            b[0] = 0xB8; b[1] = 0x8B; b[3] = kind; b[4] = 0x38; b[5] = function; b[63] = 0x0D;
            fill(b);
            int x = 0;
            for (int i = 0; i < 62; i++)
                x ^= b[i];
            b[62] = (byte)(x ^ (x >> 3) ^ (goodChecksum ? 0 : 1));
            Start();
            Call(Form, "hid_DataReceived", MainFrm.hid, new HID.report(0, b));
        }

        /// <summary>
        /// Waits for the program's message box and closes it, as the user clicks OK.
        /// </summary>
        public static void CloseMessageBox()
        {
            WaitUntil(() => Application.OpenForms.Cast<Form>().Any(f => f.GetType().Name.Contains("MessageBox")));
            Ui(() => Application.OpenForms.Cast<Form>().First(f => f.GetType().Name.Contains("MessageBox")).Close());
        }

        /// <summary>
        /// A key as the text box's PreviewKeyDown gets it.
        /// </summary>
        public static void Key(Control box, string text, Keys key)
        {
            Ui(() =>
            {
                box.Text = text;
                Call(box, "OnPreviewKeyDown", new PreviewKeyDownEventArgs(key));
            });
        }
    }
}
