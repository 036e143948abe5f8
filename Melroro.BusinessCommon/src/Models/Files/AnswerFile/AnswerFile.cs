/*
 * Carries one examinee's answer record: point, room, area, round, subject, paper and examinee
 * identifiers, exam type, question counts, time used, time adjustment and submit state, each
 * serialized as an XML element under an AnswerFile root on top of FilePack. Every value, counts
 * and times included, is kept as a string, so callers parse them. Reading SubmitState fills in the
 * unsubmitted code when nothing was set. Clone copies every property declared here into a new
 * instance. Equals treats two records as the same when the examinee, round, subject and paper ids
 * match.
 */
using System;
using System.Xml.Serialization;
using Melroro.Common.Util;
using Melroro.BusinessCommon.Global;
using Melroro.BusinessCommon.Models.Files.Paper;
using Melroro.BusinessCommon.Models.Files.ExamArrange;
using Melroro.Common.Util.Files;

namespace Melroro.BusinessCommon.Models.Files.AnswerFile
{
    /// <summary>
    /// 答案文件节点
    /// </summary>
    [XmlTypeAttribute(AnonymousType = true)]
    [XmlRoot(IsNullable = false)]
    [Serializable]
    public class AnswerFile : FilePack
    {
        /// <summary>
        /// Backing fields for the XML properties below; every getter and setter passes the value
        /// through unchanged except SubmitState's getter.
        /// </summary>
        private string examineeID;
        private string examineeName;
        private string roomId;
        private string areaId;
        private string pointId;
        private string roundId;
        private string subjectId;
        private string paperId;
        private string examType;
        /// <summary>
        /// Question counts are kept as the text stored in the file, not as integers, so an empty or
        /// non-numeric value reaches callers as is.
        /// </summary>
        private string totalCount;
        private string answerCount;
        private string adjustTime;
        private string timeUsed;
        /// <summary>
        /// Holds the numeric text of a SubmitAnswerPaperEnum value, "0" for UnSubmit or "1" for
        /// Submit, once a caller or the getter sets it.
        /// </summary>
        private string submitState;
        private string baseTotalCount;
        private string baseAnswerCount;

        /// <remarks/>
        [XmlElement]
        public string PointId
        {

            get
            {
                return this.pointId;
            }

            set
            {
                this.pointId = value;
            }
        }

        /// <remarks/>
        [XmlElement]
        public string RoomId
        {

            get
            {
                return this.roomId;
            }
            set
            {
                this.roomId = value;
            }
        }

        /// <remarks/>
        [XmlElement]
        public string ExamineeID
        {
            get
            {
                return this.examineeID;
            }
            set
            {
                this.examineeID = value;
            }
        }

        /// <remarks/>
        [XmlElement]
        public string ExamineeName
        {
            get
            {
                return this.examineeName;
            }
            set
            {
                this.examineeName = value;
            }
        }
        /// <remarks/>
        [XmlElement]
        public string AreaId
        {
            get
            {
                return this.areaId;
            }
            set
            {
                this.areaId = value;
            }
        }
        /// <remarks/>
        [XmlElement]
        public string RoundID
        {
            get
            {
                return this.roundId;
            }
            set
            {
                this.roundId = value;
            }
        }

        /// <remarks/>
        [XmlElement]
        public string SubjectID
        {
            get
            {
                return this.subjectId;
            }
            set
            {
                this.subjectId = value;
            }
        }

        /// <remarks/>
        [XmlElement]
        public string PaperID
        {
            get
            {
                return this.paperId;
            }
            set
            {
                this.paperId = value;
            }
        }
        /// <remarks/>
        [XmlElement]
        public string ExamType
        {
            get
            {
                return this.examType;
            }
            set
            {
                this.examType = value;
            }
        }

        /// <remarks/>
        [XmlElement]
        public string TotalCount
        {
            get
            {
                return this.totalCount;
            }
            set
            {
                this.totalCount = value;
            }
        }

        /// <remarks/>
        [XmlElement]
        public string AnswerCount
        {
            get
            {
                return this.answerCount;
            }
            set
            {
                this.answerCount = value;
            }
        }
        /// <summary>
        /// 基础题数量
        /// </summary>
        [XmlElement]
        public string BaseTotalCount
        {
            get
            {
                return this.baseTotalCount;
            }
            set
            {
                this.baseTotalCount = value;
            }
        }

        /// <remarks/>
        [XmlElement]
        public string BaseAnswerCount
        {
            get
            {
                return this.baseAnswerCount;
            }
            set
            {
                this.baseAnswerCount = value;
            }
        }

        /// <remarks/>
        [XmlElement]
        public string TimeUsed
        {
            get
            {
                return this.timeUsed;
            }
            set
            {
                this.timeUsed = value;
            }
        }


        /// <remarks/>
        [XmlElement]
        public string SubmitState
        {
            get
            {
                // A null or empty value is replaced and stored, so the first read writes "0"
                // (UnSubmit) into the field; serializing or cloning therefore always carries a
                // state value.
                if (string.IsNullOrEmpty(submitState))
                {
                    this.submitState = ((int)SubmitAnswerPaperEnum.UnSubmit).ToString();
                }
                return this.submitState;
            }
            set
            {
                this.submitState = value;
            }
        }

        /// <summary>
        /// 调整时间以秒为单位
        /// 作为唯一性查找文件的一个标识 
        /// 因为答案文件名称一样
        /// </summary>
        [XmlElement]
        public string  AdjustTime
        {
            get {
                return adjustTime;
            }
            set {
                adjustTime = value;
            }
        }


        /// <summary>
        /// 复制一个新的答案文件
        /// </summary>
        /// <returns></returns>
        public string GetExamineeId()
        {
            // Returns the ExamineeID property as it stands, null when it was never set.
            return this.ExamineeID;
        }

        /// <summary>
        /// Builds a copy by assigning each of the sixteen properties declared in this class;
        /// members inherited from FilePack are not assigned here. Strings are immutable, so
        /// changing the copy afterwards does not alter the source.
        /// </summary>
        public AnswerFile Clone()
        {
            AnswerFile result = new AnswerFile();

            result.ExamineeID = this.ExamineeID;
            result.ExamineeName = this.ExamineeName;
            result.RoomId = this.RoomId;
            result.AreaId = this.AreaId;
            result.PointId = this.PointId;
            result.ExamType = this.ExamType;
            result.AdjustTime = this.AdjustTime;
            result.BaseTotalCount = this.BaseTotalCount;
            result.BaseAnswerCount = this.BaseAnswerCount;
            result.RoundID = this.RoundID;
            result.SubjectID = this.SubjectID;
            result.PaperID = this.PaperID;
            result.TotalCount = this.TotalCount;
            result.AnswerCount = this.AnswerCount;
            result.TimeUsed = this.TimeUsed;
            // Reading SubmitState here means a source with an empty state gives the copy "0" and
            // also sets the source's own field to "0".
            result.SubmitState = this.SubmitState;
            return result;
        }


        /// <summary>
        /// Equal only when the other object is an AnswerFile and ExamineeID, RoundID, SubjectID and
        /// PaperID all match by ordinal comparison, with two nulls counting as equal. Counts,
        /// times, AdjustTime and SubmitState are ignored, so a record of the same examinee and
        /// paper with a newer TimeUsed or a different AdjustTime still equals the older one.
        /// </summary>
        public override bool Equals(object obj)
        {
            AnswerFile destAnswerFile = obj as AnswerFile;
            // The as cast yields null for a null argument or a non-AnswerFile, so both return
            // false instead of throwing.
            if (destAnswerFile == null)
            {
                return false;
            }
            if (destAnswerFile.ExamineeID != ExamineeID)
            {
                return false;
            }
            if (destAnswerFile.RoundID != RoundID)
            {
                return false;
            }
            if (destAnswerFile.SubjectID != SubjectID)
            {
                return false;
            }
            if (destAnswerFile.PaperID != PaperID)
            {
                return false;
            }

            return true;


        }


    }
}
