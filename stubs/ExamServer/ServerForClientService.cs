// Part of the exam server stand-in (see Program.cs): IRServerForClientService, computed from the
// server's data files through the project's own models and services.
using System.Collections.Generic;
using System.IO;
using Melroro.BusinessCommon.Global;
using Melroro.BusinessCommon.Models.Files.AnswerFile;
using Melroro.BusinessCommon.Models.Files.MachineInfo;
using Melroro.BusinessCommon.Models.Files.MachineState;
using Melroro.BusinessCommon.Models.Files.RoundState;
using Melroro.BusinessCommon.Models.RoundState;
using Melroro.BusinessCommon.Services;
using Melroro.Common.Exceptions;
using Melroro.Common.Util;
using Melroro.Common.Util.Files;

namespace Melroro.ExamServer
{
    public class ServerForClientService : IRServerForClientService
    {
        private const string RoundStatePath = @"\Data\RunData\RoundState.xml";
        private const string AnswerDirectoryFormat = @"\Data\RunData\{0}\Answer\";

        public IMachineInfoService MachineLService { get; set; }

        public IRoundPwdService RoundPwdLService { get; set; }

        /// <summary>
        /// The examinee's round in the room: the room's current round when the examinee sits it,
        /// else the first round of the arrangement that the examinee sits in the room.
        /// </summary>
        public MRoundState CheckExaminee(string examineeID, string roomId, string machineId)
        {
            RSRound current = FileManager.Read<RoundState>(RoundStatePath).GetCurrentRound(roomId);
            string roundId = null;
            if (current != null && CommonFile.ExamArrangeFile.GetExamByRoomRoundExamineeID(examineeID, current.RoundID, roomId) != null)
            {
                roundId = current.RoundID;
            }
            foreach (string round in CommonFile.ExamArrangeFile.GetRoundList(roomId))
            {
                if (roundId == null && CommonFile.ExamArrangeFile.GetExamByRoomRoundExamineeID(examineeID, round, roomId) != null)
                {
                    roundId = round;
                }
            }
            if (roundId == null)
            {
                throw new BusinessException("[" + roomId + "]试室没有准考证号为[" + examineeID + "]的考生！");
            }
            RSRound state = FileManager.Read<RoundState>(RoundStatePath).GetRoundByRoundId(roundId);
            bool examing = state != null && state.RoomID == roomId && state.State == ((int)RoundStateCodeEnum.ExamingState).ToString();
            return new MRoundState
            {
                RoundId = roundId,
                State = state != null && state.RoomID == roomId ? state.State : ((int)RoundStateCodeEnum.InitState).ToString(),
                ExamPwd = examing ? RoundPwdLService.GetTestPwd(CommonFile.OrganizationInfoFile.GetCurrentOrganization().OrgID, roundId) : ""
            };
        }

        /// <summary>
        /// Records the machine (MachineInfo.xml) and returns its room: the one it names, else the first room.
        /// </summary>
        public string RegisterMachine(Machine machine)
        {
            if (string.IsNullOrEmpty(machine.RoomID))
            {
                machine.RoomID = CommonFile.RoomInfoFile.Room[0].RoomID;
            }
            MachineLService.RegisterMachine(machine);
            return machine.RoomID;
        }

        public void AddMachineState(MSMachine machine)
        {
            UpdateState(machine);
        }

        public void UpdateState(MSMachine machine)
        {
            MachineState states = CommonFile.MachineStateFile;
            states.AddOrUpdate(machine);
            FileManager.Write(states);
        }

        /// <summary>
        /// The round's exam password (RoundPwd.xml).
        /// </summary>
        public string GetTestPwd(string organizationId, string roundId, string examineeId, string machineId)
        {
            return RoundPwdLService.GetTestPwd(organizationId, roundId);
        }

        /// <summary>
        /// The room's round that is in or under way (RoundState.xml), or "".
        /// </summary>
        public string GetCurrentRound(string roomId)
        {
            RSRound round = FileManager.Read<RoundState>(RoundStatePath).GetCurrentRound(roomId);
            return round == null ? "" : round.RoundID;
        }

        public List<AnswerFile> GetServerAnswerFile(string answerFileDirectory, string answerFileName, string examineeId, string roundId, string machineId)
        {
            List<AnswerFile> files = new List<AnswerFile>();
            string directory = PathUtil.GetFullPath(string.Format(AnswerDirectoryFormat, roundId));
            if (Directory.Exists(directory))
            {
                foreach (string file in Directory.GetFiles(directory, answerFileName + "*.xml"))
                {
                    files.Add(FileManager.Read<AnswerFile>(file));
                }
            }
            return files;
        }

        public void SaveAnswerFile(AnswerFile answerFile, MSMachine machine)
        {
            SaveAnswerFileNotCheckRound(answerFile, machine.ExamineeID, machine.RoundID, machine.MachineID);
        }

        public void SaveAnswerFileNotCheckRound(AnswerFile answerFile, string examineeId, string roundId, string machineId)
        {
            answerFile.FilePath = string.Format(AnswerDirectoryFormat, roundId) + Path.GetFileName(answerFile.FilePath.Replace('\\', '/'));
            PathUtil.CheckPathDirectory(answerFile.FilePath);
            FileManager.Write(answerFile);
        }
    }
}
