/*
 * Reads customization entries, the add elements with key and value attributes in
 * Config/Custom/Custom.xml, into a static dictionary. It also loads images by file name from the
 * same directory. InitCustom must run before GetValue can return anything.
 */
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Xml;
using Melroro.Common.Exceptions;
using Melroro.Common.Util;

namespace Melroro.ExamClient.Global
{
    /// <summary>
    /// 定制信息（Config/Custom目录）：Custom.xml中的版本等键值（&lt;add key value/&gt;），以及标志图片
    /// </summary>
    public static class CustomManager
    {
        private const string CustomDirectory = @"\Config\Custom\";
        private static readonly Dictionary<string, string> values = new Dictionary<string, string>();

        /// <summary>
        /// 读取定制信息
        /// </summary>
        public static void InitCustom()
        {
            string file = PathUtil.GetFullPath(CustomDirectory + "Custom.xml");
            if (!File.Exists(file))
            {
                // Startup fails here if the file is missing, rather than running without
                // customization.
                throw new BusinessException("考试机的定制信息文件不存在，请重新安装考试机程序！");
            }
            XmlDocument document = new XmlDocument();
            document.Load(file);
            // Cleared first, so calling InitCustom again replaces the earlier values instead of
            // merging them.
            values.Clear();
            foreach (XmlElement item in document.DocumentElement.SelectNodes("add"))
            {
                // With duplicate keys the last one wins. A missing attribute is read as an empty
                // string.
                values[item.GetAttribute("key")] = item.GetAttribute("value");
            }
        }

        /// <summary>
        /// 定制的值，没有时为null
        /// </summary>
        public static string GetValue(string key)
        {
            string value;
            // Unknown keys, and every key before InitCustom runs, give null.
            return values.TryGetValue(key, out value) ? value : null;
        }

        /// <summary>
        /// 定制的图片，没有时为null
        /// </summary>
        public static Image GetImage(string name)
        {
            string file = PathUtil.GetFullPath(CustomDirectory + name);
            // A missing image file gives null instead of an exception.
            return File.Exists(file) ? ImageUtil.GetImage(file) : null;
        }
    }
}
