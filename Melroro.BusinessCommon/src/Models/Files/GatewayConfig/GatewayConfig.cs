/*
 * Holds the gateway's local settings as read from and written to XML: the download service
 * channel, port and state, the TpWebServer ip, port, name and url, and a download size. It
 * implements ITransactionFile, and the file path that interface needs exists only at run time and
 * is never serialized. The string settings are passed through unchanged; nothing here validates or
 * converts them.
 */
using System.Xml.Serialization;
using System;
using Melroro.Common.Exceptions;
using Melroro.Common.Util.Files;
using Melroro.Common.Util;

namespace Melroro.BusinessCommon.Models.Files.GatewayConfig
{
    [Serializable]
    public class GatewayConfig : ITransactionFile
    {

      
        /// <summary>
        /// Backing fields for the XML elements. All of them hold text as it appears in the file,
        /// ports included, so any numeric check or conversion is left to the code that reads them.
        /// </summary>
        private string downloadService;
        private string downloadServicePort;
        private string downloadServiceState;
        private string tpWebServerIp;
        private string tpWebServerPort;
        private string tpWebServerName;
        private string tpWebServerUrl;

        #region 本地逻辑主机配置
        /// <summary>
        /// 逻辑主机信道
        /// </summary>
        [XmlElement("DownloadService")]
        public string DownloadService
        {
            get
            {
                return downloadService;
            }
            set
            {
                downloadService = value;
            }
        }
        /// <summary>
        /// 逻辑主机信道端口
        /// </summary>
        [XmlElement("DownloadServicePort")]
        public string DownloadServicePort
        {
            get
            {
                return downloadServicePort;
            }
            set
            {
                downloadServicePort = value;
            }
        }
        /// <summary>
        /// 本地逻辑主机下载状态
        /// </summary>
        [XmlElement("DownloadServiceState")]
        public string DownloadServiceState
        {
            get
            {
                return downloadServiceState;
            }
            set
            {
                downloadServiceState = value;
            }
        }
        #endregion
        #region  单机代官服ip
        /// <summary>
        /// 单机代官服ip
        /// </summary>
        [XmlElement]
        public string TpWebServerIp
        {
            get
            {
                return tpWebServerIp;
            }

            set
            {
                tpWebServerIp = value;
            }
        }
        #endregion
        #region  单机代官服端口号
        /// <summary>
        /// 端口号
        /// </summary>
        [XmlElement]
        public string TpWebServerPort
        {
            get
            {
                return tpWebServerPort;
            }

            set
            {
                tpWebServerPort = value;
            }
        }
        #endregion
        #region  单机代官服名称
        /// <summary>
        /// 服务器名称
        /// </summary>
        [XmlElement]
        public string TpWebServerName
        {
            get
            {
                return tpWebServerName;
            }

            set
            {
                tpWebServerName = value;
            }
        }
        #endregion
        #region  单机代官服Url
        /// <summary>
        /// 服务器完整url
        /// </summary>
        [XmlElement]
        public string TpWebServerUrl
        {
            get
            {
                return tpWebServerUrl;
            }

            set
            {
                tpWebServerUrl = value;
            }
        }
        #endregion
        /// <summary>
        /// Stays 50 when the DownloadSize element is absent, because XmlSerializer assigns only
        /// members whose elements it finds; an element that is present but is not a valid integer
        /// makes deserialization fail with an exception.
        /// </summary>
        private int downloadSize = 50;
        [XmlElement]
        public int DownloadSize
        {
            get
            {
                return downloadSize;
            }

            set
            {
                downloadSize = value;
            }
        }

        public string CreateCheckCode()
        {
            //暂时不验证本地配置
            return "";
        }

        #region ITransactionFile 成员
        private String filePath;

        /// <summary>
        /// XmlIgnore keeps the path out of the file, so after deserialization it stays null until
        /// code assigns it.
        /// </summary>
        [XmlIgnore]
        public string FilePath
        {
            get
            {
                return filePath;
            }
            set
            {
                filePath = value;
            }
        }

        private String mac;
        [XmlIgnore]
        public string Mac
        {
            get
            {
                return "";
            }
            set
            {
                mac = value;
            }
        }
        #endregion
    }
}
