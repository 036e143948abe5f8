/*
 * A remoting server channel sink that reads the paper-version header written by ClientSink and
 * hands it to the overridable OnVerifyPaperVersion. It then forwards the request to
 * NextChannelSink and returns that sink's result. Verification runs before the next sink sees the
 * request, so an override that throws stops the call there.
 */
using System.Collections;
using System.IO;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Messaging;

namespace Melroro.Framework.Sinks
{
    /// <summary>
    /// 服务端通道接收器：把调用方请求头中的试卷版本交给OnVerifyPaperVersion，再继续处理调用
    /// </summary>
    public class ServerSink : IServerChannelSink
    {
        private readonly Hashtable properties = new Hashtable();

        public IServerChannelSink NextChannelSink { get; internal set; }

        public IDictionary Properties
        {
            get { return properties; }
        }

        /// <summary>
        /// 核对调用方的试卷版本（调用方没有带版本时为空字符串）
        /// </summary>
        protected virtual void OnVerifyPaperVersion(string version)
        {
        }

        public ServerProcessing ProcessMessage(IServerChannelSinkStack sinkStack, IMessage requestMsg, ITransportHeaders requestHeaders, Stream requestStream,
            out IMessage responseMsg, out ITransportHeaders responseHeaders, out Stream responseStream)
        {
            // A missing header or a non-string value becomes an empty string, so the hook never
            // receives null.
            OnVerifyPaperVersion(requestHeaders[ClientSink.PaperVersionHeader] as string ?? "");
            return NextChannelSink.ProcessMessage(sinkStack, requestMsg, requestHeaders, requestStream, out responseMsg, out responseHeaders, out responseStream);
        }

        public void AsyncProcessResponse(IServerResponseChannelSinkStack sinkStack, object state, IMessage msg, ITransportHeaders headers, Stream stream)
        {
            sinkStack.AsyncProcessResponse(msg, headers, stream);
        }

        public Stream GetResponseStream(IServerResponseChannelSinkStack sinkStack, object state, IMessage msg, ITransportHeaders headers)
        {
            // Returning null means this sink supplies no response stream of its own.
            return null;
        }
    }
}
