/*
 * Drives the main window from end to end. It covers the tables made at start, the address search
 * and its stop, and the saved-address, manual and port-then-hub ways into polling. It also covers
 * what polling shows and logs, a lost port, deleting the database, the about box, the help viewer
 * and the exit button. Most tests finish by waiting for the polling table to hold three rows, the
 * hub's sensors 10, 20 and 30. The database is checked with SQL on sqlite_master and the program's
 * own tables.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace BIV.Tests
{
    [Collection("program")]
    public class MainWindowTests
    {
        private readonly Ui ui;

        public MainWindowTests(Ui ui)
        {
            this.ui = ui;
        }

        [Fact]
        public void Start_opens_the_window_and_creates_the_tables()
        {
            Assert.Equal("БИВ-RF Терминал", ui.Run(() => ui.Main.Text));
            // Each of the eight tables must appear exactly once in sqlite_master, so a count of 1
            // and not merely a nonzero count is asserted.
            foreach (string table in new[] { "BIV_3_table_1", "BIV_3_table_2", "BIV_2_table_4", "BIV_2_table_3_SHIFT",
                "BIV_2_table_4_SHIFT", "BIV_2_table_3_PRESS", "BIV_2_table_3_TEMPER", "BASE_ADR" })
                Assert.Equal(1L, Ui.Query($"SELECT count(*) FROM sqlite_master WHERE name = '{table}'"));
        }

        /// <summary>Новый поиск адресов: the hub answers with its version and is recorded; the sensors
        /// answer with their own address and are not. Stop_search ends the scan.</summary>
        [Fact]
        public void New_search_finds_the_hub_and_not_its_sensors()
        {
            // The search is started from the mouse-up handler with a mouse argument, not by a
            // click.
            ui.Run(() => Ui.Raise(ui.Main.New_search, "OnMouseUp", Ui.Mouse));
            try
            {
                // Past the sensors' addresses (30) on every port.
                Ui.WaitFor(() => ui.Run(() => ui.Main.scan_step) >= 31 * ui.Main.ports.Length, 120);
                // The message is built and shown here directly; its OK sets end_search to 1.
                var stop = ui.Run(() => { var s = new Stop_search(); s.Show(); return s; });
                ui.Click(stop, "but_Ok");
                Assert.Equal(1, ui.Main.end_search);
                // The scan stops before its next address, within a read's timeout.
                for (int x = -1; x != ui.Main.scan_step; System.Threading.Thread.Sleep(1500))
                    x = ui.Main.scan_step;
            }
            finally
            {
                ui.Main.end_search = 0; // Stop_search is shown by nothing: a user's state has it at 0
            }
            // Only the hub, address 1 on Ui.Port, is stored in BASE_ADR; the sensors at 10, 20 and
            // 30 leave no row.
            Assert.Equal(1, ui.Main.find_var);
            Assert.Equal(1L, Ui.Query("SELECT count(*) FROM BASE_ADR"));
            Assert.Equal("1", Ui.Query($"SELECT address FROM BASE_ADR WHERE comport = '{Ui.Port}'"));
            // Message_find's OK lists the port and the hub and starts polling.
            var found = ui.Run(() => { var f = new Message_find(); f.Show(); return f; });
            Assert.Equal("Найдены устройства ModBus", ui.Run(() => Ui.Find(found, "lab_find").Text));
            ui.Click(found, "button1");
            // The port list must hold exactly one entry, because Search_port_modbus adds each
            // distinct non-empty port name once.
            Assert.Equal(new object[] { Ui.Port }, ui.Run(() => ui.Main.port_select.Items.Cast<object>().ToArray()));
            Assert.Equal("1", ui.Run(() => ui.Main.text_address.Text));
            Assert.Contains(Ui.Port, ui.Run(() => ui.Main.Status_tool.Items.Cast<ToolStripItem>().Select(i => i.Text).ToArray()));
            Ui.WaitFor(() => ui.Run(() => ui.Main.Table.Rows.Count) == 3);
        }

        [Fact]
        public void Saved_addresses_find_the_hub_from_the_database()
        {
            // The list is emptied first, so the single address 1 afterwards can only come from the
            // database.
            ui.Run(() => ui.Main.ID_select.Items.Clear());
            ui.SavedAddresses();
            Assert.Equal(new object[] { 1 }, ui.Run(() => ui.Main.ID_select.Items.Cast<object>().ToArray()));
            Ui.WaitFor(() => ui.Run(() => ui.Main.Table.Rows.Count) == 3);
        }

        [Fact]
        public void Manual_input_reaches_polling()
        {
            // The address box is emptied first, so the "1" checked later must come from manual
            // input.
            ui.Run(() => ui.Main.text_address.Text = "");
            ui.ManualInput();
            Ui.WaitFor(() => ui.Run(() => ui.Main.Table.Rows.Count) == 3);
            Assert.Equal("1", ui.Run(() => ui.Main.text_address.Text));
            Assert.Equal(Ui.Port, ui.Run(() => ui.Main.Text_port.Text));
        }

        [Fact]
        public void Choosing_port_then_hub_sets_the_address()
        {
            ui.Polling();
            ui.Run(() =>
            {
                ui.Main.ID_select.Items.Clear();
                // The port change is fired without choosing a new item. It must empty the address
                // box and refill ID_select with the hub's address 1 before a hub is chosen.
                Ui.Raise(ui.Main.port_select, "OnSelectedIndexChanged", EventArgs.Empty);
            });
            Assert.Equal("", ui.Run(() => ui.Main.text_address.Text));
            Assert.Equal(new object[] { 1 }, ui.Run(() => ui.Main.ID_select.Items.Cast<object>().ToArray()));
            ui.Run(() => ui.Main.ID_select.SelectedIndex = 0);
            Assert.Equal("1", ui.Run(() => ui.Main.text_address.Text));
            Ui.WaitFor(() => ui.Run(() => ui.Main.Table.Rows.Count) == 3);
        }

        [Fact]
        public void Polling_shows_the_hub_time_and_sensors_and_logs_them()
        {
            ui.Polling();
            string[][] rows = ui.Run(() => ui.Main.Table.Rows.Cast<DataGridViewRow>()
                .Select(r => r.Cells.Cast<DataGridViewCell>().Select(c => Convert.ToString(c.Value)).ToArray()).ToArray());
            // Each row is the text of every cell; the rows are sensors 10, 20 and 30 in that
            // order. The pressure sensor's row shows the failed session with 5 in its seventh
            // column, and the level sensor's row shows it as registered.
            Assert.Equal(new[] { "1", "10", "Датчик температуры", "12 : 20 : 00", "Точка - 1     18 C", "Сеанс состоялся", "0", "87" }, rows[0]);
            Assert.Equal(new[] { "2", "20", "Датчик давления", "12 : 10 : 00", "101,325 кПа", "Сеанс связи не состоялся", "5", "64" }, rows[1]);
            Assert.Equal(new[] { "3", "30", "Датчик уровня", "12 : 15 : 00", "Точка - 1     1,25 м", "Зарегистрирован", "1", "92" }, rows[2]);
            // The temperature reading cell is a combo box with one item for each of the sensor's
            // 32 points.
            Assert.Equal(32, ui.Run(() => ((DataGridViewComboBoxCell)ui.Main.Table.Rows[0].Cells[4]).Items.Count));
            // The hub's time label has the form yyyy-MM-dd / HH:mm:ss with a year starting with
            // 20.
            Assert.Matches(@"^20\d\d-\d\d-\d\d / \d\d:\d\d:\d\d$", ui.Run(() => Ui.Find(ui.Main, "lab_time").Text));
            Ui.WaitFor(() => Convert.ToInt64(Ui.Query("SELECT count(*) FROM BIV_3_table_1")) > 0
                && Convert.ToInt64(Ui.Query("SELECT count(*) FROM BIV_2_table_3_SHIFT WHERE address_BIV2 = '30'")) > 0);
            // Values are logged as displayed, with a decimal comma. "27,25" for sensor 10 is its
            // 32nd point, the same value that ModbusTests reads from its registers 82 and 83.
            Assert.Equal("101,325", Ui.Query("SELECT value_press FROM BIV_2_table_3_PRESS WHERE address_BIV2 = '20'"));
            Assert.Equal("27,25", Ui.Query("SELECT temper_point_32 FROM BIV_2_table_3_TEMPER WHERE address_BIV2 = '10'"));
        }

        [Fact]
        public void A_lost_port_shows_Port_disconnect()
        {
            ui.Polling();
            // With the device stopped, the next poll read fails. That must bring up
            // Port_disconnect naming the port and empty the table.
            ui.StopDevice();
            try
            {
                var lost = ui.Window<Port_disconnect>();
                Assert.Equal("Потеряна связь с портом " + Ui.Port, ui.Run(() => Ui.Find(lost, "lab_message").Text));
                Assert.Equal(0, ui.Run(() => ui.Main.Table.Rows.Count));
                ui.Click(lost, "but_Ok");
            }
            finally
            {
                // The device is started again even if an assert failed.
                ui.StartDevice();
            }
        }

        [Fact]
        public void Deleting_the_base_empties_every_table_and_polling_writes_again()
        {
            ui.SavedAddresses(); // База данных is enabled by a search
            Ui.WaitFor(() => Convert.ToInt64(Ui.Query("SELECT count(*) FROM BIV_2_table_3_TEMPER")) > 0);
            // The first item of the Base menu is the one that asks Delete_base.
            ui.Run(() => ((ToolStripMenuItem)ui.Main.MainMenuStrip.Items["Base"]).DropDownItems[0].PerformClick());
            var ask = ui.Window<Delete_base>();
            // Answered and counted in one go on the UI thread, before a poll can write again.
            long[] counts = ui.Run(() =>
            {
                ((Button)Ui.Find(ask, "but_Ok")).PerformClick();
                return new[] { "BIV_3_table_1", "BIV_2_table_3_PRESS", "BIV_2_table_3_TEMPER", "BIV_2_table_3_SHIFT", "BASE_ADR" }
                    .Select(table => Convert.ToInt64(Ui.Query($"SELECT count(*) FROM {table}"))).ToArray();
            });
            // All five tables, BASE_ADR included, must be empty straight after OK.
            Assert.Equal(new long[5], counts);
            // Polling keeps running after the delete and must log to BIV_3_table_1 again.
            Ui.WaitFor(() => Convert.ToInt64(Ui.Query("SELECT count(*) FROM BIV_3_table_1")) > 0);
        }

        [Fact]
        public void About_shows_the_name_and_version()
        {
            ui.Run(() => ((ToolStripMenuItem)ui.Main.MainMenuStrip.Items["help_menu"]).DropDownItems[1].PerformClick());
            var info = ui.Window<Programm_info>();
            // The text is the assembly's product name, a line break, "Версия " and the assembly
            // version.
            Assert.Equal("БИВ-RF Терминал\nВерсия 1.0.0.0", ui.Run(() => Ui.Find(info, "lab_message").Text));
            ui.Click(info, "but_Ok");
        }

        /// <summary>Справка -> Просмотр справки opens BIV3.chm, which the build puts beside the program,
        /// in the help viewer (MONO_HELP_VIEWER).</summary>
        [Fact]
        public void Help_opens_the_help_file_in_the_viewer()
        {
            // A shell script in the temp folder writes its arguments to a file beside it.
            // MONO_HELP_VIEWER points at the script, so that file shows which help file the
            // program opened. The variable stays set for the rest of the test process.
            string viewer = Path.Combine(Path.GetTempPath(), "biv-viewer.sh"), opened = viewer + ".args";
            File.WriteAllText(viewer, "#!/bin/sh\necho \"$@\" > " + opened + "\n");
            Process.Start("chmod", "+x " + viewer).WaitForExit();
            // An arguments file from an earlier run is removed, so the wait below can only succeed
            // on this run's output.
            File.Delete(opened);
            Environment.SetEnvironmentVariable("MONO_HELP_VIEWER", viewer);
            ui.Run(() => Ui.Item(ui.Main, "просмотрСправкиToolStripMenuItem").PerformClick());
            Ui.WaitFor(() => File.Exists(opened) && new FileInfo(opened).Length > 0);
            Assert.Equal("BIV3.chm", File.ReadAllText(opened).Trim());
            File.Delete(opened); // the title bar's help button does the same
            ui.Run(() => Ui.Raise(ui.Main, "OnHelpButtonClicked", new System.ComponentModel.CancelEventArgs()));
            // This wait checks the file's text as well as its presence, since the file may be seen
            // before the script has written to it.
            Ui.WaitFor(() => File.Exists(opened) && File.ReadAllText(opened).Trim() == "BIV3.chm");
            Assert.True(File.Exists(Path.Combine(AppContext.BaseDirectory, "BIV3.chm")));
        }

        /// <summary>Выход closes the program: a second one, started as a user starts it, is clicked.</summary>
        [Fact]
        public void Exit_button_ends_the_program()
        {
            string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "biv-exit")).FullName;
            // These are the ids of windows titled with "RF" that exist before launch; the new
            // program's window is told apart by not being among them.
            string[] others = Ui.Xdotool("search --name RF").Split('\n');
            var program = Process.Start(new ProcessStartInfo("mono", "\"" + Path.Combine(AppContext.BaseDirectory, "BIV.exe") + "\"")
            {
                UseShellExecute = false,
                WorkingDirectory = dir,
            });
            try
            {
                // The program must still be running after 5 seconds, so it did not exit on start.
                Assert.False(program.WaitForExit(5000));
                string window = "";
                // window stays "" until a visible "RF" window appears that was not listed before
                // launch, and the first such window is taken.
                Ui.WaitFor(() => (window = Ui.Xdotool("search --onlyvisible --name RF").Split('\n')
                    .Except(others).FirstOrDefault() ?? "") != "");
                // The click lands at 1000,70 in the new window's own coordinates, where the test
                // expects Выход.
                Ui.Xdotool($"mousemove --window {window} 1000 70 click 1");
                Assert.True(program.WaitForExit(20000));
            }
            finally
            {
                // A program that did not exit is killed, so no second copy stays running after the
                // test.
                if (!program.HasExited)
                    program.Kill();
            }
        }
    }
}
