/*
 * Provides a borderless window whose 30-pixel top panel stands in for the system title bar. The
 * panel mirrors the form's Text and hosts a hidden read progress bar (maximum 74), minimize and
 * close buttons, and click-drag moving of the form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SelvoRo.MyControl.Button;
using SelvoRo.MyControl.Panel;

namespace SelvoRo.Page
{
    /// <summary>
    /// 窗体样式: 无边框窗体, 顶部 30 像素的标题栏 (图标, 标题, 读取进度, 最小化, 关闭)
    /// </summary>
    public class StyleFrm : Form
    {
        /// <summary>
        /// Pointer position within the pressed control at MouseDown; drag offsets are measured from
        /// it.
        /// </summary>
        private Point mPoint;

        public StyleFrm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 标题栏显示窗体的 Text
        /// </summary>
        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            // Keeps the title label in step whenever Text is set, including by derived forms.
            title.Text = Text;
        }

        #region 窗体拖动
        private void titleBar_MouseDown(object sender, MouseEventArgs e)
        {
            mPoint = new Point(e.X, e.Y);
        }

        private void titleBar_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // Moves the form by the pointer's offset from the press point. Logo and title
                // share these handlers, but each reports coordinates relative to itself, matching
                // its own MouseDown.
                this.Location = new Point(this.Location.X + e.X - mPoint.X, this.Location.Y + e.Y - mPoint.Y);
            }
        }
        #endregion

        private void titleMin_Click(object sender, EventArgs e)
        {
            this.WindowState = FormWindowState.Minimized;
        }

        private void titleClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void InitializeComponent()
        {
            this.titleBar = new WTitleBarPanel();
            this.Logo = new PictureBox();
            this.title = new Label();
            this.ReadProgressBar = new ProgressBar();
            this.titleMin = new WButton();
            this.titleClose = new WButton();
            this.titleBar.SuspendLayout();
            this.SuspendLayout();
            // 
            // titleBar
            // 
            this.titleBar.Controls.Add(this.Logo);
            this.titleBar.Controls.Add(this.title);
            this.titleBar.Controls.Add(this.ReadProgressBar);
            this.titleBar.Controls.Add(this.titleMin);
            this.titleBar.Controls.Add(this.titleClose);
            this.titleBar.Dock = DockStyle.Top;
            this.titleBar.Location = new Point(0, 0);
            this.titleBar.Margin = new Padding(0);
            this.titleBar.Name = "titleBar";
            this.titleBar.Size = new Size(1280, 30);
            this.titleBar.TabIndex = 0;
            this.titleBar.MouseDown += new MouseEventHandler(this.titleBar_MouseDown);
            this.titleBar.MouseMove += new MouseEventHandler(this.titleBar_MouseMove);
            // 
            // Logo
            // 
            this.Logo.BackColor = Color.Transparent;
            this.Logo.Location = new Point(3, 3);
            this.Logo.Name = "Logo";
            this.Logo.Size = new Size(24, 24);
            this.Logo.SizeMode = PictureBoxSizeMode.Zoom;
            this.Logo.TabStop = false;
            this.Logo.MouseDown += new MouseEventHandler(this.titleBar_MouseDown);
            this.Logo.MouseMove += new MouseEventHandler(this.titleBar_MouseMove);
            // 
            // title
            // 
            this.title.AutoSize = true;
            this.title.BackColor = Color.Transparent;
            this.title.Font = new Font("Arial", 9F);
            this.title.ForeColor = Color.White;
            this.title.Location = new Point(33, 8);
            this.title.Name = "title";
            this.title.MouseDown += new MouseEventHandler(this.titleBar_MouseDown);
            this.title.MouseMove += new MouseEventHandler(this.titleBar_MouseMove);
            // 
            // ReadProgressBar
            // 
            this.ReadProgressBar.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.ReadProgressBar.Location = new Point(1010, 10);
            this.ReadProgressBar.Maximum = 74;
            this.ReadProgressBar.Name = "ReadProgressBar";
            this.ReadProgressBar.Size = new Size(200, 10);
            this.ReadProgressBar.Visible = false;
            // 
            // titleMin
            // 
            this.titleMin.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.titleMin.BackColor = Color.Transparent;
            this.titleMin.BackColorLeave = Color.Transparent;
            this.titleMin.BackColorM = Color.Transparent;
            this.titleMin.BackColorMove = Color.FromArgb(64, 64, 64);
            this.titleMin.FontM = new Font("Arial", 9F);
            this.titleMin.Location = new Point(1222, 2);
            this.titleMin.Name = "titleMin";
            this.titleMin.Size = new Size(27, 23);
            this.titleMin.TextColor = Color.White;
            this.titleMin.TextM = "—";
            this.titleMin.Click += new EventHandler(this.titleMin_Click);
            // 
            // titleClose
            // 
            this.titleClose.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.titleClose.BackColor = Color.Transparent;
            this.titleClose.BackColorLeave = Color.Transparent;
            this.titleClose.BackColorM = Color.Transparent;
            this.titleClose.BackColorMove = Color.FromArgb(232, 17, 35);
            this.titleClose.FontM = new Font("Arial", 9F);
            this.titleClose.Location = new Point(1250, 2);
            this.titleClose.Name = "titleClose";
            this.titleClose.Size = new Size(27, 23);
            this.titleClose.TextColor = Color.White;
            this.titleClose.TextM = "X";
            this.titleClose.Click += new EventHandler(this.titleClose_Click);
            // 
            // StyleFrm
            // 
            this.BackColor = Color.FromArgb(32, 32, 32);
            this.ClientSize = new Size(1280, 700);
            this.Controls.Add(this.titleBar);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "StyleFrm";
            this.titleBar.ResumeLayout(false);
            this.titleBar.PerformLayout();
            this.ResumeLayout(false);
        }

        private WTitleBarPanel titleBar;
        private Label title;
        private WButton titleMin;
        private WButton titleClose;
        public PictureBox Logo;
        public ProgressBar ReadProgressBar;
    }
}
