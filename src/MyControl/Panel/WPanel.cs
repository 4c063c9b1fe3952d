using System.Windows.Forms;

namespace SelvoRo.MyControl.Panel
{
    /// <summary>
    /// 双缓冲面板（减少闪烁）
    /// </summary>
    public class WPanel : System.Windows.Forms.Panel
    {
        public WPanel()
        {
            // 减少闪烁
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            this.UpdateStyles();
            // 默认透明, 显示父控件的绘制 (如 WSignalBar 的电平条)
            this.BackColor = System.Drawing.Color.Transparent;
        }
    }
}
