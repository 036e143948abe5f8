/*
 * XML model of one round's state within a room, all attributes kept as strings; the two helpers
 * compare State with the decimal text of RoundStateCodeEnum values.
 */
using System;
using System.Xml.Serialization;
using Melroro.BusinessCommon.Global;

namespace Melroro.BusinessCommon.Models.Files.RoundState
{
    /// <summary>
    /// 考场一个场次的状态（RoundStateCodeEnum的值）
    /// </summary>
    [Serializable]
    [XmlType(AnonymousType = true)]
    public class RSRound
    {
        [XmlAttribute]
        public string RoomID { get; set; }

        [XmlAttribute]
        public string RoundID { get; set; }

        [XmlAttribute]
        public string State { get; set; }

        [XmlAttribute]
        public string BeginTime { get; set; }

        [XmlAttribute]
        public string EndTime { get; set; }

        [XmlAttribute]
        public string UploadState { get; set; }

        /// <summary>
        /// 场次的考试是否已结束
        /// </summary>
        public bool IsTestedRound()
        {
            // State must hold the plain decimal form produced by int.ToString; leading zeros or
            // spaces make it match no value.
            return State == ((int)RoundStateCodeEnum.EndState).ToString();
        }

        /// <summary>
        /// 场次是否已入场或正在考试
        /// </summary>
        public bool IsInOrExaming()
        {
            // A null or unrecognised State returns false here and in IsTestedRound.
            return State == ((int)RoundStateCodeEnum.RoundInState).ToString()
                || State == ((int)RoundStateCodeEnum.ExamingState).ToString();
        }
    }
}
