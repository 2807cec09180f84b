namespace Wellazo.Exams.Dratetra.Properties
{
    using System.Drawing;
    using System.Resources;

    /// <summary>
    /// 程序的图片资源（Resources/Resources.resx）
    /// </summary>
    internal class Resources
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("Wellazo.Exams.Dratetra.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static Bitmap Banner
        {
            get { return (Bitmap)ResourceManager.GetObject("Banner"); }
        }

        internal static Bitmap BannerBackground
        {
            get { return (Bitmap)ResourceManager.GetObject("BannerBackground"); }
        }

        internal static Bitmap Next
        {
            get { return (Bitmap)ResourceManager.GetObject("Next"); }
        }

        internal static Bitmap Prev
        {
            get { return (Bitmap)ResourceManager.GetObject("Prev"); }
        }

        internal static Bitmap Tree01
        {
            get { return (Bitmap)ResourceManager.GetObject("Tree01"); }
        }

        internal static Bitmap Tree02
        {
            get { return (Bitmap)ResourceManager.GetObject("Tree02"); }
        }
    }
}
