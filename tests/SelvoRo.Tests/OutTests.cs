/*
 * Tests that an output channel page mirrors the channel's records held by App.Device, and that
 * values typed into the page are clamped, stored in MainFrm.channeData and sent back. AssertShows
 * reads the eq, compressor, crossover and common records of one channel first, then compares each
 * decoded field with the page's controls on the UI thread. The second test types values and then
 * polls the device until the edited bytes arrive.
 */
using System.Windows.Forms;
using SelvoRo.CurveAlgorithm;
using SelvoRo.Page;
using Xunit;

namespace SelvoRo.Tests
{
    public class OutTests
    {
        /// <summary>
        /// Reads a little-endian 16-bit value, so bytes 0x20 and 0x4E give 0x4E20 = 20000.
        /// </summary>
        private static int Word(byte[] b, int at)
        {
            return b[at] | (b[at + 1] << 8);
        }

        /// <summary>
        /// The output page shows exactly the stand-in's records of that channel.
        /// </summary>
        private static void AssertShows(int ch)
        {
            int mode = App.Device.Mode;
            byte[] eq = App.Device.Record(mode, 0x08, (byte)ch), comp = App.Device.Record(mode, 0x04, (byte)ch);
            byte[] xover = App.Device.Record(mode, 0x03, (byte)ch), common = App.Device.Record(mode, 0x00, (byte)ch);
            App.Ui(() =>
            {
                OutFrm page = OutFrm.Instance;
                Assert.Equal(ch, OutFrm.Channel);
                Assert.Equal(Word(common, 0), page.TrackBar_Gain.Value);
                // Twelve bands of 8 bytes each: frequency word at +0, gain word at +2, Q table
                // index word at +4 and band type at +7.
                for (int k = 0; k < 12; k++)
                {
                    Assert.Equal(Word(eq, k * 8).ToString(), page.Frequency[k].Text);
                    Assert.Equal(Word(eq, k * 8 + 2), page.TrackBars[k].Value);
                    Assert.Equal((Communal.m_nQ[Word(eq, k * 8 + 4)] / 10.0).ToString(), page.QValue[k].Text);
                    // The type byte indexes the three radio arrays, so 0 selects PType, 1 LsType
                    // and 2 HsType for band k.
                    Assert.True(new[] { page.PType, page.LsType, page.HsType }[eq[k * 8 + 7]][k].Checked);
                }
                Assert.Equal((Word(comp, 0) - 80).ToString(), page.Threshold.Text);
                Assert.Equal((comp[2] + 5).ToString(), page.Attack.Text);
                Assert.Equal(comp[3], page.Release.SelectedIndex);
                Assert.Equal((comp[4] + 1).ToString(), page.Rat.Text);
                // The filter type list index is byte 2 times 4 plus byte 3, so bytes 1 and 2 give
                // index 6, which the second test sets.
                Assert.Equal(xover[2] * 4 + xover[3], page.HPFType.SelectedIndex);
                Assert.Equal(Word(xover, 0).ToString(), page.HPFFreq.Text);
                Assert.Equal(xover[6] * 4 + xover[7], page.LPFType.SelectedIndex);
                Assert.Equal(Word(xover, 4).ToString(), page.LPFFreq.Text);
            });
        }

        [Fact]
        public void OutputPages_ShowTheirChannelsSettings()
        {
            App.Connect();
            // Bt_Out3 and Bt_Out4 show the zero-based channels 2 and 3.
            App.ShowPage("Bt_Out3");
            AssertShows(2);
            App.ShowPage("Bt_Out4");
            AssertShows(3);
        }

        [Fact]
        public void TypedValues_AreKeptInRange_StoredAndSent()
        {
            App.Connect();
            App.ShowPage("Bt_Out2");
            OutFrm page = OutFrm.Instance;
            // Cloned so that it stays a snapshot of channel 1's eq bytes from before the edits.
            byte[] before = (byte[])App.Device.Record(App.Device.Mode, 0x08, 1).Clone();
            // 25000 ends as 20000, and -90 is stored as 0 and shown as -80. A non-numeric attack
            // keeps the stored value, and HPF 5 is raised to 20.
            App.Key(page.Frequency[4], "25000", Keys.Enter);
            App.Key(page.QValue[4], "4.4", Keys.Enter);
            App.Key(page.Threshold, "-90", Keys.Enter);
            App.Key(page.Attack, "x", Keys.Enter);
            App.Key(page.HPFFreq, "5", Keys.Enter);
            App.Ui(() =>
            {
                Assert.Equal(20000, MainFrm.channeData.EQ[1].Data[4].Freq);
                Assert.Equal("20000", page.Frequency[4].Text);
                Assert.Equal(44, Communal.m_nQ[MainFrm.channeData.EQ[1].Data[4].Q]);
                Assert.Equal("4.4", page.QValue[4].Text);
                Assert.Equal(0, MainFrm.channeData.Compressor[1].Data.Threshold);
                Assert.Equal("-80", page.Threshold.Text);
                Assert.Equal((MainFrm.channeData.Compressor[1].Data.Attack + 5).ToString(), page.Attack.Text);
                Assert.Equal(20, MainFrm.channeData.Xover[1].Data.HPF);
                page.LsType[4].Checked = true;
                page.HPFType.SelectedIndex = 6;
            });
            App.WaitUntil(() =>
            {
                byte[] eq = App.Device.Record(App.Device.Mode, 0x08, 1), xover = App.Device.Record(App.Device.Mode, 0x03, 1);
                // Band 4 starts at byte 32, so its type byte is 39, where 1 means LsType. The
                // xover bytes 1 and 2 come from HPF index 6.
                return Word(eq, 32) == 20000 && eq[32 + 7] == 1 && Word(App.Device.Record(App.Device.Mode, 0x04, 1), 0) == 0
                    && Word(xover, 0) == 20 && xover[2] == 1 && xover[3] == 2;
            });
            byte[] after = App.Device.Record(App.Device.Mode, 0x08, 1);
            // Only bytes 32 to 39 of the 96 may differ, so the edits must leave every other band
            // as it was.
            for (int i = 0; i < 96; i++)
                Assert.True(i / 8 == 4 || after[i] == before[i], "band " + i / 8 + " changed");
        }
    }
}
