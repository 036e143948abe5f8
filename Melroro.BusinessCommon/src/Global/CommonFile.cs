/*
 * Loads a fixed set of XML configuration, examinee, paper and machine files from under the
 * executable directory into static fields and hands them out through read-only static properties.
 * LoadFile reads every file in a fixed order: Local and Server config, the examinee group, the
 * paper group, then machine, password, new-examinee and round-subject files. The examinee and
 * paper groups sit in their own try blocks, so a read failure in either one deletes that package
 * and throws a BusinessException. The parameterless ReloadFile re-reads only the examinee and
 * paper-configuration subset, and ReloadFile(Type) refreshes one of three run-time files.
 */
using System;
using System.Xml.Serialization;
using Melroro.BusinessCommon.Models;
using Melroro.BusinessCommon.Models.Server;
using Melroro.BusinessCommon.Models.Files.ExamArrange;
using Melroro.BusinessCommon.Models.Files.ExamineeInfo;
using Melroro.BusinessCommon.Models.Files.Local;
using Melroro.BusinessCommon.Models.Files.MachineInfo;
using Melroro.BusinessCommon.Models.Files.MachineState;
using Melroro.BusinessCommon.Models.Files.NewExaminee;
using Melroro.BusinessCommon.Models.Files.OrganizationInfo;
using Melroro.BusinessCommon.Models.Files.Paper;
using Melroro.BusinessCommon.Models.Files.PaperInfo;
using Melroro.BusinessCommon.Models.Files.RoomInfo;
using Melroro.BusinessCommon.Models.Files.RoomRoundSubject;
using Melroro.BusinessCommon.Models.Files.RoundInfo;
using Melroro.BusinessCommon.Models.Files.RoundPwd;
using Melroro.BusinessCommon.Models.Files.RoundSubject;
using Melroro.BusinessCommon.Models.RoundSubjectPaper;
using Melroro.BusinessCommon.Models.SubjectInfo;
using Melroro.Common.Util;
using Melroro.Common.Util.Files;
using Melroro.Common.Exceptions;
using Melroro.Framework.Core;
using Melroro.BusinessCommon.Services;

namespace Melroro.BusinessCommon.Global
{
    /// <summary>
    /// 系统全局静态变量维护
    /// </summary>
    public sealed class CommonFile
    {
        #region 变量们
        /// <summary> 用于控制文件重复加载情况 </summary>
        private bool isLoadFile = LoadFile();

        /// <summary>
        /// Each path is built once, when the type is initialized, by appending a fixed
        /// backslash-separated relative path to PathUtil.GetExecuteDirctory(). The instance field
        /// isLoadFile is initialized by calling LoadFile, so constructing any CommonFile instance
        /// reads every file again into these shared static fields.
        /// </summary>
        private static string localPath = PathUtil.GetExecuteDirctory() + "\\Config\\Local.xml";         // 客户端配置文件
        private static string serverPath = PathUtil.GetExecuteDirctory() + "\\Config\\Server.xml";       // 服务端配置文件
        /// <summary>
        /// The RunData files are read by LoadFile outside any try block, so an exception from one
        /// of them reaches the caller unchanged.
        /// </summary>
        private static string machineInfoPath = PathUtil.GetExecuteDirctory() + "\\Data\\RunData\\MachineInfo.xml";      // 本机机器信息
        private static string machineStatePath = PathUtil.GetExecuteDirctory() + "\\Data\\RunData\\MachineState.xml";    // 本机机器考试状态
        private static string roundPwdPath = PathUtil.GetExecuteDirctory() + "\\Data\\RunData\\RoundPwd.xml";            // 考试进入时密码
        private static string newExamineePath = PathUtil.GetExecuteDirctory() + "\\Data\\RunData\\NewExaminee.xml";      // 新增考生文件


        /// <summary>
        /// These seven examinee files form the group that LoadFile guards with the exam-package
        /// cleanup, and that the parameterless ReloadFile re-reads.
        /// </summary>
        private static string organizationPath = PathUtil.GetExecuteDirctory() + "\\Data\\OriginalData\\Examinee\\OrganizationInfo.xml";// 考务组织信息文件
        private static string examineePath = PathUtil.GetExecuteDirctory() + "\\Data\\OriginalData\\Examinee\\ExamineeInfo.xml";        // 考生信息文件 
        private static string examArrangePath = PathUtil.GetExecuteDirctory() + "\\Data\\OriginalData\\Examinee\\ExamArrange.xml";       // 考场安排信息文件
        private static string roomInfoPath = PathUtil.GetExecuteDirctory() + "\\Data\\OriginalData\\Examinee\\RoomInfo.xml";            // 考场信息
        private static string roundInfoPath = PathUtil.GetExecuteDirctory() + "\\Data\\OriginalData\\Examinee\\RoundInfo.xml";          // 场次信息
        private static string subjectInfoPath = PathUtil.GetExecuteDirctory() + "\\Data\\OriginalData\\Examinee\\SubjectInfo.xml";      // 科目和分卷文件信息
        private static string roomRoundSubjectPath = PathUtil.GetExecuteDirctory() + "\\Data\\OriginalData\\Examinee\\RoomRoundSubject.xml";  // 考场-场次-科目考试信息

        /// <summary>
        /// This is the only public path. PaperInfo.xml is read by LoadFile but not by either
        /// ReloadFile overload.
        /// </summary>
        public static string paperInfoPath = PathUtil.GetExecuteDirctory() + "\\Data\\OriginalData\\Paper\\PaperInfo.xml";              // 试卷/附件下载配置文件
        private static string roundSubjectPaperPath = PathUtil.GetExecuteDirctory() + "\\Data\\OriginalData\\Paper\\RoundSubjectPaper.xml"; // 试卷配置文件
        private static string roundSubjectPath = PathUtil.GetExecuteDirctory() + "\\Data\\OriginalData\\Common\\RoundSubject.xml";     // 场次-科目对应关系


        /// <summary>
        /// These cached objects are shared by every caller through the static properties below.
        /// Each stays null until LoadFile or a ReloadFile overload assigns it.
        /// </summary>
        private static LocalRoot localXml = null;                       // 客户端配置信息
        private static ServerRoot serverXml = null;                     // 服务端配置信息

        private static MachineState machineState = null;                // 本机状态
        private static OrganizationInfo organizationInfo = null;        // 考生组织信息
        private static Models.Files.ExamineeInfo.ExamineeInfo examineeInfo = null;   // 考生信息
        private static ExamArrange examArrange = null;                  // 考生考场安排信息

        private static NewExaminee newExaminee = null;                  // 新增考生信息
        private static RoundSubjectPaper roundSubjectPaper = null;      // 试卷信息
        private static RoomInfo roomInfo = null;                        // 考生考场信息
        private static RoundPwd roundPwd = null;                        // 进入考试时密码信息

        private static RoundInfo roundInfo = null;                      // 场次信息
        private static Models.SubjectInfo.SubjectInfo subjectInfo = null;      // 考生科目及分卷信息
        private static RoomRoundSubject roomRoundSubject = null;        // 考生考场、场次、科目考试信息
        private static RoundSubject roundSubject = null;                // 场次和科目安排信息

        private static PaperInfo paperInfo = null;                      // 试卷/附件下载信息
        private static MachineInfo machineInfo = null;                  // 本机机器信息

        #endregion

        #region 属性
        /// <summary>
        /// 用于控制文件重复加载情况
        /// </summary>
        public bool IsLoadFile
        {
            // This holds the value LoadFile returned when the instance was created. It is true
            // whenever construction completes, because LoadFile either returns true or throws.
            get { return isLoadFile; }
            set { isLoadFile = value; }
        }

        /// <summary>
        /// The static properties below do no loading of their own. Each returns whatever the most
        /// recent LoadFile or ReloadFile call stored, and null if nothing has been loaded yet.
        /// </summary>
        public static LocalRoot LocalXmlFile
        {
            get
            {
                return localXml;
            }
        }

        public static ServerRoot ServerXmlFile
        {
            get
            {
                return serverXml;
            }
        }

        public static MachineState MachineStateFile
        {
            get
            {
                return machineState;
            }
        }

        public static OrganizationInfo OrganizationInfoFile
        {
            get
            {
                return organizationInfo;
            }
        }

        public static Models.Files.ExamineeInfo.ExamineeInfo ExamineeInfoFile
        {
            get
            {
                return examineeInfo;
            }
        }

        public static ExamArrange ExamArrangeFile
        {
            get
            {
                return examArrange;
            }
        }

        public static NewExaminee NewExamineeFile
        {
            get
            {
                return newExaminee;
            }
        }

        public static RoundSubjectPaper RoundSubjectPaperFile
        {
            get
            {
                return roundSubjectPaper;
            }
        }

        public static RoomInfo RoomInfoFile
        {
            get
            {
                return roomInfo;
            }
        }

        public static RoundPwd RoundPwdFile
        {
            get
            {
                return roundPwd;
            }
        }

        public static RoundInfo RoundInfoFile
        {
            get
            {
                return roundInfo;
            }
        }

        public static Models.SubjectInfo.SubjectInfo SubjectInfoFile
        {
            get
            {
                return subjectInfo;
            }
        }

        public static RoomRoundSubject RoomRoundSubjectFile
        {
            get
            {
                return roomRoundSubject;
            }
        }

        public static RoundSubject RoundSubjectFile
        {
            get
            {
                return roundSubject;
            }
        }

        /// <summary>
        /// Only LoadFile refreshes this value; the parameterless ReloadFile leaves it as it was
        /// last read.
        /// </summary>
        public static PaperInfo paperInfoFile
        {
            get
            {
                return paperInfo;
            }
        }

        public static MachineInfo MachineInfoFile
        {
            get
            {
                return machineInfo;
            }
        }

        #endregion

        #region 公共方法

        /// <summary>
        /// 加载文件
        /// </summary>
        public static bool LoadFile()
        {
            // Local and Server config are read first and outside any try block. A failure here
            // stops loading before any examinee or paper file is read, and no package is deleted.
            localXml = FileManager.Read<LocalRoot>(localPath);
            serverXml = FileManager.Read<ServerRoot>(serverPath);

            // 加载考生信息文件
            try
            {
                // Any exception from any of these seven reads goes to the catch. Files read before
                // the failing one keep their new values, and those after it keep their previous
                // values, which may be null.
                organizationInfo = FileManager.Read<OrganizationInfo>(organizationPath);
                roomInfo = FileManager.Read<RoomInfo>(roomInfoPath);

                roundInfo = FileManager.Read<RoundInfo>(roundInfoPath);
                subjectInfo = FileManager.Read<Models.SubjectInfo.SubjectInfo>(subjectInfoPath);

                examArrange = FileManager.Read<ExamArrange>(examArrangePath);
                examineeInfo = FileManager.Read<Models.Files.ExamineeInfo.ExamineeInfo>(examineePath);
                roomRoundSubject = FileManager.Read<RoomRoundSubject>(roomRoundSubjectPath);
            }
            catch
            {
                // The service is resolved by name only on this failure path. If DeleteExamFile
                // itself throws, that exception reaches the caller instead of the
                // BusinessException.
                IExamFilePackService examFilePackLService = ApplicationContextManager.Get<IExamFilePackService>("ExamFilePackLService");
                examFilePackLService.DeleteExamFile();
                throw new BusinessException("考生文件损坏，请重启程序后重新导入或下载考生包！");
            }

            // This block is reached only if the examinee group loaded. A failure here deletes the
            // paper package through the same resolve-delete-throw pattern.
            try
            {
                // 加载考生场次科目信息文件
                roundSubjectPaper = FileManager.Read<RoundSubjectPaper>(roundSubjectPaperPath);
                paperInfo = FileManager.Read<PaperInfo>(paperInfoPath);
            }
            catch
            {
                IPaperFilePackService paperFilePackLService = ApplicationContextManager.Get<IPaperFilePackService>("PaperFilePackLService");
                paperFilePackLService.DeletePaperFile();
                throw new BusinessException("试卷文件损坏，请重启程序后重新导入或下载试卷包！");
            }
            #region 本机机器信息文件
            // The remaining reads are unguarded, so their exceptions propagate as they are and
            // trigger no deletion.
            machineInfo = FileManager.Read<MachineInfo>(machineInfoPath);
            machineState = FileManager.Read<MachineState>(machineStatePath);
            #endregion

            roundPwd = FileManager.Read<RoundPwd>(roundPwdPath);

            #region 新增考生信息文件
            newExaminee = FileManager.Read<NewExaminee>(newExamineePath);
            #endregion

            roundSubject = FileManager.Read<RoundSubject>(roundSubjectPath);

            // LoadFile never returns false; every failure surfaces as an exception.
            return true;
        }

        /// <summary>
        /// 重新加载考生及试卷信息文件
        /// </summary>
        public static void ReloadFile()
        {
            // 重新加载考生信息文件
            organizationInfo = FileManager.Read<OrganizationInfo>(organizationPath);
            // Unlike LoadFile, this overload has no catch, so a broken file throws directly and
            // nothing is deleted. It does not touch Local, Server, PaperInfo, the machine files,
            // RoundPwd or RoundSubject.
            roomInfo = FileManager.Read<RoomInfo>(roomInfoPath);

            roundInfo = FileManager.Read<RoundInfo>(roundInfoPath);
            subjectInfo = FileManager.Read<Models.SubjectInfo.SubjectInfo>(subjectInfoPath);

            examArrange = FileManager.Read<ExamArrange>(examArrangePath);
            examineeInfo = FileManager.Read<Models.Files.ExamineeInfo.ExamineeInfo>(examineePath);
            roomRoundSubject = FileManager.Read<RoomRoundSubject>(roomRoundSubjectPath);

            #region 新增考生信息文件
            newExaminee = FileManager.Read<NewExaminee>(newExamineePath);
            #endregion

            // 加载考生场次科目信息文件
            roundSubjectPaper = FileManager.Read<RoundSubjectPaper>(roundSubjectPaperPath);
        }

        /// <summary>
        /// 重新加载单个文件
        /// </summary>
        public static void ReloadFile(Type type)
        {
            // Only these three types are handled, each by exact Type equality. Any other type,
            // including a subclass or null, returns without reading anything. For example,
            // ReloadFile(typeof(RoundPwd)) re-reads RoundPwd.xml alone.
            if (type == typeof(MachineInfo))
            {
                machineInfo = FileManager.Read<MachineInfo>(machineInfoPath);
                return;
            }
            else if (type == typeof(MachineState))
            {
                machineState = FileManager.Read<MachineState>(machineStatePath);
                return;
            }
            else if (type == typeof(RoundPwd))
            {
                roundPwd = FileManager.Read<RoundPwd>(roundPwdPath);
                return;
            }
        }

        #endregion
    }
}
