/*
 * Tracks upload tasks keyed by file path. AddTask and ReExcuteUploadTask take room, round, path
 * and TaskFileTypes, while GetTaskState and GetTask look a task up by that same path, and Start
 * begins processing.
 */
using System;
using Melroro.BusinessCommon.Global;
using Melroro.BusinessCommon.Models.Files.TaskRecord;

namespace Melroro.BusinessCommon.Services
{
    public interface IUploadTaskService
    {
        void AddTask(String roomId, String roundId, String filePath, TaskFileTypes taskType);

        void ReExcuteUploadTask(String roomId, String roundId, String filePath, TaskFileTypes taskType);

        TaskState GetTaskState(string filePath);

        Models.Files.TaskRecord.Task GetTask(string filePath);

        void Start();

        event EventHandler UploadStateChange;
    }
}
