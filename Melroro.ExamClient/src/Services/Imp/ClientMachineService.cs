/*
 * Registers this machine with the exam server and stores the room ID that the server returns. One
 * overload uses the seat recorded in the machine state and the injected remote service. The other
 * builds a one-off connection from a given IP, port and seat, taking only the channel type from
 * Server.xml. The service properties are injected and must be set before either overload is
 * called.
 */
using Melroro.BusinessCommon.Models.Files.MachineInfo;
using Melroro.BusinessCommon.Models.Files.MachineState;
using Melroro.BusinessCommon.Models.Server;
using Melroro.BusinessCommon.Services;
using Melroro.ExamClient.Global;
using Melroro.Framework;
using Melroro.Framework.Service;

namespace Melroro.ExamClient.Services.Imp
{
    /// <summary>
    /// 向考试服务器注册本机：以本机的机器信息调用服务器的RegisterMachine，服务器返回本机所在的试室
    /// </summary>
    public class ClientMachineService : LocalService, IClientMachineService
    {
        /// <summary>
        /// Passed when building the machine record, to mark the registrant as an exam client.
        /// </summary>
        private const string Sign = "考试机";

        public IMachineInfoService MachineLService { get; set; }

        public IMachineStateService MachineStateLService { get; set; }

        public IServerConfigService ServerConfigLService { get; set; }

        public IExamConfigService ExamConfigLService { get; set; }

        public IRServerForClientService ServerForClientRService { get; set; }

        /// <summary>
        /// 以本机的座位号向Server.xml中的服务器注册
        /// </summary>
        public void RegisterMachineToServer()
        {
            MSMachine machineState = MachineStateLService.GetMachine();
            if (machineState == null || string.IsNullOrEmpty(machineState.MachineID))
            {
                // With no seat recorded, nothing is registered and no error is raised.
                return;
            }
            // The room ID comes from the ExamConfig cached by ExamClientFile.
            Machine machine = MachineLService.GetMachine(ExamClientFile.ExamConfigFile.RoomId, machineState.MachineID, Sign);
            UpdateRoomId(ServerForClientRService.RegisterMachine(machine));
        }

        /// <summary>
        /// 以指定的座位号向指定的服务器注册
        /// </summary>
        public void RegisterMachineToServer(string serverIp, string port, string machineId)
        {
            ServerOption option = ServerConfigLService.GetServerConfig();
            ServerConfigObject config = new ServerConfigObject
            {
                ChannelType = option == null ? null : option.ChannelType,
                HostServerIp = serverIp,
                HostServerPort = port
            };
            Machine machine = MachineLService.GetMachine(ExamClientFile.ExamConfigFile.RoomId, machineId, Sign);
            // The call is made by service name through ServiceManager, using the temporary config
            // instead of the configured server.
            object roomId = ServiceManager.Invoke(typeof(IRServerForClientService), "RegisterMachine", config, "ServerForClientService", machine);
            // A result that is not a string becomes null, so the stored room ID is left unchanged.
            UpdateRoomId(roomId as string);
        }

        private void UpdateRoomId(string roomId)
        {
            // A null or empty reply keeps the room ID already stored.
            if (!string.IsNullOrEmpty(roomId))
            {
                ExamConfigLService.UpdateRoomId(roomId);
            }
        }
    }
}
