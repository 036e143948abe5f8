using System.IO;
using System.Threading;
using System.Windows.Forms;
using Melroro.BusinessCommon.Global;
using Melroro.BusinessCommon.Services;
using Melroro.Framework.Core;

namespace Melroro.Tests
{
    /// <summary>
    /// The client as its start joins it, in the tests' folder (a copy of the install folder):
    /// the screens' synchronization context, no run data, the given exam server in Config/Server.xml, the data files loaded and the
    /// client's object definitions read.
    /// </summary>
    public static class ClientEnvironment
    {
        public static void Start(string serverIp = "", string serverPort = "13410", bool keepRunData = false)
        {
            string channelFirst = Framework.LoopbackChannel.Port;
            // The screens need a Windows Forms synchronization context for their posted work; one
            // is set only if the thread does not already have it.
            if (!(SynchronizationContext.Current is WindowsFormsSynchronizationContext))
            {
                SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            }
            string data = Path.Combine(Helpers.BinDir, "Data", "RunData");
            // Run data is deleted on each start unless keepRunData is set, which is the case when
            // a restart resumes an exam.
            if (Directory.Exists(data) && !keepRunData)
            {
                Directory.Delete(data, true);
            }
            // Server.xml is rewritten on every start, so each test names its own exam server; the
            // empty default means no server IP is configured.
            File.WriteAllText(Path.Combine(Helpers.BinDir, "Config", "Server.xml"),
                "<objects xmlns='http://www.springframework.net'><object id='ServerConfigObject' type='Melroro.Framework.Service.ServerConfigObject, Melroro.Framework'>" +
                "<property name='ChannelType' value='Http'/><property name='HostServerIp' value='" + serverIp + "'/>" +
                "<property name='HostServerPort' value='" + serverPort + "'/></object></objects>");
            // Files are loaded before the definitions are cleared and reloaded, so newly built
            // objects read the new server config.
            CommonFile.LoadFile();
            ApplicationContextManager.Clear();
            ApplicationContextManager.Load(@"Config\ExamClient.Objects.xml", @"Config\Server.xml");
        }

        public static T Get<T>(string name) => ApplicationContextManager.Get<T>(name);

        /// <summary>The sample packs of tests/data/server, as the program names a file the user picked.</summary>
        public static string SamplePack(string name) => Path.Combine(Helpers.BinDir, "..", "data", "server", "Data", "OriginalData", name);

        /// <summary>Removes the packs the client holds.</summary>
        public static void ClearPacks()
        {
            string original = Path.Combine(Helpers.BinDir, "Data", "OriginalData");
            if (Directory.Exists(original))
            {
                Directory.Delete(original, true);
            }
            // Reloads the data files so they match the removed packs.
            CommonFile.LoadFile();
        }

        /// <summary>Imports both sample packs as the login screen's buttons do, and sets the seat and room.</summary>
        public static void ImportPacksAndSeat(string machineId = "1", string roomId = "01")
        {
            Get<IExamFilePackService>("ExamFilePackLService").ImportExamFilePack(SamplePack("New_" + SampleData.OrgId + ".zip"));
            Get<IPaperFilePackService>("PaperFilePackLService").ImportPaperFilePack(SamplePack("PaperInfo.zip"), SampleData.SystemPwd);
            // Null round and examinee, so only the IP and seat are set here.
            Get<IMachineStateService>("MachineStateLService").UpdateMachine(null, null, "127.0.0.1", machineId);
            var config = Get<Melroro.ExamClient.Services.IExamConfigService>("ExamConfigLService");
            if (roomId == null) config.DeleteRoomId(); else config.UpdateRoomId(roomId);
        }

        /// <summary>
        /// Examinee 2026010101 started with the server's exam password (or, restarted, the client
        /// as it comes back), and the answer panel loaded as the exam screen shows it; its dialogs
        /// are answered OK and kept in the returned Ui.
        /// </summary>
        public static Melroro.ExamClient.Views.UCAnswerPanel StartedExam(StandInServer server, out Ui ui, bool restart = false)
        {
            Start("127.0.0.1", server.Port, restart);
            if (!restart)
            {
                string uploaded = Path.Combine(server.DataDir, "Data", "RunData", "01");
                if (Directory.Exists(uploaded)) Directory.Delete(uploaded, true);
                ImportPacksAndSeat();
                Get<IMachineStateService>("MachineStateLService").UpdateMachine("01", SampleData.ExamineeId("01", 1), "127.0.0.1", null);
                Get<IMachineStateService>("MachineStateLService").RightExaminee();
                var waiting = Get<Melroro.ExamClient.Views.UCWaiting>("UCWaiting");
                waiting.Init();
                Ui.Click(waiting, "btnSubmit_Click");
            }
            else
            {
                // On a restart, the machine state comes from the run data that Start kept.
                Get<IMachineStateService>("MachineStateLService").Load();
            }
            var panel = Get<Melroro.ExamClient.Views.UCAnswerPanel>("UCAnswerPanel");
            new Form { Size = new System.Drawing.Size(1024, 768), Controls = { panel } }.Show();
            ui = new Ui(Ui.Answer(DialogResult.OK), Ui.Answer(DialogResult.OK), Ui.Answer(DialogResult.OK), Ui.Answer(DialogResult.OK), Ui.Answer(DialogResult.OK));
            panel.Init();
            // The exam is ready once a question is on screen, or once the state reads "2" because
            // it was already submitted.
            Ui.WaitFor(() => Ui.Get<Melroro.BusinessCommon.Views.Examing.UCBaseQuestion>(panel, "ucBaseQuestion") != null || Get<IMachineStateService>("MachineStateLService").GetMachine().State == "2");
            return panel;
        }

        public static void CloseExam(Control panel, Ui ui)
        {
            // The queued dialog answers go first. The timers are stopped so they do not fire after
            // the host is disposed.
            ui.Dispose();
            Ui.Get<Melroro.BusinessCommon.Views.Examing.UCTimeProcess>(panel, "ucTimeProcess1").Stop();
            Ui.Get<System.Timers.Timer>(panel, "timer1").Stop();
            Form host = panel.FindForm();
            // Disposing a form disposes its child controls. Clearing them first keeps the panel,
            // which comes from the object definitions, from being disposed with its host.
            host.Controls.Clear();
            host.Dispose();
        }
    }
}
