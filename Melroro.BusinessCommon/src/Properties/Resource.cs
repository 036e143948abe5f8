/*
 * Strongly typed access to bitmaps embedded as resources named
 * Melroro.BusinessCommon.Properties.Resource in this assembly; the ResourceManager is created on
 * first use and then reused by every property.
 */
namespace Melroro.BusinessCommon.Properties
{
    using System.Drawing;
    using System.Globalization;
    using System.Resources;

    /// <summary>
    /// 强类型资源类：按钮图片
    /// </summary>
    internal class Resource
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (ReferenceEquals(resourceMan, null))
                {
                    resourceMan = new ResourceManager("Melroro.BusinessCommon.Properties.Resource", typeof(Resource).Assembly);
                }
                return resourceMan;
            }
        }

        /// <summary>
        /// Null by default, in which case ResourceManager uses the current UI culture for lookups.
        /// </summary>
        internal static CultureInfo Culture { get; set; }

        internal static Bitmap ok
        {
            // Each access calls GetObject again; a missing resource comes back as null from
            // GetObject and so as a null Bitmap.
            get { return (Bitmap)ResourceManager.GetObject("ok", Culture); }
        }

        internal static Bitmap submit
        {
            get { return (Bitmap)ResourceManager.GetObject("submit", Culture); }
        }

        internal static Bitmap calculator
        {
            get { return (Bitmap)ResourceManager.GetObject("calculator", Culture); }
        }

        internal static Bitmap seeImage
        {
            get { return (Bitmap)ResourceManager.GetObject("seeImage", Culture); }
        }
    }
}
