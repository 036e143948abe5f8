/*
 * Adds client-side paper handling to the shared paper service. It finds the machine's paper
 * through the exam arrangement and round-subject-paper files, decrypts and reads that paper, and
 * names answer files after the round, examinee, paper and current time. The machine record comes
 * from the injected MachineStateLService, which must be set first. LoadPaper fills the inherited
 * paper field, and through GetCurrentPaperID also paperId, and GenerateAnswerFile relies on both.
 * So LoadPaper has to succeed before answer files can be generated.
 */
namespace Melroro.ExamClient.Services.Imp
{
    using AsynchronousCodeBlocks;
    using Melroro.BusinessCommon.Global;
    using Melroro.BusinessCommon.Models.Files.AnswerFile;
    using Melroro.BusinessCommon.Models.Files.ExamArrange;
    using Melroro.BusinessCommon.Models.Files.ExamConfig;
    using Melroro.BusinessCommon.Models.Files.MachineState;
    using Melroro.BusinessCommon.Models.Files.OrganizationInfo;
    using Melroro.BusinessCommon.Models.Files.Paper;
    using Melroro.BusinessCommon.Models.RoundSubjectPaper;
    using Melroro.BusinessCommon.Services;
    using Melroro.BusinessCommon.Services.Impl;
    using Melroro.Common;
    using Melroro.Common.Exceptions;
    using Melroro.Common.Util;
    using Melroro.Common.Util.Files;
    using Melroro.ExamClient.Global;
    using System;
    using System.IO;

    /// <summary>
    /// Overrides the shared service's paper lookup, paper loading and answer-file generation using
    /// this machine's record.
    /// </summary>
    public class PaperService : BusinessCommon.Services.Impl.PaperService, IPaperService
    {
        private IMachineStateService machineStateLService;

        public PaperService()
        {
        }

        /// <summary>
        /// Needs a loaded paper and a machine record, and throws a BusinessException when either is
        /// missing.
        /// </summary>
        public override AnswerFile GenerateAnswerFile(string examineeId)
        {
            if (this.paper == null)
            {
                throw new BusinessException("试卷信息为空！");
            }
            MSMachine machineState = this.MachineStateLService.GetMachine();
            if (machineState == null)
            {
                throw new BusinessException("机器信息为空！");
            }
            ExamConfig examConfig = ExamClientFile.ExamConfigFile;
            // For example, round "R1", examinee "E5" and paper "P2" give
            // \Data\RunData\R1\Answer\E5_R1_P2_<time>.xml, where the time text comes from
            // TimeUtil. The path has no directory prefix added here.
            string answerFileAbsolutePath = string.Format(@"\Data\RunData\{0}\Answer\{1}_{2}_{3}_{4}.xml", new object[] { machineState.RoundID, examineeId, machineState.RoundID, this.paperId, TimeUtil.GetTimeString(DateTime.Now) });
            AnswerFile file = this.paper.GenerateAnswerFile(examineeId, answerFileAbsolutePath);
            return file;
        }

        /// <summary>
        /// Resolves the paper id and also stores it in the inherited paperId field, which
        /// GenerateAnswerFile uses.
        /// </summary>
        public override string GetCurrentPaperID()
        {
            ExamConfig examConfig = ExamClientFile.ExamConfigFile;
            OrganizationInfo orgInfo = CommonFile.OrganizationInfoFile;
            MSMachine machineState = this.MachineStateLService.GetMachine();
            if (machineState == null)
            {
                throw new BusinessException("机器信息为空！");
            }
            ExamArrange examArrange = CommonFile.ExamArrangeFile;
            // The subject is found by the examinee, the round and the configured room. An empty
            // result throws.
            string subjectId = examArrange.GetSubjectID(machineState.ExamineeID, machineState.RoundID, examConfig.RoomId);
            if (string.IsNullOrEmpty(subjectId))
            {
                throw new BusinessException("获取Subject信息为空！");
            }
            RoundSubjectPaper roundSubjectPaperPath = CommonFile.RoundSubjectPaperFile;
            // The returned id is not checked for empty before it is cached and returned.
            this.paperId = roundSubjectPaperPath.GetPaperIdBySubjectAndRound(subjectId, machineState.RoundID);
            return this.paperId;
        }

        /// <summary>
        /// Decrypts and reads the paper for the current subject and round, and keeps it only when
        /// reading yields a paper.
        /// </summary>
        public override void LoadPaper(string testPassword)
        {
            ExamConfig examConfig = ExamClientFile.ExamConfigFile;
            OrganizationInfo orgInfo = CommonFile.OrganizationInfoFile;
            MSMachine machineState = this.MachineStateLService.GetMachine();
            if (machineState == null)
            {
                throw new BusinessException("机器信息为空！");
            }
            string paperId = this.GetCurrentPaperID();
            // The paper path is built under the executable's directory from the resolved paper id.
            string paperPath = PathUtil.GetExecuteDirctory() + @"\Data\OriginalData\Paper\Papers\" + paperId + @"\Paper.xml";
            Organization org = orgInfo.GetOrganizationByRoomId(examConfig.RoomId);
            if (org == null)
            {
                throw new BusinessException("无法获取机构信息！");
            }
            // The decryption key comes from the organization, the round and the password entered
            // by the user, so a wrong password gives a key that does not match.
            string corePwd = base.EncryptRoundPwdLService.GetCorePassword(org.OrgID, machineState.RoundID, testPassword);
            // The file is decrypted to a stream and read from that stream.
            Stream fileStream = EncryptionUtil.DecryptFile(paperPath, corePwd);
            PFPaper paper = FileManager.Read<PFPaper>(fileStream);
            // A null read result throws, and the previously loaded paper stays in place.
            if (paper == null)
            {
                throw new BusinessException("加载试卷信息失败，获取的试卷信息为空！");
            }
            base.paper = paper;
        }

        /// <summary>
        /// Injected machine-state service. It must be set before any method that reads the machine
        /// record.
        /// </summary>
        public IMachineStateService MachineStateLService
        {
            get
            {
                return this.machineStateLService;
            }
            set
            {
                this.machineStateLService = value;
            }
        }
    }
}
