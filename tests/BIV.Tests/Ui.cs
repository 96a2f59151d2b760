using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BIV.Tests
{
    /// <summary>
    /// The program as a user runs it: the device stand-in on /dev/ttyUSB0 and the main window on a
    /// thread of its own with its message loop. Tests act on the UI thread through Run.
    /// </summary>
    public sealed class Ui : IDisposable
    {
        public const string Port = "/dev/ttyUSB0";
        public static readonly string Database = Path.Combine(Directory.GetCurrentDirectory(), "C:\\BIV3_sqlite.db");
        private Process device;
        public Main_Window Main;

        public Ui()
        {
            File.Delete(Database);
            StartDevice();
            var ready = new ManualResetEvent(false);
            var thread = new Thread(() =>
            {
                Main = new Main_Window();
                Main.Load += (s, e) => ready.Set();
                Application.Run(Main);
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Start();
            Assert.True(ready.WaitOne(30000), "the main window did not open");
        }

        public void StartDevice()
        {
            string dir = AppContext.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "stubs", "device", "biv_device.py")))
                dir = Path.GetDirectoryName(dir);
            device = Process.Start(new ProcessStartInfo("python3", $"\"{Path.Combine(dir, "stubs", "device", "biv_device.py")}\" {Port}")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
            });
            device.StandardOutput.ReadLine();
        }

        public void StopDevice()
        {
            device.Kill();
            device.WaitForExit();
            File.Delete(Port);
        }

        public void Dispose()
        {
            StopDevice();
        }

        public T Run<T>(Func<T> f) => (T)Main.Invoke(f);

        public void Run(Action a) => Main.Invoke(a);

        public static void WaitFor(Func<bool> condition, int seconds = 30)
        {
            var watch = Stopwatch.StartNew();
            while (!condition())
            {
                Assert.True(watch.Elapsed.TotalSeconds < seconds, "timed out");
                Thread.Sleep(100);
            }
        }

        /// <summary>Waits for an open window of type T and returns it.</summary>
        public T Window<T>() where T : Form
        {
            T form = null;
            WaitFor(() => (form = Run(() => Application.OpenForms.OfType<T>().LastOrDefault(f => f.Visible))) != null);
            return form;
        }

        /// <summary>Clicks the named button of a window, on the UI thread.</summary>
        public void Click(Form form, string button) =>
            Run(() => ((Button)form.Controls.Find(button, true)[0]).PerformClick());

        /// <summary>Raises a control's protected On... event method, as the control would.</summary>
        public static void Raise(object control, string method, EventArgs args) =>
            control.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { args.GetType() }, null)
                .Invoke(control, new object[] { args });

        public static readonly MouseEventArgs Mouse = new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0);
    }
}
