/*
 * Reads and writes ServerOption settings, either from the default location or, for an installer,
 * from an explicit server file path.
 */
using Melroro.BusinessCommon.Models.Server;

namespace Melroro.BusinessCommon.Services
{
    public interface IServerConfigService
    {
        void UpdateServerConfig(ServerOption option);

        void UpdateServerConfigForInstaller(string serverFilePath, ServerOption option);

        ServerOption GetServerConfig();

        ServerOption GetServerConfigForInstaller(string serverFilePath);
    }
}
