/*
 * Tracks file transfer tasks as a list serialized into Task elements under a root document.
 * AddNewTask appends a task that starts as Failed, Exist and GetTask look tasks up by file path,
 * and ModifyTaskState turns any task left in a state other than Success or Failed into Failed.
 * Exist ignores leading and trailing slashes while GetTask compares paths exactly, so a path can
 * be found by one and not by the other.
 */
using System;
using System.Collections.Generic;
using Melroro.Common.Util;
using Melroro.Common.Exceptions;
using Melroro.Common.Util.Files;
using Melroro.BusinessCommon.Global;

namespace Melroro.BusinessCommon.Models.Files.TaskRecord
{
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute(IsNullable = false)]
    [Serializable()]
    public class TaskInfo : FileBase
    {
        /// <summary>
        /// Null until the first AddNewTask or a deserialized file supplies tasks; each method here
        /// treats null as an empty list.
        /// </summary>
        private System.Collections.Generic.List<Task> task;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Task")]
        public System.Collections.Generic.List<Task> Task
        {
            get
            {
                return this.task;
            }
            set
            {
                this.task = value;
            }
        }
        #region 自定义

        /// <summary>
        /// 判断指定本地文件是否存在
        /// 注意：路径均为相对路径
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public bool Exist(string filePath)
        {
            if (task == null)
            {
                return false;
            }
            
            // A null path on either side never matches, so Exist(null) is false.
            foreach (Task taskItem in task)
            {
                if (taskItem.FilePath != null
                    && filePath != null)
                {
                    // Both slash kinds are trimmed from both ends, so "/a/b.txt/" and "a/b.txt"
                    // compare equal; separators inside the path and letter case still have to
                    // match exactly.
                    string storeFilePath = taskItem.FilePath.Trim(new char[] { '\\', '/' });
                    string filePathNew = filePath.Trim(new char[] { '\\', '/' });
                    if (storeFilePath == filePathNew)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// 添加新的任务
        /// </summary>
        /// <param name="roomId"></param>
        /// <param name="roundId"></param>
        /// <param name="filePath">传输文件的路径</param>
        /// <param name="md5">文件的Md5值</param>
        /// <param name="taskType"></param>
        /// <returns></returns>
        public Task AddNewTask(string roomId,
                                    string roundId,
                                    string filePath,
                                    string md5,
                                    TaskFileTypes taskType)
        {
            Task item = new Task();
            item.RoomID = roomId;
            item.RoundID = roundId;
            item.FilePath = filePath;
            item.TaskType = taskType;
            item.Md5 = md5;
            //初始状态默认必须为失败
            item.TaskState = TaskState.Failed;
            // No duplicate check is made, so the same path can appear twice and GetTask then
            // returns the earliest one.
            if (task == null)
            {
                task = new List<Task>();
            }
            task.Add(item);
            return item;
        }

        /// <summary>
        /// 根据文件路径获取指定的任务
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public Task GetTask(string filePath)
        {
            if (task == null)
            {
                return null;
            }
            // Plain string equality: a null filePath matches the first task whose path is null,
            // and no slash trimming happens.
            foreach (Task taskItem in task)
            {
                if (taskItem.FilePath == filePath)
                {
                    return taskItem;
                }
            }
            return null;
        }

        /// <summary>
        /// 修改传输任务的传输状态
        /// </summary>
        public void ModifyTaskState()
        {
            if (task == null)
            {
                return;
            }
            // Any state other than Success or Failed is forced to Failed; entries already Success
            // or Failed are left as they are.
            foreach (Task taskItem in task)
            {
                if (taskItem.TaskState != TaskState.Success
                    && taskItem.TaskState != TaskState.Failed)
                {
                    //不是成功，不是失败切没上传就修改为失败
                    taskItem.TaskState = TaskState.Failed;
                }
            }
        }
        #endregion
    }
}
