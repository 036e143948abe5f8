/*
 * Reads and updates the local channel settings kept in Config\Local.xml under the executable's
 * directory. UpdateLocalFile reads the file, changes one channel's port through LocalRoot and
 * writes the object back. GetLocalConfig walks Remoting, LocalApplication and Channels down to the
 * channel and returns null when any of those levels is missing.
 */
using Melroro.Common.Exceptions;
using Melroro.Common.Util;
using Melroro.BusinessCommon.Models.Files.Local;
using Melroro.Common.Util.Files;
using Melroro.BusinessCommon.Global;

namespace Melroro.BusinessCommon.Services.Impl
{
    /// <summary>
    /// 本地配置服务类
    /// </summary>
    public class LocalConfigService:ILocalConfigService
    {
        /// <summary>
        /// Built once, when the class is first used, from the executable's directory.
        /// </summary>
        private static string localPath = PathUtil.GetExecuteDirctory()+@"\Config\Local.xml";
        /// <summary>
        /// 更新本地配置端口
        /// </summary>
        /// <param name="channelEnum"></param>
        /// <param name="port"></param>
        [Framework.FileTransaction]
        public void UpdateLocalFile(ChannelEnum channelEnum,string port)
        {
            LocalRoot root=FileManager.Read<LocalRoot>(localPath);
            // If the read yields null, the update stops with a BusinessException and nothing is
            // written.
            if (root == null)
            {
                throw new BusinessException("无法获取本地配置对象");
            }
            root.UpdateLocalPort(channelEnum,port);
            FileManager.Write(root);
        }

        /// <summary>
        /// 获取本地配置
        /// </summary>
        /// <returns></returns>
        public LocalChannel GetLocalConfig()
        {
            LocalRoot root=FileManager.Read<LocalRoot>(localPath);
            LocalRemoting remoting = root.Remoting;
            if (remoting == null)
            {
                return null;
            }
            LocalApp localApp = remoting.LocalApplication;
            if (localApp == null)
            {
                return null;
            }
            LocalChannels channels = localApp.Channels;
            if (channels == null)
            {
                return null;
            }
            return channels.Channel;
        }
    }
}
