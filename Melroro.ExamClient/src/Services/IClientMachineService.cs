/*
 * Contract for registering this machine with a server, either with no arguments or with an
 * explicit server IP, port and machine id.
 */
namespace Melroro.ExamClient.Services
{
    public interface IClientMachineService
    {
        void RegisterMachineToServer();

        void RegisterMachineToServer(string serverIp, string port, string machineId);
    }
}
