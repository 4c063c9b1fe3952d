/*
 * Tests the system page in three ways. Reading the device must fill the mode list, the versions
 * and the noise gate without writing anything back. Choosing a mode must recall it on the device
 * and on other pages, and language and noise gate changes must be stored before they are sent.
 */
using System.Linq;
using SelvoRo.Page;
using Xunit;

namespace SelvoRo.Tests
{
    public class SystemTests
    {
        [Fact]
        public void Read_ShowsModesAndVersions_AndSendsNothingBack()
        {
            App.ShowPage("Bt_System");
            // Frames are cleared before connecting so that the check below sees only what the read
            // produced.
            App.ClearFrames();
            App.Connect();
            App.Ui(() =>
            {
                SystemFrm page = SystemFrm.Instance;
                // Item texts are compared with their trailing spaces trimmed.
                Assert.Equal(App.Device.ModeNames, page.Com_Mode.Items.Cast<string>().Select(n => n.TrimEnd()));
                Assert.Equal(App.Device.Mode, page.Com_Mode.SelectedIndex);
                Assert.Equal("V1.2", page.SoftwareVer.Text);
                Assert.Equal("V1.0", page.HardwareVer.Text);
                Assert.Equal(App.Device.Record(App.Device.Mode, 0x07, 0)[0], page.TrackBar_NoiseGate.Value);
            });
            Assert.DoesNotContain(App.Frames(), f => f[3] == 0x02 || (f[3] == 0xE1 && f[5] >= 0x01 && f[5] <= 0x05));
        }

        [Fact]
        public void ChoosingAMode_RecallsIt_AndThePagesShowIt()
        {
            App.Connect();
            App.ShowPage("Bt_System");
            // Picks a mode other than the current one, so the selection is a real change.
            int mode = App.Device.Mode == 2 ? 3 : 2;
            App.Ui(() => SystemFrm.Instance.Com_Mode.SelectedIndex = mode);
            // The selection sets IsCall synchronously, and the wait below expects it to be cleared
            // once the device reports the new mode.
            Assert.True(MainFrm.channeData.IsCall);
            App.WaitUntil(() => App.Device.Mode == mode && SendData.IsPass && !MainFrm.channeData.IsCall);
            App.ShowPage("Bt_Gain");
            byte[] common = App.Device.Record(mode, 0x00, 4);
            Assert.Equal(common[0] | (common[1] << 8), App.Ui(() => GainFrm.Instance.TrackBars[4].Value));
            Assert.Equal(SystemFrm.Instance.Com_Mode.Items[mode], App.Ui(() => App.Form.CurrentMode.Text));
        }

        [Fact]
        public void LanguageAndNoiseGate_AreStoredAndSent()
        {
            App.Connect();
            App.ShowPage("Bt_System");
            App.Ui(() => SystemFrm.Instance.Com_Language.SelectedIndex = 1);
            Assert.Equal(1, MainFrm.channeData.Language);
            // The value is stored at once but reaches the device asynchronously, hence the wait.
            App.WaitUntil(() => App.Device.Language == 1);
            App.Ui(() => SystemFrm.Instance.Com_Language.SelectedIndex = 0);
            App.Ui(() => SystemFrm.Instance.TrackBar_NoiseAttack.Value = 33);
            // Noise attack goes to byte 2 of the record, while byte 0 must still hold the stored
            // gate value.
            App.WaitUntil(() => App.Device.Record(App.Device.Mode, 0x07, 0)[2] == 33);
            Assert.Equal(MainFrm.channeData.Noise.Data.Noise, App.Device.Record(App.Device.Mode, 0x07, 0)[0]);
        }
    }
}
