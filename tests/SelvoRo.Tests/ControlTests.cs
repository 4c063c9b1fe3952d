using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using SelvoRo.MyControl.Button;
using SelvoRo.MyControl.TrackBar;
using Xunit;

namespace SelvoRo.Tests
{
    public class ControlTests
    {
        private static void Mouse(WTrackBar bar, string name, int x)
        {
            App.Call(bar, name, new MouseEventArgs(MouseButtons.Left, 1, x, bar.Height / 2, 0));
        }

        [Fact]
        public void VolumeSlider_DragToAPoint_SetsThatValue_OnceEachChange()
        {
            App.Disconnect();
            App.ShowPage("Bt_Home");
            App.Ui(() =>
            {
                WTrackBar bar = App.Form.TrackBar_Volume;
                bar.Value = 20;
                int changes = 0;
                bar.ValueChanged += (s, e) => changes++;
                int slider = bar.TrackSliderSize.Width;
                int from = slider / 2 + 20 * (bar.Width - slider) / 100;
                int to = slider / 2 + 37 * (bar.Width - slider) / 100 + 1;
                Mouse(bar, "OnMouseDown", from);
                Mouse(bar, "OnMouseMove", (from + to) / 2);
                Mouse(bar, "OnMouseMove", to);
                Mouse(bar, "OnMouseUp", to);
                Assert.Equal(37, bar.Value);
                Assert.Equal(2, changes);
                Assert.Equal("37 %", App.Get<Label>(App.Form, "Volume").Text);

                Mouse(bar, "OnMouseDown", bar.Width + 50);
                Assert.Equal(100, bar.Value);
                App.Call(bar, "OnKeyDown", new KeyEventArgs(Keys.Right));
                Assert.Equal(100, bar.Value);
                App.Call(bar, "OnKeyDown", new KeyEventArgs(Keys.Left));
                Assert.Equal(99, bar.Value);
                Mouse(bar, "OnMouseUp", 0);
                bar.Value = 0;
            });
        }

        [Fact]
        public void RoundButton_NewBgColor_ShowsOnTheNextPaint()
        {
            App.Ui(() =>
            {
                WRoundButton button = App.Form.Mute;
                Color old = button.BgColor, old2 = button.BgColor2;
                button.GradientMode = LinearGradientMode.Horizontal;
                button.BgColor = Color.FromArgb(255, 0, 0);
                button.BgColor2 = Color.FromArgb(255, 0, 0);
                Bitmap bitmap = new Bitmap(button.Width, button.Height);
                button.DrawToBitmap(bitmap, new Rectangle(0, 0, button.Width, button.Height));
                Assert.Equal(Color.FromArgb(255, 0, 0).ToArgb(), bitmap.GetPixel(button.Width / 2, 3).ToArgb());
                button.BgColor = old;
                button.BgColor2 = old2;
            });
        }
    }
}
