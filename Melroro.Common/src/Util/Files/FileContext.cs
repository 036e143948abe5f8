/*
 * Serialisable holder for one slice of a file's bytes, with its MD5 text, source and destination
 * paths, and the inclusive start and end offsets of the slice.
 */
using System;

namespace Melroro.Common.Util.Files
{
    /// <summary>
    /// 文件上下文
    /// </summary>
    [Serializable]
    public class FileContext
    {
        //文件上下文对应的MD5值
        private string md5;
        //文件上下文的开始地址
        private int startIndex;
        //文件上下文的结束地址
        private int endIndex;
        //文件原始路径
        private string originalFileName;
        //服务器上文件的相对路径
        private string destFileName;
        //文件的上下文
        private byte[] content;


        public string Md5
        {
            get
            {
                return this.md5;
            }

            set
            {
                this.md5 = value;
            }
        }

        /// <summary>
        /// 文件的开始位置
        /// </summary>
        public int StartIndex
        {
            get
            {
                return this.startIndex;
            }

            set
            {
                this.startIndex = value;
            }
        }

        /// <summary>
        /// Inclusive last offset of the slice; see GetContentLength.
        /// </summary>
        public int EndIndex
        {
            get
            {
                return this.endIndex;
            }

            set
            {
                this.endIndex = value;
            }
        }

        /// <summary>
        /// 文件的原始路径
        /// </summary>
        public string OriginalFileName
        {
            get
            {
                return this.originalFileName;
            }

            set
            {
                this.originalFileName = value;
            }
        }

        /// <summary>
        /// 文件的目标路径
        /// </summary>
        public string DestFileName
        {
            get
            {
                return destFileName;
            }
            set
            {
                destFileName = value;
            }
        }

        /// <summary>
        /// 文件的上下文
        /// </summary>
        public byte[] Content
        {
            get
            {
                return this.content;
            }

            set
            {
                this.content = value;
            }
        }

        public bool IsNull()
        {
            // A slice counts as empty only when EndIndex is below StartIndex; a new instance has
            // both at 0, so it reports length 1 and IsNull is false.
            if (GetContentLength() <= 0)
            {
                return true;
            }

            return false;
        }

        public int GetContentLength()
        {
            // Both ends are inclusive: StartIndex 0 and EndIndex 99 give 100. The result comes
            // from the indices alone and is not checked against Content.Length.
            return endIndex - startIndex + 1;
        }

    }
}
