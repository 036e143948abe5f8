/*
 * Maps the channel element of the local configuration file for XmlSerializer: ref, port and
 * timeout become attributes, and the client and server provider blocks become child elements. The
 * constructor pre-fills both provider blocks. A freshly created channel therefore already has a
 * formatter on each side instead of null, and so does one read from a file that leaves those
 * blocks out.
 */
using System;
using System.Xml.Serialization;

namespace Melroro.BusinessCommon.Models.Files.Local
{
    /// <summary>
    /// 本地配置文件中Channel
    /// </summary>
    [Serializable]
    public class LocalChannel
    {
        private string refStr;
        private string port;
        private string timeout;
        private LocalClientProviders clientProviders;
        private LocalServerProviders serverProviders;
        /// <summary>
        /// 通道接口实现名称
        /// </summary>
        [XmlAttribute("ref")]
        public string Ref
        {
            get { return refStr; }
            set { refStr = value; }
        }
        /// <summary>
        /// 通讯端口
        /// </summary>
        [XmlAttribute("port")]
        public string Port
        {
            get { return port; }
            set { port = value; }
        }
        /// <summary>
        /// 连接超时时间
        /// </summary>
        [XmlAttribute("timeout")]
        public string Timeout
        {
            get { return timeout; }
            set { timeout = value; }
        }
        /// <summary>
        /// 客户端通道协议
        /// </summary>
        [XmlElement("clientProviders")]
        public LocalClientProviders ClientProviders
        {
            get { return clientProviders; }
            set { clientProviders = value; }
        }
        /// <summary>
        /// 服务端通道協議
        /// </summary>
        [XmlElement("serverProviders")]
        public LocalServerProviders ServerProviders
        {
            get { return serverProviders; }
            set { serverProviders = value; }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public LocalChannel()
        {
            // Both provider objects are created before their Formatter is assigned, because the
            // following lines write through them. Both formatters get ref "binary". Only the
            // server formatter also gets TypeFilterLevel "Full", so the client formatter's
            // typeFilterLevel stays null and XmlSerializer omits that attribute.
            serverProviders = new LocalServerProviders();
            clientProviders = new LocalClientProviders();

            serverProviders.Formatter = new LocalFormatter();
            clientProviders.Formatter = new LocalFormatter();

            clientProviders.Formatter.Ref = "binary";

            serverProviders.Formatter.Ref = "binary";
            serverProviders.Formatter.TypeFilterLevel = "Full";
        }
    }
}
