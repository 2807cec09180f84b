using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using Dratetra.Exam.Encrypt;
using Xunit;

namespace Tests.Start
{
    /// <summary>
    /// The start of the program from its output folder, and the licence check of the host object.
    /// </summary>
    public class StartTests
    {
        /// <summary>
        /// The program's output folder, beside this test assembly's: ../Wellazo.Exams.Dratetra/bin/Debug/net48.
        /// </summary>
        private static string ProgramFolder()
        {
            var tests = new DirectoryInfo(Path.GetDirectoryName(typeof(StartTests).Assembly.Location));
            return Path.Combine(tests.Parent.Parent.Parent.Parent.FullName, "Wellazo.Exams.Dratetra", "bin", tests.Parent.Name, tests.Name);
        }

        private static void Copy(string from, string to)
        {
            Directory.CreateDirectory(to);
            foreach (var file in Directory.GetFiles(from).Where(f => Path.GetFileName(f) != "Exam.db"))
                File.Copy(file, Path.Combine(to, Path.GetFileName(file)));
            foreach (var folder in Directory.GetDirectories(from))
                Copy(folder, Path.Combine(to, Path.GetFileName(folder)));
        }

        private static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        [Fact]
        public void ProgramStartsThroughThePackedHostAndTheDatabaseToTheWebServer()
        {
            var folder = Path.Combine(Path.GetTempPath(), "start-" + Guid.NewGuid().ToString("N"));
            Copy(ProgramFolder(), folder);
            // The port setting of the copy points the web server at a free port of this machine.
            var port = FreePort();
            var config = Path.Combine(folder, "Wellazo.Exams.Dratetra.exe.config");
            var xml = XDocument.Load(config);
            xml.Descendants("setting").Single(s => (string)s.Attribute("name") == "VirWebServerPort").Element("value").Value = port.ToString();
            xml.Save(config);

            var info = new ProcessStartInfo("mono", "Wellazo.Exams.Dratetra.exe")
            {
                WorkingDirectory = folder,
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true
            };
            info.EnvironmentVariables["MONO_IOMAP"] = "all";
            var output = new System.Text.StringBuilder();
            using (var program = Process.Start(info))
            {
                program.OutputDataReceived += (s, e) => output.AppendLine(e.Data);
                program.ErrorDataReceived += (s, e) => output.AppendLine(e.Data);
                program.BeginOutputReadLine();
                program.BeginErrorReadLine();
                string page = null;
                try
                {
                    // The server starts after the host, the database (made from the script: the copy
                    // has none) and the paper of subject 000003; the Office question box that
                    // follows keeps the program waiting until it is killed.
                    for (var i = 0; i < 120 && page == null && !program.HasExited; i++)
                    {
                        Thread.Sleep(500);
                        try
                        {
                            using (var client = new WebClient { Proxy = null })
                                page = client.DownloadString("http://127.0.0.1:" + port + "/");
                        }
                        catch (WebException)
                        {
                        }
                    }
                }
                finally
                {
                    if (!program.HasExited) program.Kill();
                    program.WaitForExit();
                    Directory.Delete(folder, true);
                }
                Assert.True(page != null, "no page; the program said: " + output);
                Assert.Contains("<html>", page);
            }
        }

        [Fact]
        public void RunOpensNoMainWindowWithoutARegisterCode()
        {
            var important = new Important();
            important.SetActivationStatus("000003", Guid.NewGuid());

            // Closes the message box that Run shows (and any window it would open) on this thread;
            // other tests' windows are left alone.
            var captions = new System.Collections.Generic.List<string>();
            var timer = new System.Windows.Forms.Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                foreach (var form in Application.OpenForms.Cast<Form>().Where(f => !f.InvokeRequired).ToList())
                {
                    captions.Add(form.Text);
                    form.Close();
                }
            };
            timer.Start();
            var opened = false;
            important.Run(() => { opened = true; return new Form(); });
            timer.Dispose();

            Assert.False(opened);
            Assert.Contains("激活", captions);
        }
    }
}
