/*
 * Handles a per-channel panel of gain, delay, mute and phase controls. Each sender's TabIndex is
 * the channel number, used to index TrackBars, Gain, Mute, Phase and MainFrm.channeData.Common.
 * Every edit is written into that channel's Common data, and the whole record is queued with
 * SendData.SendToCachePool(2, channel, 0, data). Gain edits go through the track bar, whose change
 * handler stores the value, rewrites the dB text and sends it. Delay edits update the text box and
 * the data directly.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using SelvoRo.MyControl.Button;
using SelvoRo.MyControl.TrackBar;
namespace SelvoRo.Page
{
	public partial class GainFrm : System.Windows.Forms.Form
	{
		private void Gain_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
		{
			TextBox Control=(TextBox)sender;
			try
			{
				// Up and Down move the fader one unit, which is 0.1 dB, clamped to 0..1120, that
				// is -100.0 dB to +12.0 dB.
				int value=TrackBars[Control.TabIndex].Value;
				switch ( e.KeyCode )
				{
					case Keys.Up:
						value++;
						if ( value > 1120 )
							value=1120;
						TrackBars[Control.TabIndex].Value=value;
						break;

					case Keys.Down:
						value--;
						if ( value < 0 )
							value=0;
						TrackBars[Control.TabIndex].Value=value;
						break;

					case Keys.Enter:
						// Typed dB text becomes a fader position: "-6.5dB" gives -65 + 1000 = 935.
						// The int cast truncates, so "3.25dB" gives 1032.
						int valuetmp=(int)( float.Parse(Control.Text.Replace("dB","") ) *10f + 1000f); //本增益位置的转换表达
						if ( valuetmp> 1120 )
							valuetmp=1120;
						else if ( valuetmp < 0 )
							valuetmp=0;
						// When the clamped value equals the current one, the change handler is
						// called directly so the text is rewritten in normal form and the record
						// is resent.
						if ( valuetmp== TrackBars[Control.TabIndex].Value )
							TrackBar_ValueChanged(TrackBars[Control.TabIndex],null); //增益方面，如果相等，就显示正常数值
						else
							TrackBars[Control.TabIndex].Value=valuetmp;//增益方面的值相等，可以改变
						break;
						
				}
			}
			catch( Exception err )
			{
				// On unparsable text the current fader value is shown and sent again before the
				// error message appears.
				TrackBar_ValueChanged(TrackBars[Control.TabIndex],null);//抛出错误，恢复原来的数值
				MessageBox.Show(err.Message);
			}
		}

		/// <summary>
		/// 增益推子改变: 保存到 Common, 显示 dB (值 = dB*10+1000), 发送本通道的 Common
		/// </summary>
		private void TrackBar_ValueChanged(object sender, EventArgs e)
		{
			WTrackBar Control=(WTrackBar)sender;
			MainFrm.channeData.Common[Control.TabIndex].Data.Gain=(ushort)Control.Value;
			// This is the inverse of the encoding: 935 gives (935 - 1000) / 10 = -6.5, shown as
			// "-6.5dB".
			Gain[Control.TabIndex].Text=((Control.Value-1000)/10f).ToString("0.0")+"dB";
			SendData.SendToCachePool(2,(byte)Control.TabIndex,0,MainFrm.channeData.Common[Control.TabIndex].Data);
		}

		private void Gain_MouseWheel(object sender, MouseEventArgs e)
		{
			TextBox Control=(TextBox)sender;
			int value=TrackBars[Control.TabIndex].Value;

			// Any Delta of 1 or less, including 0, counts as a step down.
			if ( e.Delta >1 )
			{
				value++;
				if ( value > 1120 )
					value=1120;
				TrackBars[Control.TabIndex].Value=value;
			}
			else
			{
				value--;
				if ( value < 0 )
					value=0;
				TrackBars[Control.TabIndex].Value=value;
			}
		}

		private void Delay_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
		{
			TextBox Control=(TextBox)sender;
		
			try
			{
				// Delay is held in tenths of a millisecond, 0..5000, that is 0 to 500.0 ms.
				// "12.3ms" parses to 123, and Up then shows "12.4ms". A parse failure lands in the
				// empty catch, so nothing is stored or sent.
				int value=(int)((float.Parse(Control.Text.Replace("ms","") ) ) *10);
				switch ( e.KeyCode )
				{
					case Keys.Up:
						value++;
						if (value > 5000)
							value = 5000;
						else if (value < 0)
							value = 0;
						Control.Text=(value/10f).ToString("0.0")+"ms";
						MainFrm.channeData.Common[Control.TabIndex].Data.Delay=(ushort)value;
						break;

					case Keys.Down:
						value--;
						if ( value < 0 )
							value=0;
						else if (value > 5000)
							value = 5000;
						Control.Text=(value/10f).ToString("0.0")+"ms";
                        MainFrm.channeData.Common[Control.TabIndex].Data.Delay = (ushort)value;
						break;

					case Keys.Enter:
						int valuetmp=(int)((float.Parse(Control.Text.Replace("ms","") ) ) *10);
                        if (valuetmp > 5000)
                            valuetmp = 5000;
                        else if (valuetmp < 0)
                            valuetmp = 0;
						Control.Text=(valuetmp/10f).ToString("0.0")+"ms";
                        MainFrm.channeData.Common[Control.TabIndex].Data.Delay=(ushort)valuetmp;
						break;
						
				}
				// This runs for any key, so keys other than Up, Down and Enter also resend the
				// unchanged record.
				SendData.SendToCachePool(2,(byte)Control.TabIndex,0,MainFrm.channeData.Common[Control.TabIndex].Data);
			}
			catch (Exception) { }
		}

		private void Delay_MouseWheel(object sender, MouseEventArgs e)
		{
			//利用TAB也可以进行检测
			TextBox Control=(TextBox)sender;
			// As with the keys, text that cannot be parsed changes and sends nothing.
			float value;
			if ( !float.TryParse(Control.Text.Replace("ms",""), out value) )
				return;
			// Steps are in tenths, as in the key handler, and the ushort cast drops any fraction
			// left from the parsed text.
			value*=10;

            if (e.Delta > 1)
            {
                value++;
                if (value > 5000)
                    value = 5000;
                else if (value < 0)
                    value = 0;
                MainFrm.channeData.Common[Control.TabIndex].Data.Delay = (ushort)value;
            }
            else
            {
                value--;
                if (value < 0)
                    value = 0;
                else if (value > 5000)
                    value = 5000;
                MainFrm.channeData.Common[Control.TabIndex].Data.Delay = (ushort)value;
            }
            Control.Text = (value / 10f).ToString("0.0") + "ms";

			SendData.SendToCachePool(2,(byte)Control.TabIndex,0,MainFrm.channeData.Common[Control.TabIndex].Data);
		}

		private void Mute_Click(object sender, EventArgs e)
		{
			WRoundButton Control=(WRoundButton)sender;
			// Any nonzero Mute counts as on, so the click sets it to 0 and restores the dark
			// colours.
			if ( MainFrm.channeData.Common[Control.TabIndex].Data.Mute==0 )
			{
				MainFrm.channeData.Common[Control.TabIndex].Data.Mute=1;
				Mute[Control.TabIndex].BgColor=Color.FromArgb(255,108,92);
				Mute[Control.TabIndex].BgColor2=Color.FromArgb(255,134,121);
				Mute[Control.TabIndex].ForeColor=Color.FromArgb(216,205,204);
			}
			else
			{
				MainFrm.channeData.Common[Control.TabIndex].Data.Mute=0;
				Mute[Control.TabIndex].BgColor=Color.FromArgb(40,40,40);
				Mute[Control.TabIndex].BgColor2=Color.FromArgb(28,28,28);
				Mute[Control.TabIndex].ForeColor=Color.FromArgb(215,149,146);
			}
			SendData.SendToCachePool(2,(byte)Control.TabIndex,0,MainFrm.channeData.Common[Control.TabIndex].Data);
		}

		private void Phase_Click(object sender, EventArgs e)
		{
			WRoundButton Control=(WRoundButton)sender;
			// Phase toggles the same way as Mute: nonzero becomes 0, and 0 becomes 1 with the
			// highlighted colours.
			if ( MainFrm.channeData.Common[Control.TabIndex].Data.Phase==0 )
			{
				MainFrm.channeData.Common[Control.TabIndex].Data.Phase=1;
				Phase[Control.TabIndex].BgColor=Color.FromArgb(255,190,73);
				Phase[Control.TabIndex].BgColor2=Color.FromArgb(255,222,129);
				Phase[Control.TabIndex].ForeColor=Color.FromArgb(218,175,79);
			}
			else
			{
				MainFrm.channeData.Common[Control.TabIndex].Data.Phase=0;
				Phase[Control.TabIndex].BgColor=Color.FromArgb(40,40,40);
				Phase[Control.TabIndex].BgColor2=Color.FromArgb(28,28,28);
				Phase[Control.TabIndex].ForeColor=Color.White;
			}
			SendData.SendToCachePool(2,(byte)Control.TabIndex,0,MainFrm.channeData.Common[Control.TabIndex].Data);
		}

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Owned components are released only when disposing is true; base.Dispose runs in both
			// cases.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
	}
}
