/*
 * Holds the machine list read from MachineInfo.xml, with one entry per Machine element, and
 * provides lookups and edits over it. Lookups return the first entry that matches on machine ID,
 * MAC with sign, or IP with sign. AddOrUpdateByMac merges an entry into an existing one that has
 * the same MAC and sign. The counting helpers select exam machines whose data is marked complete.
 * Every method tolerates a null list, and AddMachine creates the list when one is needed.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Melroro.Common.Util;
using Melroro.Common.Util.Files;

namespace Melroro.BusinessCommon.Models.Files.MachineInfo
{
    /// <summary>
    /// 机器信息
    /// </summary>
    [Serializable]
    [XmlTypeAttribute(AnonymousType = true)]
    [XmlRootAttribute(IsNullable = false)]

    public class MachineInfo : FileBase
    {
        private List<Machine> machineList;

        /// <summary>
        /// Each Machine child element of the root maps to one entry of this list.
        /// </summary>
        [XmlElement("Machine", typeof(Machine))]
        public List<Machine> MachineList
        {
            get
            {
                return machineList;
            }
            set
            {
                machineList = value;
            }
        }

        /// <summary>
        /// 根据MachineId获得机器信息
        /// </summary>
        public Machine GetMachineById(string machineId)
        {
            // A null or empty id returns null before the list is searched. The comparison is
            // ordinal string Equals, and the first matching entry wins.
            if (StringUtil.IsNullOrEmpty(machineId))
            {
                return null;
            }
            if (machineList == null)
            {
                return null;
            }
            foreach (Machine machine in machineList)
            {
                if (machineId.Equals(machine.MachineID))
                {
                    return machine;
                }
            }
            return null;
        }

        /// <summary>
        /// 根据MachineId删除机器信息
        /// </summary>
        public bool RemoveMachineById(string machineId)
        {
            if (machineList == null)
            {
                return false;
            }
            // The method returns right after Remove because continuing a foreach over a List that
            // has just been modified throws InvalidOperationException. Only the first match is
            // removed. machineId must not be null, since Equals is called on it.
            foreach (Machine machine in machineList)
            {
                if (machineId.Equals(machine.MachineID))
                {
                    machineList.Remove(machine);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 根据mac地址和机器类型删除机器信息
        /// </summary>
        public bool RemoveMachineByMacSign(string mac, string sign)
        {
            // Both MAC and sign must be non-empty, and an entry must match both to be removed.
            // Null entries are skipped, and only the first match is removed.
            if (StringUtil.IsNullOrEmpty(mac) || StringUtil.IsNullOrEmpty(sign))
            {
                return false;
            }
            if (machineList == null)
            {
                return false;
            }
            foreach (Machine machine in machineList)
            {
                if (machine != null && mac.Equals(machine.MachineMac) && sign.Equals(machine.Sign))
                {
                    machineList.Remove(machine);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 根据mac地址和机器类型获得机器信息
        /// </summary>
        public Machine GetMachineByMacSign(string mac, string sign)
        {
            if (machineList == null)
            {
                return null;
            }
            foreach (Machine machine in machineList)
            {
                // The comparison uses ==, so null arguments match entries whose MachineMac or Sign
                // is also null. The first match is returned.
                if (machine.MachineMac == mac && machine.Sign == sign)
                {
                    return machine;
                }
            }
            return null;
        }

        /// <summary>
        /// 添加机器
        /// </summary>
        public void AddMachine(Machine machine)
        {
            if (machineList == null)
            {
                // The list is created lazily so that adding works even when the file had no
                // Machine elements.
                machineList = new List<Machine>();
            }
            machineList.Add(machine);
        }

        /// <summary>
        /// 根据mac更新或添加机器信息
        /// </summary>
        public void AddOrUpdateByMac(Machine machine)
        {
            // The identity key is the (MachineMac, Sign) pair. When a match exists, that object is
            // updated in place, so references held elsewhere see the new values, and the passed
            // object is not stored. For example, an entry with MAC M, sign 考试机 and IP .1, updated
            // with M, 考试机 and IP .2, becomes IP .2 and the count stays the same.
            Machine existMachine = GetMachineByMacSign(machine.MachineMac, machine.Sign);
            if (existMachine == null)
            {
                AddMachine(machine);
            }
            else
            {
                existMachine.MachineID = machine.MachineID;
                existMachine.Memory = machine.Memory;
                existMachine.OS = machine.OS;
                existMachine.RoomID = machine.RoomID;
                existMachine.Sign = machine.Sign;
                existMachine.Port = machine.Port;
                existMachine.CPU = machine.CPU;
                existMachine.FreeDisk = machine.FreeDisk;
                existMachine.DataComplete = machine.DataComplete;
                existMachine.PaperVersion = machine.PaperVersion;
                existMachine.IP = machine.IP;
                existMachine.ParentMac = machine.ParentMac;
            }
        }

        /// <summary>
        /// 删除机器类型
        /// </summary>
        public void RemoveMachineBySign(string sign)
        {
            if (machineList == null || machineList.Count == 0)
            {
                return ;
            }
            // Matches are collected first and removed in a second pass, because removing inside
            // the foreach would throw. Unlike RemoveMachineById, every entry with the given sign
            // is removed.
            List<Machine> list = new List<Machine>();
            foreach (Machine machine in machineList)
            {
                if (machine.Sign == sign)
                {
                    list.Add(machine);
                }
            }
            foreach (Machine machine in list)
            {
                machineList.Remove(machine);
            }
        }

        /// <summary>
        /// 根据IP和机器类型获得机器信息
        /// </summary>
        public Machine GetMachineByIpSign(string ip, string sign)
        {
            if (machineList == null)
            {
                return null;
            }
            foreach (Machine machine in machineList)
            {
                // The match needs both IP and sign, compared with ==. Null entries are skipped,
                // and the first match is returned.
                if (machine != null && machine.IP == ip && machine.Sign == sign)
                {
                    return machine;
                }
            }
            return null;
        }

        /// <summary>
        /// 更新场次ID
        /// </summary>
        public void UpdateRoomId(string roomId)
        {
            if (machineList == null)
            {
                return;
            }
            // The same room id is assigned to every non-null entry, whatever its sign.
            foreach (Machine machine in machineList)
            {
                if (machine != null)
                {
                    machine.RoomID = roomId;
                }
            }
        }

        /// <summary>
        /// 准备好上机的考试机数量
        /// </summary>
        public int GetDataCompleteCount()
        {
            if (machineList == null)
            {
                return 0;
            }
            var count = 0;
            foreach (Machine machine in machineList)
            {
                // Only entries whose Sign is exactly "考试机" and whose DataComplete is exactly "1"
                // are counted. For example, three exam machines with "1", "0" and "1", plus a
                // different-sign machine with "1", give 2.
                if (machine != null && machine.Sign == "考试机" && machine.DataComplete == "1")
                {
                    count++;
                }
            }
            return count;
        }

        /// <summary>
        ///  考试机在DataComplete为"1"状态
        /// </summary>
        public List<string> GetDataCompleteMachine()
        {
            // This returns the IDs of the same set that GetDataCompleteCount counts, in list
            // order. It returns an empty list, never null, when there is no machine list.
            var machineIds = new List<string>();
            if (machineList == null)
            {
                return machineIds;
            }
            foreach (Machine machine in machineList)
            {
                if (machine != null && machine.Sign == "考试机" && machine.DataComplete == "1")
                {
                    machineIds.Add(machine.MachineID);
                }
            }
            return machineIds;
        }
    }
}
