/*
 * Forwards log entries to a log service that is looked up by name from the application context,
 * once, when the class is first used. If that lookup throws, the error is swallowed, and every
 * later AddLog call returns without logging anything.
 */
using Melroro.Framework.Core;
using Melroro.BusinessCommon.Services;

namespace Melroro.BusinessCommon.Global
{
    /// <summary>
    /// 负责进行日志管理，如果日志服务无法获取，则忽略所有的日志消息
    /// </summary>
    public static class LogServiceManager
    {
        private const string logServiceName = "LogLService";
        private static ILogService logService;
        static LogServiceManager()
        {
            // Any exception from the lookup leaves logService null instead of making the type
            // initializer fail.
            try
            {
                logService = ApplicationContextManager.Get<ILogService>(logServiceName);
            }
            catch
            {
            }
        }

        /// <summary>
        /// 添加日志信息
        /// </summary>
        /// <param name="content"></param>
        /// <param name="remark"></param>
        /// <param name="state"></param>
        /// <param name="type"></param>
        public static void AddLog(string content, string remark, LogState state, LogType type)
        {
            if (logService == null)
            {
                return;
            }
            logService.AddLog(content, remark, state, type);
        }
    }
}
