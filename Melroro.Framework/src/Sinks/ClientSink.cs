/*
 * A remoting client channel sink that writes the local paper version into a request header on
 * every synchronous and asynchronous call, then passes the call to NextChannelSink. On the
 * synchronous path it also copies the whole response into memory and disposes the original stream.
 * Subclasses supply the version by overriding GetPaperVersion. The header name is shared with
 * ServerSink, which reads the value back on the server.
 */
using System.Collections;
using System.IO;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Messaging;

namespace Melroro.Framework.Sinks
{
    /// <summary>
    /// 客户端通道接收器：每次调用都在请求头中带上本机的试卷版本
    /// </summary>
    public class ClientSink : IClientChannelSink
    {
        /// <summary>
        /// 请求头中试卷版本的名称
        /// </summary>
        public const string PaperVersionHeader = "Melroro-PaperVersion";

        private readonly Hashtable properties = new Hashtable();

        public IClientChannelSink NextChannelSink { get; internal set; }

        public IDictionary Properties
        {
            get { return properties; }
        }

        /// <summary>
        /// 本机的试卷版本
        /// </summary>
        protected virtual string GetPaperVersion()
        {
            // The base version sends an empty string, which ServerSink cannot tell apart from a
            // missing header.
            return "";
        }

        public void ProcessMessage(IMessage msg, ITransportHeaders requestHeaders, Stream requestStream, out ITransportHeaders responseHeaders, out Stream responseStream)
        {
            // The header is set before forwarding so the next sink receives it with the request.
            requestHeaders[PaperVersionHeader] = GetPaperVersion();
            NextChannelSink.ProcessMessage(msg, requestHeaders, requestStream, out responseHeaders, out responseStream);
            // Only the synchronous path buffers the response; AsyncProcessResponse hands the
            // stream on unchanged.
            responseStream = ReadToEnd(responseStream);
        }

        public void AsyncProcessRequest(IClientChannelSinkStack sinkStack, IMessage msg, ITransportHeaders headers, Stream stream)
        {
            headers[PaperVersionHeader] = GetPaperVersion();
            NextChannelSink.AsyncProcessRequest(sinkStack, msg, headers, stream);
        }

        public void AsyncProcessResponse(IClientResponseChannelSinkStack sinkStack, object state, ITransportHeaders headers, Stream stream)
        {
            sinkStack.AsyncProcessResponse(headers, stream);
        }

        public Stream GetRequestStream(IMessage msg, ITransportHeaders headers)
        {
            // Returning null leaves the creation of the request stream to the sinks before this
            // one.
            return null;
        }

        /// <summary>
        /// 读出应答并关闭应答流：Mono的Http通道不关闭它，连接不能释放，两次调用之后的调用会超时
        /// </summary>
        private static Stream ReadToEnd(Stream responseStream)
        {
            // A null response or one that is already a MemoryStream is returned as is, so it is
            // never copied twice.
            if (responseStream == null || responseStream is MemoryStream)
            {
                return responseStream;
            }
            MemoryStream content = new MemoryStream();
            // The source is disposed right after the copy, and the copy is rewound to position 0
            // so the caller reads from the start.
            using (responseStream)
            {
                responseStream.CopyTo(content);
            }
            content.Position = 0;
            return content;
        }
    }
}
