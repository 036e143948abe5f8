/*
 * Holds the round password entries and the system administrator password read from the
 * round-password XML, with two lookups over the round list: the first entry, or the entry with a
 * given round id.
 */
using System;
using System.Collections.Generic;

using System.Xml.Serialization;
using Melroro.Common.Util.Files;


namespace Melroro.BusinessCommon.Models.Files.RoundPwd
{
    [Serializable]
    [XmlRootAttribute(IsNullable = false)]
    [XmlType(AnonymousType = true)]
    public class RoundPwd : FileBase
    {
        private List<RPRound> round;

        /// <summary>
        /// 系统管理员密码
        /// </summary>
        private string systemPwd;

        public RoundPwd()
        {
            // Sets the format version string FFVersion that this file type carries.
            this.FFVersion = "DWCBT-RoundPwd.xml3.0";
        }
        /// <remarks/>
        [XmlElement("Round", typeof(RPRound))]
        public List<RPRound> Round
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

        /// <remarks/>
        [XmlElement]
        public string SystemPwd
        {
            get { return systemPwd; }
            set { systemPwd = value; }
        }


        /// <summary>
        /// Returns the first round, or null when the list is null or empty.
        /// </summary>
        public RPRound GetRound()
        {
            if (this.round == null || this.round.Count <= 0)
            {
                return null;
            }

            return this.round[0];
        }

        public RPRound GetRound(string roundId)
        {
            if (this.round == null || this.round.Count == 0)
            {
                return null;
            }
            foreach (RPRound r in this.round)
            {
                // The static string.Equals compares text ordinally and accepts nulls, so a null
                // roundId matches a round whose RoundID is also null. The first match in list
                // order is returned.
                if (string.Equals(r.RoundID, roundId))
                {
                    return r;

                }
            }

            return null;
        }

    }
}
