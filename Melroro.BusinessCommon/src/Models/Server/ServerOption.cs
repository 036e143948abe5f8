/*
 * Plain settings holder with no logic; the port is stored as a string and none of the values are
 * validated here.
 */
using System;

namespace Melroro.BusinessCommon.Models.Server
{
    /// <summary>
    /// 考试服务器的连接设置：地址、端口和通道类型（Http、Tcp）
    /// </summary>
    [Serializable]
    public class ServerOption
    {
        public string HostServerIp { get; set; }

        public string HostServerPort { get; set; }

        public string ChannelType { get; set; }
    }
}
