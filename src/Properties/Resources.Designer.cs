namespace SelvoRo.Properties
{
    using System.Drawing;
    using System.Resources;

    /// <summary>
    /// 强类型资源类, 读取 Resources.resx 中的图片
    /// </summary>
    internal class Resources
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new ResourceManager("SelvoRo.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static Bitmap Normal { get { return (Bitmap)ResourceManager.GetObject("Normal"); } }
        internal static Bitmap Active { get { return (Bitmap)ResourceManager.GetObject("Active"); } }
        internal static Bitmap Normal2 { get { return (Bitmap)ResourceManager.GetObject("Normal2"); } }
        internal static Bitmap Active2 { get { return (Bitmap)ResourceManager.GetObject("Active2"); } }
        internal static Bitmap logo1 { get { return (Bitmap)ResourceManager.GetObject("logo1"); } }
        internal static Bitmap SliderBg_Horizontal { get { return (Bitmap)ResourceManager.GetObject("SliderBg_Horizontal"); } }
        internal static Bitmap Slider_Horizontal { get { return (Bitmap)ResourceManager.GetObject("Slider_Horizontal"); } }
    }
}
