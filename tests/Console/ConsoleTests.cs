/*
 * Runs the exam console as a separate process. Through its remote instruction service on port
 * 13420, the test checks that one start request launches exactly one client and that a second
 * request launches no more. Clients finds client processes by scanning /proc for a command line
 * that contains the client executable's path, so it depends on a /proc filesystem.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Melroro.BusinessCommon.Services;
using Melroro.Framework.Runtime;
using Xunit;

namespace Melroro.Tests.Console
{
    public class ConsoleTests
    {
        private static List<int> Clients()
        {
            var found = new List<int>();
            string exe = Path.Combine(Helpers.BinDir, "Melroro.ExamClient.exe");
            foreach (string dir in Directory.GetDirectories("/proc"))
            {
                try
                {
                    // A process can exit or refuse access between the listing and the read. Such
                    // entries are skipped.
                    if (File.ReadAllText(Path.Combine(dir, "cmdline")).Contains(exe)) found.Add(int.Parse(Path.GetFileName(dir)));
                }
                catch (Exception) { }
            }
            return found;
        }

        [Fact]
        public void ConsoleStartsTheClientOnceWhenTheServerAsks()
        {
            // Reading Port sets up this process's Remoting channel before the proxy is created;
            // the value itself is not used.
            string unused = Framework.LoopbackChannel.Port;
            Process console = Helpers.StartMono(Path.Combine(Helpers.BinDir, "Melroro.ExamConsole.exe"), "");
            try
            {
                var service = RemoteServiceProxy.Create<IRClientInstructionService>("http://127.0.0.1:13420/ClientInstructionService");
                // Waits up to 40 × 250 ms, that is 10 s, for the console to accept TCP connections
                // before sending the request.
                for (int i = 0; i < 40 && !Listening(); i++) Thread.Sleep(250);

                service.StartExamApplicatioin();
                for (int i = 0; i < 40 && Clients().Count == 0; i++) Thread.Sleep(250);
                Assert.Single(Clients());

                service.StartExamApplicatioin();
                // The fixed 2 s wait gives a second client time to appear if the console were to
                // launch one.
                Thread.Sleep(2000);
                Assert.Single(Clients());
            }
            finally
            {
                // Kills the clients before the console so that no process outlives the test.
                foreach (int id in Clients()) Process.GetProcessById(id).Kill();
                console.Kill();
                console.WaitForExit(5000);
            }
        }

        private static bool Listening()
        {
            try
            {
                using (var client = new System.Net.Sockets.TcpClient("127.0.0.1", 13420)) return true;
            }
            catch (Exception) { return false; }
        }
    }
}
