using System.Windows.Forms;

namespace SelvoRo.MyControl.Panel
{
    /// <summary>
    /// 标题栏面板（双缓冲，减少拖动窗体时的闪烁）
    /// </summary>
    public class WTitleBarPanel : System.Windows.Forms.Panel
    {
        public WTitleBarPanel()
        {
            // 减少闪烁
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            this.UpdateStyles();
        }
    }
}
