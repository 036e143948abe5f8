/*
 * Builds and registers one .NET Remoting channel from the first application/channels/channel
 * element of an XML file. That element sets the port, the timeout, TCP or HTTP, and the server
 * formatter's type filter level. It can also name custom client and server sinks, which are
 * chained around the binary formatters. The channel is always registered under one fixed name.
 */
using System;
using System.Collections;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Http;
using System.Runtime.Remoting.Channels.Tcp;
using System.Runtime.Serialization.Formatters;
using System.Xml;
using Melroro.Common.Util;

namespace Melroro.Framework.Channel
{
    /// <summary>
    /// 按Remoting配置文件（Config/Local.xml的格式）注册本程序的通道：
    /// channel的ref为tcp时是Tcp通道，其他（http、examclient）是Http通道；port为监听端口；
    /// clientProviders、serverProviders中的formatter是二进制格式化程序，provider的type是ClientSink、ServerSink的子类
    /// </summary>
    public static class ChannelSetup
    {
        /// <summary>
        /// 读取配置文件注册通道，port不为空时代替文件中的端口
        /// </summary>
        public static IChannel Configure(string configFile, string port)
        {
            XmlDocument document = new XmlDocument();
            document.Load(PathUtil.GetFullPath(configFile));
            XmlElement channel = document.SelectSingleNode("//application/channels/channel") as XmlElement;
            if (channel == null)
            {
                throw new InvalidOperationException("Remoting配置文件" + configFile + "中没有channel");
            }

            Hashtable properties = new Hashtable();
            properties["name"] = "melroro";
            // A non-empty port argument overrides the file; when neither gives a port, no port
            // property is set.
            string listenPort = string.IsNullOrEmpty(port) ? channel.GetAttribute("port") : port;
            if (!string.IsNullOrEmpty(listenPort))
            {
                properties["port"] = listenPort;
            }
            if (!string.IsNullOrEmpty(channel.GetAttribute("timeout")))
            {
                properties["timeout"] = channel.GetAttribute("timeout");
            }

            XmlElement serverFormatter = channel.SelectSingleNode("serverProviders/formatter") as XmlElement;
            // Client chain: the binary formatter comes first, then the configured client sink if
            // there is one, so the custom sink sees already serialized messages.
            IClientChannelSinkProvider clientChain = new BinaryClientFormatterSinkProvider();
            IServerChannelSinkProvider serverChain = new BinaryServerFormatterSinkProvider
            {
                TypeFilterLevel = serverFormatter != null && serverFormatter.GetAttribute("typeFilterLevel") == "Full" ? TypeFilterLevel.Full : TypeFilterLevel.Low
            };

            XmlElement clientProvider = channel.SelectSingleNode("clientProviders/provider") as XmlElement;
            if (clientProvider != null)
            {
                // Type.GetType with throwOnError true makes setup fail at once if the sink type
                // cannot be loaded.
                clientChain.Next = new ClientSinkProvider(Type.GetType(clientProvider.GetAttribute("type"), true));
            }
            XmlElement serverProvider = channel.SelectSingleNode("serverProviders/provider") as XmlElement;
            if (serverProvider != null)
            {
                // Server chain: the custom sink is placed in front of the binary formatter, so it
                // handles the incoming stream before deserialization.
                serverChain = new ServerSinkProvider(Type.GetType(serverProvider.GetAttribute("type"), true)) { Next = serverChain };
            }

            // The ref comparison ignores case; any value other than tcp, including none, gives an
            // HttpChannel.
            IChannel created = "tcp".Equals(channel.GetAttribute("ref"), StringComparison.OrdinalIgnoreCase)
                ? (IChannel)new TcpChannel(properties, clientChain, serverChain)
                : new HttpChannel(properties, clientChain, serverChain);
            // Registered with the second argument false, so the channel does not enforce security.
            ChannelServices.RegisterChannel(created, false);
            return created;
        }
    }
}
