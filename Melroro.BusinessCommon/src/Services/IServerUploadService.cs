/*
 * Server-side uploads of a transaction file, a round package and the password download record.
 */
using Melroro.Common.Util.Files;

namespace Melroro.BusinessCommon.Services
{
    public interface IServerUploadService
    {
        void UploadFile(ITransactionFile file);

        void UploadPack(string packagePath, string roundId);

        void UploadPwdDownloadRecord();
    }
}
