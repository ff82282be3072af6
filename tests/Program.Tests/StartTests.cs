/*
 * Starts the built program under Mono to check that it stops with a LicenseException before its
 * main window, and feeds a MainForm's canvas reflected mouse events to check drag selection.
 * RunMono returns the ended process with standard error still unread, for the caller to inspect.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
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

        static void Raise(Control control, string handler, MouseButtons button, int x, int y)
        {
            // Control's mouse handlers are protected, so they are looked up by name through
            // reflection and called with one click and no wheel delta.
            typeof(Control).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(control, new object[] { new MouseEventArgs(button, 1, x, y, 0) });
        }

        static DrawList Drag(MouseButtons button)
        {
            using (MainForm form = new MainForm())
            {
                ShapeCanvas canvas = form.Controls.OfType<ShapeCanvas>().Single();
                // Shape 1 lies wholly inside the frame from (5,5) to (50,50), shape 2 lies outside
                // it, and shape 3 is inside but hidden, so a left drag is expected to select shape
                // 1 alone.
                canvas.GetStyle()[1] = new RectangleShape(10, 10, 40, 40);
                canvas.GetStyle()[2] = new RectangleShape(100, 100, 140, 140);
                canvas.GetStyle()[3] = new RectangleShape(20, 20, 30, 30);
                canvas.GetStyle()[3].SetIsVisible(false);
                canvas.SetHandleIndexes(new Dictionary<int, int> { { 1, 1 }, { 2, 2 }, { 3, 3 } });
                Raise(canvas, "OnMouseDown", button, 5, 5);
                Raise(canvas, "OnMouseMove", button, 50, 50);
                Raise(canvas, "OnMouseUp", button, 50, 50);
                return canvas.GetSelection();
            }
        }

        [Fact]
        public void MainForm_LeftDragOnItsCanvas_SelectsTheVisibleShapesInTheFrame()
        {
            ShapeBase selected = Assert.Single(Drag(MouseButtons.Left).Entries);
            Assert.Equal(new Rectangle(10, 10, 30, 30), ((RectangleShape)selected).GetBounds());
            // A right-button drag is expected to leave the selection null.
            Assert.Null(Drag(MouseButtons.Right));
        }
    }
}
