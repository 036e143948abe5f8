/*
 * Supplies the client sink base class with the paper version, which PaperInfoUtil provides each
 * time it is asked.
 */
using Melroro.Framework.Sinks;
using Melroro.BusinessCommon.Global;

namespace Melroro.BusinessCommon.Global
{
    /// <summary>
    /// 普通客户端消息接收器
    /// </summary>
    public class CommonClientSink : ClientSink
    {
        protected override string GetPaperVersion()
        {
            return PaperInfoUtil.GetPaperVersion();
        } 
    }
}
