/*
 * Holds the rounds of an XML file as a list of Round elements. It supports lookup by RoundID,
 * setting a round's TestPwd, and adding rounds without duplicating IDs. Both mutators find their
 * target through GetRoundById.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Melroro.Common.Exceptions;
using Melroro.Common.Util.Files;

namespace Melroro.BusinessCommon.Models.Files.RoundInfo
{
    /// <summary>
    /// 场次文件对象
    /// </summary>
    [Serializable]
    [XmlTypeAttribute(AnonymousType = true)]
    [XmlRootAttribute(IsNullable = false)]
    public class RoundInfo : FileBase
    {
        private List<Round> round;

        /// <summary>
        /// RoundInfo
        /// </summary>
        [XmlElementAttribute("Round")]
        public List<Round> Round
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
        /// Scans the list and returns the first Round whose RoundID equals roundId, or null.
        /// roundId must not be null once the list has entries.
        /// </summary>
        public Round GetRoundById(String roundId)
        {
            if (round != null)
            {
                foreach (Round temp in round)
                {
                    if (roundId.Equals(temp.RoundID))
                    {
                        return temp;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// An unknown ID is ignored silently, leaving the data unchanged.
        /// </summary>
        public void SetTestPwdById(String roundId, String testPwd)
        {
            Round round = GetRoundById(roundId);
            if (round != null)
            {
                round.TestPwd = testPwd;
            }
        }

        /// <summary>
        /// 添加场次信息文件
        /// </summary>
        /// <param name="testRound"></param>
        public void AddTestRound(Round testRound)
        {
            if (round == null)
            {
                throw new BusinessException("场次文件为空！");
            }
            // If a round with the same ID already exists, it is kept as is and the new one is
            // dropped, not merged. testRound must not be null.
            Round temp = GetRoundById(testRound.RoundID);
            if (temp != null)
            {
                return;
            }
            this.round.Add(testRound);
        }
    }
}
