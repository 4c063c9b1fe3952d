/*
 * Limits which edges of a control can be dragged on the design surface, based on its AutoSize and
 * Orientation properties.
 */
using System.Windows.Forms.Design;
using System.Windows.Forms;
using System.ComponentModel;

namespace SelvoRo.MyControl.TrackBar
{
    /// <summary>
    /// IDesigner 实现
    /// 根据 AutoSize 和 Orientation 属性限制控件在设计器中可调整大小的方向
    /// </summary>
    class AutoSizeDesigner : ControlDesigner
    {
        /// <summary>
        /// The properties are looked up by name through TypeDescriptor, so any component can use
        /// this designer. A component without an AutoSize property keeps the base rules unchanged.
        /// </summary>
        public override SelectionRules SelectionRules
        {
            get
            {
                SelectionRules selectionRules = base.SelectionRules;
                PropertyDescriptor propAutoSize = TypeDescriptor.GetProperties(this.Component)["AutoSize"];
                PropertyDescriptor propOrientation = TypeDescriptor.GetProperties(this.Component)["Orientation"];
                if (propAutoSize != null)
                {
                    // With AutoSize on, the control's thickness is fixed, so only the edges along
                    // its length stay sizeable.
                    if ((bool)propAutoSize.GetValue(this.Component))
                    {
                        if (propOrientation != null)
                        {
                            // Horizontal allows dragging only the left and right edges; vertical
                            // allows only the top and bottom.
                            if ((Orientation)propOrientation.GetValue(this.Component) == Orientation.Horizontal)
                                selectionRules = SelectionRules.Visible | SelectionRules.Moveable |
                                    SelectionRules.LeftSizeable | SelectionRules.RightSizeable;
                            else
                                selectionRules = SelectionRules.Visible | SelectionRules.Moveable |
                                    SelectionRules.TopSizeable | SelectionRules.BottomSizeable;
                        }
                        else
                            selectionRules = SelectionRules.Visible | SelectionRules.Moveable;
                    }
                    else
                        selectionRules = SelectionRules.Visible | SelectionRules.Moveable |
                            SelectionRules.TopSizeable | SelectionRules.BottomSizeable |
                            SelectionRules.LeftSizeable | SelectionRules.RightSizeable;
                }
                return selectionRules;
            }
        }
    }
}
