using System;
using Melroro.BusinessCommon.Models.Files.Local;
using Melroro.BusinessCommon.Global;

namespace Melroro.BusinessCommon.Services
{
    /// <summary>
    /// Local channel settings: UpdateLocalFile writes the channel type and port, and GetLocalConfig
    /// returns them as a LocalChannel.
    /// </summary>
    public interface ILocalConfigService
    {

       
        /// <summary>
        /// 更新本地配置文件
        /// </summary>
        /// <param name="channelEnum"></param>
        /// <param name="port"></param>
        void UpdateLocalFile(ChannelEnum channelEnum, String port);


        /// <summary>
        /// 获取本地信道配置
        /// </summary>
        /// <returns></returns>
        LocalChannel GetLocalConfig();
    }
}
