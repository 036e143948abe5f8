/*
 * Receives file synchronization as single or batched ITransactionFile objects, or as raw bytes
 * with a path. It also syncs examinee, paper and server-info packages, and RefreshUIEvent signals
 * listeners.
 */
using System;
using Melroro.Common.Util.Files;

namespace Melroro.BusinessCommon.Services
{
    public interface IRSynchroFile
    {
        void SynchroFileForRemoting(ITransactionFile file);

        void SynchroFilesForRemoting(ITransactionFile[] files);

        void SynchroFileForRemoting(byte[] fileContent, string filePath);

        void SynchroExamineePackage(string orgId);

        void SynchroPaperPackage(string systemPwd);

        void SynchroServerInfo(string roomId, string organizationId);
        
        event EventHandler RefreshUIEvent;

    }
}
