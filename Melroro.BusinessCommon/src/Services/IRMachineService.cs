/*
 * Registers a Machine description and returns the string result of that registration.
 */
using Melroro.BusinessCommon.Models.Files.MachineInfo;

namespace Melroro.BusinessCommon.Services
{
    public interface IRMachineService
    {
        /// <summary>
        /// 注册机器.
        /// </summary>
        /// <param name="machine"></param>
        string RegisterMachine(Machine machine);
    }
}
