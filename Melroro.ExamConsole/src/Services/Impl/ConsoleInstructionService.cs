/*
 * Implements the client instruction service for the console process. The instruction handlers take
 * no action, and GetAnswerFileByExaminee returns null, so StartExamApplicatioin is the method that
 * does work. It looks for a running exam client, first by process name and then, under Mono where
 * the client runs inside a process named mono, by reading each process's /proc/<pid>/cmdline. If
 * neither check finds it, it launches Melroro.ExamClient.exe from the executable's directory, and
 * any exception is logged rather than thrown.
 */
using System;
using System.Collections.Generic;
using Melroro.BusinessCommon.Models.Files.AnswerFile;
using Melroro.BusinessCommon.Services;
using Melroro.Framework.Core;
using log4net;
using System.Diagnostics;
using Melroro.Common.Util;
using Melroro.BusinessCommon.Global;

namespace Melroro.ExamConsole.Services.Impl
{
    public class ConsoleInstructionService : IRClientInstructionService
    {
        private static readonly ILog log = LogManager.GetLogger("考试控制指令服务");

        public event EventHandler TestRoundIn;

        public event TipMessageHandler TipMessageNeed;

        public void StartInstruction(string roundId, string examPwd)
        {

        }

        public void SubmitInstruction(string roundId)
        {

        }

        public void UndoSubmitInstruction(string roundId, int adjustTime)
        {

        }

        public void EndInstruction(string roundId)
        {

        }

        public void RoundInInstruction(string roundId)
        {

        }

        public void AdjustTimeInstruction(string roundId, int adjustTime)
        {

        }

        public void CheatInstruction(string roundId, string message)
        {

        }

        public void UpdateAnswerFile(string roundId, string examineeId)
        {

        }

        public void RestartExamMachine()
        {

        }

        public void CloseExamMachine()
        {

        }

        public void TestInstruction(string roundId)
        {

        }

        public void AdjustMachineId(string machineId)
        {

        }


        /// <summary>
        /// Returns null rather than an empty list, so callers must check for null before iterating.
        /// </summary>
        public List<AnswerFile> GetAnswerFileByExaminee(string roundId, String examineeId)
        {
            return null;

        }

        public void ReRegisterMachine()
        {
        }

        public void ReLogin(string roundId)
        {
        }

        public void ReLogin()
        {

        }
        
        public void Uninstall(string pwd, string orgId)
        {

        }

        public void InitData(string pwd, string orgId)
        {

        }

        public void StartExamApplicatioin()
        {
            try
            {
                // When the client runs under its own process name, any match means it is already
                // running and nothing is started.
                Process[] procs = Process.GetProcessesByName("Melroro.ExamClient");
                if (procs != null && procs.Length > 0)
                {
                    return;
                }
                //Mono下考试机的进程名为mono，以其命令行判断
                foreach (Process mono in Process.GetProcesses())
                {
                    // On Linux this file holds the process arguments separated by NUL bytes, and a
                    // plain Contains on the text still finds the executable name; File.Exists
                    // skips processes that have no such file.
                    string cmdline = "/proc/" + mono.Id + "/cmdline";
                    if (mono.ProcessName.StartsWith("mono") && System.IO.File.Exists(cmdline) && System.IO.File.ReadAllText(cmdline).Contains("Melroro.ExamClient.exe"))
                    {
                        return;
                    }
                }

                String exeInstallDir = PathUtil.GetExecuteDirctory();
                Process process = new Process();
                // The working directory is set to the install directory, so relative paths the
                // client uses resolve against it.
                process.StartInfo.FileName = PathUtil.GetFullPath(exeInstallDir + "\\Melroro.ExamClient.exe");
                process.StartInfo.WorkingDirectory = exeInstallDir;
                process.Start();
            }
            catch (Exception ex)
            {
                // A failed cmdline read or a failed launch is only logged, and the caller gets no
                // sign that the client did not start.
                log.Error(ex.Message, ex);
            }
        }

        public void DeleteTestRound() 
        {
        }

        public void ShutDownComputer()
        {
        }
    }
}
