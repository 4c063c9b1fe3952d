/*
 * Draws a vertical level meter. A gradient bar's top rises with Value inside the MinValue–MaxValue
 * range, and a thin gradient marker jumps up to the bar's peak and then sinks one pixel per timer
 * tick. OnPaint draws the border, then the bar, then the marker on top. Both heights come from the
 * docked child panel's height, scaled by (Value - MinValue) / (MaxValue - MinValue). The marker's
 * position lives in Old: DrawBlock raises it and restarts the timer, and timer_Tick lowers it and
 * stops the timer at the bottom. Every property setter checks its range before repainting.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace SelvoRo.MyControl.Signal
{
    public class WSignalBar : UserControl
    {
        int _minValue;
        int _value;
        #region 属性

        /// <summary>
        /// Docked to fill the control, so its size tracks the client area; the drawing code uses
        /// its Height and Width as the scale for the bar and marker.
        /// </summary>
        Panel.WPanel Panel;
        Color _BorderColor = Color.DimGray;
        /// <summary>
        /// 边框颜色
        /// </summary>
        [Description("边框颜色")]
        [Category("自定义")]
        public Color BorderColor
        {
            get { return _BorderColor; }
            set
            {
                if (_BorderColor != value)
                {
                    _BorderColor = value;
                    Refresh();
                }
            }
        }

        #region 信号条渐变颜色

        Color _SignalColor = Color.FromArgb(139, 192, 102);
        /// <summary>
        /// 信号条底色
        /// </summary>
        [Description("信号条底色")]
        [Category("自定义")]
        public Color SignalColor
        {
            get { return _SignalColor; }
            set
            {
                if (_SignalColor != value)
                {
                    _SignalColor = value;
                    Refresh();
                }
            }
        }

        Color _SignalGradualColor = Color.Red;
        /// <summary>
        /// 信号条渐变色
        /// </summary>
        [Description("信号条渐变色")]
        [Category("自定义")]
        public Color SignalGradualColor
        {
            get { return _SignalGradualColor; }
            set
            {
                if (_SignalGradualColor != value)
                {
                    _SignalGradualColor = value;
                    Refresh();
                }
            }
        }

        #endregion

        #region 浮块颜色
        Color _BlockColor = Color.Yellow;
        /// <summary>
        /// 浮块底色
        /// </summary>
        [Description("浮块底色")]
        [Category("自定义")]
        public Color BlockColor
        {
            get { return _BlockColor; }
            set
            {
                if (_BlockColor != value)
                {
                    _BlockColor = value;
                    Refresh();
                }
            }
        }

        Color _BlockGradualColor = Color.Red;
        /// <summary>
        /// 浮块渐变色
        /// </summary>
        [Description("浮块渐变色")]
        [Category("自定义")]
        public Color BlockGradualColor
        {
            get { return _BlockGradualColor; }
            set
            {
                if (_BlockGradualColor != value)
                {
                    _BlockGradualColor = value;
                    Refresh();
                }
            }
        }
        #endregion 

        /// <summary>
        /// 电频条最小值
        /// </summary>
        [Description("电频条最小值")]
        [Category("自定义")]
        public int MinValue
        {
            get { return _minValue; }
            set
            {
                if (_minValue != value)
                {
                    if (value > _maxValue)
                        throw new ArgumentOutOfRangeException("Value", "所设置的值超出范围");
                    _minValue = value;
                    Refresh();
                }
            }
        }
        int _maxValue = 100;
        /// <summary>
        /// 电频条最大值
        /// </summary>
        [Description("电频条最大值")]
        [Category("自定义")]
        public int MaxValue
        {
            get { return _maxValue; }
            set
            {
                if (value != _maxValue)
                {
                    if (value < _minValue)
                        throw new ArgumentOutOfRangeException("Value", "所设置的值超出范围");
                    _maxValue = value;
                    Refresh();
                }
            }
        }

        /// <summary>
        /// 值
        /// </summary>
        [Description("值")]
        [Category("自定义")]
        public int Value
        {
            get { return _value; }
            set
            {
                if (_value != value)
                {
                    // The bounds are read through the properties, so when all three change, the
                    // range must be set before Value or this check throws.
                    if (value < MinValue || value > MaxValue)
                        throw new ArgumentOutOfRangeException("Value", "所设置的值超出范围");

                    _value = value;
                    // Invalidate only queues a repaint, so frequent Value updates can merge into
                    // one paint; the other setters repaint at once with Refresh.
                    Invalidate();
                }
            }
        }
        int _SlidingSpeed = 20;
        /// <summary>
        /// 下滑速度
        /// </summary>
        [Description("下滑速度(ms)")]
        [Category("自定义")]
        public int SlidingSpeed
        {
            get { return _SlidingSpeed; }
            set
            {
                if (value != _SlidingSpeed)
                {
                    if (value <= 0)
                        throw new ArgumentOutOfRangeException("Value", "所设置的值超出范围");

                    _SlidingSpeed = value;
                    // The interval is the time the marker takes to drop one pixel. At 20 ms with a
                    // 150 px panel, a marker at the top takes about 3 seconds to reach the bottom.
                    timer.Interval = value;
                    Refresh();
                }
            }
        }
        #endregion

        /// <summary>
        /// Y coordinate of the marker's top edge in pixels. It starts at 0, so the marker first
        /// appears at the top and sinks.
        /// </summary>
        float Old;
        Brush brush;
        IContainer components;
        Timer timer;

        public WSignalBar()
        {
            InitializeComponent();
            // Starts the marker falling as soon as the control exists, before any Value is set.
            timer.Enabled = true;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.SmoothingMode = SmoothingMode.HighQuality;
            // The order matters: each step paints over the one before, so the marker stays visible
            // on top of the bar.
            DrawOutBorder(e.Graphics);
            DrawSignal(e.Graphics);
            DrawBlock(e.Graphics);
        }

        private void DrawOutBorder(Graphics gp)
        {
            Pen pen = new Pen(_BorderColor, 1);
            Rectangle r = new Rectangle(0, 0, Width - 1, Height - 1);
            gp.DrawRectangle(pen, r);
            pen.Dispose();
        }

        private void DrawBlock(Graphics gp)
        {
            // The gradient spans the whole client rectangle, so the marker's colour depends on its
            // vertical position rather than on its own 5 px height.
            brush = new LinearGradientBrush(this.ClientRectangle, _BlockGradualColor, _BlockColor, LinearGradientMode.Vertical);
            // Same scale as the bar, but 8 px higher, so the marker sits just above the bar's top.
            // With a 150 px panel, range 0–100 and Value 40: 150 - 1.5 * 40 - 8 = 82.
            float hg = ((Panel.Height) - ((float)Panel.Height / (MaxValue - MinValue))* (Value - MinValue))-8;
            if (hg <= 0)
                hg = ((float)Panel.Height / (MaxValue - MinValue));

            // Smaller y is higher on screen. When the new peak is above the falling marker, the
            // marker snaps up to it and the timer restarts the fall from there.
            if (hg < Old)
            {
                gp.FillRectangle(brush, 1, hg, Width - 3, 5);
                Old = hg;
                timer.Enabled = true;
            }
                
            else
                gp.FillRectangle(brush, 1, Old, Width - 3, 5);
            brush.Dispose();
        }

        private void DrawSignal(Graphics gp, float hg = 0.0f)
        {
            Brush brush = new LinearGradientBrush(this.ClientRectangle, _SignalGradualColor, _SignalColor, LinearGradientMode.Vertical);
            // Panel height minus the filled share. With a 150 px panel, range 0–100 and Value 40:
            // 150 - 1.5 * 40 = 90, so the bar is filled from y = 90 down.
            hg = (Panel.Height) - ((float)Panel.Height / (MaxValue - MinValue) * (Value - MinValue));
            if (hg <= 0)
                hg = ((float)Panel.Height / (MaxValue - MinValue));
            // At Value == MinValue, hg equals the panel height. It is pushed one step further down
            // so that no sliver of bar shows.
            if (hg >= Panel.Height)
                hg = Panel.Height+((float)Panel.Height / (MaxValue - MinValue));

            gp.FillRectangle(brush, 1, hg, Panel.Width - 3, Panel.Height);
            brush.Dispose();
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            // Each tick moves the marker down one pixel, so SlidingSpeed sets how fast it falls.
            Old++;
            Refresh();
            // Stopping here ends the repaints once the marker has left the panel; DrawBlock
            // enables the timer again when a new peak arrives.
            if (Old >= Panel.Height)
                timer.Enabled = false;
        }

        protected override void Dispose(bool disposing)
        {
            // The timer was created with components as its container, so disposing components also
            // disposes the timer.
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            this.Panel = new SelvoRo.MyControl.Panel.WPanel();
            this.timer = new Timer(this.components);
            this.SuspendLayout();
            // 
            // Panel
            // 
            this.Panel.Dock = DockStyle.Fill;
            this.Panel.Location = new Point(0, 0);
            this.Panel.Margin = new Padding(0);
            this.Panel.Name = "Panel";
            this.Panel.Size = new Size(10, 150);
            this.Panel.TabIndex = 0;
            // 
            // timer
            // 
            this.timer.Tick += new EventHandler(this.timer_Tick);
            // 
            // WSignalBar
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.Panel);
            this.Margin = new Padding(0);
            this.Name = "WSignalBar";
            this.Size = new Size(10, 150);
            this.ResumeLayout(false);
        }
    }
}
