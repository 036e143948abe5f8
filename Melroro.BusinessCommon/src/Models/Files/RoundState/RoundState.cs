/*
 * Keeps the state of each room and round pair read from the round state file, as a list of RSRound
 * entries. AddOrUpdateState keys entries on RoomID together with RoundID. The queries either look
 * up a round by ID or delegate the decision to RSRound's own tested and in-exam checks.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Melroro.Common.Exceptions;
using Melroro.Common.Util.Files;

namespace Melroro.BusinessCommon.Models.Files.RoundState
{
    /// <summary>
    /// 场次状态文件
    /// </summary>
    [Serializable]
    [XmlTypeAttribute(AnonymousType = true)]
    [XmlRootAttribute(IsNullable = false)]
    public class RoundState : FileBase
    {
        [XmlElement("Round", typeof(RSRound))]
        public List<RSRound> Round
        {
            get
            {
                return round;
            }
            set
            {
                round = value;
            }
        }

        /// <summary> 场次状态 </summary>
        private List<RSRound> round;

        /// <summary>
        /// A new object starts with its inherited FFVersion set and an empty round list.
        /// </summary>
        public RoundState()
        {
            FFVersion = "CALDATO-RoundState.xml3.0";
            round = new List<RSRound>();
        }
        /// <summary>
        /// 根据场次Id查询场次状态
        /// </summary>
        public RSRound GetRoundByRoundId(string roundId)
        {
            // Only the exact value "" throws. A null roundId passes on and, through ==, matches an
            // entry whose RoundID is null. Only RoundID is compared, so if one round appears in
            // several rooms, the first entry in the list is returned.
            if (roundId == "")
            {
                throw new BusinessException("当前场次为空！");
            }
            foreach (RSRound rsRound in round)
            {
                if (rsRound.RoundID == roundId)
                {
                    return rsRound;
                }
            }
            return null;
        }

        /// <summary>
        /// 是否有已经经历过考试的场次
        /// </summary>
        public bool IsHavingTestedRound()
        {
            // The method returns true as soon as any non-null entry reports IsTestedRound. What
            // counts as tested is decided by RSRound.
            if (this == null || round == null || round.Count == 0)
            {
                return false;
            }
            foreach (var rsRound in round)
            {
                if (rsRound != null && rsRound.IsTestedRound())
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// 添加或更新考场场次状态
        /// </summary>
        public void AddOrUpdateState(RSRound round)
        {
            // The parameter name hides the field, which is why the field is written as this.round.
            // The key is the (RoomID, RoundID) pair, and the argument's RoomID must be non-null
            // because Equals is called on it. On a match, State, BeginTime, EndTime and
            // UploadState are copied. Otherwise the passed object itself is appended.
            if (round == null)
            {
                return;
            }
            if (this.round == null)
            {
                this.round = new List<RSRound>();
            }
            foreach (RSRound rsRound in Round)
            {
                if (round.RoomID.Equals(rsRound.RoomID) && round.RoundID.Equals(rsRound.RoundID))
                {
                    rsRound.State = round.State;
                    rsRound.BeginTime = round.BeginTime;
                    rsRound.EndTime = round.EndTime;
                    rsRound.UploadState = round.UploadState;
                    return;
                }
            }
            this.round.Add(round);
        }

        /// <summary>
        /// 根据考场ID获得当前Round
        /// </summary>
        public RSRound GetCurrentRound(string roomId)
        {
            if (round == null)
            {
                return null;
            }
            foreach (RSRound rsRound in round)
            {
                // This returns the first entry for the room, compared with ==, whose IsInOrExaming
                // returns true. If none qualifies it returns null.
                if (rsRound != null && rsRound.RoomID == roomId && rsRound.IsInOrExaming())
                {
                    return rsRound;
                }
            }
            return null;
        }
    }
}
