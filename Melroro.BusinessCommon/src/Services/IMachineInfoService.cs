using System;
using System.Collections.Generic;
using Melroro.BusinessCommon.Models.Files.MachineInfo;

namespace Melroro.BusinessCommon.Services
{
    /// <summary>
    /// Example of the documented sign layout: round R1, room 101, machine 05 and examinee E9 give
    /// "R1_101_05_E9".
    /// </summary>
    public interface IMachineInfoService
    {
        /// <summary>
        /// 根据sign获取机器
        /// </summary>
        /// <param name="sign"></param>roundID + "_" + roomID + "_" + machineID + "_" + examineeID
        /// <returns></returns>
        Machine GetMachine(string roomId, string machineId, string sign);

        /// <summary>
        /// 注册机器
        /// </summary>
        /// <param name="machine"></param>
        void RegisterMachine(Machine machine);

        /// <summary>
        /// 获取数据完整的机器编号
        /// </summary>
        /// <returns></returns>
        List<String> GetDataCompleteMachine();
    }
}
