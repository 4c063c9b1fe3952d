/*
 * Checks the start-up sequence driven by MainFrm's private RecoveryTimer. The test resets the
 * timer's counter, enables it and waits for it to switch itself off, then checks the visible page,
 * the button images, the opacity and the default values in MainFrm.channeData.
 */
using System.Drawing;
using System.Windows.Forms;
using SelvoRo.Page;
using Xunit;

namespace SelvoRo.Tests
{
    public class StartTests
    {
        /// <summary>
        /// Pixel (1,1) serves as a fingerprint for telling two button images apart.
        /// </summary>
        private static Color Pixel(Image image)
        {
            return ((Bitmap)image).GetPixel(1, 1);
        }

        /// <summary>
        /// RecoveryTimer's four ticks load every page, end on home and set the defaults.
        /// </summary>
        [Fact]
        public void Start_EndsOnHomePageWithTheDefaults()
        {
            App.Disconnect();
            // Starting from another page shows that the sequence itself returns to home.
            App.ShowPage("Bt_Out2");
            App.Ui(() =>
            {
                // idx is set back to 0 so the timer runs its sequence from the first tick.
                App.Form.GetType().GetField("idx", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(App.Form, 0);
                App.Get<Timer>(App.Form, "RecoveryTimer").Enabled = true;
            });
            App.WaitUntil(() => !App.Get<Timer>(App.Form, "RecoveryTimer").Enabled);

            App.Ui(() =>
            {
                Assert.Equal(1, App.Form.CurrentPage);
                Assert.Same(HomeFrm.Instance, App.Get<Control>(App.Form, "Page").Controls[0]);
                // Resources.Active is non-public, so it is read by reflection.
                Color active = Pixel((Image)typeof(MainFrm).Assembly.GetType("SelvoRo.Properties.Resources").GetProperty("Active", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).GetValue(null));
                Assert.Equal(active, Pixel(App.Form.Bt_Home.Image));
                Assert.NotEqual(active, Pixel(App.Form.Bt_Gain.Image));
                Assert.Equal(1D, App.Form.Opacity);
            });
            Assert.Equal(11436, MainFrm.channeData.EQ[15].Data[11].Freq);
            Assert.Equal(88, MainFrm.channeData.EQ[0].Data[0].Q);
            Assert.Equal(1000, MainFrm.channeData.Common[15].Data.Gain);
            Assert.Equal(80, MainFrm.channeData.Source.Data.Source);
            Assert.True(SelvoRo.CurveAlgorithm.Communal.IsRefresh);
        }
    }
}
