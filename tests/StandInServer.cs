/*
 * Runs the ExamServer program under Mono on a free loopback port against a fresh copy of the
 * tests' server data. The constructor picks the port, copies the data into scratch\server<port>,
 * starts the process and polls Listening until the port accepts connections. Dispose kills the
 * process and deletes the copy.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace Melroro.Tests
{
    /// <summary>
    /// The exam server stand-in (install/ExamServer) serving a copy of tests/data/server on a free
    /// loopback port, as the README starts it.
    /// </summary>
    public sealed class StandInServer : IDisposable
    {
        private readonly Process process;

        public StandInServer()
        {
            // Port 0 lets the system choose a free port. The listener is stopped at once so the
            // server can bind that port.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            Port = ((IPEndPoint)listener.LocalEndpoint).Port.ToString();
            listener.Stop();
            DataDir = Path.Combine(Helpers.BinDir, "scratch", "server" + Port);
            Copy(Path.Combine(Helpers.BinDir, "..", "data", "server"), DataDir);
            process = Helpers.StartMono(Path.Combine(Helpers.BinDir, "ExamServer", "ExamServer.exe"), "serve " + Port + " \"" + DataDir + "\"");
            // Polls at most 80 times with 250 ms between tries, about 20 seconds, then goes on
            // whether or not the server answers.
            for (int i = 0; i < 80 && !Listening(Port); i++) Thread.Sleep(250);
        }

        public string Port { get; }

        public string DataDir { get; }

        /// <summary>A port of this machine that nothing listens on: the server is down.</summary>
        public const string DownPort = "9";

        public static bool Listening(string port)
        {
            try
            {
                using (new TcpClient("127.0.0.1", int.Parse(port))) return true;
            }
            catch (SocketException)
            {
                return false;
            }
        }

        /// <summary>
        /// Copies recursively and overwrites files of the same name.
        /// </summary>
        private static void Copy(string from, string to)
        {
            Directory.CreateDirectory(to);
            foreach (string file in Directory.GetFiles(from)) File.Copy(file, Path.Combine(to, Path.GetFileName(file)), true);
            foreach (string dir in Directory.GetDirectories(from)) Copy(dir, Path.Combine(to, Path.GetFileName(dir)));
        }

        public void Dispose()
        {
            process.Kill();
            process.WaitForExit(5000);
            try { Directory.Delete(DataDir, true); } catch (IOException) { }
        }
    }
}
