/*
 * Syncs files to a server through the injected ServerSynchroFileLService using a task list loaded
 * from Config\TaskInfo.xml. Once Start is called, a timer runs ExecuteTask every 30 seconds under
 * a lock on taskInfo. Directory tasks are scanned recursively, and files not yet listed become
 * common-file tasks. For each common-file task, EncryptionUtil.MD5 of its FilePath is compared
 * with the stored Md5, and on a difference the file is synced and the list saved. InitTask resets
 * the list, AddTask registers one file, and Dispose stops and closes the timer.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using Melroro.BusinessCommon.Global;
using Melroro.BusinessCommon.Models.Files.TaskRecord;
using Melroro.Common.Util;
using Melroro.Common.Util.Files;
using AsynchronousCodeBlocks;

namespace Melroro.BusinessCommon.Services.Impl
{
    /// <summary>
    /// 判断文件的时间taskTime,
    /// 在比较加密后的字符串B
    /// 重名的文件覆盖
    /// </summary>
    public class ServerSynchroTaskService : IServerSynchroTaskService, IDisposable
    {
        /// <summary>
        /// Resolved to a full path when the object is created and used as the save location of the
        /// task list.
        /// </summary>
        private string taskInfoPath = PathUtil.GetFullPath(@"Config\TaskInfo.xml");
        /// <summary>
        /// Timer interval in milliseconds, so one scan every 30 seconds.
        /// </summary>
        private const int taskSpan = 30000;
        /// <summary>
        /// A failure is logged only when the shared count modulo this is 1: the 1st, 1001st, 2001st
        /// failure and so on.
        /// </summary>
        private const int LogSpan = 1000;
        private ISynchroFile serverSynchroFileLService;

        public ISynchroFile ServerSynchroFileLService
        {
            get { return serverSynchroFileLService; }
            set { serverSynchroFileLService = value; }
        }
        /// <summary>
        /// 任务文件信息实体
        /// </summary>
        private TaskInfo taskInfo;

        /// <summary>
        /// 处理失败的任务次数
        /// </summary>
        private static Int32 ErrorTimes;

        /// <summary>
        /// 定时器
        /// </summary>
        private System.Timers.Timer timer;

        /// <summary>
        /// 通过读取TaskInfo.XML文件加载任务信息
        /// </summary>
        public ServerSynchroTaskService()
        {
            // FileManager.Write(taskInfo) is later given no separate path, so FilePath is set on
            // the loaded object here. The timer is created but not started until Start is called.
            taskInfo = FileManager.LoadFile<TaskInfo>(taskInfoPath);
            taskInfo.FilePath = taskInfoPath;

            this.timer = new System.Timers.Timer();
            this.timer.Interval = taskSpan;
            this.timer.Elapsed += new System.Timers.ElapsedEventHandler(ExecuteTask);
        }

        /// <summary>
        /// 开始任务线程
        /// </summary>
        public void Start()
        {
            timer.Start();
        }

        /// <summary>
        /// 停止任务线程
        /// </summary>
        public void Stop()
        {
            if (timer == null)
            {
                return;
            }
            timer.Stop();
        }

        /// <summary>
        /// 同步启动初始化任务链表
        /// </summary>
        public void InitTask()
        {
            // Stops the timer and does not restart it, so Start must be called again. The list
            // then holds a single directory task for \Data\RunData, and the change is saved at
            // once.
            this.Stop();
            if (taskInfo == null || taskInfo.Task == null)
            {
                return;
            }
            taskInfo.Task.Clear();
            taskInfo.AddNewTask("", "", "\\Data\\RunData", "", TaskFileTypes.FileDirectory);
            FileManager.Write(taskInfo);
        }

        /// <summary>
        /// 添加任务
        /// </summary>
        public void AddTask(string filePath, TaskFileTypes taskType)
        {
            // Stores the full path, skips empty paths and files that do not exist, and saves under
            // the same lock that the timer uses.
            if (taskInfo == null)
            {
                return;
            }
            if (string.IsNullOrEmpty(filePath))
            {
                return;
            }
            string realPath = PathUtil.GetFullPath(filePath);
            if (!File.Exists(realPath))
            {
                return;
            }
            lock (taskInfo)
            {
                taskInfo.AddNewTask("", "", realPath, "", taskType);
                UpdateTaskInfo();
            }
        }

        /// <summary>
        /// 定时任务执行线程，检查文件对应的md5码是否被修改
        /// </summary>
        private void ExecuteTask(Object sender, System.Timers.ElapsedEventArgs e)
        {
            // System.Timers.Timer raises Elapsed on pool threads and ticks can overlap, so the
            // lock makes them run one after another and also holds off AddTask.
            if (taskInfo == null || taskInfo.Task == null)
            {
                return;
            }
            lock (taskInfo)
            {
                List<Task> directoryTask = new List<Task>();
                foreach (Task task in taskInfo.Task)
                {
                    //如果任务为文件夹类型，那么需要遍历文件夹检查新的文件并记录到任务队列里面
                    if (task.TaskType == TaskFileTypes.FileDirectory)
                    {
                        // Directory tasks are set aside and handled after the loop, because
                        // CheckDirectory adds tasks to taskInfo.Task and the collection must not
                        // change while foreach walks it. New file tasks are checked on the next
                        // tick.
                        directoryTask.Add(task);
                    }
                    //如果任务为公共文件类型，那么监测文件是否发生改变，如果发生改变加入队列
                    else
                    {
                        CheckFileAndSynchroFile(task);
                    }
                }
                CheckDirectory(directoryTask);
            }
        }

        /// <summary>
        /// The body is handed to waitableasync as an AsyncDelegate. Monitor.TryEnter with a zero
        /// wait skips a task that another run is already syncing, and the try block starts only
        /// after the lock is taken, so Exit in finally always matches it. Md5 and LatelyTime change
        /// only after SynchroFileOnce returns without an exception, so a failed sync is tried again
        /// on a later tick.
        /// </summary>
        private void CheckFileAndSynchroFile(Task task)
        {
            new AsynchronousCodeBlocks.waitableasync(new AsynchronousCodeBlocks.AsyncDelegate(delegate()
            {
                if (task == null || string.IsNullOrEmpty(task.FilePath))
                {
                    return;
                }
                string filePath = PathUtil.GetFullPath(task.FilePath);
                if (!File.Exists(filePath))
                {
                    return;
                }
                string md5 = EncryptionUtil.MD5(task.FilePath);
                if (task.Md5 == md5)
                {
                    return;
                }
                if (!System.Threading.Monitor.TryEnter(task, 0))
                {
                    return;
                }
                try
                {
                    ServerSynchroFileLService.SynchroFileOnce(PathUtil.GetFullPath(task.FilePath));
                    // taskInfo is locked again before the task changes and the list is saved,
                    // because ExecuteTask and AddTask also lock on it.
                    lock (taskInfo)
                    {
                        task.Md5 = md5;
                        task.LatelyTime = TimeUtil.GetTimeString(DateTime.Now, "s");
                        UpdateTaskInfo();
                    }
                }
                catch (Exception ex)
                {
                    // The count is static, so it is shared by every instance of this service.
                    ErrorTimes++;
                    if (ErrorTimes % ServerSynchroTaskService.LogSpan == 1)
                    {
                        LogServiceManager.AddLog("向备用服务器同步", ex.Message, LogState.Failed, LogType.Upload);
                    }
                }
                finally
                {
                    System.Threading.Monitor.Exit(task);
                }
            }));
        }

        private void UpdateTaskInfo()
        {
            if (taskInfo != null)
            {
                FileManager.Write(taskInfo);
            }
        }

        /// <summary>
        /// 考虑到运行数据中如果文件加入后，又剪切到其他目录的情况，文件夹类型不必须要一个md5的修改判断
        /// </summary>
        /// <param name="directoryTask"></param>
        private void CheckDirectory(List<Task> directoryTask)
        {
            // Writes the task file at most once per call, and only when at least one new file was
            // found.
            bool hasNewTask = false;
            foreach (Task task in directoryTask)
            {
                ArrayList newTaskFileList = this.CheckDirectoryTask(task);
                if (newTaskFileList != null && newTaskFileList.Count > 0)
                {
                    foreach (string fileName in newTaskFileList)
                    {
                        this.AddCommonFileTask(fileName);
                        hasNewTask = true;
                    }
                }
            }
            if (hasNewTask)
            {
                this.UpdateTaskInfo();
            }
        }

        /// <summary>
        /// Adds the file with TaskState.Doing and without saving; CheckDirectory saves after the
        /// whole scan.
        /// </summary>
        private void AddCommonFileTask(string filePath)
        {
            if (taskInfo == null)
            {
                return;
            }
            if (string.IsNullOrEmpty(filePath))
            {
                return;
            }
            Task newTask = taskInfo.AddNewTask(null, null, filePath, null, TaskFileTypes.CommonFile);
            newTask.TaskState = TaskState.Doing;
        }

        /// <summary>
        /// 查看文件夹类型的任务，通过递归遍历文件夹检查文件是否被修改
        /// </summary>
        /// <param name="task"></param>
        /// <returns></returns>
        private ArrayList CheckDirectoryTask(Task task)
        {
            // Returns null for non-directory tasks and missing folders, and otherwise the relative
            // paths of files not yet in the task list.
            if (task.TaskType != TaskFileTypes.FileDirectory)
            {
                return null;
            }
            string directoryPath = PathUtil.GetFullPath(task.FilePath);
            if (!Directory.Exists(directoryPath))
            {
                return null;
            }
            ArrayList newTaskFileList = new ArrayList();
            CheckAllFilesInTask(directoryPath, newTaskFileList);
            return newTaskFileList;
        }

        /// <summary>
        /// Depth-first: a folder's files come before its subfolders. Any folder named "Answer", at
        /// any depth, is skipped together with everything beneath it.
        /// </summary>
        private void CheckAllFilesInTask(string direcotryPath, ArrayList newTaskFileList)
        {
            // 如果是答卷目录，那么忽略此任务
            if (Path.GetFileName(direcotryPath) == "Answer")
            {
                return;
            }
            if (!Directory.Exists(direcotryPath))
            {
                return;
            }
            //递归遍历目标文件夹查找新的文件
            string[] fileNames = Directory.GetFiles(direcotryPath);
            foreach (string fileName in fileNames)
            {
                string fileRelatePath = this.GetRelateFilePath(fileName);
                if (!this.FileIsExistInTask(fileRelatePath))
                {
                    newTaskFileList.Add(fileRelatePath);
                }
            }

            string[] directorys = Directory.GetDirectories(direcotryPath);
            foreach (string directory in directorys)
            {
                this.CheckAllFilesInTask(directory, newTaskFileList);
            }
        }

        /// <summary>
        /// 查看文件是否已经在任务队列中
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        private bool FileIsExistInTask(string filePath)
        {
            // An empty path or a missing task list counts as already present, so nothing gets
            // added for it.
            if (string.IsNullOrEmpty(filePath))
            {
                return true;
            }
            if (taskInfo == null)
            {
                return true;
            }
            return taskInfo.Exist(filePath);
        }

        /// <summary>
        /// 获得文件的相对路径
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        private string GetRelateFilePath(string filePath)
        {
            // Paths are made relative to the executable directory before being checked or stored,
            // so a file found in a scan is matched by its relative path.
            return PathUtil.GetRelativePath(PathUtil.GetExecuteDirctory(), filePath);
        }

        #region IDisposable 成员
        /// <summary>
        /// Stops the timer before closing it, so no new tick starts during disposal.
        /// </summary>
        public void Dispose()
        {
            Stop();
            if (timer != null)
            {
                timer.Close();
            }
        }
        #endregion

    }
}
