/*
 * End-to-end tests that run the built AutoUpdate.exe under mono against an UpdateServer on a free
 * loopback port, then inspect the files and the xml/AutoUpdateConfig.xml record list it leaves
 * behind. Each test instance gets its own publish and client folders, a live address the server
 * answers and a dead address with no listener. The constructor copies the program into the client
 * folder and publishes 新文件.txt and sub/changed.txt at v2. Deploy writes Express.exe.config with a
 * service address and a download address, plus the client's earlier state. Run starts the updater,
 * presses Return on any window titled OK, and returns the console output, where Express.exe's
 * start line shows whether it was launched.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using AutoUpdate;
using Best.EMS.Client.AutoUpdate;
using Xunit;

namespace AutoUpdate.Tests
{
    /// <summary>
    /// mono AutoUpdate.exe in a folder of its own, with the Express.exe stand-in beside it, against
    /// the update server stand-in hosted here; the message boxes are answered with Return.
    /// </summary>
    public class UpdateRunTests : IDisposable
    {
        /// <summary>
        /// Fresh temp folders for each test instance keep runs from seeing each other's files.
        /// </summary>
        private readonly string publish = NewFolder();
        private readonly string client = NewFolder();
        private readonly int port = FreePort();
        private readonly string live;
        /// <summary>
        /// FreePort releases the port before returning, so nothing listens there and requests to
        /// this address fail to connect.
        /// </summary>
        private readonly string dead = string.Format("http://127.0.0.1:{0}/", FreePort());
        private readonly global::UpdateServer.UpdateServer server;

        public UpdateRunTests()
        {
            live = string.Format("http://127.0.0.1:{0}/", port);
            server = new global::UpdateServer.UpdateServer(port, publish);
            server.Start();
            string bin = Path.GetDirectoryName(typeof(UpdateRunTests).Assembly.Location);
            // The updater runs from this copy, so it needs the test output's assemblies beside it.
            foreach (string file in Directory.GetFiles(bin, "*.dll"))
            {
                File.Copy(file, Path.Combine(client, Path.GetFileName(file)));
            }
            File.Copy(Path.Combine(bin, "AutoUpdate.exe"), Path.Combine(client, "AutoUpdate.exe"));
            File.Copy(Path.Combine(bin, "Express.exe"), Path.Combine(client, "Express.exe"));
            Directory.CreateDirectory(Path.Combine(client, "xml"));
            Directory.CreateDirectory(Path.Combine(publish, "sub"));
            // Against Deploy's client state, these give one new file and one changed file;
            // gone.txt, which is recorded but not published, draws a DELETE.
            File.WriteAllText(Path.Combine(publish, "新文件.txt"), "新的内容");
            File.WriteAllText(Path.Combine(publish, "sub", "changed.txt"), "v2");
        }

        public void Dispose()
        {
            server.Stop();
        }

        [Fact]
        public void NewChangedAndWithdrawnFilesAreAppliedAndRecordedThenNothingIsLeft()
        {
            Deploy(live + "services/", live + "files/");
            int presses;

            string output = Run(out presses);

            Assert.Contains("Express.exe started", output);
            Assert.Equal("新的内容", Read("新文件.txt"));
            Assert.Equal("v2", Read("sub/changed.txt"));
            // The replaced v1 copy is kept under EMSFileOld with .old appended.
            Assert.Equal("v1", Read("EMSFileOld/sub/changed.txt.old"));
            Assert.False(File.Exists(Path.Combine(client, "gone.txt")));
            Assert.False(File.Exists(Path.Combine(client, "xml/AutoupdateTemp.xml")));
            List<SysAutoUpdate> records = Records();
            Assert.Equal(new[] { @"\gone.txt", @"\sub\changed.txt", @"\新文件.txt" }, records.Select(r => r.filePath).OrderBy(p => p, StringComparer.Ordinal));
            Assert.All(records, r => Assert.Equal("Success", r.operationType));
            Assert.Equal(SysAutoUpdate.operateType.DELETE, records.Find(r => r.filePath == @"\gone.txt").operate);

            // The second run sends the new records. Each published file now matches by path and
            // MD5, and gone.txt's record is marked DELETE, so the server returns nothing and no
            // message box appears.
            output = Run(out presses);

            Assert.Equal(0, presses);
            Assert.Contains("Express.exe started", output);
        }

        [Fact]
        public void TheNetworkNamedInUserConfigIsUsedBeforeExpressConfig()
        {
            // Express.exe.config points at the dead address and only network.ini's 外网 entry at the
            // live one, so changed.txt can reach v2 only if UserConfig's choice wins.
            Deploy(dead + "services/", dead + "files/");
            File.WriteAllText(Path.Combine(client, "network.ini"), Tools.Serialize(new List<NetworkEntry>()
            {
                new NetworkEntry("内网", dead + "services/", dead + "files/"),
                new NetworkEntry("外网", live + "services/", live + "files/")
            }));
            File.WriteAllText(Path.Combine(client, "xml/UserConfig.xml"), Tools.Serialize(new UserConfig() { UsingNetwork = "外网" }));
            int presses;

            Run(out presses);

            Assert.Equal("v2", Read("sub/changed.txt"));
        }

        [Fact]
        public void WithoutExpressConfigTheUpdaterTellsAndEnds()
        {
            // No Deploy means no Express.exe.config: the updater shows a message and does not
            // start Express.exe.
            int presses;

            string output = Run(out presses);

            Assert.True(presses > 0);
            Assert.DoesNotContain("Express.exe started", output);
        }

        [Fact]
        public void AnUnreachableServerIsReportedThenExpressStarts()
        {
            // Both addresses are dead: the failure is shown, Express.exe still starts, and the
            // local file stays at v1.
            Deploy(dead + "services/", dead + "files/");
            int presses;

            string output = Run(out presses);

            Assert.True(presses > 0);
            Assert.Contains("Express.exe started", output);
            Assert.Equal("v1", Read("sub/changed.txt"));
        }

        [Fact]
        public void FailedDownloadsLeaveTheFilesAndRecordNothing()
        {
            // The list comes from the live service, but every download goes to the dead address.
            Deploy(live + "services/", dead + "files/");
            int presses;

            string output = Run(out presses);

            Assert.Contains("Express.exe started", output);
            Assert.Equal("v1", Read("sub/changed.txt"));
            Assert.False(File.Exists(Path.Combine(client, "新文件.txt")));
            Assert.False(File.Exists(Path.Combine(client, "sub/changed.txt.tmp")));
            Assert.DoesNotContain(Records(), r => r.filePath == @"\新文件.txt");
        }

        [Fact]
        public void ACorruptArchiveFailsAndLeavesTheOldFileInPlace()
        {
            Deploy(live + "services/", live + "files/");
            // Replaces the published file with a changed.txt.zip that holds plain text. The server
            // serves it unchanged under the path \sub\changed.txt, so extraction fails on the
            // client.
            File.Delete(Path.Combine(publish, "sub", "changed.txt"));
            File.WriteAllText(Path.Combine(publish, "sub", "changed.txt.zip"), "不是压缩包");
            int presses;

            Run(out presses);

            Assert.Equal("v1", Read("sub/changed.txt"));
            // The record keeps the MD5 that Deploy wrote, so the next run is offered the file
            // again.
            Assert.Equal("0123456789abcdef0123456789abcdef", Records().Find(r => r.filePath == @"\sub\changed.txt").udf1);
        }

        /// <summary>
        /// Express.exe.config with the two addresses; sub/changed.txt and gone.txt as an earlier
        /// update left them, recorded in xml/AutoUpdateConfig.xml.
        /// </summary>
        private void Deploy(string soap, string download)
        {
            File.WriteAllText(Path.Combine(client, "Express.exe.config"), string.Format(
                "<configuration><appSettings><add key=\"WebServiceCTCUrl\" value=\"{0}\" /><add key=\"WebIIS\" value=\"{1}\" /></appSettings></configuration>", soap, download));
            Directory.CreateDirectory(Path.Combine(client, "sub"));
            File.WriteAllText(Path.Combine(client, "sub", "changed.txt"), "v1");
            File.WriteAllText(Path.Combine(client, "gone.txt"), "withdrawn");
            // These udf1 values won't equal an MD5 the server computes, so changed.txt is offered
            // as NEW. gone.txt has no published file and no DELETE yet, so the server answers
            // DELETE for it.
            Tools.WriterText(Path.Combine(client, "xml/AutoUpdateConfig.xml"), Tools.Serialize(new List<SysAutoUpdate>()
            {
                new SysAutoUpdate() { filePath = @"\sub\changed.txt", udf1 = "0123456789abcdef0123456789abcdef", operationType = "Success" },
                new SysAutoUpdate() { filePath = @"\gone.txt", udf1 = "fedcba9876543210fedcba9876543210", operationType = "Success" }
            }));
        }

        private string Run(out int presses)
        {
            ProcessStartInfo start = new ProcessStartInfo("mono", "AutoUpdate.exe")
            {
                WorkingDirectory = client,
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true
            };
            // MONO_IOMAP=all makes mono ignore case and map backslashes in file paths, so
            // Windows-style paths such as \sub\changed.txt resolve on this file system.
            start.EnvironmentVariables["MONO_IOMAP"] = "all";
            StringBuilder output = new StringBuilder();
            presses = 0;
            using (Process process = Process.Start(start))
            {
                process.OutputDataReceived += (s, e) => { lock (output) output.AppendLine(e.Data); };
                // Standard error is read and dropped so that a full pipe cannot stall the child.
                process.ErrorDataReceived += (s, e) => { };
                process.BeginOutputReadLine();
                process.BeginErrorReadLine();
                DateTime end = DateTime.Now.AddSeconds(90);
                while (!process.WaitForExit(500))
                {
                    if (DateTime.Now > end)
                    {
                        process.Kill();
                        throw new TimeoutException("AutoUpdate.exe did not end: " + output);
                    }
                    // xdotool prints the id of each visible window titled exactly OK, and nothing
                    // when there is none. A box still open at the next half-second poll is pressed
                    // and counted again.
                    if (Xdotool("search --onlyvisible --name ^OK$") != "")
                    {
                        Xdotool("key Return");
                        presses++;
                    }
                }
                // Once the timed wait reports exit, the untimed WaitForExit also waits until the
                // redirected output has been read to the end, so the output is complete.
                process.WaitForExit();
            }
            // The output handler appends on another thread.
            lock (output)
            {
                return output.ToString();
            }
        }

        private static string Xdotool(string arguments)
        {
            ProcessStartInfo start = new ProcessStartInfo("xdotool", arguments) { UseShellExecute = false, RedirectStandardOutput = true };
            using (Process process = Process.Start(start))
            {
                string output = process.StandardOutput.ReadToEnd().Trim();
                process.WaitForExit();
                return output;
            }
        }

        private string Read(string file)
        {
            return File.ReadAllText(Path.Combine(client, file));
        }

        private List<SysAutoUpdate> Records()
        {
            return Tools.Deserialize<List<SysAutoUpdate>>(Read("xml/AutoUpdateConfig.xml"));
        }

        private static string NewFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            return folder;
        }

        private static int FreePort()
        {
            // Port 0 makes the system pick an unused port.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }
    }
}
