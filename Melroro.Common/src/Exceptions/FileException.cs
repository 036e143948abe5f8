/*
 * An exception for a failed file read or write that keeps the path, a read/write flag and an error
 * text, and builds its own message from them. Message is overridden to return a private field, so
 * each constructor must fill that field itself. The serialization constructor and GetObjectData
 * read and write the same four keys ("Message", "FilePath", "IsRead", "ExceptionText"), so the two
 * must change together.
 */
using System;
using System.Runtime.Serialization;

namespace Melroro.Common.Exceptions
{
    /// <summary>
    /// 文件处理异常，包括文件读取异常和文件写入异常
    /// </summary>
    [Serializable]
    public class FileException : Exception, ISerializable
    {
        #region variables

        string filePath;
        string exceptionText;
        bool isRead;
        string message;

        #endregion

        #region properties

        /// <summary>
        /// 获取或设置文件路径
        /// </summary>
        public string FilePath
        {
            get { return filePath; }
            set { filePath = value; }
        }

        /// <summary>
        /// 获取或设置异常文本
        /// </summary>
        public string ExceptionText
        {
            get { return exceptionText; }
            set { exceptionText = value; }
        }

        /// <summary>
        /// 获取或设置是否是读操作异常
        /// </summary>
        public bool IsRead
        {
            get { return isRead; }
            set { isRead = value; }
        }

        /// <summary>
        /// Returns the field the constructors set, not the base message. The parameterless
        /// constructor leaves it null, and setting FilePath, IsRead or ExceptionText later does not
        /// rebuild it.
        /// </summary>
        public override string Message
        {
            get
            {
                return message;
            }
        }

        #endregion

        #region methods

        public FileException() : base() { }

        /// <summary>
        /// Restores the four values GetObjectData stored under the same key names. If a key is
        /// absent from the info, the Get calls throw.
        /// </summary>
        public FileException(SerializationInfo si, StreamingContext context)
        {
            this.message = si.GetString("Message");
            this.filePath = si.GetString("FilePath");
            this.isRead = si.GetBoolean("IsRead");
            this.exceptionText = si.GetString("ExceptionText");
        }

        public FileException(string message)
        {
            this.message = message;
        }

        public FileException(string filePath, bool isRead, string exceptionText)
        {
            this.filePath = filePath;
            this.exceptionText = exceptionText;
            this.isRead = isRead;
            this.message = GetMessage();
        }

        /// <summary>
        /// The base gets an empty message, so the visible text comes only from GetMessage. The
        /// inner exception's full ToString becomes the error text. A null inner exception leaves
        /// the text null, which string.Format renders as nothing.
        /// </summary>
        public FileException(string filePath, bool isRead, Exception innerException) : base("", innerException)
        {
            this.filePath = filePath;
            this.isRead = isRead;
            if (innerException != null)
            {
                this.exceptionText = innerException.ToString();
            }
            this.message = GetMessage();
        }

        /// <summary>
        /// The template is chosen by isRead alone. For example, path "a.txt", isRead true and text
        /// "x" fill the read template with "a.txt" and "x".
        /// </summary>
        private string GetMessage()
        {
            if (isRead)
            {
                return string.Format("在读文件{0}的过程中发生异常:{1}", this.filePath, this.exceptionText);
            }
            else
            {
                return string.Format("在写文件{0}的过程中发生异常:{1}", this.filePath, this.exceptionText);
            }
        }

        /// <summary>
        /// The key names here must match those read back in the serialization constructor.
        /// </summary>
        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("Message", this.message);
            info.AddValue("FilePath", this.filePath);
            info.AddValue("IsRead", this.isRead);
            info.AddValue("ExceptionText", this.exceptionText);
        }


        #endregion
    }

}
