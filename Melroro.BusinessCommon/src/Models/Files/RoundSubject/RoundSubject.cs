/*
 * Holds round-subject rows from an XML file, where several RSBRound rows can share one RoundID. It
 * derives a distinct list of rounds, filters the rows for one round, and replaces all rows of a
 * round with a single new row. Each of the three methods throws a BusinessException when the list
 * is null instead of creating it.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Melroro.Common.Exceptions;
using Melroro.BusinessCommon.Models.RoundSubject;
using Melroro.Common.Util.Files;
using Melroro.Common.Util;

namespace Melroro.BusinessCommon.Models.Files.RoundSubject
{

    /// <summary>
    /// 场次科目文件对象
    /// </summary>
    [XmlTypeAttribute(AnonymousType = true)]
    [XmlRootAttribute(IsNullable = false)]
    [Serializable]
    public class RoundSubject : FileBase
    {
        private List<RSBRound> round;

        [XmlElementAttribute("Round")]
        public List<RSBRound> Round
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
        /// 获取没有重复的场次列表
        /// </summary>
        /// <returns></returns>
        public List<RSBRound> GetRoundListNoRepeat()
        {
            if (round == null)
            {
                throw new BusinessException("场次科目文件中场次为空！");
            }
            List<RSBRound> noRepeatRoundList = new List<RSBRound>();
            List<string> roundIdList = new List<string>();
            // Keeps the first row seen for each RoundID, in file order. For rows with IDs A, A, B,
            // the result is the first A row followed by the B row.
            foreach (RSBRound rsBRound in round)
            {
                if (!roundIdList.Contains(rsBRound.RoundID))
                {
                    roundIdList.Add(rsBRound.RoundID);
                    noRepeatRoundList.Add(rsBRound);
                }
            }
            return noRepeatRoundList;
        }

        /// <summary>
        /// 根据场次获取科目列表
        /// </summary>
        /// <param name="roundId"></param>
        /// <returns></returns>
        public List<RSBRound> GetSubjectListByRoundId(String roundId)
        {
            if (round == null)
            {
                throw new BusinessException("场次科目文件中场次为空！");
            }
            List<RSBRound> subjectList = new List<RSBRound>();
            // The returned list is new but holds the same row objects, so editing them changes the
            // file data.
            foreach (RSBRound temp in round)
            {
                if (roundId.Equals(temp.RoundID))
                {
                    subjectList.Add(temp);
                }
            }
            return subjectList;
        }

        /// <summary>
        /// 添加或修改模拟测试RoundSubject文件
        /// </summary>
        /// <param name="rsbRound"></param>
        public void AddTestRoundSubject(RSBRound rsbRound)
        {
            if (round == null)
            {
                throw new BusinessException("场次科目文件中场次为空！");
            }
            // Collecting the matches first lets rows be removed without changing the list while it
            // is being enumerated. For rows A1, A2, B and a new A row, the result is B followed by
            // the new row.
            List<RSBRound> rsBRoundList = GetSubjectListByRoundId(rsbRound.RoundID);
            foreach (RSBRound temp in rsBRoundList)
            {
                round.Remove(temp);
            }
            round.Add(rsbRound);
        }
    }
}
