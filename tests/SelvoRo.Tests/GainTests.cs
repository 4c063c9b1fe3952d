using System.Drawing;
using System.Windows.Forms;
using SelvoRo.Page;
using Xunit;

namespace SelvoRo.Tests
{
    public class GainTests
    {
        private static int Word(byte[] frame, int at)
        {
            return frame[at] | (frame[at + 1] << 8);
        }

        [Fact]
        public void TypedGainAndDelay_AreStoredShownAndSent()
        {
            App.Connect();
            App.ShowPage("Bt_Gain");
            App.ClearFrames();
            App.Key(GainFrm.Instance.Gain[5], "-3.5dB", Keys.Enter);
            Assert.Equal(965, App.Ui(() => GainFrm.Instance.TrackBars[5].Value));
            Assert.Equal(965, Word(App.WaitFrame(0x02, 0x00, f => f[6] == 5 && Word(f, 8) == 965), 8));

            App.Key(GainFrm.Instance.Delay[5], "12.3ms", Keys.Up);
            Assert.Equal("12.4ms", App.Ui(() => GainFrm.Instance.Delay[5].Text));
            App.WaitFrame(0x02, 0x00, f => f[6] == 5 && Word(f, 12) == 124);
            App.WaitUntil(() => Word(App.Device.Record(App.Device.Mode, 0x00, 5), 4) == 124);
        }

        [Fact]
        public void DelayKeysAndWheel_KeepTheDelayIn0To500ms_AndIgnoreText()
        {
            App.ShowPage("Bt_Gain");
            TextBox box = GainFrm.Instance.Delay[3];
            App.Key(box, "-5ms", Keys.Up);
            Assert.Equal(0u, MainFrm.channeData.Common[3].Data.Delay);
            App.Key(box, "600ms", Keys.Down);
            Assert.Equal(5000u, MainFrm.channeData.Common[3].Data.Delay);
            App.Ui(() =>
            {
                box.Text = "-5ms";
                App.Call(box, "OnMouseWheel", new MouseEventArgs(MouseButtons.None, 0, 0, 0, 120));
                Assert.Equal(0u, MainFrm.channeData.Common[3].Data.Delay);
                box.Text = "abc";
                App.Call(box, "OnMouseWheel", new MouseEventArgs(MouseButtons.None, 0, 0, 0, -120));
                Assert.Equal(0u, MainFrm.channeData.Common[3].Data.Delay);
            });
        }

        [Fact]
        public void GainTextThatDoesNotParse_IsRestored()
        {
            App.ShowPage("Bt_Gain");
            App.Ui(() => GainFrm.Instance.TrackBars[2].Value = 1010);
            App.Form.BeginInvoke((MethodInvoker)(() => App.Key(GainFrm.Instance.Gain[2], "loud", Keys.Enter)));
            App.CloseMessageBox();
            App.WaitUntil(() => GainFrm.Instance.Gain[2].Text == "1.0dB");
            Assert.Equal(1010, App.Ui(() => GainFrm.Instance.TrackBars[2].Value));
        }

        [Fact]
        public void MuteAndPhase_ToggleTheirChannel_AndTheMainMuteMutesAll()
        {
            App.ShowPage("Bt_Gain");
            App.Ui(() =>
            {
                byte mute = MainFrm.channeData.Common[7].Data.Mute;
                GainFrm.Instance.Mute[7].PerformClick();
                Assert.NotEqual(mute, MainFrm.channeData.Common[7].Data.Mute);
                Assert.Equal(mute == 0 ? Color.FromArgb(255, 108, 92) : Color.FromArgb(40, 40, 40), GainFrm.Instance.Mute[7].BgColor);
                byte phase = MainFrm.channeData.Common[7].Data.Phase;
                GainFrm.Instance.Phase[7].PerformClick();
                Assert.NotEqual(phase, MainFrm.channeData.Common[7].Data.Phase);
                Assert.Equal(phase == 0 ? Color.FromArgb(255, 190, 73) : Color.FromArgb(40, 40, 40), GainFrm.Instance.Phase[7].BgColor);

                for (int ch = 0; ch < 16; ch++)
                    MainFrm.channeData.Common[ch].Data.Mute = 0;
                App.Form.Mute.PerformClick();
                for (int ch = 0; ch < 16; ch++)
                {
                    Assert.Equal(1, MainFrm.channeData.Common[ch].Data.Mute);
                    Assert.Equal(Color.FromArgb(255, 108, 92), GainFrm.Instance.Mute[ch].BgColor);
                }
                App.Form.Mute.PerformClick();
                Assert.Equal(0, MainFrm.channeData.Common[0].Data.Mute);
            });
        }
    }
}
