/*
 * Keeps a log document as a list of records, each serialized as a LogRecord element. AddLogRecord
 * creates the list on first use and appends a record stamped with the current local time, while
 * GetTypeRecorList returns the records of one log type in their stored order.
 */
using System;
using System.Collections.Generic;
using Melroro.Common.Util.Files;
using Melroro.Common.Util;
using Melroro.BusinessCommon.Global;

namespace Melroro.BusinessCommon.Models.Files.LogInfo
{
    [Serializable]
    public class LogInfo:FileBase
    {
        #region 自定义
        /// <summary>
        /// Stays null until a record is added or the file is deserialized with records, so any
        /// reader must allow for null.
        /// </summary>
        private List<LogRecord> logList;
        /// <summary>
        /// 记录文件列表
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("LogRecord")]
        public List<LogRecord> LogList
        {
            get
            {
                return this.logList;
            }
            set
            {
                this.logList = value;
            }
        }

        public void AddLogRecord(string content, string remark, LogState state, LogType type)
        {
            if (logList == null)
            {
                logList = new List<LogRecord>();
            }
            LogRecord logRecord = new LogRecord();
            // The time is kept as text produced by TimeUtil.ToString, not as a DateTime.
            logRecord.AddTime = TimeUtil.ToString(DateTime.Now);
            logRecord.Content = content;
            logRecord.Remark = remark;
            logRecord.State = state;
            logRecord.LogType = type;
            logList.Add(logRecord);
        }

        public List<LogRecord> GetTypeRecorList(LogType logType)
        {
            // A fresh list is returned, so the result is empty rather than null when nothing
            // matches, and adding to or removing from it does not change logList, though the
            // records themselves are shared.
            List<LogRecord> logRecordList = new List<LogRecord>();
            if (logList == null)
            {
                return logRecordList;
            }
            foreach (LogRecord logRecord in logList)
            {
                if (logRecord.LogType == logType)
                {
                    logRecordList.Add(logRecord);
                }
            }
            return logRecordList;

        }
        #endregion
    }
}
