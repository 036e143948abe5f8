/*
 * XML model of one machine's exam state; every value, State included, is a string attribute, so
 * state codes such as "0" or "2" are compared as text rather than as numbers.
 */
using System;
using System.Xml.Serialization;

namespace Melroro.BusinessCommon.Models.Files.MachineState
{
    /// <summary>
    /// 本机的考试状态：座位号、场次、考生、状态（-1初始化，0待考，1考试中，2交卷）、开考密码、IP
    /// </summary>
    [Serializable]
    [XmlType(AnonymousType = true)]
    public class MSMachine
    {
        [XmlAttribute]
        public string MachineID { get; set; }

        [XmlAttribute]
        public string RoundID { get; set; }

        [XmlAttribute]
        public string ExamineeID { get; set; }

        [XmlAttribute]
        public string State { get; set; }

        [XmlAttribute]
        public string ExamPwd { get; set; }

        [XmlAttribute]
        public string IP { get; set; }
    }
}
