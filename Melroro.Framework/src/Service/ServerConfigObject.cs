using System;

namespace Melroro.Framework.Service
{
    /// <summary>
    /// 考试服务器的连接配置（Config/Server.xml中的对象）
    /// </summary>
    [Serializable]
    public class ServerConfigObject
    {
        /// <summary>
        /// 通道类型：Http或Tcp
        /// </summary>
        public string ChannelType { get; set; }

        public string HostServerIp { get; set; }

        public string HostServerPort { get; set; }

        /// <summary>
        /// 服务器上某个服务的地址
        /// </summary>
        public string GetServiceUrl(string serviceName)
        {
            string scheme = string.IsNullOrEmpty(ChannelType) ? "http" : ChannelType.ToLowerInvariant();
            return scheme + "://" + HostServerIp + ":" + HostServerPort + "/" + serviceName;
        }
    }
}
