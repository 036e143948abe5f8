/*
 * Wraps the subject catalogue file, a flat list of Subject rows read and written through
 * XmlSerializer, and derives level, specialty and subject choices from it. Each row repeats its
 * level and specialty, so the list methods keep one representative row per distinct id: the first
 * one in list order. Lookups return the first match or null. The list methods return null rather
 * than an empty list when no list is loaded. AddTestSubject edits the list in place, replacing
 * entries by SubjectID.
 */
using System;
using System.Collections.Generic;
using Melroro.Common.Exceptions;
using Melroro.Common.Util;
using Melroro.Common.Util.Files;

namespace Melroro.BusinessCommon.Models.SubjectInfo
{

    /// <summary>
    /// 科目信息
    /// </summary>
    [Serializable]
    [System.Xml.Serialization.XmlType(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute(IsNullable = false)]
    public class SubjectInfo : FileBase
    {
        /// <summary>
        /// 科目集合
        /// </summary>
        private List<Subject> subject;

        /// <summary>
        /// 获取或设置科目集合
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Subject")]
        public List<Subject> Subject
        {
            // Each Subject is serialized as a repeated Subject element directly under the root,
            // with no wrapper element.
            get
            {
                return this.subject;
            }
            set
            {
                this.subject = value;
            }
        }

        /// <summary>
        /// 根据科目ID获取科目对象
        /// </summary>
        /// <param name="subjectId"></param>
        /// <returns></returns>
        public Subject GetSubjectByID(string subjectId)
        {
            // A null list returns null. subjectId must be non-null because Equals is called on it.
            // Matching is exact and case-sensitive, and the first match in list order is returned.
            if (subject == null)
            {
                return null;
            }
            foreach (Subject sb in subject)
            {
                if (subjectId.Equals(sb.SubjectID))
                {
                    return sb;
                }
            }
            return null;
        }

        /// <summary>
        /// 根据专业ID获取科目对象
        /// </summary>
        /// <param name="sPId"></param>
        /// <returns></returns>
        public Subject GetSubjectBySPID(string sPId)
        {
            if (subject == null)
            {
                return null;
            }
            foreach (Subject sb in subject)
            {
                if (sPId.Equals(sb.SpecialtyID))
                {
                    return sb;
                }
            }
            return null;
        }

        /// <summary>
        /// 根据层次ID获取科目对象
        /// </summary>
        /// <param name="lId"></param>
        /// <returns></returns>
        public Subject GetSubjectByLID(string lId)
        {
            if (subject == null)
            {
                return null;
            }

            foreach (Subject sb in subject)
            {
                if (lId.Equals(sb.LevelID))
                {
                    return sb;
                }
            }
            return null;
        }

        /// <summary>
        /// 获取层次列表
        /// </summary>
        /// <returns></returns>
        public List<Subject> GetLevelList()
        {
            // Keeps one row per distinct LevelID, namely the first row seen for it. Example: rows
            // S1 (level A), S2 (B), S3 (A) give [S1, S2]. S2 is the first row with level B and is
            // not yet listed, so it is added. For S3, the first row of level A is S1, which is
            // already present. Contains compares references, so this relies on GetSubjectByLID
            // returning the same objects held in the list.
            List<Subject> levelList = new List<Subject>();
            if (subject == null)
            {
                return null;
            }
            foreach (Subject sb in subject)
            {
                if (levelList.Count == 0)
                {
                    levelList.Add(sb);
                }
                Subject temp = GetSubjectByLID(sb.LevelID);
                if (temp != null && !levelList.Contains(temp))
                {
                    levelList.Add(sb);
                }
            }
            return levelList;
        }

        /// <summary>
        /// 获取专业列表
        /// </summary>
        /// <returns></returns>
        public List<Subject> GetSpecialtyList()
        {
            // Applies the same rule keyed on SpecialtyID. A specialty shared by two levels
            // therefore appears once, represented by whichever row comes first.
            List<Subject> specialtyList = new List<Subject>();
            if (subject == null)
            {
                return null;
            }
            foreach (Subject sb in subject)
            {
                if (specialtyList.Count == 0)
                {
                    specialtyList.Add(sb);
                }
                Subject temp = GetSubjectBySPID(sb.SpecialtyID);
                if (temp != null && !specialtyList.Contains(temp))
                {
                    specialtyList.Add(sb);
                }
            }
            return specialtyList;
        }

        /// <summary>
        /// 获取科目列表
        /// </summary>
        /// <returns></returns>
        public List<Subject> GetSubjectList()
        {
            // Applies the same rule keyed on SubjectID, dropping rows that repeat a subject id.
            List<Subject> subjectList = new List<Subject>();
            if (subject == null)
            {
                return null;
            }
            foreach (Subject sb in subject)
            {
                if (subjectList.Count == 0)
                {
                    subjectList.Add(sb);
                }
                Subject temp = GetSubjectByID(sb.SubjectID);
                if (temp != null && !subjectList.Contains(temp))
                {
                    subjectList.Add(sb);
                }
            }
            return subjectList;
        }

        /// <summary>
        /// 根据层次id获取专业列表
        /// </summary>
        /// <param name="levelId"></param>
        /// <returns></returns>
        public List<Subject> GetSpecialtyListByLevelId(string levelId)
        {
            List<Subject> specialtyList = subject;
            List<Subject> specialtyListByLevelId = new List<Subject>();
            if (specialtyList == null)
            {
                return null;
            }
            foreach (Subject sb in specialtyList)
            {
                // string.Equals on the specialty ids also treats two null ids as equal. Within the
                // level, the first row of each specialty is kept.
                if (levelId.Equals(sb.LevelID) && !specialtyListByLevelId.Exists(s => string.Equals(s.SpecialtyID, sb.SpecialtyID)))
                {
                    specialtyListByLevelId.Add(sb);
                }
            }
            return specialtyListByLevelId;
        }

        /// <summary>
        /// 根据层次ID和专业ID获取科目列表
        /// </summary>
        /// <param name="levelId"></param>
        /// <param name="sPId"></param>
        /// <returns></returns>
        public List<Subject> GetSubjectListByLIdAndSPId(string levelId, string sPId)
        {
            // Works on the list already deduplicated by SubjectID, so each subject id appears at
            // most once in the result.
            List<Subject> subjectList = GetSubjectList();
            List<Subject> subjectListByLSp = new List<Subject>();
            if (subjectList == null)
            {
                return null;
            }
            foreach (Subject sb in subjectList)
            {
                if (levelId.Equals(sb.LevelID) && sPId.Equals(sb.SpecialtyID))
                {
                    subjectListByLSp.Add(sb);
                }
            }
            return subjectListByLSp;
        }

        /// <summary>
        /// 添加科目到科目文件中,内容不重复
        /// </summary>
        /// <param name="sb"></param>
        public void AddTestSubject(Subject sb)
        {
            if (subject == null)
            {
                throw new BusinessException("科目文件为空！");
            }
            // An entry with the same SubjectID is removed before the new one is appended, so
            // replacing an entry moves it to the end. Only the first matching entry is removed.
            Subject existSubject = GetSubjectByID(sb.SubjectID);
            if (existSubject != null)
            {
                subject.Remove(existSubject);
            }
            subject.Add(sb);
        }
    }
}
