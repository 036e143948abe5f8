/*
 * Holds one row of the subject catalogue: a subject together with the specialty and level it
 * belongs to, each given as an id and a display name. All six values are plain strings that
 * XmlSerializer writes as attributes of the element, so a null value is left out of the XML rather
 * than written as empty. SubjectInfo keeps a list of these rows and filters or deduplicates it by
 * SubjectID, SpecialtyID and LevelID.
 */
using System;

namespace Melroro.BusinessCommon.Models.SubjectInfo
{
    /// <summary>
    /// 科目
    /// </summary>
    [Serializable]
    [System.Xml.Serialization.XmlType(AnonymousType = true)]
    public class Subject
    {
        /// <summary>
        /// 科目ID
        /// </summary>
        private string subjectID;

        /// <summary>
        /// 科目名称
        /// </summary>
        private string subjectName;

        /// <summary>
        /// 专业ID
        /// </summary>
        private string specialtyID;

        /// <summary>
        /// 专业名称
        /// </summary>
        private string specialtyName;

        /// <summary>
        /// 层次ID
        /// </summary>
        private string levelID;

        /// <summary>
        /// 层次名称
        /// </summary>
        private string levelName;

        /// <summary>
        /// 科目ID
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string SubjectID
        {
            // SubjectID is the key that SubjectInfo.GetSubjectByID matches with exact,
            // case-sensitive string equality. AddTestSubject also uses it to decide which existing
            // entry to replace.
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
        /// 科目名称
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string SubjectName
        {
            get
            {
                return this.subjectName;
            }
            set
            {
                this.subjectName = value;
            }
        }

        /// <summary>
        /// 专业ID
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string SpecialtyID
        {
            // SpecialtyID repeats on every subject of a specialty, so SubjectInfo builds specialty
            // lists by keeping one row per distinct value.
            get
            {
                return this.specialtyID;
            }
            set
            {
                this.specialtyID = value;
            }
        }

        /// <summary>
        /// 专业名称
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string SpecialtyName
        {
            get
            {
                return this.specialtyName;
            }
            set
            {
                this.specialtyName = value;
            }
        }

        /// <summary>
        /// 层次ID
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string LevelID
        {
            // LevelID is the grouping that specialty lists and subject lists are filtered by. It
            // also repeats across rows and is deduplicated the same way.
            get
            {
                return this.levelID;
            }
            set
            {
                this.levelID = value;
            }
        }

        /// <summary>
        /// 层次名称
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string LevelName
        {
            get
            {
                return this.levelName;
            }
            set
            {
                this.levelName = value;
            }
        }
    }
}
