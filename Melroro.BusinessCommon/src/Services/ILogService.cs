using System;
using Melroro.Framework;
using Melroro.BusinessCommon.Models.Files.LogInfo;
using Melroro.BusinessCommon.Global;

namespace Melroro.BusinessCommon.Services
{
    /// <summary>
    /// 日志服务(RORemote)
    /// </summary>
    public interface ILogService
    {
        /// <summary>
        /// 日志更新事件
        /// </summary>
        event EventHandler LogUpldateHandler;

        /// <summary>
        /// 添加一条日志信息
        /// </summary>
        void AddLog(string content, string remark, LogState state, LogType type);

        /// <summary>
        /// 获取当前日志文件
        /// </summary>
        /// <returns></returns>
        LogInfo GetCurrentLogInfo();
    }
}
