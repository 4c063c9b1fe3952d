/*
 * Table layout panel that turns on double-buffered user painting to reduce flicker while it
 * redraws.
 */
using System.Windows.Forms;

namespace SelvoRo.MyControl.TableLayoutPanel
{
    class WTableLayoutPanel : System.Windows.Forms.TableLayoutPanel
    {
        public WTableLayoutPanel()
        {
            // 减少闪烁   
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.UpdateStyles();
        }
    }
}
