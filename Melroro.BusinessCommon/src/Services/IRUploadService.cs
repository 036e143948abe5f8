/*
 * Uploads a transaction file, a round package or a password-download record for a room;
 * UploadStateChange notifies listeners.
 */
using System;
using System.Windows.Forms;
using Melroro.Common.Util.Files;

namespace Melroro.BusinessCommon.Services
{
    public interface IRUploadService
    {
        void UploadFile(ITransactionFile file, string roomId);

        void UploadPack(string packageFilePath, string roomId, string roundId);

        void UploadPwdDownloadRecord(string roomId, string roundId);

        event EventHandler UploadStateChange;
    }
}
