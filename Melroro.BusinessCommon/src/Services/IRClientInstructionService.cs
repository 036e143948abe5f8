/*
 * Lists the instructions a client machine can receive for an exam round: start, submit, undo
 * submit, end, round in, time adjustment and cheat notices. It also covers machine-level commands
 * such as restart, shutdown, re-registration, uninstall and data initialisation. Most round
 * instructions take a roundId, and two events let listeners receive tip messages and a notice that
 * a round has come in.
 */
using System;
using System.Collections.Generic;
using Melroro.BusinessCommon.Models.Files.AnswerFile;

namespace Melroro.BusinessCommon.Services
{
    public interface IRClientInstructionService
    {
        /// <summary>
        /// Raised through TipMessageHandler with a TipMessageType, a title and a message.
        /// </summary>
        event TipMessageHandler TipMessageNeed;

        event EventHandler TestRoundIn;

        void StartInstruction(string roundId, string examPwd);

        void SubmitInstruction(string roundId);

        void UndoSubmitInstruction(string roundId, int adjustTime);

        void EndInstruction(string roundId);

        void RoundInInstruction(string roundId);

        void AdjustTimeInstruction(string roundId, int adjustTime);

        void CheatInstruction(string roundId, string message);

        void UpdateAnswerFile(string roundId, string examineeId);

        void RestartExamMachine();

        void CloseExamMachine();

        void TestInstruction(string roundId);

        void AdjustMachineId(string machineId);

        List<AnswerFile> GetAnswerFileByExaminee(string roundId, string examineeId);

        /// <summary>
        /// 重新将机子进行注册
        /// </summary>
        void ReRegisterMachine();

        /// <summary>
        /// 重新设置配置文件中的考试场次号，登录
        /// </summary>
        /// <param name="roundId"></param>
        void ReLogin(string roundId);

        /// <summary>
        /// Overload with no round id, alongside ReLogin(string roundId).
        /// </summary>
        void ReLogin();

        void Uninstall(string pwd, string orgId);

        /// <summary>
        /// 考试客户端退出后再打开，因为客户端是通过托盘图标来关闭的，
        /// 相当于程序没有退出，只是隐藏了，所有要有些信号过来让他显示
        /// 重新显示出来。
        /// </summary>
        void StartExamApplicatioin();

        void InitData(string pwd, string orgId);

        void DeleteTestRound();

        void ShutDownComputer();
    }
}
