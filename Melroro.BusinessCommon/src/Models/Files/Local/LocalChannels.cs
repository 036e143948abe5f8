/*
 * Wraps a single channel element for XML serialization. The constructor creates a default
 * LocalChannel, so Channel is not null after construction unless a caller sets it to null.
 */
using System;
using System.Xml.Serialization;

namespace Melroro.BusinessCommon.Models.Files.Local
{
    /// <summary>
    /// 本地配置文件中Channels
    /// </summary>
    [Serializable]
    public class LocalChannels
    {
        private LocalChannel channel;
        /// <summary>
        /// 通道
        /// </summary>
        [XmlElement("channel")]
        public LocalChannel Channel
        {
            set { channel = value; }
            get { return channel; }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public LocalChannels()
        {
            channel = new LocalChannel();
        }
    }
}
