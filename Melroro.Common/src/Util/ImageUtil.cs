/*
 * Loads an Image by copying the whole file into a MemoryStream, so the image depends on the memory
 * stream and the file is closed before Image.FromStream runs. A missing file raises
 * BusinessException.
 */
using System.Drawing;
using System.IO;
using Melroro.Common.Exceptions;

namespace Melroro.Common.Util
{
    public class ImageUtil
    {

        #region 方法

        #region GetImage(string filePath)

        /// <summary>
        /// 从文件中获取Image
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public static Image GetImage(string filePath)
        {
            if (!File.Exists(filePath))
                throw new BusinessException(filePath + "图片文件不存在");
            byte[] content;
            // Not disposed, because a GDI+ Image needs its source stream to stay open for the
            // image's lifetime.
            MemoryStream ms = new MemoryStream();
            using (Stream stream = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                content = new byte[stream.Length];
                stream.Read(content, 0, content.Length);
                ms.Write(content, 0, content.Length);
                // Rewinds the stream so FromStream reads from the first byte.
                ms.Position = 0;
            }
            Image img = Image.FromStream(ms);
            return img;
        }

        #endregion

        #endregion
    }
}
