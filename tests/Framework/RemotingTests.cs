/*
 * Runs the Remoting framework end to end inside one process. LoopbackChannel sets up an HTTP
 * channel with the tests' client and server sinks on a free loopback port. Load writes object
 * definitions, reloads the container and publishes the exported objects. The tests call a
 * published echo service through a remote definition and see the client sink's paper version reach
 * the server sink. They also check that a BusinessException crosses the channel, that an
 * unreachable server gives a WebException, and how the file channel fetches a server file.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Melroro.Common.Exceptions;
using Melroro.Framework.Channel;
using Melroro.Framework.Core;
using Melroro.Framework.Server;
using Melroro.Framework.Sinks;
using Xunit;

namespace Melroro.Tests.Framework
{
    public interface IEchoService
    {
        string Echo(string text);

        string Echo();

        void Refuse();
    }

    public class EchoService : IEchoService
    {
        public string Echo(string text) => "echo:" + text;

        public string Echo() => "echo";

        public void Refuse() => throw new BusinessException("refused");
    }

    /// <summary>
    /// The client sink supplies the version string each call carries, and the server sink keeps the
    /// last one it received.
    /// </summary>
    public class VersionClientSink : ClientSink
    {
        protected override string GetPaperVersion() => "P-2026";
    }

    public class VersionServerSink : ServerSink
    {
        /// <summary>
        /// Static, so it is shared by every test in the process and holds only the last version
        /// seen.
        /// </summary>
        public static string Received;

        protected override void OnVerifyPaperVersion(string version) => Received = version;
    }

    /// <summary>One Remoting channel for the tests of this process, as Config/Local.xml sets it up, on a free loopback port.</summary>
    public static class LoopbackChannel
    {
        private static readonly object sync = new object();
        private static string port;

        public static string Port
        {
            get
            {
                // The lock makes concurrent first reads configure the channel once. Port stays
                // null until the first read finishes.
                lock (sync)
                {
                    if (port == null)
                    {
                        // Port 0 lets the system pick a free port. The listener is stopped again
                        // so the channel can bind that port.
                        var listener = new TcpListener(IPAddress.Loopback, 0);
                        listener.Start();
                        port = ((IPEndPoint)listener.LocalEndpoint).Port.ToString();
                        listener.Stop();
                        string file = Path.Combine(Helpers.BinDir, "Config", "TestLocal.xml");
                        Directory.CreateDirectory(Path.GetDirectoryName(file));
                        // Binary formatters on both sides plus the tests' sinks; typeFilterLevel
                        // Full lets the server deserialize any serializable type.
                        File.WriteAllText(file,
                            "<configuration><system.runtime.remoting><application><channels><channel ref='http' timeout='10000'>" +
                            "<clientProviders><formatter ref='binary'/><provider type='Melroro.Tests.Framework.VersionClientSink, Melroro.Tests'/></clientProviders>" +
                            "<serverProviders><formatter ref='binary' typeFilterLevel='Full'/><provider type='Melroro.Tests.Framework.VersionServerSink, Melroro.Tests'/></serverProviders>" +
                            "</channel></channels></application></system.runtime.remoting></configuration>");
                        // Runs only once per process, because port is set before this call and
                        // later reads skip the block.
                        ChannelSetup.Configure(@"Config\TestLocal.xml", port);
                    }
                    return port;
                }
            }
        }

        /// <summary>Definitions with the exam server (Server.xml's object) on the loopback port, and the given objects.</summary>
        public static void Load(Scratch s, string objects)
        {
            // ServerConfigObject points the remote definitions at the loopback port, so calls come
            // back into this process's own channel.
            File.WriteAllText(s["objects.xml"],
                "<objects xmlns='http://www.springframework.net'>" +
                "<object id='ServerConfigObject' type='Melroro.Framework.Service.ServerConfigObject, Melroro.Framework'>" +
                "<property name='ChannelType' value='Http'/><property name='HostServerIp' value='127.0.0.1'/><property name='HostServerPort' value='" + Port + "'/></object>" +
                objects + "</objects>");
            ApplicationContextManager.Clear();
            ApplicationContextManager.Load(s.Rel("objects.xml"));
            // Publish comes after Load because it exposes objects that already exist in the
            // reloaded container.
            ApplicationManager.Publish();
        }
    }

    public class RemotingTests
    {
        [Fact]
        public void RemoteDefinitionCallsThePublishedServiceWithThePaperVersion()
        {
            using (var s = new Scratch())
            {
                // EchoLService is exported as EchoService, and EchoRService is an interface proxy
                // to that same name, so each call goes out over the channel and back.
                LoopbackChannel.Load(s,
                    "<object id='EchoLService' type='Melroro.Tests.Framework.EchoService, Melroro.Tests' export='EchoService'/>" +
                    "<object id='EchoRService' type='Melroro.Tests.Framework.IEchoService, Melroro.Tests' remote='EchoService'/>");

                IEchoService remote = ApplicationContextManager.Get<IEchoService>("EchoRService");

                Assert.Equal("echo:a", remote.Echo("a"));
                // The parameterless overload must also resolve correctly across the channel.
                Assert.Equal("echo", remote.Echo());
                // After the calls, the server sink has seen the version the client sink supplied.
                Assert.Equal("P-2026", VersionServerSink.Received);
                // The server-side exception reaches the caller as a BusinessException with its
                // message intact.
                Assert.Equal("refused", Assert.Throws<BusinessException>(() => remote.Refuse()).Message);
            }
        }

        [Fact]
        public void RemoteCallToAServerThatIsNotThereFailsWithAWebException()
        {
            using (var s = new Scratch())
            {
                // Load only brings up the channel. The proxy is built directly against port 1,
                // where nothing is listening.
                LoopbackChannel.Load(s, "<object id='EchoRService' type='Melroro.Tests.Framework.IEchoService, Melroro.Tests' remote='NoSuchService'/>");
                var proxy = Melroro.Framework.Runtime.RemoteServiceProxy.Create<IEchoService>("http://127.0.0.1:1/EchoService");

                Assert.Throws<WebException>(() => proxy.Echo("a"));
            }
        }

        [Fact]
        public void FileChannelFetchesAServerFileOnlyWhenItDiffers()
        {
            using (var s = new Scratch())
            {
                LoopbackChannel.Load(s,
                    "<object id='FileChannelLService' type='Melroro.Framework.Server.FileChannelService, Melroro.Framework' export='FileChannelService'>" +
                    "<property name='RootDirectory' value='" + s.Rel("server") + "'/></object>");
                Directory.CreateDirectory(s["server/Data/OriginalData"]);
                File.WriteAllBytes(s["server/Data/OriginalData/PaperInfo.zip"], new byte[] { 1, 2, 3, 4 });
                string local = s.Rel(@"client\Data\TempData\PaperInfo.zip");

                // While the local file does not exist, it does not count as matching the server
                // copy.
                Assert.False(FileChannelManager.CheckFilesUniform(local, @"\Data\OriginalData\PaperInfo.zip"));
                FileChannelManager.DownloadFile(local, @"\Data\OriginalData\PaperInfo.zip");

                Assert.Equal(new byte[] { 1, 2, 3, 4 }, File.ReadAllBytes(s["client/Data/TempData/PaperInfo.zip"]));
                // After the download the bytes match, so the check reports the files as uniform.
                Assert.True(FileChannelManager.CheckFilesUniform(local, @"\Data\OriginalData\PaperInfo.zip"));
                // A server path that does not exist raises BusinessException.
                Assert.Throws<BusinessException>(() => FileChannelManager.DownloadFile(local, @"\Data\OriginalData\Missing.zip"));
            }
        }
    }
}
