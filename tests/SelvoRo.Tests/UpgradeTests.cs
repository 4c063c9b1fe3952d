/*
 * Tests the firmware upgrade dialog. UpgradeFile builds a file in the layout UnPacking accepts,
 * and Open feeds it through the dialog's private work data. The tests check that only intact,
 * correctly marked files enable Download. They also check that a download delivers every image
 * byte to a loader Device reached through HID_DEVICE_ADDRESS.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using DeviceStandIn;
using SelvoRo.Page;
using Xunit;

namespace SelvoRo.Tests
{
    public class UpgradeTests
    {
        private static byte[] Bytes(int length)
        {
            // Deterministic test data: byte i is i*7 + i/13 truncated, so i = 13 gives 91 + 1 =
            // 92.
            return Enumerable.Range(0, length).Select(i => (byte)(i * 7 + i / 13)).ToArray();
        }

        private static readonly byte[] Image = Bytes(1001);

        /// <summary>
        /// An upgrade file as UnPacking reads it: "Start", 8 header bytes, the image reordered,
        /// the trailer (version, image XOR and sum, file XOR and sum), "End".
        /// </summary>
        private static byte[] UpgradeFile(byte[] image)
        {
            // The 24 extra bytes are 5 for "Start", 8 of header, 8 of trailer and 3 for "End".
            int length = image.Length + 24;
            byte[] file = new byte[length];
            System.Text.Encoding.ASCII.GetBytes("Start").CopyTo(file, 0);
            // Image byte k lands at 111-k for k < 99 (111 down to 13) and at 13+k for 99 to 132
            // (112 to 145). It lands at 335-k for 133 to 189 (202 down to 146) and at 13+k after
            // that, so the image fills positions 13 onward with two blocks reversed.
            for (int k = 0; k < image.Length; k++)
                file[k < 99 ? 111 - k : k < 133 ? 13 + k : k < 190 ? 335 - k : 13 + k] = image[k];
            // 23 is the version that UnPacking reports as V2.3.
            file[length - 11] = 23;
            file[length - 10] = image.Aggregate((byte)0, (x, b) => (byte)(x ^ b));
            file[length - 8] = image.Aggregate((byte)0, (x, b) => (byte)(x + b));
            // The file checks cover everything before byte length-6, so they include the version
            // and the image checks written above.
            file[length - 6] = file.Take(length - 6).Aggregate((byte)0, (x, b) => (byte)(x ^ b));
            file[length - 4] = file.Take(length - 6).Aggregate((byte)0, (x, b) => (byte)(x + b));
            System.Text.Encoding.ASCII.GetBytes("End").CopyTo(file, length - 3);
            return file;
        }

        /// <summary>
        /// Hands the file's bytes to the dialog where Open would, and lets UnPacking check them.
        /// </summary>
        private static void Open(UpgradeFrm form, byte[] file)
        {
            FieldInfo field = typeof(UpgradeFrm).GetField("mWorkData", BindingFlags.NonPublic | BindingFlags.Static);
            object work = field.GetValue(null);
            // Setting the fields on work and then writing it back also works if mWorkData is a
            // value type, whose GetValue returns a boxed copy.
            work.GetType().GetField("SourceDataByte").SetValue(work, file);
            work.GetType().GetField("HidOpenFlag").SetValue(work, true);
            field.SetValue(null, work);
            App.Call(form, "UnPacking");
        }

        private static string Log(UpgradeFrm form)
        {
            return App.Get<RichTextBox>(form, "rtb_Log").Text;
        }

        [Fact]
        public void UnPacking_EnablesDownload_OnlyForAValidFile()
        {
            App.Ui(() =>
            {
                UpgradeFrm form = new UpgradeFrm();
                form.Show();
                Open(form, UpgradeFile(Image));
                Assert.True(form.Download.Enabled);
                Assert.EndsWith("文件正确 版本:V2.3", Log(form).TrimEnd());

                byte[] wrong = UpgradeFile(Image);
                // Raising the image sum by one is enough to get the file rejected.
                wrong[wrong.Length - 8]++;
                Open(form, wrong);
                Assert.False(form.Download.Enabled);
                Assert.EndsWith("文件错误,不是升级文件", Log(form).TrimEnd());

                // Reloading a valid file first makes the next rejection turn Download from enabled
                // to disabled.
                Open(form, UpgradeFile(Image));
                byte[] unmarked = UpgradeFile(Image);
                unmarked[0] = (byte)'s';
                Open(form, unmarked);
                Assert.False(form.Download.Enabled);
                Assert.EndsWith("文件错误,不是升级文件", Log(form).TrimEnd());
                form.Close();
            });
        }

        /// <summary>
        /// 1001 bytes end in a 13-byte packet, 1041 bytes in a 1-byte one.
        /// </summary>
        [Theory]
        [InlineData(1001)]
        [InlineData(1041)]
        public void Download_SendsTheWholeImageToTheLoader(int length)
        {
            byte[] image = Bytes(length);
            App.Disconnect();
            // Binding port 0 obtains a free local port for the loader to listen on.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            Device loader = new Device(true);
            loader.Start("127.0.0.1", port);
            string address = Environment.GetEnvironmentVariable("HID_DEVICE_ADDRESS");
            Environment.SetEnvironmentVariable("HID_DEVICE_ADDRESS", "127.0.0.1:" + port);
            try
            {
                // Posted with BeginInvoke so that the test thread keeps going while the click runs
                // on the UI thread.
                App.Form.BeginInvoke((MethodInvoker)(() => App.Form.Online.PerformClick()));
                App.WaitUntil(() => Application.OpenForms.OfType<UpgradeFrm>().Any(f => f.Visible));
                UpgradeFrm form = App.Ui(() => Application.OpenForms.OfType<UpgradeFrm>().First());
                App.Ui(() => Open(form, UpgradeFile(image)));
                App.Ui(() => form.Download.PerformClick());
                App.WaitUntil(() => Log(form).Contains("下载成功") || Log(form).Contains("下载失败"), 30000);
                App.Ui(() =>
                {
                    Assert.DoesNotContain("下载失败", Log(form));
                    Assert.Equal(100, App.Get<ProgressBar>(form, "PB_DownloadProgress").Value);
                });
                Assert.Equal(image, loader.Image);
                App.WaitUntil(() => !loader.Loader, 5000);
                // The loader restarts and drops the link: the dialog says so once.
                App.WaitUntil(() => Log(form).Contains("连接断开"), 5000);
                // The pause lets a second disconnect message appear, if one is coming, before the
                // messages are counted.
                System.Threading.Thread.Sleep(300);
                Assert.Single(System.Text.RegularExpressions.Regex.Matches(Log(form), "连接断开"));
                App.Ui(() => form.Close());
            }
            finally
            {
                // The old address is restored even when an assertion fails.
                Environment.SetEnvironmentVariable("HID_DEVICE_ADDRESS", address);
                loader.Stop();
            }
        }
    }
}
