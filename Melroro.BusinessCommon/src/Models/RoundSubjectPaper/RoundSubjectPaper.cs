/*
 * Models the round, subject and paper relation file as a list of RSPRound entries, each holding
 * its subjects and their paper ids. The lookups walk this list in file order to find a paper by
 * round and subject, a round by subject, or a round by paper. Each throws BusinessException when
 * the list was never set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melroro.Common.Util.Files;
using System.Xml.Serialization;
using Melroro.Common.Exceptions;
using Melroro.Common.Util;

namespace Melroro.BusinessCommon.Models.RoundSubjectPaper
{
    //场次科目试卷关系文件
    [XmlTypeAttribute(AnonymousType = true)]
    [XmlRootAttribute(IsNullable = false)]
    [Serializable]
    public class RoundSubjectPaper:FileBase
    {
        private List<RSPRound> round;

        /// <remarks/>
        [XmlElementAttribute("Round")]
        public List<RSPRound> Round
        {
            get
            {
                return this.round;
            }
            set
            {
                this.round = value;
            }
        }

        /// <summary>
        /// 根据科目，场次获取试卷编号
        /// </summary>
        /// <param name="subjectId"></param>
        /// <returns></returns>
        
        public string GetPaperIdBySubjectAndRound(String subjectId, String roundId)
        {
            // A null list is treated as an error, while a list that exists but has no match
            // returns an empty string.
            if (round == null)
            {
                throw new BusinessException("无法获取场次科目试卷关系信息，场次科目试卷关系信息为空！");
            }

            // The first matching round and subject win, so later duplicates are never reached.
            // Round ids are compared through StringUtil.Equals and subject ids through
            // String.Equals, which is ordinal and case sensitive.
            foreach (RSPRound rdSubjectPaper in round)
            {
                if (StringUtil.Equals(rdSubjectPaper.RoundID, roundId))
                {
                    foreach (RSPSubject subject in rdSubjectPaper.Subject)
                    {
                        if (String.Equals(subject.SubjectID, subjectId))
                        {
                            return subject.PaperID;
                        }
                    }
                }
            }

            return "";


        }
        public string GetRoundIdBySubjectId(String subjectId)
        {
            if (round == null)
            {
                throw new BusinessException("无法获取场次科目试卷关系信息，场次科目试卷关系信息为空！");
            }

            foreach (RSPRound rdSubjectPaper in round)
            {
                foreach (RSPSubject subject in rdSubjectPaper.Subject)
                {
                    // subjectId must not be null, since Equals is called on it. The first round
                    // that lists the subject is returned, or an empty string when no round does.
                    if (subjectId.Equals(subject.SubjectID))
                    {
                        return rdSubjectPaper.RoundID;
                    }
                }
            }
            return "";
        }


        /// <summary>
        /// 根据试卷名称去获取场次ID
        /// </summary>
        /// <param name="paperId"></param>
        /// <returns></returns>
        public string GetRoundIdByPaperId(String paperId)
        {
            if (round == null)
            {
                throw new BusinessException("无法获取场次科目试卷关系信息，场次科目试卷关系信息为空！");
            }

            List<string> roundIds = new List<string>();

            foreach (RSPRound rdSubjectPaper in round)
            {
                foreach (RSPSubject subject in rdSubjectPaper.Subject)
                {
                    // Contains stops one round being counted twice when the paper appears under
                    // several of its subjects, and a second distinct round throws at once. For
                    // example, paper P1 listed twice under round 01 returns 01, while P1 under 01
                    // and 02 throws.
                    if (paperId.Equals(subject.PaperID) && !roundIds.Contains(rdSubjectPaper.RoundID))
                    {
                        roundIds.Add(rdSubjectPaper.RoundID);
                        if (roundIds.Count > 1)//如果一张试卷对应多个场次
                        {
                            throw new BusinessException("编号为" + paperId + "的试卷对应多个场次，请检查！");
                        }
                    }
                }
            }

            // Unlike the other two lookups, a miss here throws instead of returning an empty
            // string.
            if (roundIds.Count == 0)
            {
                throw new BusinessException("编号为" + paperId + "的试卷没有对应场次，请检查！");
            }
            return roundIds[0];
        }

    }
}
