// Stand-in for the exam server, which is not in this repository. It publishes, over .NET
// Remoting on the port given on its command line, the services that the exam client calls:
// IRServerForClientService (ServerForClientService), IRCommonService (the project's own
// CommonService) and the framework's file channel (FileChannelService). It answers from the
// data folder given on its command line, which holds what the real server holds:
//   Data/OriginalData/New_{org}.zip and PaperInfo.zip, the packs the clients download;
//   Data/OriginalData/Examinee and Paper, the packs unpacked;
//   Data/RunData/RoundPwd.xml (system and exam passwords, encrypted with the organization's keys)
//   and RoundState.xml (the rounds that are in or under way, by room).
// Machines, machine states and answer files that clients send are written under Data/RunData.
//
//   ExamServer.exe serve <port> <data folder>
//   ExamServer.exe send <client ip> <client port> <instruction> [arguments...]
// The second form calls IRClientInstructionService on a client (or on the console, port 13420).
using System;
using System.Reflection;
using System.Threading;
using Melroro.BusinessCommon.Global;
using Melroro.BusinessCommon.Services;
using Melroro.Common.Util;
using Melroro.Framework.Channel;
using Melroro.Framework.Core;
using Melroro.Framework.Runtime;
using Melroro.Framework.Server;

namespace Melroro.ExamServer
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length >= 3 && args[0] == "serve")
            {
                Serve(args[1], System.IO.Path.GetFullPath(args[2]));
                Console.WriteLine("Exam server stand-in on port " + args[1] + ", data " + args[2]);
                Thread.Sleep(Timeout.Infinite);
                return 0;
            }
            if (args.Length >= 4 && args[0] == "send")
            {
                ChannelSetup.Configure(@"Config\Server.Remoting.xml", "0");
                var client = RemoteServiceProxy.Create<IRClientInstructionService>("http://" + args[1] + ":" + args[2] + "/ClientInstructionService");
                Console.WriteLine(Send(client, args[3], Rest(args, 4)));
                return 0;
            }
            Console.Error.WriteLine("usage: ExamServer.exe serve <port> <data folder> | send <ip> <port> <instruction> [arguments...]");
            return 2;
        }

        private static string[] Rest(string[] args, int from)
        {
            string[] rest = new string[args.Length - from];
            Array.Copy(args, from, rest, 0, rest.Length);
            return rest;
        }

        /// <summary>
        /// Publishes the server's services on the port, answering from the data folder.
        /// </summary>
        public static void Serve(string port, string dataFolder)
        {
            ApplicationContextManager.Load(@"Config\ExamServer.Objects.xml");
            string channelConfig = PathUtil.GetFullPath(@"Config\Server.Remoting.xml");
            // The project's services read and write their files under the program's folder:
            // here that is the data folder.
            typeof(PathUtil).GetField("rootFilePath", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, dataFolder);
            ApplicationContextManager.Get<FileChannelService>("FileChannelLService").RootDirectory = dataFolder;
            CommonFile.LoadFile();
            ApplicationManager.Publish();
            // The port opens once all is published.
            ChannelSetup.Configure(channelConfig, port);
        }

        /// <summary>
        /// Calls an instruction on a client; the arguments are converted to the parameter types.
        /// </summary>
        public static object Send(IRClientInstructionService client, string instruction, string[] arguments)
        {
            foreach (MethodInfo method in typeof(IRClientInstructionService).GetMethods())
            {
                ParameterInfo[] parameters = method.GetParameters();
                if (method.Name == instruction && parameters.Length == arguments.Length)
                {
                    object[] values = new object[arguments.Length];
                    for (int i = 0; i < values.Length; i++)
                    {
                        values[i] = Convert.ChangeType(arguments[i], parameters[i].ParameterType);
                    }
                    try
                    {
                        object result = method.Invoke(client, values);
                        System.Collections.ICollection list = result as System.Collections.ICollection;
                        return list != null ? list.Count + " item(s)" : result ?? "done";
                    }
                    catch (TargetInvocationException ex)
                    {
                        return ex.InnerException.GetType().Name + ": " + ex.InnerException.Message;
                    }
                }
            }
            return "no instruction " + instruction + " with " + arguments.Length + " arguments";
        }
    }
}
