/*
 * Builds the borderless home page with four input radio buttons and sixteen level bars labelled
 * from OutName. Choosing an input stores its code in MainFrm's shared source data and passes that
 * data to SendData.SendToCachePool.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SelvoRo.MyControl.Signal;

namespace SelvoRo.Page
{
    /// <summary>
    ///说    明： 首页 (音源选择, 16 路输出电平)
    /// </summary>
    public class HomeFrm : Form
    {
        /// <summary>
        /// Set by the constructor, so it holds the most recently built page.
        /// </summary>
        public static HomeFrm Instance = null;
        /// <summary>
        /// 输出名称, 与 MainFrm 的输出按钮顺序相同
        /// </summary>
        public static readonly string[] OutName = { "L", "R", "CEN", "SW1", "LS", "RS", "LRS", "RRS", "SW2", "SW3", "LTF", "RTF", "LTM", "RTM", "LTR", "RTR" };

        public HomeFrm()
        {
            InitializeComponent();
            Instance = this;
        }

        /// <summary>
        /// 音源选择, TabIndex 即音源代码
        /// </summary>
        private void Source_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton Control = (RadioButton)sender;
            // Switching inputs raises this for both buttons, and only the newly checked one sends.
            if (Control.Checked)
            {
                // TabIndex is 80 + i, so choosing 输入 2 sends code 81.
                MainFrm.channeData.Source.Data.Source = (byte)Control.TabIndex;
                SendData.SendToCachePool(0x02, 0x00, 0x06, MainFrm.channeData.Source.Data);
            }
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            Label label = new Label();
            label.Font = new Font("Arial", 10F);
            label.ForeColor = Color.White;
            label.Location = new Point(40, 30);
            label.Size = new Size(60, 20);
            label.Text = "音 源";
            this.Controls.Add(label);
            for (int i = 0; i < Source.Length; i++)
            {
                Source[i] = new RadioButton();
                Source[i].Font = new Font("Arial", 10F);
                Source[i].ForeColor = Color.White;
                Source[i].Location = new Point(110 + i * 120, 28);
                Source[i].Name = "Source" + (i + 1);
                Source[i].Size = new Size(110, 24);
                Source[i].TabIndex = 80 + i;
                Source[i].Text = "输入 " + (i + 1);
                Source[i].CheckedChanged += new EventHandler(this.Source_CheckedChanged);
                this.Controls.Add(Source[i]);
            }
            for (int i = 0; i < 16; i++)
            {
                SignalBar[i] = new WSignalBar();
                SignalBar[i].Location = new Point(30 + i * 78, 90);
                SignalBar[i].Name = "SignalBar" + (i + 1);
                SignalBar[i].Size = new Size(20, 420);
                SignalBar[i].TabIndex = i;
                this.Controls.Add(SignalBar[i]);
                label = new Label();
                label.Font = new Font("Arial", 10F);
                label.ForeColor = Color.White;
                label.Location = new Point(10 + i * 78, 520);
                label.Size = new Size(60, 20);
                label.Text = OutName[i];
                label.TextAlign = ContentAlignment.MiddleCenter;
                this.Controls.Add(label);
            }
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(32, 32, 32);
            this.ClientSize = new Size(1280, 595);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "HomeFrm";
            this.Text = "HomeFrm";
            this.ResumeLayout(false);
        }

        public RadioButton[] Source = new RadioButton[4];
        public WSignalBar[] SignalBar = new WSignalBar[16];
    }
}
