/*
 * Provides the business layer's ServerSink subtype. Its only change is an OnVerifyPaperVersion
 * override with an empty body, so the version string passed to that hook is ignored here and all
 * other sink behaviour comes from ServerSink.
 */
using System;
using Melroro.Framework.Sinks;
using Melroro.Common.Util;
using Melroro.Framework.Channel;
using Melroro.Common.Exceptions;
using Melroro.BusinessCommon.Models.Files.MachineInfo;
using Melroro.Framework;
using Melroro.BusinessCommon.Models.Files.MachineState;
using Melroro.Framework.Runtime;
using Melroro.Common.Util.Files;
using Melroro.BusinessCommon.Models.Files.RoundState;
using Melroro.BusinessCommon.Global;

namespace Melroro.BusinessCommon.Global
{
    public class CommonServerSink : ServerSink
    {
        /// <summary>
        /// 版本转移完成之后的处理
        /// </summary>
        /// <param name="version"></param>
        protected override void OnVerifyPaperVersion(String version)
        {
        }
    }
}
