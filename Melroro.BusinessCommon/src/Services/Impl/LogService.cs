/*
 * Keeps one LogInfo in memory, read in the constructor from a file under logFileDirectory. Its
 * name comes from TimeUtil.GetTimeString at construction, so an instance keeps that one object for
 * its lifetime. AddLog appends a record, then UpdateLogInfo writes the whole object with
 * FileManager.Write inside a waitableasync delegate and raises LogUpldateHandler.
 */
using System;
using Melroro.BusinessCommon.Global;
using Melroro.BusinessCommon.Models.Files.LogInfo;
using Melroro.Common.Util;
using Melroro.Common.Util.Files;
using System.Runtime.CompilerServices;
using AsynchronousCodeBlocks;


namespace Melroro.BusinessCommon.Services.Impl
{
    public class LogService:ILogService
    {
        private const string logFileDirectory = "\\Data\\Log\\";        //日志文件的存放目录
        private Melroro.BusinessCommon.Models.Files.LogInfo.LogInfo logInfo = null;

        public event EventHandler LogUpldateHandler;

        public LogService() {
            string logFilePath = logFileDirectory + TimeUtil.GetTimeString(DateTime.Now) + "_log.xml";
            logInfo = FileManager.Read<Melroro.BusinessCommon.Models.Files.LogInfo.LogInfo>(logFilePath);
        }

        #region "ILogService 成员"

        /// <summary>
        /// AddLog - 
        /// 添加一条日志信息
        /// </summary>
        /// <param name="content"></param>
        /// <param name="remark"></param>
        /// <param name="state"></param>
        /// <param name="type"></param>
        public void AddLog(string content, string remark, LogState state, LogType type)
        {
            logInfo.AddLogRecord(content, remark, state, type);
            UpdateLogInfo();
        }

        /// <summary>
        /// UpdateLogInfo - 
        /// 更新日志文件
        /// </summary>
        public void UpdateLogInfo()
        {
            new waitableasync(delegate()
            {
                if (logInfo != null)
                {
                    FileManager.Write(logInfo);
                }
                // The event is raised after the write and even when logInfo is null. It fires from
                // inside the waitableasync delegate, so handlers run wherever that delegate runs.
                this.OnLogUpdated();
            });
        }

        public void OnLogUpdated()
        {
            if (LogUpldateHandler != null)
            {
                LogUpldateHandler(this, new EventArgs());
            }
        }

        /// <summary>
        /// GetCurrentLogInfo - 获取当前完整日志文件对象
        /// </summary>
        /// <returns></returns>
        public Models.Files.LogInfo.LogInfo GetCurrentLogInfo()
        {
            // Returns the same object that AddLog changes.
            return this.logInfo;
        }
        #endregion
    }
}
