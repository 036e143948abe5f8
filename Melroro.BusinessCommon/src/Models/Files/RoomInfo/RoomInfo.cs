/*
 * XML root model of the room information file: the list of rooms and a linear lookup of a room by
 * id.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Melroro.Common.Util.Files;

namespace Melroro.BusinessCommon.Models.Files.RoomInfo
{
    /// <summary>
    /// 考场信息文件（RoomInfo.xml）
    /// </summary>
    [Serializable]
    [XmlTypeAttribute(AnonymousType = true)]
    [XmlRootAttribute(IsNullable = false)]
    public class RoomInfo : FileBase
    {
        private List<Room> room;

        [XmlElementAttribute("Room")]
        public List<Room> Room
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

        public Room GetRoomById(String roomId)
        {
            if (room != null)
            {
                foreach (Room temp in room)
                {
                    // Ordinal, case-sensitive comparison; with duplicate ids the first room in
                    // file order wins, and a null id matches only a room whose RoomID is also
                    // null.
                    if (temp.RoomID == roomId)
                    {
                        return temp;
                    }
                }
            }
            return null;
        }
    }
}
