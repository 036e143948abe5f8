/*
 * Builds and registers the description of a machine. GetMachine collects hardware figures through
 * MachineUtil, the port from the local channel configuration and a data-complete flag from the
 * exam information service. RegisterMachine stores such a record in the shared machine information
 * file and handles seat-number clashes, and UpdateMachine copies new values onto an already
 * registered record. Both injected services must be set through their properties before GetMachine
 * runs.
 */
using Melroro.BusinessCommon.Global;
using Melroro.BusinessCommon.Models.Files.Local;
using Melroro.BusinessCommon.Models.Files.MachineInfo;
using Melroro.Common.Exceptions;
using Melroro.Common.Util;
using Melroro.Common.Util.Files;
using Melroro.Framework;
using System.Collections.Generic;
namespace Melroro.BusinessCommon.Services.Impl
{
    /// <summary>
    /// 机器信息服务层
    /// </summary>
    public class MachineInfoService : LocalService, IMachineInfoService
    {
        /// <summary>
        /// 本地配置服务
        /// </summary>
        private ILocalConfigService localConfigLService;

        /// <summary>
        /// 考试信息服务
        /// </summary>
        private IExamInfoService examInfoLService;

        /// <summary>
        /// 本地配置服务
        /// </summary>
        public ILocalConfigService LocalConfigLService
        {
            get { return localConfigLService; }
            set { localConfigLService = value; }
        }

        /// <summary>
        /// 考试信息服务
        /// </summary>
        public IExamInfoService ExamInfoLService
        {
            get { return examInfoLService ; }
            set { examInfoLService = value; }
        }

        /// <summary>
        /// 得到机器的详细信息
        /// </summary>
        /// <param name="roomId">试室号</param>
        /// <param name="machineId">机器编号（座位号）</param>
        /// <param name="sign">考试机/主控机，可以为空</param>
        /// <returns>机器的详细信息</returns>
        public Machine GetMachine(string roomId,string machineId,string sign)
        {
            // The channel configuration is read only for its Port, which is copied into the
            // machine record.
            LocalChannel localChannel = LocalConfigLService.GetLocalConfig();
            Machine machine = new Machine();
            machine.MachineID = machineId;
            machine.IP = MachineUtil.GetLocalIP();
            machine.Memory = MachineUtil.GetTotalMemory();
            machine.CPU = MachineUtil.GetCPUFrequency();
            machine.FreeDisk= MachineUtil.GetDiskFreeSpace();
            machine.OS = MachineUtil.GetSysVersion();
            machine.MachineMac = MachineUtil.GetNetMac();
            machine.Port = localChannel.Port;
            machine.Sign = sign;
            machine.RoomID = roomId;

            // DataComplete is stored as the text "1" or "0", not as a bool.
            if (ExamInfoLService.IsDataComplete())
            {
                machine.DataComplete = 1.ToString();
            }
            else
            {
                machine.DataComplete = 0.ToString();
            }
            machine.PaperVersion =Constant.GetPaperVersion();
            return machine;
        }

        /// <summary>
        /// 注册机器信息
        /// </summary>
        /// <param name="machine">机器信息</param>
        public void RegisterMachine(Machine machine)
        {
            // A null machine or an empty MAC is rejected before the machine information file is
            // touched.
            if (machine == null || string.IsNullOrEmpty(machine.MachineMac))
            {
                throw new BusinessException("机器信息不完整,注册失败！");
            }
            MachineInfo machineInfo = CommonFile.MachineInfoFile;
            Machine existMachine = null;
            string exceptionStr = "";
            // Only exam machines (sign "考试机") get this machine's MAC as ParentMac and the seat
            // check. Any other sign goes straight to AddOrUpdateByMac.
            if (machine.Sign == "考试机")
            {
                // 考试机的父亲级的mac设为本机的mac
                machine.ParentMac = MachineUtil.GetNetMac();

                // 判断机器MAC对应的机器信息中该座位号有没有被注册
                existMachine = machineInfo.GetMachineById(machine.MachineID);
                // A clash means the seat is already held by a record with a different MAC. If this
                // MAC is already registered as an exam machine, registration stops without
                // writing. Otherwise the machine is stored with an empty seat number, and the
                // clash message is thrown after the file is saved.
                if (existMachine != null && existMachine.MachineMac != machine.MachineMac)
                {
                    exceptionStr = "该座位号["+existMachine.MachineID+"]已被IP为【" + existMachine.IP + "】Mac为【" + existMachine.MachineMac + "】的机器注册，请重新设置座位号或从服务器端删除该座位号的数据后重新注册！";
                    existMachine = null;
                    machine.MachineID = "";

                    // 判断该机器是否已经注册过，如果注册过将不让重新注册
                    if (machineInfo.GetMachineByMacSign(machine.MachineMac, "考试机") != null)
                    {
                        // 如果当前机器已经被注册，直接抛出异常
                        throw new BusinessException(exceptionStr);
                    }
                }
            }

            // existMachine is non-null only when the seat was found registered to this same MAC.
            // In that case the found record is updated field by field; otherwise AddOrUpdateByMac
            // handles the machine.
            if (existMachine == null) // 如果机器没有注册
            {
                machineInfo.AddOrUpdateByMac(machine);
            }
            else // 更新机器信息
            {
                UpdateMachine(existMachine, machine);
            }
            // The file is written before the deferred clash exception is thrown, so a caller that
            // gets that exception still finds the machine saved without a seat number.
            FileManager.Write(machineInfo);
            if (!StringUtil.IsNullOrEmpty(exceptionStr))
            {
                throw new BusinessException(exceptionStr);
            }
        }

        /// <summary>
        /// 获得数据已导入机器列表
        /// </summary>
        /// <returns>数据导入机器列表</returns>
        public List<string> GetDataCompleteMachine()
        {
            MachineInfo machineInfo = CommonFile.MachineInfoFile;
            return machineInfo.GetDataCompleteMachine();
        }

        /// <summary>
        /// 更新机器的信息，机器ip、id、os等
        /// </summary>
        /// <param name="destMachine">要更新的机器</param>
        /// <param name="sourceMachine">更新后的机器信息</param>
        private void UpdateMachine(Machine destMachine, Machine sourceMachine)
        {
            // Copies every field except MachineMac, which already matches on the only path that
            // calls this.
            destMachine.MachineID = sourceMachine.MachineID;
            destMachine.Memory = sourceMachine.Memory;
            destMachine.OS = sourceMachine.OS;
            destMachine.RoomID = sourceMachine.RoomID;
            destMachine.Sign = sourceMachine.Sign;
            destMachine.Port = sourceMachine.Port;
            destMachine.CPU = sourceMachine.CPU;
            destMachine.FreeDisk = sourceMachine.FreeDisk;
            destMachine.DataComplete = sourceMachine.DataComplete;
            destMachine.PaperVersion = sourceMachine.PaperVersion;
            destMachine.IP = sourceMachine.IP;
            destMachine.ParentMac = sourceMachine.ParentMac;
        }
    }
}
