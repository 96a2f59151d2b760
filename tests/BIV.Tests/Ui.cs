using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Data.SQLite;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BIV.Tests
{
    [CollectionDefinition("program")]
    public class ProgramCollection : ICollectionFixture<Ui>
    {
    }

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

        /// <summary>Runs on the UI thread; a UI thread that stays blocked fails the test.</summary>
        public T Run<T>(Func<T> f)
        {
            IAsyncResult call = Main.BeginInvoke(f);
            Assert.True(call.AsyncWaitHandle.WaitOne(60000), "the window does not answer");
            return (T)Main.EndInvoke(call);
        }

        public void Run(Action a) => Run(() => { a(); return 0; });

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

        /// <summary>Поиск ModBus устройств -> Ручной ввод of the stand-in's port and hub 1, then OK.</summary>
        public void ManualInput()
        {
            Run(() => Raise(Main.tool_search.DropDownItems[2], "OnMouseUp", Mouse));
            var hand = Window<Handmade>();
            Run(() => hand.Controls.OfType<ComboBox>().First().SelectedItem = Port);
            Click(hand, "but_Ok");
            Click(Window<Message_find>(), "button1");
        }

        /// <summary>Поиск ModBus устройств -> Сохраненные адреса (enabled once polling has logged), then OK.</summary>
        public void SavedAddresses()
        {
            Polling();
            new SQLITE().basa_write_address("0", "1", Port);
            WaitFor(() => Run(() => Main.Save_adr_search.Enabled));
            Run(() => Raise(Main.Save_adr_search, "OnMouseUp", Mouse));
            var found = Window<Message_find>();
            Assert.Equal("Найдены устройства ModBus", Run(() => Find(found, "lab_find").Text));
            Click(found, "button1");
        }

        /// <summary>Brings the main window to polling the hub's three sensors.</summary>
        public void Polling()
        {
            if (!Run(() => Main.Table.Rows.Count == 3 && Main.prep == 0 && Main.Visible))
                ManualInput();
            WaitFor(() => Run(() => Main.Table.Rows.Count == 3 && Main.prep == 0));
        }

        /// <summary>Waits for a fresh poll cycle to be past its serial traffic (slots 5.. are empty);
        /// the bar keeps its value while polling pauses.</summary>
        public void Quiet()
        {
            WaitFor(() => Run(() => Main.progressBar1.Value < 5 && Main.prep == 0));
            WaitFor(() => Run(() => Main.progressBar1.Value >= 5 && Main.progressBar1.Value <= 20 && Main.prep == 0));
        }

        public static object Query(string sql)
        {
            using (var db = new SQLiteConnection("Data Source=C:\\\\BIV3_sqlite.db; Version=3;"))
            {
                db.Open();
                return new SQLiteCommand(sql, db).ExecuteScalar();
            }
        }

        public static Control Find(Form form, string name) => form.Controls.Find(name, true)[0];

        /// <summary>Acts on the X display as a user would (for modal dialogs).</summary>
        public static string Xdotool(string arguments) => Command("xdotool", arguments);

        /// <summary>Runs a command and returns what it printed.</summary>
        public static string Command(string file, string arguments)
        {
            var process = Process.Start(new ProcessStartInfo(file, arguments) { UseShellExecute = false, RedirectStandardOutput = true });
            string output = process.StandardOutput.ReadToEnd();
            Assert.True(process.WaitForExit(30000), file + " " + arguments);
            return output.Trim();
        }

        /// <summary>The named item of a window's menu, at any depth.</summary>
        public static ToolStripItem Item(Form form, string name) =>
            form.Controls.OfType<MenuStrip>().SelectMany(m => Items(m.Items)).First(i => i.Name == name);

        private static IEnumerable<ToolStripItem> Items(ToolStripItemCollection items) =>
            items.Cast<ToolStripItem>().SelectMany(i => new[] { i }.Concat(i is ToolStripMenuItem m ? Items(m.DropDownItems) : new ToolStripItem[0]));

        /// <summary>A device's holding registers, read on the UI thread (while polling, after Quiet).</summary>
        public short[] Holding(string unit, int count) => Run(() => new ModBus_ReadAO_03().command_read_AO(unit, count, Port));
    }
}
