/*
 * Gives typed access to images embedded in the assembly. A single ResourceManager is created on
 * first use, and each property fetches its bitmap by name using Culture. When Culture is null, the
 * current UI culture is used.
 */
namespace Melroro.ExamClient.Properties
{
    using System.Drawing;
    using System.Globalization;
    using System.Resources;

    /// <summary>
    /// 强类型资源类：界面图片
    /// </summary>
    internal class Resources
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (ReferenceEquals(resourceMan, null))
                {
                    // The base name must match the embedded resource name, or every lookup fails.
                    resourceMan = new ResourceManager("Melroro.ExamClient.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static CultureInfo Culture { get; set; }

        internal static Bitmap help
        {
            // A missing resource returns null from GetObject, and the cast then yields null.
            get { return (Bitmap)ResourceManager.GetObject("help", Culture); }
        }

        internal static Bitmap IsComplete
        {
            get { return (Bitmap)ResourceManager.GetObject("IsComplete", Culture); }
        }

        internal static Bitmap NoComplete
        {
            get { return (Bitmap)ResourceManager.GetObject("NoComplete", Culture); }
        }

        internal static Bitmap relogin
        {
            get { return (Bitmap)ResourceManager.GetObject("relogin", Culture); }
        }

        internal static Bitmap start
        {
            get { return (Bitmap)ResourceManager.GetObject("start", Culture); }
        }

        internal static Bitmap defaultHead
        {
            get { return (Bitmap)ResourceManager.GetObject("defaultHead", Culture); }
        }
    }
}
