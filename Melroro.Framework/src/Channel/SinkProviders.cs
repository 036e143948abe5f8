/*
 * Sink providers for the client and server sides. Each creates a configured sink type through its
 * parameterless constructor and links it to the sink made by the next provider in the chain.
 * ChannelSetup inserts them into the formatter chains.
 */
using System;
using System.Collections;
using System.Runtime.Remoting.Channels;
using Melroro.Framework.Sinks;

namespace Melroro.Framework.Channel
{
    /// <summary>
    /// 创建ClientSink（或其子类）的客户端通道接收器提供程序
    /// </summary>
    public class ClientSinkProvider : IClientChannelSinkProvider
    {
        private readonly Type sinkType;

        public ClientSinkProvider(Type sinkType)
        {
            this.sinkType = sinkType;
        }

        public IClientChannelSinkProvider Next { get; set; }

        public IClientChannelSink CreateSink(IChannelSender channel, string url, object remoteChannelData)
        {
            // The cast requires sinkType to derive from ClientSink; any other type throws
            // InvalidCastException when the channel builds its sinks.
            ClientSink sink = (ClientSink)Activator.CreateInstance(sinkType);
            // A null Next makes this sink the end of the chain.
            sink.NextChannelSink = Next == null ? null : Next.CreateSink(channel, url, remoteChannelData);
            return sink;
        }
    }

    /// <summary>
    /// 创建ServerSink（或其子类）的服务端通道接收器提供程序
    /// </summary>
    public class ServerSinkProvider : IServerChannelSinkProvider
    {
        private readonly Type sinkType;

        public ServerSinkProvider(Type sinkType)
        {
            this.sinkType = sinkType;
        }

        public IServerChannelSinkProvider Next { get; set; }

        public IServerChannelSink CreateSink(IChannelReceiver channel)
        {
            // The cast requires sinkType to derive from ServerSink.
            ServerSink sink = (ServerSink)Activator.CreateInstance(sinkType);
            sink.NextChannelSink = Next == null ? null : Next.CreateSink(channel);
            return sink;
        }

        /// <summary>
        /// Adds no channel data.
        /// </summary>
        public void GetChannelData(IChannelDataStore channelData)
        {
        }
    }
}
