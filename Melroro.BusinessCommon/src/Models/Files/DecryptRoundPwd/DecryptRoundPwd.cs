/*
 * Holds the per-room, per-round password records read from XML and lets callers look them up and
 * fill in passwords. Each record in RoundPwd carries a round ID, a room ID, a test password and a
 * monitor password. Lookups scan the list in order. The round-wide lookup returns every match,
 * while the room-and-round lookup returns only the first. The two setters reuse those lookups, so
 * a test password reaches every room of a round while a monitor password reaches one room.
 */
using System;
using System.Collections.Generic;
using Melroro.Common.Util.Files;
using System.Xml.Serialization;
namespace Melroro.BusinessCommon.Models.Files.DecryptRoundPwd
{
    /// <summary>
    /// 机房轮次解密文件类
    /// </summary>
    [Serializable]
    [XmlType(AnonymousType = true)]
    [XmlRoot(IsNullable = false)]
    public class DecryptRoundPwd : FileBase
    {
        /// <summary>
        /// Stays null when the XML has no RoundPwd elements, and every method below treats null as
        /// an empty list.
        /// </summary>
        private List<DRPRoundPwd> roundPwd;

        /// <summary>
        /// 轮次密钥信息列表
        /// </summary>
        [XmlElement("RoundPwd")]
        public List<DRPRoundPwd> RoundPwd
        {
            get { return roundPwd; }
            set { roundPwd = value; }
        }


        /// <summary>
        /// 根据轮次ID获取轮次信息
        /// </summary>
        /// <param name="roundId"></param>
        /// <returns></returns>
        public List<DRPRoundPwd> GetRoundPwdByRoundId(string roundId)
        {
            // A new list is returned even when nothing matches or the stored list is null, so
            // callers never get null. roundId must not be null, because Equals is called on it.
            List<DRPRoundPwd> drpRoundPwds = new List<DRPRoundPwd>();
            if (roundPwd != null)
            {
                foreach (DRPRoundPwd roundPwd in this.roundPwd)
                {
                    if (roundId.Equals(roundPwd.RoundID))
                    {
                        drpRoundPwds.Add(roundPwd);
                    }
                }
            }
            return drpRoundPwds;
        }

        /// <summary>
        /// 根据机房ID、轮次ID获取轮次信息
        /// </summary>
        /// <param name="roomid"></param>
        /// <param name="roundId"></param>
        /// <returns></returns>
        public DRPRoundPwd GetRoundPwdByRmIdAndRdId(string roomid, string roundId)
        {
            if (roundPwd != null)
            {
                foreach (DRPRoundPwd roundPwd in this.roundPwd)
                {
                    // Only the first record matching both IDs is returned, so any later record
                    // with the same room-round pair is never reached.
                    if (roundId.Equals(roundPwd.RoundID) && roomid.Equals(roundPwd.RoomID))
                    {
                        return roundPwd;
                    }
                }
            }
            return null;
        }


        /// <summary>
        /// 设置轮次对应的测试密码
        /// </summary>
        /// <param name="roundId"></param>
        /// <param name="testPwd"></param>
        public void SetTestPwdByRoundId(string roundId, string testPwd)
        {
            // Every record of the round, across all rooms, gets the same test password. When no
            // record matches, nothing changes.
            List<DRPRoundPwd> drpRoundPwds = GetRoundPwdByRoundId(roundId);
            if (drpRoundPwds != null)
            {
                foreach (DRPRoundPwd roundPwd in drpRoundPwds)
                {
                    roundPwd.TestPwd = testPwd;
                }
            }

        }

        /// <summary>
        /// 设置轮次对应的监考密码
        /// </summary>
        /// <param name="roomId"></param>
        /// <param name="roundId"></param>
        /// <param name="monitorPwd"></param>
        public void SetMonitorPwdByRoundId(string roomId, string roundId, string monitorPwd)
        {
            // Only one room's record changes, and when no record matches the pair the call does
            // nothing.
            DRPRoundPwd drpRoundPwds = GetRoundPwdByRmIdAndRdId(roomId, roundId);
            if (drpRoundPwds != null)
            {
                drpRoundPwds.MonitorPwd = monitorPwd;
            }
        }
    }
}
