/*
 * Collects sync tasks by file path and TaskFileTypes; InitTask, Start and Stop control them.
 */
using System;
using Melroro.BusinessCommon.Global;

namespace Melroro.BusinessCommon.Services
{
    public interface IServerSynchroTaskService
    {
        void AddTask(String filePath, TaskFileTypes taskType);

        void Start();

        void Stop();

        void InitTask();
    }
}
