/*
 * Converts between the object in Server.xml and a ServerOption, using three named values:
 * HostServerIp, HostServerPort and ChannelType. Reads and updates work either on the common
 * Server.xml or on a file path given for the installer. Each update reads the root, overwrites the
 * three values and writes it back.
 */
using Melroro.BusinessCommon.Global;
using Melroro.BusinessCommon.Models.Server;
using Melroro.BusinessCommon.Services;
using Melroro.Common.Exceptions;
using Melroro.Common.Util.Files;
using Melroro.Framework;

namespace Melroro.ExamClient.Services.Imp
{
    /// <summary>
    /// 考试服务器的设置：Config/Server.xml中对象的HostServerIp、HostServerPort、ChannelType属性
    /// </summary>
    public class ServerConfigService : LocalService, IServerConfigService
    {
        public ServerOption GetServerConfig()
        {
            // Returns null when the file or its server object is missing, and callers must allow
            // for that.
            return ToOption(CommonFile.ServerXmlFile);
        }

        public void UpdateServerConfig(ServerOption option)
        {
            ServerRoot root = CommonFile.ServerXmlFile;
            FromOption(root, option);
            FileManager.Write(root);
        }

        public ServerOption GetServerConfigForInstaller(string serverFilePath)
        {
            // Reads the given file directly instead of the common Server.xml.
            return ToOption(FileManager.Read<ServerRoot>(serverFilePath));
        }

        public void UpdateServerConfigForInstaller(string serverFilePath, ServerOption option)
        {
            ServerRoot root = FileManager.Read<ServerRoot>(serverFilePath);
            FromOption(root, option);
            FileManager.Write(root);
        }

        private static ServerOption ToOption(ServerRoot root)
        {
            // A missing root or server object gives null rather than an exception.
            if (root == null || root.ServerObject == null)
            {
                return null;
            }
            return new ServerOption
            {
                HostServerIp = root.ServerObject.GetValue("HostServerIp"),
                HostServerPort = root.ServerObject.GetValue("HostServerPort"),
                ChannelType = root.ServerObject.GetValue("ChannelType")
            };
        }

        private static void FromOption(ServerRoot root, ServerOption option)
        {
            // A missing root, server object or option stops the update before anything is written.
            if (root == null || root.ServerObject == null || option == null)
            {
                throw new BusinessException("服务器配置文件有误，无法保存服务器设置！");
            }
            // All three values are overwritten, including any that are null in the option.
            root.ServerObject.SetValue("HostServerIp", option.HostServerIp);
            root.ServerObject.SetValue("HostServerPort", option.HostServerPort);
            root.ServerObject.SetValue("ChannelType", option.ChannelType);
        }
    }
}
