/*
 * Holds one room-and-round record for XML serialization: the room id, the round id and the monitor
 * password, each written as an attribute of its element. No checks happen here; the values are
 * stored exactly as they are read or assigned, and null is kept as null.
 */
using System;
using Melroro.Common.Exceptions;
using System.Xml.Serialization;

namespace Melroro.BusinessCommon.Models.Files.RoomRound
{
    /// <summary>
    /// 试室场次监考密码
    /// </summary>
    [XmlTypeAttribute(AnonymousType = true)]
    [Serializable]
    public class RoomRoundInfo
    {
        private string roomID;

        private string roundID;

        private string monitorPwd;

        /// <remarks/>
        [XmlAttributeAttribute()]
        public string RoomID
        {
            get
            {
                return this.roomID;
            }
            set
            {
                this.roomID = value;
            }
        }
        /// <remarks/>
        [XmlAttributeAttribute()]
        public string RoundID
        {
            get
            {
                return this.roundID;
            }
            set
            {
                this.roundID = value;
            }
        }

        /// <remarks/>
        [XmlAttributeAttribute()]
        public string MonitorPwd
        {
            get
            {
                return this.monitorPwd;
            }
            set
            {
                this.monitorPwd = value;
            }
        }
    }

}
