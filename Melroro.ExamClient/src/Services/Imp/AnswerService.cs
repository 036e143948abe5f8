/*
 * Keeps one examinee's answer file for the current paper in memory and persists it as XML. Each
 * change is written locally through FileManager and, for most changes, sent to the server through
 * ServerForClientRService. The machine state service supplies the examinee, round and seat; these
 * build the answer directory and the file-name prefix that every local lookup matches on.
 * GetAllAnswerFile calls LoadLocalAnswerFiles before LoadServerAnswerFiles, and the local load is
 * what sets the shared answerFileDirectory field that the server load and the one-argument
 * UpdateLocalFile then read. The cached answerFile is set by SetAnswerFile or by
 * SaveAnswerFile(AnswerFile), and most other members throw or return a default while it is null.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Melroro.BusinessCommon.Global;
using Melroro.BusinessCommon.Models.Files.AnswerFile;
using Melroro.BusinessCommon.Models.Files.MachineState;
using Melroro.BusinessCommon.Models.Files.Paper;
using Melroro.BusinessCommon.Services;
using Melroro.Common.Exceptions;
using System.IO;
using Melroro.Common.Util.Files;
using Melroro.Common.Util;
using Melroro.BusinessCommon.Models.Files.RoundInfo;
using AsynchronousCodeBlocks;

namespace Melroro.ExamClient.Services.Imp
{
    public class AnswerService : IAnswerService
    {
        private const string ServerAnswerServiceName = "";

        private const string PathSplitter="_";
        /// <summary>
        /// Formatted with the round ID, so round "R01" gives "\Data\RunData\R01\Answer\", a path
        /// relative to the program directory that PathUtil.GetFullPath resolves.
        /// </summary>
        private const string AnswerFileDirectoryFormat = @"\Data\RunData\{0}\Answer\";

        //定义时间改变事件.
        public event EventHandler TimeChange;

        #region properties
       
        /// <summary>
        /// 答题文件目录
        /// </summary>
        private string answerFileDirectory="";
        

        /// <summary>
        /// 答题文件压缩包的本地服务
        /// </summary>
        private IAnswerFilePackService answerFilePackLService;
        public IAnswerFilePackService AnswerFilePackLService
        {
            get 
            {
                return answerFilePackLService;
            }
            set 
            { 
                answerFilePackLService = value; 
            }
        }

        /// <summary>
        /// 远程答题服务
        /// </summary>
        private IRServerForClientService serverForClientRService;
        public IRServerForClientService ServerForClientRService 
        {
            get 
            { 
                return serverForClientRService; 
            }
            set 
            {
                serverForClientRService = value; 
            }
        }

        /// <summary>
        /// 机器状态本地服务，记录机器当前状态数据
        /// </summary>
        private IMachineStateService machineStateLService;
        public IMachineStateService MachineStateLService 
        {
            get 
            {
                return machineStateLService;
            }
            set 
            {
                machineStateLService = value; 
            }
        }

        /// <summary>
        /// 试卷本地服务
        /// </summary>
        private IPaperService paperLService;
        public IPaperService PaperLService 
        {
            get 
            {
                return paperLService;
            }
            set 
            { 
                paperLService = value; 
            }
        }

        /// <summary>
        /// 当前机器的答卷
        /// </summary>
        protected AnswerFile answerFile = null;

        /// <summary>
        /// 套卷中试卷的顺序，需要考试机在安装前进行次序配置，用与答题文件命名
        /// </summary>
        private int currentIndex = 0;

        private SynchronizationContext sc = SynchronizationContext.Current;
        #endregion
        #region 本版答题服务通用方法
        /// <summary>
        /// 保存答题文件
        /// </summary>
        /// <param name="answerFile"></param>
       
        public virtual void SaveAnswerFile(AnswerFile answerFile)
        {
            // A null file is ignored without error; a file with no path is rejected before the
            // cache is replaced.
            if(answerFile==null)
                return;
            if(string.IsNullOrEmpty(answerFile.FilePath))
                throw new BusinessException("未指定答题文件的保存路径！");

            // Caches the file as the current answer file and puts its path under
            // answerFileDirectory, keeping only the file name. Later saves, uploads and time
            // changes then act on this instance.
            this.answerFile = answerFile;
            this.answerFile.FilePath = answerFileDirectory + Path.GetFileName(answerFile.FilePath);
            FileManager.Write(this.answerFile);
        }

        /// <summary>
        /// 特殊文件保存方法，只记录参数指定的答题文件
        /// </summary>
        /// <param name="answerFile"></param>
        public void SaveCertainAnswerFile(AnswerFile answerFile)
        {
            if (answerFile == null)
                return;
            if (string.IsNullOrEmpty(answerFile.FilePath))
                throw new BusinessException("未指定答题文件的保存路径！");

            // Unlike SaveAnswerFile(AnswerFile), this leaves the cached file and the given
            // FilePath unchanged.
            FileManager.Write(answerFile);
        }

        /// <summary>
        ///  获取答题文件目录
        /// </summary>
        /// <returns>答题文件目录</returns>
        private string GetAnswerFileDirectory()
        {
            MSMachine machine = MachineStateLService.GetMachine() as MSMachine;
            if (machine == null)
                throw new BusinessException("机器信息为空！");

            // Stores the directory in the shared field as well as returning it.
            // LoadServerAnswerFiles, GetLocalPapers and UpdateLocalFile read that field, so this
            // must have run first.
            answerFileDirectory = string.Format(AnswerFileDirectoryFormat, machine.RoundID);

            return answerFileDirectory;
        }

        /// <summary>
        /// 获取答题文件名前缀
        /// </summary>
        /// <returns>答题文件名前缀</returns>
        private string GetAnswerFileNamePrefix()
        {
            string paperId = PaperLService.GetCurrentPaperID();
            if (string.IsNullOrEmpty(paperId))
                throw new BusinessException("当前试卷标示为空！");
            MSMachine machine = MachineStateLService.GetMachine() as MSMachine;
            if (machine == null)
                throw new BusinessException("机器信息为空！");

            // For examinee "E100", round "R01" and paper "P7" the prefix is "E100_R01_P7". Files
            // whose names start with it belong to this examinee and paper.
            string answerFilePath =
                   machine.ExamineeID + PathSplitter +
                   machine.RoundID + PathSplitter +
                   paperId; //考生准考证号+场次号＋试卷ID
            return answerFilePath;
        }

        /// <summary>
        /// 加载本地答题数据
        /// </summary>
        /// <returns></returns>
        public List<AnswerFile> LoadLocalAnswerFiles()
        {
            // The call matters for its side effect of setting the answerFileDirectory field, which
            // GetLocalPapers reads. This local variable only shadows that field.
            string answerFileDirectory=GetAnswerFileDirectory();
            string answerFileNamePrefix=GetAnswerFileNamePrefix();

            List<AnswerFile> localAnsersFiles = GetLocalPapers(answerFileNamePrefix);

            return localAnsersFiles;
        }
        /// <summary>
        /// 加载服务端答题数据
        /// </summary>
        /// <returns></returns>
        public List<AnswerFile> LoadServerAnswerFiles()
        {
            string answerFileNamePrefix = GetAnswerFileNamePrefix();

            // The seat number is checked before the try, so this BusinessException reaches the
            // caller. Only failures of the remote call itself are swallowed.
            MSMachine machine = MachineStateLService.GetMachine() as MSMachine;
            if (machine == null || string.IsNullOrEmpty(machine.MachineID))
                throw new BusinessException("加载服务端答卷文件列表时座位号为空");

            List<AnswerFile> serverAnswers = new List<AnswerFile>();
            try
            {
                if (this.ServerForClientRService != null)
                {
                    // Passes the shared answerFileDirectory field, which only holds this round's
                    // directory after GetAnswerFileDirectory has run.
                    serverAnswers = ServerForClientRService.GetServerAnswerFile(answerFileDirectory, answerFileNamePrefix,
                        machine.ExamineeID, machine.RoundID, machine.MachineID);
                }
            }
            catch(Exception)
            {
                //加载服务端数据失败，则返回空列表
            }
            return serverAnswers;
        }

        /// <summary>
        ///   获取所有答卷文件
        /// </summary>
        /// <returns></returns>
        public Dictionary<AnswerFile, string> GetAllAnswerFile()
        {
            // Local files load first because that call sets the answer directory the server query
            // uses.
            List<AnswerFile> localAnswers = LoadLocalAnswerFiles();
            List<AnswerFile> serverAnswers = LoadServerAnswerFiles();
            
            Dictionary<AnswerFile, string> allAnswers = CombineAnswerFile(serverAnswers,localAnswers);
            return allAnswers;
        }

        public virtual void UpdateLocalFile(AnswerFile currentAnswerFile)
        {
            //将当前缓存的本地答卷文件名存储
            string currentFileName = PathUtil.GetFileNameWithOutExtension(currentAnswerFile.FilePath);
            //判断该考生的答卷文件名格式
            string questionPath = GetAnswerFileNamePrefix();
            // Reads the answerFileDirectory field, so a prior GetAnswerFileDirectory call must
            // have set it. If the directory is missing, GetFiles throws
            // DirectoryNotFoundException, whereas the three-argument overload returns early.
            string answerDic = PathUtil.GetFullPath(answerFileDirectory);
            DirectoryInfo rootDir = new DirectoryInfo(answerDic);
            foreach (FileInfo file in rootDir.GetFiles())
            {
                if (file.Name.StartsWith(questionPath))
                {
                    string fileName = PathUtil.GetFileNameWithOutExtension(file.Name);
                    if (currentFileName != fileName)
                    {
                        //给不是最新的文件加载时间
                        FileInfo newFile = new FileInfo(file.FullName);
                        // Every other file of this examinee and paper is renamed in place to "bak"
                        // plus the current time string, "_" and its old name. Only the file named
                        // like currentAnswerFile keeps its name.
                        newFile.MoveTo(file.DirectoryName + "\\bak" + TimeUtil.GetTimeString(DateTime.Now) + "_" + file.Name);
                    }
                }
            }

            return;
        }
        /// <summary>
        /// 修改文件
        /// </summary>
        /// <param name="currentAnswerFile"></param>
        public virtual void UpdateLocalFile(AnswerFile currentAnswerFile, string examineeId, string roundId)
        {
            //将当前缓存的本地答卷文件名存储
            string currentFileName = PathUtil.GetFileNameWithOutExtension(currentAnswerFile.FilePath);
            // The prefix stops at the round, so files for every paper of this examinee in the
            // round are considered, not just the current paper.
            string fileNamePrefix = examineeId + PathSplitter + roundId;
            string answerDic = PathUtil.GetFullPath(string.Format(AnswerFileDirectoryFormat, roundId));
            DirectoryInfo rootDir = new DirectoryInfo(answerDic);
            // Returns without renaming anything when the round has no answer directory.
            if (!rootDir.Exists)
                return;
            foreach (FileInfo file in rootDir.GetFiles())
            {
                if (file.Name.StartsWith(fileNamePrefix))
                {
                    string fileName = PathUtil.GetFileNameWithOutExtension(file.Name);
                    if (!string.Equals(currentFileName,fileName))
                    {
                        //给不是最新的文件加载时间
                        FileInfo newFile = new FileInfo(file.FullName);
                        newFile.MoveTo(file.DirectoryName + "\\bak" + TimeUtil.GetTimeString(DateTime.Now) + "_" + file.Name);
                    }
                }
            }
        }

        /// <summary>
        /// 读取本地的文件并返回
        /// </summary>
        /// <param name="answerPath">文件名前缀</param>
        /// <returns></returns>
        private List<AnswerFile> GetLocalPapers(string answerPath)
        {
            List<AnswerFile> localAnswerList = new List<AnswerFile>();
            // Returns an empty list when the directory does not exist, instead of throwing.
            if (!Directory.Exists(PathUtil.GetFullPath(answerFileDirectory)))
            {
                return localAnswerList;
            }
            List<string> fileNames = new List<string>();
            {
                DirectoryInfo dir = new DirectoryInfo(PathUtil.GetFullPath(answerFileDirectory));
                foreach (FileInfo file in dir.GetFiles())
                {
                    // Files are deduplicated on the name PathUtil.GetFileNameWithOutExtension
                    // returns. Only the first file seen for each key is read.
                    if (file.Name.StartsWith(answerPath))
                    {
                        string str = PathUtil.GetFileNameWithOutExtension(file.Name);
                        if (!fileNames.Contains(str))
                        {
                            string fullname = file.FullName;
                            // A ".xml.backup" file is read through its ".xml" path by cutting the
                            // 7 characters of ".backup". For example, "E100_R01_P7.xml.backup" is
                            // read as "E100_R01_P7.xml".
                            if (fullname.EndsWith(".xml.backup"))
                            {
                                fullname = fullname.Remove(fullname.Length - 7);
                            }

                            AnswerFile answerFile = FileManager.Read<AnswerFile>(fullname);
                            localAnswerList.Add(answerFile);
                            fileNames.Add(str);
                        }
                    }
                }
            }
            return localAnswerList;
        }

        /// <summary>
        /// 对比并拼合服务器上的试题和本地试题
        /// </summary>
        /// <param name="serverAnswerList"></param>
        /// <param name="localAnswerList"></param>
        /// <returns></returns>
        private Dictionary<AnswerFile, string> CombineAnswerFile(
            List<AnswerFile> serverAnswerList, List<AnswerFile> localAnswerList)
        {
            // The result maps each chosen answer file to its origin: "本地" for the local copy and
            // "服务器" for the server copy.
            Dictionary<AnswerFile, string> allAnswerDic = new Dictionary<AnswerFile, string>();
            Dictionary<string, AnswerFile> serverDic = new Dictionary<string, AnswerFile>();
            string fileName = "";
            if (serverAnswerList != null)
            {
                foreach (AnswerFile tp in serverAnswerList)
                {
                    fileName = Path.GetFileName(tp.FilePath);

                    // Server files are keyed by file name. Two server entries with the same name
                    // make Dictionary.Add throw ArgumentException.
                    serverDic.Add(fileName, tp);
                }
            }
            if (localAnswerList != null)
            {
                foreach (AnswerFile tp in localAnswerList)
                {
                    fileName = Path.GetFileName(tp.FilePath);

                    // When both sides hold a file of the same name, the local copy is taken and
                    // the server entry removed if CompareTimeSpan returns zero or less. Otherwise
                    // the local copy is dropped and the server entry stays for the loop below.
                    if (serverDic.ContainsKey(fileName))//本地和服务端都有
                    {
                        //本地已用时不少于服务端，则使用本地
                        if(TimeUtil.CompareTimeSpan(serverDic[fileName].TimeUsed, tp.TimeUsed) <= 0)
                        {
                            allAnswerDic.Add(tp, "本地");
                            serverDic.Remove(fileName);
                        }
                    }
                    //仅有本地的，只保存本地的
                    else
                    {
                        allAnswerDic.Add(tp, "本地");
                    }
                }
            }

            //服务器上有，而本地没有，则保存服务器的
            foreach (AnswerFile tp in serverDic.Values)
            {
                // Adds every server file still left: those with no local counterpart and those
                // that won over the local copy.
                if (!allAnswerDic.ContainsKey(tp))
                    allAnswerDic.Add(tp, "服务器");
            }
            return allAnswerDic;
        }
        /// <summary>
        /// 提交答案时，保存答案并上传
        /// </summary>
        public virtual void SubmitAnswerFile()
        {
            // Submission needs a cached file. Submit "1" marks it handed in before it is saved and
            // uploaded.
            if(answerFile==null)
                throw new BusinessException("交卷时答题文件不存在！");
            answerFile.Submit = "1";

            SaveAnswerFile();
            UploadAnswerFile();
        }

        /// <summary>
        /// 撤消交卷，保存答案并上传
        /// </summary>
        public virtual void UndoSubmitAnswerFile(int adjustTime)
        {
            // Undo is allowed only while the machine is in the submitted state. Submit goes back
            // to "0", and any time change is applied before saving, so both reach disk and server
            // together.
            if (!MachineStateLService.IsRightState(StateCodeEnum.交卷状态))
                throw new BusinessException("当前考试机不是交卷状态，不能撤消交卷！");
            if (answerFile == null)
                throw new BusinessException("交卷时答题文件不存在！");
            answerFile.Submit = "0";

            if (adjustTime != 0)
            {
                string currentRoundId = MachineStateLService.GetMachine().RoundID;
                DoAdjustTime(currentRoundId, adjustTime);
            }
            SaveAnswerFile();
            UploadAnswerFileNotCatchBusinessExp();
        }

        /// <summary>
        /// 保存答案文件
        /// </summary>
        public virtual void SaveAnswerFile()
        {
            if (answerFile == null)
                throw new BusinessException("答题文件保存时文件为空");
            // Writes the cached file to the path set when it was loaded or last passed to
            // SaveAnswerFile(AnswerFile).
            FileManager.Write(answerFile);
        }
        /// <summary>
        /// 上传答卷文件，忽略上传异常
        /// </summary>
        protected virtual void UploadAnswerFileCatchException()
        {
            if (answerFile == null)
                throw new BusinessException("答题文件上传时文件为空");

            // The file and seat number are checked on the calling thread and throw from here. Any
            // failure inside the upload delegate is discarded.
            MSMachine machine = MachineStateLService.GetMachine() as MSMachine;
            if (machine == null || string.IsNullOrEmpty(machine.MachineID))
                throw new BusinessException("答题文件上传时座位号为空");

            waitableasync up = new waitableasync(delegate
            {
                try
                {
                    ServerForClientRService.SaveAnswerFile(answerFile, machine);
                }
                catch
                {
                }
                return;
            });
        }
        /// <summary>
        /// 抛出异常BusinessException
        /// </summary>
        protected virtual void UploadAnswerFileNotCatchBusinessExp()
        {
            if (answerFile == null)
                throw new BusinessException("答题文件上传时文件为空");

            MSMachine machine = MachineStateLService.GetMachine() as MSMachine;
            if (machine == null || string.IsNullOrEmpty(machine.MachineID))
                throw new BusinessException("答题文件上传时座位号为空");

            // BusinessException and ServiceRefuseException are rewrapped with an added message.
            // ServiceRefuseSilentException and every other exception are discarded.
            waitableasync up = new waitableasync(delegate
            {
                try
                {
                    ServerForClientRService.SaveAnswerFile(answerFile, machine);
                }
                catch (BusinessException bex)
                {
                    throw new BusinessException(bex.Message + " 答题文件上传失败，请联系监考老师处理．");
                }
                catch(ServiceRefuseSilentException)
                {
                }
                catch(ServiceRefuseException sex)
                {
                    throw new BusinessException(sex.Message + " 答题文件上传失败，请联系监考老师处理．");
                }
                catch(Exception)
                {

                }
                return;
            });
        }

        /// <summary>
        /// 上传答卷文件，只抛出BusinessException异常
        /// </summary>
        protected virtual void UploadAnswerFile()
        {
            if (answerFile == null)
                throw new BusinessException("答题文件上传时文件为空");

            MSMachine machine = MachineStateLService.GetMachine() as MSMachine;
            if (machine == null || string.IsNullOrEmpty(machine.MachineID))
                throw new BusinessException("答题文件上传时座位号为空");

            // Every failure inside the delegate becomes a BusinessException. Unknown errors get
            // only the fixed message, without the original one.
            waitableasync up = new waitableasync(delegate
            {
                try
                {
                    ServerForClientRService.SaveAnswerFile(answerFile, machine);
                }
                catch (BusinessException bex)
                {
                    //答题文件保存失败，可能是由于当前状态的判断失败
                    throw new BusinessException(bex.Message + " 答题文件上传失败，请联系监考老师处理．");
                }
                catch (ServiceRefuseException sex)
                {
                    //答题文件保存失败，可能是由于当前状态的判断失败
                    throw new BusinessException(sex.Message + " 答题文件上传失败，请联系监考老师处理．");
                }
                catch
                {
                    throw new BusinessException("答题文件上传失败，请联系监考老师处理．");
                }
            });
        }

        #endregion
        #region 获取相关信息

        /// <summary>
        /// 调整答题文件中的考试时间
        /// <param name="adjustTime">调整时间，单位为分</param>
        /// </summary>
        public virtual void AdjustTime(int adjustTime)
        {
            // Only allowed while answering. Zero is a no-op. Otherwise the order is adjust, save,
            // upload, then raise TimeChange so listeners re-read the times.
            if (!MachineStateLService.IsRightState(StateCodeEnum.答题状态))
                throw new BusinessException("当前考试机不是在考状态，不能调整时间！");
            if (answerFile == null)
                throw new BusinessException("调整时间时答题文件不存在！");
            if (adjustTime == 0)
                return;
            DoAdjustTime(MachineStateLService.GetMachine().RoundID, adjustTime);
            SaveAnswerFile();
            UploadAnswerFileNotCatchBusinessExp();
            OnTimeChange();
        }


        /// <summary>
        /// 在原有的基础上调整时间
        /// <param name="adjustTime">调整时间，单位为分</param>
        /// </summary>
        protected void DoAdjustTime(string round, int adjustTime)
        {
            // A cut is checked against the remaining time before it is applied. An added amount is
            // never checked.
            if (adjustTime < 0)
            {
                CheckAdjustTime(round, adjustTime);
            }
            // The minutes add to the running total in the file's AdjustTime. An existing
            // "00:10:00" plus an adjustTime of -5 gives "00:05:00", and a negative total is stored
            // as "-00:05:00", which TimeSpan.Parse reads back.
            TimeSpan adjustTimespan = new TimeSpan(0, adjustTime, 0);
            TimeSpan currentAdjustTime;
            currentAdjustTime = new TimeSpan();
            string currentAdjustTimeSpan = this.answerFile.AdjustTime;
            if (!string.IsNullOrEmpty(currentAdjustTimeSpan))
            {
                currentAdjustTime = TimeSpan.Parse(currentAdjustTimeSpan);
            }

            TimeSpan newAdjustTime = currentAdjustTime + adjustTimespan;

            answerFile.AdjustTime = newAdjustTime.ToString();
        }

        /// <summary>
        /// 如果是减时间，检查减少的时间是否大于当前剩余时间
        /// <param name="adjustTime">调整时间，单位为分</param>
        ///<exception cref="BusinessException">如果当前剩余时间小于要调整的时间，则调整时间大于剩余时间</exception>
        /// </summary>
        private void CheckAdjustTime(string round, int adjustTime)
        {
            if (adjustTime >= 0)//增加时间的情况下，不用检查
            {
                return;
            }
            //获得考试时间
            Round rd = CommonFile.RoundInfoFile.GetRoundById(round);
            // ExamTime is parsed as whole minutes, and a non-numeric value throws FormatException.
            // The remaining time is exam time plus the total adjustment minus the time used.
            int examTimeIinMinute = int.Parse(rd.ExamTime);
            TimeSpan currentTimeleft = new TimeSpan(0, examTimeIinMinute, 0);
            //获得已经调整的时间
            string adjust = GetAdjustTime();
            if (!string.IsNullOrEmpty(adjust))
            {
                currentTimeleft = currentTimeleft + TimeSpan.Parse(adjust);
            }
            //获得考试已用时间
            string used = GetTimeUsed();
            if (!string.IsNullOrEmpty(used))
            {
                currentTimeleft = currentTimeleft - TimeSpan.Parse(used);
            }
            adjustTime = -adjustTime;
            TimeSpan willReduceTime = new TimeSpan(0, adjustTime, 0);
            // For a 120-minute exam with adjustment "00:10:00" and "01:00:00" used, 70 minutes are
            // left. A cut of 80 throws, and a cut of exactly 70 is allowed.
            if (willReduceTime > currentTimeleft)
            {
                throw new BusinessException("您减少了" + adjustTime + "分钟，当前剩余时间为" + Math.Round(currentTimeleft.TotalMinutes, 0) + "分钟.");
            }
        }

        /// <summary>
        /// 更新已用时，保存并上传，上传异常被忽略
        /// </summary>
        /// <param name="time">已用时</param>
        public virtual void UpdateUsedTime(TimeSpan time)
        {
            if (answerFile == null)
                throw new BusinessException("更新已用时答题文件不存在！");
            // Stored with TimeSpan.ToString, the same format TimeSpan.Parse reads back in
            // CheckAdjustTime and IsTimeLeft. Save and upload follow, and upload errors are
            // ignored.
            answerFile.TimeUsed = time.ToString();
            SaveAnswerFile();
            UploadAnswerFileCatchException();
        }

        /// <summary>
        /// 更新已用时，不保存也不上传
        /// </summary>
        /// <param name="time">已用时</param>
        public virtual void UpdateUsedTimeWithNoUpload(TimeSpan time)
        {
            if (answerFile == null)
                throw new BusinessException("更新已用时答题文件不存在！");
            // Changes only the in-memory file; it reaches disk with the next save.
            answerFile.TimeUsed = time.ToString();
        }

        /// <summary>
        /// 抛出事件
        /// </summary>
        public void OnTimeChange()
        {
            if (TimeChange != null)
            {
                TimeChange(this, new EventArgs());
            }
        }

        /// <summary>
        /// 获取已用时
        /// </summary>
        /// <returns>已用时</returns>
        public string GetTimeUsed()
        {
            // Returns null rather than an empty string, so callers can test one value.
            if(answerFile==null||string.IsNullOrEmpty(answerFile.TimeUsed))
                return null;

            return answerFile.TimeUsed;
        }

        /// <summary>
        /// 获取题总数
        /// </summary>
        /// <returns>题总数</returns>
        public int GetTotalCount()
        {
            if(answerFile==null)
                return 0;

            return answerFile.GetTotalCount();
        }
        /// <summary>
        /// 获取背景资料题总数
        /// </summary>
        /// <returns>题总数</returns>
        public int GetBaseTotalCount()
        {
            if (answerFile == null)
                return 0;

            return answerFile.GetBaseQuestionCount();
        }
        /// <summary>
        /// 获取背景资料已答题的题数
        /// </summary>
        /// <returns>已答题数</returns>
        public int GetBaseAnswerCount()
        {
            if (answerFile == null)
                return 0;

            return answerFile.GetBaseAnswerCount();
        }

        /// <summary>
        /// 获取考生准考证号
        /// </summary>
        /// <returns>准考证号</returns>
        public string GetExamineeId()
        {
            if (answerFile == null)
                return "";

            return answerFile.GetExamineeId();
        }

        /// <summary>
        /// 获取已答题数
        /// </summary>
        /// <returns>已答题数</returns>
        public int GetAnswerCount()
        {
            if (answerFile == null)
                return 0;

            return answerFile.GetAnswerCount();
        }

        /// <summary>
        /// 获取调整后的时间
        /// </summary>
        /// <returns></returns>
        public string GetAdjustTime()
        {
            if (answerFile == null || string.IsNullOrEmpty(answerFile.AdjustTime))
                return null;

            return answerFile.AdjustTime;
        }

        /// <summary>
        /// Needs round info, a machine with a round ID, and a cached file, and throws otherwise.
        /// </summary>
        public bool IsTimeLeft()
        {
            RoundInfo roundInfo = CommonFile.RoundInfoFile;

            if (roundInfo == null || MachineStateLService.GetMachine() == null || string.IsNullOrEmpty( MachineStateLService.GetMachine().RoundID))
            {
                throw new BusinessException("考生数据不存在！");
            }

            if (answerFile == null)
            {
                throw new BusinessException("考生答题文件不存在！");
            }

            Round r = roundInfo.GetRoundById(MachineStateLService.GetMachine().RoundID);
            int minute = int.Parse(r.ExamTime);

            TimeSpan examTime = new TimeSpan(0, minute, 0);
            string adjustTimeString = this.GetAdjustTime();
            TimeSpan adjustTime = new TimeSpan();
            if (!string.IsNullOrEmpty(adjustTimeString))
            {
                adjustTime = TimeSpan.Parse(adjustTimeString);
            }
            string usedTimeString = this.GetTimeUsed();
            TimeSpan usedTime = new TimeSpan();
            if (!string.IsNullOrEmpty(usedTimeString))
            {
                usedTime = TimeSpan.Parse(usedTimeString);
            }

            // Time remains only while exam time plus adjustment is strictly greater than the time
            // used. For 90 minutes with adjustment "-00:10:00" and "01:20:00" used, 80 equals 80,
            // so the result is false.
            if (examTime + adjustTime > usedTime)
                return true;

            return false;
        }
        #endregion

        /// <summary>
        /// 保存并上传试题答案
        /// </summary>
        /// <param name="baseQuestion"></param>
        public virtual void SaveQuestionAnswer(BaseQuestion baseQuestion)
        {
            if (baseQuestion == null)
                throw new BusinessException("保存问题答案时，传入的答案为空！");
            if (answerFile == null)
                throw new BusinessException("保存问题答案时,答题文件不存在！");

            BaseQuestion currentQuestion = baseQuestion.GetCurrentQuestion();
            if (currentQuestion == null)
                throw new BusinessException("保存问题答案时，传入的答案为空！");
            // The stored answer is found by question-type ID, the given question's ID and the
            // current sub-question's ID. An unanswered question stores an empty string, and the
            // answered count is refreshed before saving and uploading.
            AFQuestion afQuestion = answerFile.GetAFQuestionById(baseQuestion.ParentType.QTID, baseQuestion.QID, currentQuestion.QID);

            if (afQuestion == null)
                throw new BusinessException("保存问题答案时，答题列表中没有该题！");

            afQuestion.S = currentQuestion.IsAnswed ? currentQuestion.GetAnswerListString() : "";
            answerFile.UpdateAnswerCount();

            SaveAnswerFile();
            UploadAnswerFileNotCatchBusinessExp();
        }

        /// <summary>
        /// 更新当前位置
        /// </summary>
        public void UpdateCurrentIndex(int baseNumber,int subNumber)
        {
            if(answerFile==null)
                throw new BusinessException("更新索引时,答题文件不存在！");
            answerFile.UpdateCurrentIndex(baseNumber, subNumber);
            // The position is saved locally but not uploaded.
            SaveAnswerFile();
        }

        /// <summary>
        /// 更新题完成数
        /// </summary>
        public void UpdateTotalCount()
        {
            if(answerFile==null)
                throw new BusinessException("更新题总数时,答题文件不存在！");
            // Updates the in-memory count only, without saving.
            answerFile.UpdateTotalCount();
        }

        /// <summary>
        /// 设置当前答题文件
        /// </summary>
        public void SetAnswerFile()
        {
            // Loads only when nothing is cached yet. Exactly one matching local file must exist;
            // zero or several throw.
            if(answerFile!=null)
                return;
            List<AnswerFile> answerList = LoadLocalAnswerFiles();
            if (answerList == null || answerList.Count == 0)
                throw new BusinessException("答题文件不存在！");
            if(answerList.Count>1)
                throw new BusinessException("本考试机答题文件存在多份！");
            answerFile=answerList[0];
        }


        /// <summary>
        /// 获取指定场次中某考生准考证号前缀的答题文件
        /// </summary>
        /// <param name="roundId"></param>
        /// <param name="examineeId"></param>
        /// <returns></returns>
        public List<AnswerFile> GetLocalAnswerFile(string roundId, string examineeId)
        {
            List<AnswerFile> files = new List<AnswerFile>();
            // Built from the executable directory rather than through answerFileDirectory, so it
            // does not depend on GetAnswerFileDirectory having run.
            string path = PathUtil.GetExecuteDirctory() + @"\Data\RunData\" + @"\" + roundId + @"\Answer\";
            if(Directory.Exists(path))
            {
                // The pattern matches every ".xml" file starting with the examinee ID, so files
                // for all papers of that examinee in the round are returned.
                string[] paths = Directory.GetFiles(path, examineeId + "*.xml");
                foreach(string p in paths)
                {
                    string fileName = Path.GetFileName(p);
                    files.Add(FileManager.Read<AnswerFile>(path + fileName));
                }
            }
            return files;
        }

        /// <summary>
        /// 更新当前答题题型
        /// </summary>
        public virtual void UpdateQuestionType(QuestionType questionType)
        {
            if(answerFile==null)
                return;

            answerFile.UpdateQuestionType(questionType);

            SaveAnswerFile();
            UploadAnswerFileNotCatchBusinessExp();
        }

        /// <summary>
        /// Re-uploads every answer file the pack service lists for the given round and examinee,
        /// using SaveAnswerFileNotCheckRound and this machine's seat number. Errors per file are
        /// discarded.
        /// </summary>
        public void UploadAnswerFile(string round, string examineeId)
        {
            if (string.IsNullOrEmpty(round) ||string.IsNullOrEmpty(examineeId))
                throw new BusinessException("上传答卷时数据不完整：场次为["+round+"]，准考证号为["+examineeId+"]！");

            MSMachine m = MachineStateLService.GetMachine();
            if (m == null || string.IsNullOrEmpty(m.MachineID))
                throw new BusinessException("该考试机未设置座位号！");
            string machineid = m.MachineID;

            Dictionary<string, string> allFiles = AnswerFilePackLService.GetAnswerFile(round, examineeId);
            if (allFiles == null || allFiles.Count == 0)
                throw new BusinessException("["+round+"]场次无准考证号为["+examineeId+"]的考生答题文件！");

            foreach (string f in allFiles.Keys)
            {
                // Declared inside the loop, so each delegate captures its own file. The name
                // shadows the cached answerFile field, which is left unchanged.
                AnswerFile answerFile = FileManager.Read<AnswerFile>(f);

                waitableasync up = new waitableasync(delegate
                {
                    try
                    {
                        ServerForClientRService.SaveAnswerFileNotCheckRound(answerFile, examineeId, round, machineid);
                    }
                    catch
                    {
                    }
                    return;
                });
            }
        }
    }
}
