/*
 * Edits one output channel at a time. All 16 outputs share this one form, and the static Channel
 * picks which entry of MainFrm.channeData's per-channel arrays every handler reads and writes.
 * Each handler follows the same path: convert the control value to the stored encoding, write it
 * into the channel's record, refresh any readout label, then queue the whole record with
 * SendData.SendToCachePool under a section byte (0x00 Common, 0x01 Gain, 0x02 Music, 0x03 Xover,
 * 0x04 Compressor, 0x08 EQ band). Text boxes commit only on Enter through ParseEnter and then
 * redisplay the stored value. InitializeComponent builds every control from the factory helpers
 * and wires the handlers.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SelvoRo.CurveAlgorithm;
using SelvoRo.MyControl.Button;
using SelvoRo.MyControl.Panel;
using SelvoRo.MyControl.TrackBar;
using SelvoRo.Properties;

namespace SelvoRo.Page
{
    /// <summary>
    ///说    明： 输出页面, 16 路输出共用, Channel 为当前输出
    /// </summary>
    public class OutFrm : Form
    {
        /// <summary>
        /// Holds the most recently constructed OutFrm. It is assigned only after
        /// InitializeComponent returns, so it is not yet this form while the controls are being
        /// built.
        /// </summary>
        public static OutFrm Instance = null;
        /// <summary>
        /// 当前输出通道 0-15
        /// </summary>
        public static int Channel = 0;
        /// <summary>
        /// 分频器滤波器: 序号 = 类型 x 4 + 斜率
        /// </summary>
        private static readonly string[] FilterKind = { "Butterworth", "Linkwitz-Riley", "Bessel" };
        /// <summary>
        /// The crossover combo boxes list all 12 kind/slope pairs in kind-major order. Index 7
        /// reads as FilterKind[1] plus FilterSlope[3], and the selection handlers split the index
        /// back with / 4 and % 4.
        /// </summary>
        private static readonly string[] FilterSlope = { "6dB/oct", "12dB/oct", "18dB/oct", "24dB/oct" };

        public OutFrm()
        {
            InitializeComponent();
            Instance = this;
        }

        #region 发送
        /// <summary>
        /// Queues the channel's whole Common record, which holds Mute, Phase, Gain and Delay. A
        /// change to any one of those fields resends all of them.
        /// </summary>
        private void SendCommon()
        {
            SendData.SendToCachePool(0x02, (byte)Channel, 0x00, MainFrm.channeData.Common[Channel].Data);
        }

        private void SendXover()
        {
            SendData.SendToCachePool(0x02, (byte)Channel, 0x03, MainFrm.channeData.Xover[Channel].Data);
        }

        private void SendCompressor()
        {
            SendData.SendToCachePool(0x02, (byte)Channel, 0x04, MainFrm.channeData.Compressor[Channel].Data);
        }

        /// <summary>
        /// Only EQ sends pass a fifth argument, the band number, alongside that band's record. This
        /// queues one band at a time rather than all 12.
        /// </summary>
        private void SendEQ(int band)
        {
            SendData.SendToCachePool(0x02, (byte)Channel, 0x08, MainFrm.channeData.EQ[Channel].Data[band], (byte)band);
        }

        /// <summary>
        /// 增益显示: 值 = dB*10+基准
        /// </summary>
        private static string GainText(int value, int zero)
        {
            // Stored values are tenths of a dB, offset by zero. Output faders (max 1120, zero
            // 1000) give 1000 → 0.0dB, 1120 → 12.0dB and 0 → -100.0dB. EQ faders (max 480, zero
            // 240) give 480 → 24.0dB and 0 → -24.0dB.
            return ((value - zero) / 10f).ToString("0.0") + "dB";
        }

        /// <summary>
        /// 回车时解析文本, 限制在范围内; 解析失败返回 false
        /// </summary>
        private static bool ParseEnter(PreviewKeyDownEventArgs e, string text, int min, int max, out int value)
        {
            // The out parameter must be assigned before any return. It is left at 0 on a non-Enter
            // key or unparsable text, and callers ignore it because the result is false.
            value = 0;
            // The Enter check comes first, so other keystrokes never parse. A leading '-' is
            // accepted, which the threshold box needs for its -80..0 range.
            if (e.KeyCode != Keys.Enter || !int.TryParse(text, out value))
                return false;
            // Out-of-range input is clamped, not rejected. With 20..20000, typing 50000 stores
            // 20000 and typing 5 stores 20.
            value = Math.Max(min, Math.Min(max, value));
            return true;
        }
        #endregion

        private void Mute_Click(object sender, EventArgs e)
        {
            // Mute is a toggle: the stored flag decides the next state, and the button colors are
            // set to match before the record is sent.
            if (MainFrm.channeData.Common[Channel].Data.Mute == 0)
            {
                MainFrm.channeData.Common[Channel].Data.Mute = 1;
                Mute.BgColor = Color.FromArgb(255, 108, 92);
                Mute.BgColor2 = Color.FromArgb(255, 134, 121);
                Mute.ForeColor = Color.FromArgb(216, 205, 204);
            }
            else
            {
                MainFrm.channeData.Common[Channel].Data.Mute = 0;
                Mute.BgColor = Color.FromArgb(40, 40, 40);
                Mute.BgColor2 = Color.FromArgb(28, 28, 28);
                Mute.ForeColor = Color.FromArgb(215, 149, 146);
            }
            SendCommon();
        }

        private void Phase_Click(object sender, EventArgs e)
        {
            // Same toggle pattern as mute, applied to the Phase flag.
            if (MainFrm.channeData.Common[Channel].Data.Phase == 0)
            {
                MainFrm.channeData.Common[Channel].Data.Phase = 1;
                Phase.BgColor = Color.FromArgb(255, 190, 73);
                Phase.BgColor2 = Color.FromArgb(255, 222, 129);
                Phase.ForeColor = Color.FromArgb(218, 175, 79);
            }
            else
            {
                MainFrm.channeData.Common[Channel].Data.Phase = 0;
                Phase.BgColor = Color.FromArgb(40, 40, 40);
                Phase.BgColor2 = Color.FromArgb(28, 28, 28);
                Phase.ForeColor = Color.White;
            }
            SendCommon();
        }

        #region 推子
        private void TrackBar_Gain_ValueChanged(object sender, EventArgs e)
        {
            // The fader is built with maximum 1120 and start value 1000. The stored Gain therefore
            // runs 0..1120, and the readout shows -100.0dB to +12.0dB.
            MainFrm.channeData.Common[Channel].Data.Gain = (ushort)TrackBar_Gain.Value;
            GainValue.Text = GainText(TrackBar_Gain.Value, 1000);
            SendCommon();
        }

        private void TrackBar_Delay_ValueChanged(object sender, EventArgs e)
        {
            // Delay is stored in 0.1 ms steps. The fader maximum of 5000 gives 0.0 to 500.0 ms;
            // for example, 125 shows 12.5ms.
            MainFrm.channeData.Common[Channel].Data.Delay = (uint)TrackBar_Delay.Value;
            DelayValue.Text = (TrackBar_Delay.Value / 10f).ToString("0.0") + "ms";
            SendCommon();
        }

        private void TrackBar_Mic_ValueChanged(object sender, EventArgs e)
        {
            // Mic and Axe share the channel's Gain record. Each fader writes only its own field
            // but sends the whole record.
            MainFrm.channeData.Gain[Channel].Data.Mic = (ushort)TrackBar_Mic.Value;
            MicValue.Text = GainText(TrackBar_Mic.Value, 1000);
            SendData.SendToCachePool(0x02, (byte)Channel, 0x01, MainFrm.channeData.Gain[Channel].Data);
        }

        private void TrackBar_Axe_ValueChanged(object sender, EventArgs e)
        {
            MainFrm.channeData.Gain[Channel].Data.Axe = (ushort)TrackBar_Axe.Value;
            AxeValue.Text = GainText(TrackBar_Axe.Value, 1000);
            SendData.SendToCachePool(0x02, (byte)Channel, 0x01, MainFrm.channeData.Gain[Channel].Data);
        }

        private void TrackBar_Music_ValueChanged(object sender, EventArgs e)
        {
            MainFrm.channeData.Music[Channel].Data.Music = (ushort)TrackBar_Music.Value;
            MusicValue.Text = GainText(TrackBar_Music.Value, 1000);
            SendData.SendToCachePool(0x02, (byte)Channel, 0x02, MainFrm.channeData.Music[Channel].Data);
        }
        #endregion

        #region 均衡
        /// <summary>
        /// 均衡增益推子, TabIndex 为段号, 值 = dB*10+240
        /// </summary>
        private void EQGain_ValueChanged(object sender, EventArgs e)
        {
            // One handler serves all 12 EQ faders. TabIndex was set to the band number 0..11 at
            // creation, and it indexes both the band records and the EQGain readout labels.
            WTrackBar Control = (WTrackBar)sender;
            MainFrm.channeData.EQ[Channel].Data[Control.TabIndex].Gain = (ushort)Control.Value;
            EQGain[Control.TabIndex].Text = GainText(Control.Value, 240);
            SendEQ(Control.TabIndex);
        }

        /// <summary>
        /// 频率: 回车后限制在 20-20000Hz
        /// </summary>
        public void Freq_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            TextBox Control = (TextBox)sender;
            // An optional "Hz" suffix is stripped before parsing, so "1000Hz" and "1000" are both
            // accepted.
            if (ParseEnter(e, Control.Text.Replace("Hz", ""), 20, 20000, out int value))
            {
                MainFrm.channeData.EQ[Channel].Data[Control.TabIndex].Freq = (ushort)value;
                SendEQ(Control.TabIndex);
            }
            // On every Enter, valid or not, the box is rewritten from the stored value. Rejected
            // text reverts, clamped text shows the clamped number, and the Hz suffix is dropped.
            if (e.KeyCode == Keys.Enter)
                Control.Text = MainFrm.channeData.EQ[Channel].Data[Control.TabIndex].Freq.ToString();
        }

        /// <summary>
        /// Q 值: 保存为 Communal.m_nQ 中最接近的序号
        /// </summary>
        public void QValue_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            TextBox Control = (TextBox)sender;
            // q is typed in display units, while m_nQ holds tenths, hence the comparisons against
            // q * 10. Typing 1.4 compares against 14.
            if (e.KeyCode == Keys.Enter && float.TryParse(Control.Text, out float q))
            {
                // This is a linear nearest-match search starting from index 0. The strict < keeps
                // the lower index when two entries are equally close, and the stored Q is the
                // table index, not the Q itself.
                int index = 0;
                for (int i = 1; i < Communal.m_nQ.Length; i++)
                {
                    if (Math.Abs(Communal.m_nQ[i] - q * 10) < Math.Abs(Communal.m_nQ[index] - q * 10))
                        index = i;
                }
                MainFrm.channeData.EQ[Channel].Data[Control.TabIndex].Q = (ushort)index;
                SendEQ(Control.TabIndex);
            }
            // Redisplays the table entry for the stored index, so the box shows the snapped Q
            // rather than what was typed.
            if (e.KeyCode == Keys.Enter)
                Control.Text = (Communal.m_nQ[MainFrm.channeData.EQ[Channel].Data[Control.TabIndex].Q] / 10.0).ToString();
        }

        /// <summary>
        /// 滤波类型, Tag: 0 峰值, 1 低架, 2 高架
        /// </summary>
        private void Type_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton Control = (RadioButton)sender;
            // Switching a band's type raises CheckedChanged on both the old and the new button.
            // Only the newly checked one writes and sends, so each switch sends once.
            if (Control.Checked)
            {
                // Tag is the boxed int 0, 1 or 2 assigned when the three buttons were built.
                // TabIndex is the band number.
                MainFrm.channeData.EQ[Channel].Data[Control.TabIndex].Type = Convert.ToByte(Control.Tag);
                SendEQ(Control.TabIndex);
            }
        }
        #endregion

        #region 压限
        /// <summary>
        /// 启动时间: 显示值 = 保存值 + 5ms
        /// </summary>
        public void Attack_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // Accepts 5..200 ms and stores value - 5, so the byte holds 0..195. For example, 10ms
            // is stored as 5.
            if (ParseEnter(e, Attack.Text.Replace("ms", ""), 5, 200, out int value))
            {
                MainFrm.channeData.Compressor[Channel].Data.Attack = (byte)(value - 5);
                SendCompressor();
            }
            if (e.KeyCode == Keys.Enter)
                Attack.Text = (MainFrm.channeData.Compressor[Channel].Data.Attack + 5).ToString();
        }

        /// <summary>
        /// 阈值: 显示值 = 保存值 - 80dB
        /// </summary>
        public void Threshold_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // Accepts -80..0 dB and stores value + 80, keeping the ushort at 0..80. For example,
            // -20dB becomes 60.
            if (ParseEnter(e, Threshold.Text.Replace("dB", ""), -80, 0, out int value))
            {
                MainFrm.channeData.Compressor[Channel].Data.Threshold = (ushort)(value + 80);
                SendCompressor();
            }
            if (e.KeyCode == Keys.Enter)
                Threshold.Text = (MainFrm.channeData.Compressor[Channel].Data.Threshold - 80).ToString();
        }

        /// <summary>
        /// 压缩比: 显示值 = 保存值 + 1
        /// </summary>
        public void Ratio_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // Accepts 1..20 and stores value - 1, so a ratio of 4 is stored as 3.
            if (ParseEnter(e, Rat.Text, 1, 20, out int value))
            {
                MainFrm.channeData.Compressor[Channel].Data.Rate = (byte)(value - 1);
                SendCompressor();
            }
            if (e.KeyCode == Keys.Enter)
                Rat.Text = (MainFrm.channeData.Compressor[Channel].Data.Rate + 1).ToString();
        }

        private void Release_SelectedIndexChanged(object sender, EventArgs e)
        {
            MainFrm.channeData.Compressor[Channel].Data.Release = (byte)Release.SelectedIndex;
            SendCompressor();
        }
        #endregion

        #region 分频
        private void HPFType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The combined list index is split into type (index / 4) and slope (index % 4). Index
            // 11 gives type 2, slope 3.
            MainFrm.channeData.Xover[Channel].Data.HT = (byte)(HPFType.SelectedIndex / 4);
            MainFrm.channeData.Xover[Channel].Data.HS = (byte)(HPFType.SelectedIndex % 4);
            SendXover();
        }

        private void LPFType_SelectedIndexChanged(object sender, EventArgs e)
        {
            MainFrm.channeData.Xover[Channel].Data.LT = (byte)(LPFType.SelectedIndex / 4);
            MainFrm.channeData.Xover[Channel].Data.LS = (byte)(LPFType.SelectedIndex % 4);
            SendXover();
        }

        /// <summary>
        /// 高通/低通频率: 回车后限制在 20-20000Hz
        /// </summary>
        public void XoverFreq_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // One handler serves both crossover frequency boxes and tells them apart by reference
            // to HPFFreq. Any other box wired here writes LPF.
            TextBox Control = (TextBox)sender;
            if (ParseEnter(e, Control.Text.Replace("Hz", ""), 20, 20000, out int value))
            {
                if (Control == HPFFreq)
                    MainFrm.channeData.Xover[Channel].Data.HPF = (ushort)value;
                else
                    MainFrm.channeData.Xover[Channel].Data.LPF = (ushort)value;
                SendXover();
            }
            if (e.KeyCode == Keys.Enter)
                Control.Text = (Control == HPFFreq ? MainFrm.channeData.Xover[Channel].Data.HPF : MainFrm.channeData.Xover[Channel].Data.LPF).ToString();
        }
        #endregion

        #region 控件创建
        private Label NewLabel(Control parent, string text, int x, int y, int width)
        {
            Label label = new Label();
            label.Font = new Font("Arial", 9F);
            label.ForeColor = Color.White;
            label.Location = new Point(x, y);
            label.Size = new Size(width, 20);
            label.Text = text;
            label.TextAlign = ContentAlignment.MiddleCenter;
            // The label is added to parent and also returned, so callers can keep it for later
            // text updates.
            parent.Controls.Add(label);
            return label;
        }

        /// <summary>
        /// tabIndex does not set tab order here. The EQ boxes use it to carry the band number back
        /// to their handlers, and the other boxes pass 0.
        /// </summary>
        private TextBox NewTextBox(int x, int y, int width, int tabIndex, PreviewKeyDownEventHandler keyDown)
        {
            TextBox box = new TextBox();
            box.BackColor = Color.FromArgb(40, 40, 40);
            box.BorderStyle = BorderStyle.FixedSingle;
            box.Font = new Font("Arial", 9F);
            box.ForeColor = Color.White;
            box.Location = new Point(x, y);
            box.Size = new Size(width, 21);
            box.TabIndex = tabIndex;
            box.TextAlign = HorizontalAlignment.Center;
            box.PreviewKeyDown += keyDown;
            this.Controls.Add(box);
            return box;
        }

        private ComboBox NewComboBox(int x, int y, object[] items)
        {
            ComboBox box = new ComboBox();
            box.BackColor = Color.FromArgb(40, 40, 40);
            box.DropDownStyle = ComboBoxStyle.DropDownList;
            box.Font = new Font("Arial", 9F);
            box.ForeColor = Color.White;
            box.Location = new Point(x, y);
            box.Size = new Size(190, 23);
            box.Items.AddRange(items);
            // SelectedIndex is set before InitializeComponent attaches any handler, so building
            // the box sends nothing.
            box.SelectedIndex = 0;
            this.Controls.Add(box);
            return box;
        }

        private WTrackBar NewTrackBar(int x, int y, Size size, int maximum, int value, int tabIndex, EventHandler valueChanged)
        {
            WTrackBar bar = new WTrackBar();
            ((System.ComponentModel.ISupportInitialize)(bar)).BeginInit();
            bar.AutoSize = false;
            bar.BackColor = Color.Transparent;
            bar.ColorBackLine = Color.Black;
            bar.ColorSurfaceLine = Color.Black;
            bar.ImageSliderDown = Resources.Slider_Horizontal;
            bar.ImageSliderNormal = Resources.Slider_Horizontal;
            bar.ImageSliderOver = Resources.Slider_Horizontal;
            bar.lineWidth = 4;
            bar.Location = new Point(x, y);
            bar.Maximum = maximum;
            // A bar taller than wide, such as the 40x250 EQ fader, becomes vertical. Wider bars
            // stay horizontal and get the horizontal background image.
            if (size.Height > size.Width)
                bar.Orientation = Orientation.Vertical;
            else
                bar.BackgroundImage = Resources.SliderBg_Horizontal;
            bar.Size = size;
            bar.TabIndex = tabIndex;
            bar.TickFrequency = 1;
            bar.TrackLineWidth = 4;
            bar.TrackSliderSize = new Size(30, 20);
            bar.TrackStyle = WTrackBar.DrawTrackMode.Image;
            // Value is assigned before ValueChanged is subscribed, so the start value (1000 or
            // 240) does not trigger a send during construction.
            bar.Value = value;
            bar.ValueChanged += valueChanged;
            ((System.ComponentModel.ISupportInitialize)(bar)).EndInit();
            this.Controls.Add(bar);
            return bar;
        }

        private WRoundButton NewButton(int x, string text, Color foreColor, EventHandler click)
        {
            WRoundButton button = new WRoundButton();
            button.BackColor = Color.Transparent;
            button.BgColor = Color.FromArgb(40, 40, 40);
            button.BgColor2 = Color.FromArgb(28, 28, 28);
            button.BorderColor = Color.FromArgb(208, 208, 208);
            button.BorderWidth = 1;
            button.FlatAppearance.BorderSize = 0;
            button.FlatStyle = FlatStyle.Flat;
            button.Font = new Font("Arial", 9F);
            button.ForeColor = foreColor;
            button.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
            // Every button sits on the same row at y = 12; only x varies.
            button.Location = new Point(x, 12);
            button.Radius = 6;
            button.Size = new Size(65, 23);
            button.Text = text;
            button.TextAlign = ContentAlignment.MiddleCenter;
            button.UseVisualStyleBackColor = false;
            button.Click += click;
            this.Controls.Add(button);
            return button;
        }
        #endregion

        /// <summary>
        /// 左边: 静音, 反相, 五个推子, 压限, 分频; 右边: 12 段均衡
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            Size horizontal = new Size(272, 40);
            this.Mute = NewButton(80, "静 音", Color.FromArgb(215, 149, 146), this.Mute_Click);
            this.Phase = NewButton(160, "反 相", Color.White, this.Phase_Click);
            NewLabel(this, "增益", 5, 60, 60);
            this.TrackBar_Gain = NewTrackBar(65, 50, horizontal, 1120, 1000, 0, this.TrackBar_Gain_ValueChanged);
            this.GainValue = NewLabel(this, "0.0dB", 340, 60, 70);
            NewLabel(this, "延时", 5, 110, 60);
            this.TrackBar_Delay = NewTrackBar(65, 100, horizontal, 5000, 0, 0, this.TrackBar_Delay_ValueChanged);
            this.DelayValue = NewLabel(this, "0.0ms", 340, 110, 70);
            NewLabel(this, "话筒", 5, 160, 60);
            this.TrackBar_Mic = NewTrackBar(65, 150, horizontal, 1120, 1000, 0, this.TrackBar_Mic_ValueChanged);
            this.MicValue = NewLabel(this, "0.0dB", 340, 160, 70);
            NewLabel(this, "效果", 5, 210, 60);
            this.TrackBar_Axe = NewTrackBar(65, 200, horizontal, 1120, 1000, 0, this.TrackBar_Axe_ValueChanged);
            this.AxeValue = NewLabel(this, "0.0dB", 340, 210, 70);
            NewLabel(this, "音乐", 5, 260, 60);
            this.TrackBar_Music = NewTrackBar(65, 250, horizontal, 1120, 1000, 0, this.TrackBar_Music_ValueChanged);
            this.MusicValue = NewLabel(this, "0.0dB", 340, 260, 70);

            NewLabel(this, "压 限", 5, 320, 190);
            NewLabel(this, "阈值(dB)", 5, 350, 90);
            this.Threshold = NewTextBox(100, 350, 90, 0, this.Threshold_PreviewKeyDown);
            NewLabel(this, "启动(ms)", 5, 380, 90);
            this.Attack = NewTextBox(100, 380, 90, 0, this.Attack_PreviewKeyDown);
            NewLabel(this, "释放", 5, 410, 90);
            this.Release = NewComboBox(100, 410, Communal.ReStringe);
            this.Release.Size = new Size(90, 23);
            this.Release.SelectedIndexChanged += new EventHandler(this.Release_SelectedIndexChanged);
            NewLabel(this, "压缩比", 5, 440, 90);
            this.Rat = NewTextBox(100, 440, 90, 0, this.Ratio_PreviewKeyDown);

            object[] filters = new object[12];
            for (int i = 0; i < filters.Length; i++)
                filters[i] = FilterKind[i / 4] + " " + FilterSlope[i % 4];
            NewLabel(this, "高通", 215, 320, 190);
            this.HPFType = NewComboBox(215, 350, filters);
            this.HPFType.SelectedIndexChanged += new EventHandler(this.HPFType_SelectedIndexChanged);
            this.HPFFreq = NewTextBox(215, 380, 190, 0, this.XoverFreq_PreviewKeyDown);
            NewLabel(this, "低通", 215, 410, 190);
            this.LPFType = NewComboBox(215, 440, filters);
            this.LPFType.SelectedIndexChanged += new EventHandler(this.LPFType_SelectedIndexChanged);
            this.LPFFreq = NewTextBox(215, 470, 190, 0, this.XoverFreq_PreviewKeyDown);

            string[] types = { "PEQ", "LS", "HS" };
            for (int i = 0; i < 12; i++)
            {
                int x = 430 + i * 70;
                NewLabel(this, (i + 1).ToString(), x, 10, 70);
                TrackBars[i] = NewTrackBar(x + 15, 35, new Size(40, 250), 480, 240, i, this.EQGain_ValueChanged);
                EQGain[i] = NewLabel(this, "0.0dB", x, 290, 70);
                Frequency[i] = NewTextBox(x + 5, 315, 60, i, this.Freq_PreviewKeyDown);
                QValue[i] = NewTextBox(x + 5, 345, 60, i, this.QValue_PreviewKeyDown);
                // 每段一组单选按钮
                WPanel group = new WPanel();
                group.Location = new Point(x + 5, 375);
                group.Size = new Size(65, 72);
                RadioButton[] buttons = new RadioButton[3];
                for (int t = 0; t < 3; t++)
                {
                    buttons[t] = new RadioButton();
                    buttons[t].Font = new Font("Arial", 9F);
                    buttons[t].ForeColor = Color.White;
                    buttons[t].Location = new Point(0, t * 24);
                    buttons[t].Size = new Size(65, 22);
                    buttons[t].TabIndex = i;
                    buttons[t].Tag = t;
                    buttons[t].Text = types[t];
                    buttons[t].CheckedChanged += new EventHandler(this.Type_CheckedChanged);
                    group.Controls.Add(buttons[t]);
                }
                PType[i] = buttons[0];
                LsType[i] = buttons[1];
                HsType[i] = buttons[2];
                this.Controls.Add(group);
            }

            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(32, 32, 32);
            this.ClientSize = new Size(1280, 595);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "OutFrm";
            this.Text = "OutFrm";
            this.ResumeLayout(false);
        }

        public WRoundButton Mute;
        public WRoundButton Phase;
        public WTrackBar TrackBar_Gain;
        public WTrackBar TrackBar_Delay;
        public WTrackBar TrackBar_Axe;
        public WTrackBar TrackBar_Mic;
        public WTrackBar TrackBar_Music;
        /// <summary>
        /// One vertical fader per EQ band, indexed 0..11 like the band records.
        /// </summary>
        public WTrackBar[] TrackBars = new WTrackBar[12];
        public TextBox[] Frequency = new TextBox[12];
        public TextBox[] QValue = new TextBox[12];
        /// <summary>
        /// PType, LsType and HsType hold each band's buttons with Tag 0, 1 and 2. Each trio shares
        /// its own WPanel, so only one button per band can be checked.
        /// </summary>
        public RadioButton[] PType = new RadioButton[12];
        public RadioButton[] LsType = new RadioButton[12];
        public RadioButton[] HsType = new RadioButton[12];
        public TextBox Attack;
        public TextBox Threshold;
        public TextBox Rat;
        public ComboBox Release;
        public ComboBox HPFType;
        public ComboBox LPFType;
        public TextBox HPFFreq;
        public TextBox LPFFreq;
        /// <summary>
        /// Per-band dB readouts, updated by EQGain_ValueChanged.
        /// </summary>
        private Label[] EQGain = new Label[12];
        private Label GainValue;
        private Label DelayValue;
        private Label MicValue;
        private Label AxeValue;
        private Label MusicValue;
    }
}
