using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using App.Shapes;
using Workspace;
using Xunit;

namespace Program.Tests
{
    public class StartTests
    {
        /// <summary>
        /// Runs an assembly of the build's output under Mono, as a user starts the program, and
        /// waits for it to end.
        /// </summary>
        public static Process RunMono(string exe)
        {
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, exe);
            ProcessStartInfo info = new ProcessStartInfo("mono", "\"" + path + "\"");
            info.UseShellExecute = false;
            info.RedirectStandardError = true;
            Process process = Process.Start(info);
            // Application.Run would keep the process open with the main window.
            bool exited = process.WaitForExit(60000);
            if (!exited)
                process.Kill();
            Assert.True(exited);
            return process;
        }

        [Fact]
        public void Start_EndsInLicenseExceptionBeforeTheMainWindow()
        {
            using (Process process = RunMono("Program.exe"))
            {
                Assert.NotEqual(0, process.ExitCode);
                string errors = process.StandardError.ReadToEnd();
                Assert.Contains("System.ComponentModel.LicenseException", errors);
                Assert.Contains("Workspace.Launcher", errors);
            }
        }

        [Fact]
        public void MainForm_HoldsAShapeCanvasWithAStyle()
        {
            using (MainForm form = new MainForm())
            {
                ShapeCanvas canvas = form.Controls.OfType<ShapeCanvas>().Single();
                Assert.NotNull(canvas.GetStyle());
            }
        }
    }
}
