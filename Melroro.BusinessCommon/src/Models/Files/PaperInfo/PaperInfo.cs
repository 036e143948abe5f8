/*
 * Holds the papers of the paper information file with its version and answers lookups over that
 * list: by id, by subject, by selection state, plus an add-or-replace. Every method first rejects
 * a null list with a BusinessException, then scans linearly with string Equals, so id arguments
 * must not be null. Query results are new lists sharing the same Paper objects, and only
 * AddTestPaper changes the stored list.
 */
using System;
using System.Xml.Serialization;
using Melroro.Common.Util.Files;
using Melroro.Common.Exceptions;

namespace Melroro.BusinessCommon.Models.Files.PaperInfo
{
    /// <summary>
    /// 试卷信息
    /// </summary>
    [Serializable]
    [XmlType(AnonymousType = true)]
    [XmlRoot(IsNullable = false)]
    public class PaperInfo : FileBase
    {
        private System.Collections.Generic.List<Paper> paper;

        private string paperVersion;

        /// <summary>
        /// 所有试卷信息
        /// </summary>
        [XmlElement("Paper")]
        public System.Collections.Generic.List<Paper> Paper
        {
            get
            {
                return this.paper;
            }
            set
            {
                this.paper = value;
            }
        }

        /// <summary>
        /// 试卷版本
        /// </summary>
        [XmlAttribute()]
        public string PaperVersion
        {
            get
            {
                return this.paperVersion;
            }
            set
            {
                this.paperVersion = value;
            }
        }

        /// <summary>
        /// 根据ID获取试卷信息
        /// </summary>
        /// <param name="paperId">试卷ID</param>
        /// <returns>试卷信息</returns>
        public Paper GetPaperByID(string paperId)
        {
            // Returns the first paper whose PaperID equals paperId, or null when none matches. An
            // empty list gives null, while a null list throws.
            if (this.paper == null)
            {
                throw new BusinessException("试卷描述文件中无试卷！");
            }
            foreach (Paper temppaper in this.paper)
            {
                if (paperId.Equals(temppaper.PaperID))
                {
                    return temppaper;
                }
            }
            return null;
        }

        /// <summary>
        /// 根据科目ID，获取该科目下所有的试卷信息
        /// </summary>
        /// <param name="subjectId">科目Id</param>
        /// <returns>科目试卷信息</returns>
        public System.Collections.Generic.List<Paper> GetSubjectById(string subjectId)
        {
            // Returns every paper of the subject in list order, as a new list that is empty, not
            // null, when none match. The loop variable named paper hides the field, so the list
            // itself is reached only through this.paper.
            if (paper == null)
            {
                throw new BusinessException("不存在科目！");
            }
            System.Collections.Generic.List<Paper> retpaper = new System.Collections.Generic.List<Paper>();
            foreach (Paper paper in this.paper)
            {
                if (subjectId.Equals(paper.SubjectID))
                {
                    retpaper.Add(paper);
                }
            }
            return retpaper;
        }

        /// <summary>
        /// 获取没有被选择的科目
        /// </summary>
        /// <returns>科目信息</returns>
        public System.Collections.Generic.List<Paper> GetSubjectForNoPaper()
        {
            // Keeps each paper whose subject has no paper marked "True", rescanning the whole list
            // through GetSubjectById for every paper, so the work grows with the square of the
            // list size. The result has one entry per paper, not per subject. For example, with S1
            // = {A False, B True} and S2 = {C False, D False}, the result is [C, D].
            if (paper == null)
            {
                throw new BusinessException("不存在科目！");
            }
            System.Collections.Generic.List<Paper> retsubject = new System.Collections.Generic.List<Paper>();
            System.Collections.Generic.List<Paper>  retpaper = new System.Collections.Generic.List<Paper>();
            
            bool hasSelect ;

            foreach (Paper paper in  this.paper)
            {
                hasSelect = false;
                retpaper = GetSubjectById(paper.SubjectID);
                foreach (Paper tempPaper in retpaper)
                {
                    if (tempPaper.IsSelect.Equals("True"))
                    {
                        hasSelect = true;
                        break;
                    }
                }

                if (hasSelect == false)
                {
                    retsubject.Add(paper);
                }
            }
            return retsubject;
        }

        /// <summary>
        /// 获取科目下已选中的试卷
        /// </summary>
        /// <param name="subjectId">科目ID</param>
        /// <returns>试卷信息</returns>
        public System.Collections.Generic.List<Paper> GetPaperBySubjectIdAndTrue(string subjectId)
        {
            // Because of the && short-circuit, IsSelect is read only for papers of the requested
            // subject.
            if (paper == null)
            {
                throw new BusinessException("不存在科目！");
            }
            System.Collections.Generic.List<Paper> papers = new System.Collections.Generic.List<Paper>();
            foreach (Paper paper in this.paper)
            {
                if (subjectId.Equals(paper.SubjectID) && paper.IsSelect.Equals("True"))
                {
                    papers.Add(paper);
                }
            }
            return papers;
        }

        /// <summary>
        /// 已选择的试卷列表（当前考试中存在的）
        /// </summary>
        /// <returns>试卷信息</returns>
        public System.Collections.Generic.List<Paper> GetSelectedPaper()
        {
            // Filters paper by paper on each paper's own flag across all subjects, unlike
            // GetSubjectForNoPaper, which judges whole subjects.
            if (paper == null)
            {
                throw new BusinessException("不存在科目！");
            }
            System.Collections.Generic.List<Paper> papers = new System.Collections.Generic.List<Paper>();
            foreach (Paper paper in this.paper)
            {
                if (paper.IsSelect.Equals("True"))
                {
                    papers.Add(paper);
                }
            }
            return papers;
        }

        /// <summary>
        /// 添加试卷
        /// </summary>
        /// <param name="p">试卷</param>
        public void  AddTestPaper(Paper p)
        {
            if (paper == null)
            {
                throw new BusinessException("不存在科目！");
            }
            // Replaces by id. An existing paper with the same PaperID is removed and p is
            // appended, so the replaced entry moves to the end of the list. Only the first match
            // is removed, because GetPaperByID stops there. p and p.PaperID must not be null.
            Paper tempPaper = GetPaperByID(p.PaperID);
            if (tempPaper != null)
            {
                paper.Remove(tempPaper);
            }
            paper.Add(p);
        }
    }
}
