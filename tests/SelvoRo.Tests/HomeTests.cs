using SelvoRo.Page;
using Xunit;

namespace SelvoRo.Tests
{
    public class HomeTests
    {
        [Fact]
        public void ChoosingASource_SendsItsCode()
        {
            App.Connect();
            App.ShowPage("Bt_Home");
            App.ClearFrames();
            int code = App.Ui(() =>
            {
                var source = HomeFrm.Instance.Source[HomeFrm.Instance.Source[0].Checked ? 2 : 0];
                source.PerformClick();
                return source.TabIndex;
            });
            Assert.Equal(code, App.WaitFrame(0x02, 0x06)[8]);
            App.WaitUntil(() => App.Device.Record(App.Device.Mode, 0x06, 0)[0] == code);
        }

        [Fact]
        public void LevelPush_SetsTheHomeMeters()
        {
            App.Disconnect();
            App.ShowPage("Bt_Home");
            App.Receive(0x06, 0xA1, b => { for (int i = 0; i < 16; i++) b[22 + i] = (byte)(i * 6); });
            for (int i = 0; i < 16; i++)
                Assert.Equal(i * 6, App.Ui(() => HomeFrm.Instance.SignalBar[i].Value));
        }
    }
}
