using System.IO;
using Melroro.BusinessCommon.Global;
using Melroro.Framework.Core;

namespace Melroro.Tests
{
    /// <summary>
    /// The client as its start joins it, in the tests' folder (a copy of the install folder):
    /// no run data, the given exam server in Config/Server.xml, the data files loaded and the
    /// client's object definitions read.
    /// </summary>
    public static class ClientEnvironment
    {
        public static void Start(string serverIp = "", string serverPort = "13410")
        {
            string data = Path.Combine(Helpers.BinDir, "Data", "RunData");
            if (Directory.Exists(data))
            {
                Directory.Delete(data, true);
            }
            File.WriteAllText(Path.Combine(Helpers.BinDir, "Config", "Server.xml"),
                "<objects xmlns='http://www.springframework.net'><object id='ServerConfigObject' type='Melroro.Framework.Service.ServerConfigObject, Melroro.Framework'>" +
                "<property name='ChannelType' value='Http'/><property name='HostServerIp' value='" + serverIp + "'/>" +
                "<property name='HostServerPort' value='" + serverPort + "'/></object></objects>");
            CommonFile.LoadFile();
            ApplicationContextManager.Clear();
            ApplicationContextManager.Load(@"Config\ExamClient.Objects.xml", @"Config\Server.xml");
        }

        public static T Get<T>(string name) => ApplicationContextManager.Get<T>(name);
    }
}
