/*
 * XML model of one log entry with every property written as an attribute: AddTime stays plain
 * text, while State and LogType are written by enum member name through XmlSerializer.
 */
using System;
using System.Xml.Serialization;
using Melroro.BusinessCommon.Global;

namespace Melroro.BusinessCommon.Models.Files.LogInfo
{
    /// <summary>
    /// 一条日志记录
    /// </summary>
    [Serializable]
    [XmlType(AnonymousType = true)]
    public class LogRecord
    {
        [XmlAttribute]
        public string AddTime { get; set; }

        [XmlAttribute]
        public string Content { get; set; }

        [XmlAttribute]
        public string Remark { get; set; }

        [XmlAttribute]
        public LogState State { get; set; }

        [XmlAttribute]
        public LogType LogType { get; set; }
    }
}
