/*
 * Describes one exam entry of the room arrangement: examinee, machine, subject and a CompType
 * value, each written as an XML attribute. This part of the partial class also overrides Equals so
 * that entries can be matched by their identifying fields.
 */
using System;
using System.Xml.Serialization;

namespace Melroro.BusinessCommon.Models.Files.ExamArrange
{
    /// <summary>
    /// 考场安排中的考试节点
    /// </summary>
    [XmlTypeAttribute(AnonymousType = true)]
    [Serializable]
    public partial class Exam
    {
        private string examineeID;

        private string machineID;

        private string subjectID;

        private string compType;

        /// <remarks/>
        [XmlAttributeAttribute()]
        public string CompType
        {
            get
            {
                return this.compType;
            }
            set
            {
                this.compType = value;
            }
        }

        /// <remarks/>
        [XmlAttributeAttribute()]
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
        [XmlAttributeAttribute()]
        public string MachineID
        {
            get
            {
                return this.machineID;
            }
            set
            {
                this.machineID = value;
            }
        }

        /// <remarks/>
        [XmlAttributeAttribute()]
        public string SubjectID
        {
            get
            {
                return this.subjectID;
            }
            set
            {
                this.subjectID = value;
            }
        }

        /// <summary>
        /// Equal when the other object is an Exam and ExamineeID, MachineID and SubjectID match by
        /// ordinal comparison, with nulls matching nulls. CompType takes no part, so two entries
        /// that differ only in CompType are equal, and a null or non-Exam argument gives false.
        /// </summary>
        public override bool Equals(object obj)
        {
            Exam destExam = obj as Exam;
            if (destExam == null)
            {
                return false;
            }
            if (destExam.ExamineeID != ExamineeID)
            {
                return false;
            }
            if (destExam.MachineID != MachineID)
            {
                return false;
            }
            if (destExam.SubjectID != SubjectID)
            {
                return false;
            }

            return true;
        }
    }
}
