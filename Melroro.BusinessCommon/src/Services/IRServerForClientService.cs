/*
 * Server operations offered to exam clients: fetching and saving answer files, checking an
 * examinee against a room and machine, registering machines, recording machine state, and getting
 * the test password and current round.
 */
using Melroro.BusinessCommon.Models.Files.AnswerFile;
using Melroro.BusinessCommon.Models.Files.MachineInfo;
using Melroro.BusinessCommon.Models.Files.MachineState;
using Melroro.BusinessCommon.Models.RoundState;
using Melroro.BusinessCommon.Models.Server;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Melroro.BusinessCommon.Services
{
    public interface IRServerForClientService
    {
        List<AnswerFile> GetServerAnswerFile(string answerFileDirectory, string answerFileName, string examineeId,
           string roundId, string machineId);

        void SaveAnswerFile(AnswerFile answerFile, MSMachine machine);

        MRoundState CheckExaminee(string examineeID, string roomId, string machineId);

        string RegisterMachine(Machine machine);

        void AddMachineState(MSMachine machine);

        string GetTestPwd(string organizationId, string roundId, string examineeId, string machineId);

        string GetCurrentRound(string roomId);

        /// <summary>
        /// Variant of SaveAnswerFile that takes examinee, round and machine ids as strings instead
        /// of an MSMachine.
        /// </summary>
        void SaveAnswerFileNotCheckRound(AnswerFile answerFile, string examineeId, string roundId, string machineId);

        void UpdateState(MSMachine machine);
    }
}
