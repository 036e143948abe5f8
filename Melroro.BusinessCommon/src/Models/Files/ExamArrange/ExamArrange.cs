/*
 * Models an exam arrangement file as a tree: rooms hold rounds, and rounds hold Exam entries that
 * pair an examinee with a machine and a subject. Lookups walk the tree by matching RoomID, then
 * RoundID, then ExamineeID or MachineID, and most take the first match at each level. Most lookups
 * throw BusinessException when the room list is null. When a room or round is missing they return
 * an empty string, null or an empty list instead. AddOrUpdateExam, SetExam and AddTestExam change
 * the tree in place, so their changes appear the next time the object is serialized.
 */
using System;
using System.Xml.Serialization;
using Melroro.Common.Exceptions;
using Melroro.Common.Util.Files;
using System.Collections.Generic;

namespace Melroro.BusinessCommon.Models.Files.ExamArrange
{
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(IsNullable=false)]
    [Serializable()]
    public class ExamArrange : FileBase 
    {
        /// <summary>
        /// Backing list for the Room elements. It is null until the file is deserialized or until
        /// AddOrUpdateExam creates it.
        /// </summary>
        private List<EARoom> room;

        /// <remarks/>
        [XmlElement("Room")]
        public List<EARoom> Room
        {
            get { return this.room; }
            set { this.room = value; }
        }

        /// <summary>
        /// 获取SubjectId
        /// </summary>
        /// <param name="examineeId"></param>
        /// <param name="roundId"></param>
        /// <param name="roomId"></param>
        /// <returns></returns>
        public string GetSubjectID(string examineeId, string roundId, string roomId)
        {
            // A null room list means no arrangement is loaded, and that is treated as an error. A
            // missing room or round only yields an empty string.
            if (room == null)
            {
                throw new BusinessException("无法获取考场安排信息，当考场安排信息为空！");
            }
            EARoom paperRoom = null;
            EARound paperRound = null;
            // string.Equals(a, b) compares ordinally and case-sensitively, and two nulls count as
            // equal.
            foreach (EARoom tempRoom in room)
            {
                if (string.Equals(tempRoom.RoomID, roomId))
                {
                    paperRoom = tempRoom;
                    break;
                }
            }
            if (paperRoom == null)
            {
                return "";
            }

            foreach (EARound tempRound in paperRoom.Round)
            {
                if (string.Equals(tempRound.RoundID, roundId))
                {
                    paperRound = tempRound;
                    break;
                }
            }
            if (paperRound == null)
            {
                return "";
            }
            // Returns the SubjectID of the first Exam whose ExamineeID matches. An empty string
            // can mean a missing room, round or examinee, and callers cannot tell these apart.
            foreach (Exam exam in paperRound.Exam)
            {
                if (string.Equals(exam.ExamineeID, examineeId))
                {
                    return exam.SubjectID;
                }
            }
            return "";
        }

        /// <summary>
        /// 获取Exam依据考场Id，场次Id，考生Id
        /// </summary>
        /// <param name="examineeId"></param>
        /// <param name="roundId"></param>
        /// <param name="roomId"></param>
        /// <returns></returns>
        public Exam GetExamByRoomRoundExamineeID(string examineeId, string roundId, string roomId)
        {
            // Walks the tree the same way as GetSubjectID but returns the Exam object itself. That
            // object is the live entry in the tree, so changing it changes the arrangement.
            if (room == null)
            {
                throw new BusinessException("无法获取考场安排信息，当考场安排信息为空！");
            }
            EARoom paperRoom = null;
            EARound paperRound = null;
            foreach (EARoom tempRoom in room)
            {
                if (string.Equals(tempRoom.RoomID, roomId))
                {
                    paperRoom = tempRoom;
                    break;
                }
            }
            if (paperRoom == null)
            {
                return null;
            }
            foreach (EARound tempRound in paperRoom.Round)
            {
                if (string.Equals(tempRound.RoundID, roundId))
                {
                    paperRound = tempRound;
                    break;
                }
            }
            if (paperRound == null)
            {
                return null;
            }
            // A round with no Exam list is handled explicitly here and also yields null.
            if (paperRound.Exam == null)
            {
                return null;
            }
            foreach (Exam exam in paperRound.Exam)
            {
                if (string.Equals(exam.ExamineeID, examineeId))
                {
                    return exam;
                }
            }
            return null;
        }

        /// <summary>
        /// 通过室次在考场安排中获取本次考试的考生Id列表。
        /// </summary>
        /// <param name="roundId"></param>
        /// <param name="roomId"></param>
        /// <returns></returns>
        public List<Exam> GetExamListByRoomRound(string roundId, string roomId)
        {
            if (room == null)
            {
                throw new BusinessException("无法获取考场安排信息，当考场安排信息为空！");
            }
            EARoom paperRoom = null;
            EARound paperRound = null;
            foreach (EARoom tempRoom in room)
            {
                if (string.Equals(tempRoom.RoomID, roomId))
                {
                    paperRoom = tempRoom;
                    break;
                }
            }
            if (paperRoom == null)
            {
                return null;
            }
            foreach (EARound tempRound in paperRoom.Round)
            {
                if (string.Equals(tempRound.RoundID, roundId))
                {
                    paperRound = tempRound;
                    break;
                }
            }
            // A round with an empty Exam list is reported as null, the same as a missing round, so
            // callers need only one check.
            if (paperRound == null || paperRound.Exam == null || paperRound.Exam.Count == 0)
            {
                return null;
            }
            // Returns the round's own list, not a copy, so adding or removing items edits the
            // arrangement.
            return paperRound.Exam;
        }

        /// <summary>
        /// 在指定考场指定场次安排
        /// </summary>
        /// <param name="sourceExam"></param>
        /// <param name="roundId"></param>
        /// <param name="roomId"></param>
        public void AddOrUpdateExam(Exam sourceExam, string roundId, string roomId)
        {
            // A null exam is ignored. Otherwise each missing level on the way down is created:
            // room list, room, round list, round and exam list.
            if (sourceExam == null)
            {
                return;
            }
            if (room == null)
            {
                room = new List<EARoom>();
            }
            // A null or empty roomId makes GetRoomById return null, so each such call adds another
            // room with that id.
            EARoom paperRoom = GetRoomById(roomId);
            if (paperRoom == null)
            {
                EARoom newRoom = new EARoom();
                newRoom.RoomID = roomId;
                room.Add(newRoom);
                paperRoom = newRoom;
            }
            // A room created here, or one read without rounds, gets an empty round list so the
            // round lookup below has a list to search.
            if (paperRoom.Round == null)
            {
                paperRoom.Round = new List<EARound>();
            }
            EARound paperRound = paperRoom.GetRoundById(roundId);
            if (paperRound == null)
            {
                EARound newRound = new EARound();
                newRound.RoundID = roundId;
                paperRoom.Round.Add(newRound);
                paperRound = newRound;
            }
            if (paperRound.Exam == null)
            {
                paperRound.Exam = new List<Exam>();
            }

            // If an exam with the same ExamineeID exists, only its MachineID and SubjectID are
            // copied and the existing object is kept. For example, existing (E1, 3, S) with source
            // (E1, 5, T) becomes (E1, 5, T) and the count is unchanged.
            foreach (Exam exam in paperRound.Exam)
            {
                if (string.Equals(exam.ExamineeID, sourceExam.ExamineeID))
                {
                    exam.MachineID = sourceExam.MachineID;
                    exam.SubjectID = sourceExam.SubjectID;
                    return;
                }
            }
            // With no match, sourceExam itself is added, so the caller's object becomes part of
            // the tree.
            paperRound.Exam.Add(sourceExam);
        }

        /// <summary>
        /// 更新或添加exam
        /// </summary>
        /// <param name="sourceExam"></param>
        /// <param name="roundId"></param>
        /// <param name="roomId"></param>
        /// <returns></returns>
        public bool SetExam(Exam sourceExam,string roundId, string roomId)
        {
            // Returns true only when an existing exam with the same ExamineeID was updated. False
            // means the room was not found and nothing changed, or that sourceExam was appended.
            // Unlike AddOrUpdateExam, this method does not create a missing room, but it does
            // create a missing round.
            bool flag=false;
            //考场为空，终止
            if (room == null)
            {
                throw new BusinessException("无法获取考场安排信息，当考场安排信息为空！");
            }
            EARoom paperRoom = null;
            EARound paperRound = null;
            foreach (EARoom tempRoom in room)
            {
                if (string.Equals(tempRoom.RoomID, roomId))
                {
                    paperRoom = tempRoom;
                    break;
                }
            }
            //找不到相应的考场
            if (paperRoom == null)
            {
                return false;
            }
            foreach (EARound tempRound in paperRoom.Round)
            {
                if (string.Equals(tempRound.RoundID, roundId))
                {
                    paperRound = tempRound;
                    break;
                }
            }
            //找不到指定的场次
            if (paperRound == null)
            {
                // A new round gets an empty Exam list at once, so the null check below only acts
                // on rounds read from the file.
                paperRound= new EARound();
                paperRound.RoundID = roundId;
                paperRound.Exam = new List<Exam>();
                paperRoom.Round.Add(paperRound);
            }

            //指定场次的Exam【为空】
            if (paperRound.Exam == null)
            {
                paperRound.Exam = new List<Exam>();    
            }

            foreach (Exam exam in paperRound.Exam)
            {
                if (string.Equals(exam.ExamineeID, sourceExam.ExamineeID))
                {
                    exam.MachineID = sourceExam.MachineID;
                    exam.SubjectID = sourceExam.SubjectID;
                    flag = true;
                    return true;
                }
                flag = false;
            }
            // This point is reached only when no exam matched, and flag is then false, so the exam
            // is always appended here.
            if (!flag)
            {
                paperRound.Exam.Add(sourceExam);
            }
            return false;
        }

        /// <summary>
        /// 获取某考场考生的最大座位号，这样可以在以后的考生集体报名中将机位号置为后续数字，保证机位号不会重复
        /// </summary>
        /// <param name="roomId"></param>
        /// <returns></returns>
        public int GetMaxMachineIdForRoom(string roomId)
        {
            int maxMachineIdForRoom = 1; //如果没有考生，则默认值应该为1
            // A null or empty roomId throws. An unknown room, or a room whose only rounds are
            // skipped, yields the default of 1.
            if (String.IsNullOrEmpty(roomId))
            {
                throw new BusinessException("没有试室信息！");
            }
            EARoom currentRoom = null;
            if (this.room != null)
            {
                // The loop does not stop at a match, so if two rooms share an id, the last one is
                // used.
                foreach (EARoom tempRoom in room)
                {
                    if (roomId.Equals(tempRoom.RoomID))
                    {
                        currentRoom = tempRoom;
                    }
                }
            }
            List<int> maxMachineIdForEveryRound = new List<int>();
            if (currentRoom != null)
            {
                foreach (EARound round in currentRoom.Round)
                {
                    //看看是否为临时考场安排信息
                    if (round.RoundID != "00")
                    {
                        maxMachineIdForEveryRound.Add(GetMaxMachineIdForRound(round));
                    }
                }
                // The room result is the largest per-round maximum and never less than 1. For
                // example, round 01 with machines 2 and 7 and round 02 with machine 4 give [7, 4]
                // and a result of 7.
                foreach (int tempMax in maxMachineIdForEveryRound)
                {
                    if (maxMachineIdForRoom < tempMax)
                    {
                        maxMachineIdForRoom = tempMax;
                    }
                }
            }
            return maxMachineIdForRoom;
        }

        /// <summary>
        /// 获取某一划场次下机位号的最大值
        /// </summary>
        /// <param name="round"></param>
        /// <returns></returns>
        private int GetMaxMachineIdForRound(EARound round)
        {
            int maxMachineIdForRound = 1; //如果没有考生，则默认值应该为1
            // Each MachineID is parsed with Int32.Parse. Null text throws ArgumentNullException
            // and non-numeric text throws FormatException, and either exception propagates out of
            // GetMaxMachineIdForRoom. For example, "3", "12" and "5" give 12, and ids of 1 or less
            // still give 1.
            foreach (Exam exam in round.Exam)
            {
                if (maxMachineIdForRound < Int32.Parse(exam.MachineID))
                {
                    maxMachineIdForRound = Int32.Parse(exam.MachineID);
                }
            }
            return maxMachineIdForRound;
        }


        /// <summary>
        /// Returns the RoundIDs of the first matching room, in stored order. A null room list, an
        /// unknown room or a null round list each give an empty list instead of throwing.
        /// </summary>
        public List<string> GetRoundList(string roomId)
        {
            List<string> roundList = new List<string>();
            if (room == null)
            {
                return roundList;
            }
            EARoom paperRoom = null;
            foreach (EARoom tempRoom in room)
            {
                if (string.Equals(tempRoom.RoomID, roomId))
                {
                    paperRoom = tempRoom;
                    break;
                }
            }
            if (paperRoom != null && paperRoom.Round != null)
            {
                foreach (EARound tempRound in paperRoom.Round)
                {
                    roundList.Add(tempRound.RoundID);
                }
            }
            return roundList;
        }

        /// <summary>
        /// Returns the live EARound, or null when the room or round is missing. It throws only when
        /// no arrangement is loaded. AddTestExam uses it to find the round to replace.
        /// </summary>
        public EARound GetRoundByRoomRound(string roundId, string roomId)
        {
            if (room == null)
            {
                throw new BusinessException("无法获取考场安排信息，当考场安排信息为空！");
            }
            EARoom paperRoom = null;
            EARound paperRound = null;
            foreach (EARoom tempRoom in room)
            {
                if (string.Equals(tempRoom.RoomID, roomId))
                {
                    paperRoom = tempRoom;
                    break;
                }
            }
            if (paperRoom == null)
            {
                return null;
            }
            foreach (EARound tempRound in paperRoom.Round)
            {
                if (string.Equals(tempRound.RoundID, roundId))
                {
                    paperRound = tempRound;
                    break;
                }
            }
            return paperRound;
        }

        /// <summary>
        /// 依据roomId获取该考场可以参加的所有场次的列表
        /// </summary>
        /// <param name="roomId"></param>
        /// <returns></returns>
        public List<EARound> GetRoundListByRoomId(string roomId)
        {
            // Builds a new list holding the same EARound objects as the room. That list can be
            // reshaped without touching the room until it is assigned back, as AddTestExam does.
            List<EARound> roundList = new List<EARound>();
            if (room == null)
            {
                return roundList;
            }
            EARoom paperRoom = null;
            foreach (EARoom tempRoom in room)
            {
                if (string.Equals(tempRoom.RoomID, roomId))
                {
                    paperRoom = tempRoom;
                    break;
                }
            }
            if (paperRoom != null && paperRoom.Round != null)
            {
                foreach (EARound tempRound in paperRoom.Round)
                {
                    roundList.Add(tempRound);
                }
            }
            return roundList;
        }

        /// <summary>
        /// 添加或者更新考场内的场次信息，包括考生列表等信息
        /// </summary>
        /// <param name="roomId"></param>
        /// <param name="rd"></param>
        public void AddTestExam(string roomId, EARound rd)
        {
            if (room == null)
            {
                throw new BusinessException("无法获取考场安排信息，当考场安排信息为空！");
            }
            if (String.IsNullOrEmpty(roomId))
            {
                throw new BusinessException("更新examArrange文件传入的试室id为空！");
            }
            if (rd == null)
            {
                throw new BusinessException("更新examArrange文件传入的场次对象为空！");
            }
            // Replacement works by reference: the old round with the same RoundID is removed from
            // a copy of the room's rounds and rd is appended at the end. For example, rounds [01,
            // 02, 03] and an rd with RoundID 02 give [01, 03, rd].
            EARound oldRd = GetRoundByRoomRound(rd.RoundID, roomId);
            List<EARound> roundList = GetRoundListByRoomId(roomId);
            if (oldRd != null)
            {
                roundList.Remove(oldRd);
            }

            roundList.Add(rd);
            // The copy is assigned to every room with a matching id. If no room matches, the built
            // list is discarded and nothing changes.
            foreach (EARoom tempRoom in room)
            {
                if (roomId.Equals(tempRoom.RoomID))
                {
                    tempRoom.Round = roundList;
                }
            }
        }

        /// <summary>
        /// 通过考场和场次以及机位号获得考生的Id
        /// </summary>
        /// <param name="roomId"></param>
        /// <param name="roundId"></param>
        /// <param name="machineId"></param>
        /// <returns></returns>
        public string GetExamineeId(string roomId, string roundId, string machineId)
        {
            // Any null or empty argument gives an empty string.
            if (String.IsNullOrEmpty(roomId) || String.IsNullOrEmpty(roundId) || String.IsNullOrEmpty(machineId))
            {
                return "";
            }
            List<Exam> examList = GetExamListByRoomRound(roundId, roomId);
            if (examList == null || examList.Count == 0)
            {
                return "";
            }
            foreach (Exam tempExam in examList)
            {
                // MachineID is compared ordinally, so "01" and "1" do not match. The first exam
                // with that machine id wins.
                if (tempExam.MachineID == machineId)
                {
                    return tempExam.ExamineeID;
                }
            }
            return "";
        }

        /// <summary>
        /// 依据roomId获取该考场的考生成名单
        /// </summary>
        /// <param name="roomId"></param>
        /// <returns></returns>
        public List<string> GetExamineeListByRoomIdRoundId(string roomId, string roundId)
        {
            // Never returns null. Missing arguments, room, round or exams all give an empty list,
            // and otherwise the order follows the round's Exam list.
            List<string> examineeListByRoom = new List<string>();
            if (String.IsNullOrEmpty(roomId) || String.IsNullOrEmpty(roundId))
            {
                return examineeListByRoom;
            }
            List<Exam> examList = GetExamListByRoomRound(roundId, roomId);
            if (examList == null || examList.Count == 0)
            {
                return examineeListByRoom;
            }
            foreach (Exam tempExam in examList)
            {
                examineeListByRoom.Add(tempExam.ExamineeID);
            }
            return examineeListByRoom;
        }


        /// <summary>
        /// 依据roomId获取考场对象
        /// </summary>
        /// <param name="roomId"></param>
        public EARoom GetRoomById(string roomId)
        {
            // Returns null instead of throwing when the room list is null, and skips null entries.
            // AddOrUpdateExam relies on this to work on an object that has no rooms yet.
            if (String.IsNullOrEmpty(roomId))
            {
                return null;
            }
            if (room == null)
            {
                return null;
            }
            foreach (EARoom tempRoom in room)
            {
                if (tempRoom != null && tempRoom.RoomID.Equals(roomId))
                {
                    return tempRoom;
                }
            }
            return null;
        }
    }
}
