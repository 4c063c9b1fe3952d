/*
 * Edits device-wide settings and pushes each change to the device. The combo and checkbox handlers
 * send fixed commands through SendData.DeviceReadWrite: 0xE1 with a setting number 0x01..0x05 and
 * up to four data bytes. The three noise-gate faders write into the shared
 * MainFrm.channeData.Noise record and queue it whole. Most sends are gated on SendData.IsPass, so
 * changes made while it is false update at most the local copy. The version labels are public and
 * only set here to "V0.0".
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SelvoRo.MyControl.TrackBar;
using SelvoRo.Properties;

namespace SelvoRo.Page
{
    /// <summary>
    ///说    明： 系统页面 (模式, 开机模式, 语言, 面板锁, 波特率, 噪声门, 版本)
    /// </summary>
    public class SystemFrm : Form
    {
        /// <summary>
        /// Last-constructed instance, assigned after the controls are built.
        /// </summary>
        public static SystemFrm Instance = null;
        /// <summary>
        /// 波特率, 顺序与 MainFrm 的系统数据回复相同
        /// </summary>
        private static readonly int[] BaudRate = { 4800, 9600, 14400, 19200, 38400, 56000, 57600, 115200 };

        public SystemFrm()
        {
            InitializeComponent();
            Instance = this;
        }

        /// <summary>
        /// 调用模式: 发送调用命令后重新读取全部数据
        /// </summary>
        private void Com_Mode_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Unlike the other handlers, this one stores nothing when IsPass is false. The mode in
            // channeData and MainFrm's label change only when the command can be sent.
            if (!SendData.IsPass)
                return;
            MainFrm.channeData.CurrentMode = (byte)Com_Mode.SelectedIndex;
            MainFrm.Instance.CurrentMode.Text = Com_Mode.SelectedItem.ToString();
            MainFrm.channeData.IsCall = true;
            // IsPass is cleared before the two commands go out. While it stays false, every gated
            // handler on this page stops sending, and further mode changes are ignored.
            SendData.IsPass = false;
            // Setting 0x01 carries the new mode index. The 0xC1 command that follows is the read
            // request described in the summary.
            SendData.DeviceReadWrite(0xE1, 0x01, MainFrm.channeData.CurrentMode, 0x00, 0x00, 0x00);
            SendData.DeviceReadWrite(0xC1, 0x00, 0x00, 0x00, 0x00, 0x00);
        }

        private void Com_Boot_SelectedIndexChanged(object sender, EventArgs e)
        {
            MainFrm.channeData.BootMode = (byte)Com_Boot.SelectedIndex;
            if (SendData.IsPass)
                SendData.DeviceReadWrite(0xE1, 0x02, MainFrm.channeData.BootMode, 0x00, 0x00, 0x00);
        }

        private void Com_Language_SelectedIndexChanged(object sender, EventArgs e)
        {
            MainFrm.channeData.Language = Com_Language.SelectedIndex;
            if (SendData.IsPass)
                SendData.DeviceReadWrite(0xE1, 0x03, (byte)MainFrm.channeData.Language, 0x00, 0x00, 0x00);
        }

        private void Lock_Switch_CheckedChanged(object sender, EventArgs e)
        {
            // The lock state is kept only by the checkbox; nothing is stored in channeData.
            if (SendData.IsPass)
                SendData.DeviceReadWrite(0xE1, 0x04, (byte)(Lock_Switch.Checked ? 1 : 0), 0x00, 0x00, 0x00);
        }

        private void Com_Baud_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedIndex maps straight into BaudRate, because the combo items were copied from
            // that same array in order.
            int baud = BaudRate[Com_Baud.SelectedIndex];
            MainFrm.channeData.Baud = baud;
            if (SendData.IsPass)
                SendData.DeviceReadWrite(0xE1, 0x05, (byte)baud, (byte)(baud >> 8), (byte)(baud >> 16), (byte)(baud >> 24));
        }

        /// <summary>
        /// 噪声门: 每个推子保存自己的值, 然后发送 Noise 记录
        /// </summary>
        private void TrackBar_NoiseGate_ValueChanged(object sender, EventArgs e)
        {
            // The three faders share one Noise record, so any single change resends all three
            // values. The channel byte is fixed at 0x00 because Noise has no per-output index.
            MainFrm.channeData.Noise.Data.Noise = (ushort)TrackBar_NoiseGate.Value;
            NoiseGate.Text = TrackBar_NoiseGate.Value.ToString();
            SendData.SendToCachePool(0x02, 0x00, 0x07, MainFrm.channeData.Noise.Data);
        }

        private void TrackBar_NoiseAttack_ValueChanged(object sender, EventArgs e)
        {
            MainFrm.channeData.Noise.Data.Attack = (byte)TrackBar_NoiseAttack.Value;
            NoiseAttack.Text = TrackBar_NoiseAttack.Value.ToString();
            SendData.SendToCachePool(0x02, 0x00, 0x07, MainFrm.channeData.Noise.Data);
        }

        private void TrackBar_NoiseRelease_ValueChanged(object sender, EventArgs e)
        {
            MainFrm.channeData.Noise.Data.Release = (byte)TrackBar_NoiseRelease.Value;
            NoiseRelease.Text = TrackBar_NoiseRelease.Value.ToString();
            SendData.SendToCachePool(0x02, 0x00, 0x07, MainFrm.channeData.Noise.Data);
        }

        private Label NewLabel(string text, int x, int y, int width)
        {
            Label label = new Label();
            label.Font = new Font("Arial", 10F);
            label.ForeColor = Color.White;
            label.Location = new Point(x, y);
            label.Size = new Size(width, 22);
            label.Text = text;
            label.TextAlign = ContentAlignment.MiddleLeft;
            this.Controls.Add(label);
            return label;
        }

        private ComboBox NewComboBox(int y, object[] items)
        {
            ComboBox box = new ComboBox();
            box.BackColor = Color.FromArgb(40, 40, 40);
            box.DropDownStyle = ComboBoxStyle.DropDownList;
            box.Font = new Font("Arial", 10F);
            box.ForeColor = Color.White;
            box.Location = new Point(200, y);
            box.Size = new Size(240, 24);
            box.Items.AddRange(items);
            box.SelectedIndex = 0;
            this.Controls.Add(box);
            return box;
        }

        private WTrackBar NewTrackBar(int y, int maximum, EventHandler valueChanged)
        {
            WTrackBar bar = new WTrackBar();
            ((System.ComponentModel.ISupportInitialize)(bar)).BeginInit();
            bar.AutoSize = false;
            bar.BackColor = Color.Transparent;
            bar.BackgroundImage = Resources.SliderBg_Horizontal;
            bar.ColorBackLine = Color.Black;
            bar.ColorSurfaceLine = Color.Black;
            bar.ImageSliderDown = Resources.Slider_Horizontal;
            bar.ImageSliderNormal = Resources.Slider_Horizontal;
            bar.ImageSliderOver = Resources.Slider_Horizontal;
            bar.lineWidth = 4;
            // The 40-pixel bar is shifted up 8 pixels to line up with the 22-pixel label row at y.
            bar.Location = new Point(700, y - 8);
            bar.Maximum = maximum;
            bar.Size = new Size(272, 40);
            bar.TickFrequency = 1;
            bar.TrackLineWidth = 4;
            bar.TrackSliderSize = new Size(30, 20);
            bar.TrackStyle = WTrackBar.DrawTrackMode.Image;
            bar.ValueChanged += valueChanged;
            ((System.ComponentModel.ISupportInitialize)(bar)).EndInit();
            this.Controls.Add(bar);
            return bar;
        }

        /// <summary>
        /// Com_Baud's SelectedIndex = 7 (115200) is set before its handler is attached, so the
        /// default rate is not sent at startup. The noise faders all have maximum 100, and their
        /// labels show the raw value.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            string[] modes = new string[8];
            for (int i = 0; i < 8; i++)
                modes[i] = "模式 " + (i + 1);
            object[] bauds = new object[BaudRate.Length];
            BaudRate.CopyTo(bauds, 0);

            NewLabel("当前模式", 60, 40, 130);
            this.Com_Mode = NewComboBox(40, modes);
            this.Com_Mode.SelectedIndexChanged += new EventHandler(this.Com_Mode_SelectedIndexChanged);
            NewLabel("开机模式", 60, 90, 130);
            this.Com_Boot = NewComboBox(90, modes);
            this.Com_Boot.SelectedIndexChanged += new EventHandler(this.Com_Boot_SelectedIndexChanged);
            NewLabel("语言 Language", 60, 140, 130);
            this.Com_Language = NewComboBox(140, new object[] { "中文", "English" });
            this.Com_Language.SelectedIndexChanged += new EventHandler(this.Com_Language_SelectedIndexChanged);
            NewLabel("波特率", 60, 190, 130);
            this.Com_Baud = NewComboBox(190, bauds);
            this.Com_Baud.SelectedIndex = 7;
            this.Com_Baud.SelectedIndexChanged += new EventHandler(this.Com_Baud_SelectedIndexChanged);
            NewLabel("面板锁", 60, 240, 130);
            this.Lock_Switch = new CheckBox();
            this.Lock_Switch.Font = new Font("Arial", 10F);
            this.Lock_Switch.ForeColor = Color.White;
            this.Lock_Switch.Location = new Point(200, 240);
            this.Lock_Switch.Size = new Size(120, 22);
            this.Lock_Switch.Text = "锁定";
            this.Lock_Switch.CheckedChanged += new EventHandler(this.Lock_Switch_CheckedChanged);
            this.Controls.Add(this.Lock_Switch);
            NewLabel("软件版本", 60, 290, 130);
            this.SoftwareVer = NewLabel("V0.0", 200, 290, 120);
            NewLabel("硬件版本", 60, 340, 130);
            this.HardwareVer = NewLabel("V0.0", 200, 340, 120);

            NewLabel("噪声门", 560, 40, 130);
            this.NoiseGate = NewLabel("0", 990, 40, 60);
            this.TrackBar_NoiseGate = NewTrackBar(40, 100, this.TrackBar_NoiseGate_ValueChanged);
            NewLabel("启动时间", 560, 90, 130);
            this.NoiseAttack = NewLabel("0", 990, 90, 60);
            this.TrackBar_NoiseAttack = NewTrackBar(90, 100, this.TrackBar_NoiseAttack_ValueChanged);
            NewLabel("释放时间", 560, 140, 130);
            this.NoiseRelease = NewLabel("0", 990, 140, 60);
            this.TrackBar_NoiseRelease = NewTrackBar(140, 100, this.TrackBar_NoiseRelease_ValueChanged);

            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(32, 32, 32);
            this.ClientSize = new Size(1280, 595);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "SystemFrm";
            this.Text = "SystemFrm";
            this.ResumeLayout(false);
        }

        public ComboBox Com_Mode;
        public ComboBox Com_Boot;
        public ComboBox Com_Language;
        public ComboBox Com_Baud;
        public CheckBox Lock_Switch;
        public Label SoftwareVer;
        public Label HardwareVer;
        public WTrackBar TrackBar_NoiseGate;
        public WTrackBar TrackBar_NoiseAttack;
        public WTrackBar TrackBar_NoiseRelease;
        private Label NoiseGate;
        private Label NoiseAttack;
        private Label NoiseRelease;
    }
}
