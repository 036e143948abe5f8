/*
 * XML root model of the room-round-subject file: each Room element becomes an RRSRoom in the list,
 * and no lookup helpers are defined here, so finding a room means iterating Room.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Melroro.Common.Util.Files;

namespace Melroro.BusinessCommon.Models.Files.RoomRoundSubject
{
    /// <summary>
    /// 考场-场次-科目考试信息文件（RoomRoundSubject.xml）
    /// </summary>
    [Serializable]
    [XmlTypeAttribute(AnonymousType = true)]
    [XmlRootAttribute(IsNullable = false)]
    public class RoomRoundSubject : FileBase
    {
        private List<RRSRoom> room;

        [XmlElement("Room")]
        public List<RRSRoom> Room
        {
            get
            {
                return this.room;
            }
            set
            {
                this.room = value;
            }
        }
    }
}
