/*
 * Keeps per-machine exam state read from MachineState.xml, with one MSMachine entry per Machine
 * element. AddOrUpdate keeps one entry per machine ID, and GetMachineByIDAndRoundID depends on
 * that. Init clears the per-exam fields of every entry, and DeleteMachineState drops every entry
 * with a given IP.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Melroro.Common.Util;
using Melroro.Common.Util.Files;

namespace Melroro.BusinessCommon.Models.Files.MachineState
{
    /// <summary>
    /// 机器属性
    /// </summary>
    [Serializable]
    [XmlTypeAttribute(AnonymousType = true)]
    [XmlRootAttribute(IsNullable = false)]
    public class MachineState : FileBase
    {
        [XmlElement("Machine", typeof(MSMachine))]
        public List<MSMachine> Machine
        {
            get
            {
                return machine;
            }
            set
            {
                machine = value;
            }
        }

        /// <summary>
        /// 机子属性
        /// </summary>
        private List<MSMachine> machine;

        /// <summary>
        /// This sets the inherited FFVersion and starts with an empty list. XmlSerializer also runs
        /// this parameterless constructor before it fills in the values it reads.
        /// </summary>
        public MachineState()
        {
            FFVersion = "CALDATO-MachineState.xml3.0";
            machine = new List<MSMachine>();
        }
        /// <summary>
        /// 根据机器ID和场次ID查找条件
        /// </summary>
        /// <param name="machineId">机器</param>
        /// <param name="roundId">场次ID</param>
        public MSMachine GetMachineByIDAndRoundID(string machineId, string roundId)
        {
            if (machine == null)
            {
                return null;
            }
            if (string.IsNullOrEmpty(roundId))
            {
                return null;
            }
            if (string.IsNullOrEmpty(machineId))
            {
                return null;
            }
            // The search stops at the first entry with the matching machine ID. If that entry's
            // RoundID differs, the method returns null without looking further. For example, with
            // the entry (M1, R1), the query (M1, R2) gives null.
            foreach (MSMachine msMachine in machine)
            {
                if (machineId.Equals(msMachine.MachineID))
                {
                    if (roundId.Equals(msMachine.RoundID))
                    {
                        return msMachine;
                    }
                    return null;
                }
            }
            return null;
        }

        /// <summary>
        /// 添加或更新
        /// </summary>
        public void AddOrUpdate(MSMachine msMachine)
        {
            // A null state or an empty machine ID is ignored. On an ID match, ExamineeID, RoundID,
            // IP and State are copied, but ExamPwd is not, so the stored ExamPwd is kept.
            if (msMachine == null || StringUtil.IsNullOrEmpty(msMachine.MachineID))
            {
                return;
            }
            if (machine == null)
            {
                machine = new List<MSMachine>();
                machine.Add(msMachine);
                return;
            }
            foreach (MSMachine machineState in machine)
            {
                if (msMachine.MachineID.Equals(machineState.MachineID))
                {
                    machineState.ExamineeID = msMachine.ExamineeID;
                    machineState.RoundID = msMachine.RoundID;
                    machineState.IP = msMachine.IP;
                    machineState.State = msMachine.State;
                    return;
                }
            }
            machine.Add(msMachine);
        }

        /// <summary>
        /// 考试结束后初始化状态及模式信息
        /// </summary>
        public void Init()
        {
            if (machine == null)
            {
                return;
            }
            // Every entry is kept along with its MachineID and IP. Only the examinee, round and
            // password are cleared, and State is set to "-1".
            foreach (MSMachine msMachine in machine)
            {
                msMachine.ExamineeID = null;
                msMachine.RoundID = null;
                msMachine.ExamPwd = null;
                msMachine.State = "-1";
            }
        }
        /// <summary>
        /// 删除要替换机器的状态
        /// </summary>
        public void DeleteMachineState(string ip)
        {
            if (string.IsNullOrEmpty(ip) || machine == null || machine.Count == 0)
            {
                return;
            }

            // Matches are collected first and removed afterwards, because removing inside the
            // foreach would throw. Every entry with that IP is removed.
            List<MSMachine> machines = new List<MSMachine>();
            #region
            foreach (MSMachine machineMachine in machine)
            {
                if (machineMachine.IP == ip)
                {
                    machines.Add(machineMachine);
                }
            }

            foreach (MSMachine message in machines)
            {
                machine.Remove(message);
            }
            #endregion
        }
    }
}
