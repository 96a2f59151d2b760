using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace BIV.Tests
{
    /// <summary>Сформировать отчет: live and archive reports, their colours and the text export.</summary>
    [Collection("program")]
    public class ReportsTests
    {
        private readonly Ui ui;

        public ReportsTests(Ui ui)
        {
            this.ui = ui;
        }

        public static Reports Open(Ui ui)
        {
            ui.Polling();
            ui.Quiet();
            ui.Run(() => ui.Main.but_result.PerformClick());
            return ui.Window<Reports>();
        }

        /// <summary>A live report of one kind of sensor (0 all, 1 temperature, 2 pressure, 3 level), finished.</summary>
        public static Reports Live(Ui ui, int kind)
        {
            var report = Open(ui);
            ui.Run(() => report.SelectComboBox.SelectedIndex = kind);
            ui.Click(report, "but_reports");
            Ui.WaitFor(() => ui.Run(() => Ui.Item(report, "Export_rep").Enabled));
            Ui.WaitFor(() => Colours(ui, report).Any(c => c != "0"));
            return report;
        }

        public static string[][] Rows(Ui ui, Reports report) => ui.Run(() => report.dataGrid_reports.Rows.Cast<DataGridViewRow>()
            .Where(r => !r.IsNewRow).Select(r => r.Cells.Cast<DataGridViewCell>().Take(11).Select(c => Convert.ToString(c.Value)).ToArray()).ToArray());

        public static string[] Colours(Ui ui, Reports report) => ui.Run(() => report.dataGrid_reports.Rows.Cast<DataGridViewRow>()
            .Where(r => !r.IsNewRow).Select(r => r.DefaultCellStyle.BackColor.Name).ToArray());

        /// <summary>Waits for Mono's modal dialog form of that name to be shown and take the keys.</summary>
        private void Dialog(string type)
        {
            Ui.WaitFor(() => ui.Run(() => Application.OpenForms.Cast<Form>().Any(f => f.GetType().Name == type && f.Visible)));
            System.Threading.Thread.Sleep(500);
        }

        /// <summary>Answers Mono's modal message box with Return and waits for it to close.</summary>
        private void Answer()
        {
            Dialog("MessageBoxForm");
            Ui.Xdotool("key Return");
            Ui.WaitFor(() => !ui.Run(() => Application.OpenForms.Cast<Form>().Any(f => f.GetType().Name == "MessageBoxForm")));
        }

        [Fact]
        public void Live_report_lists_every_point_and_colours_the_rows()
        {
            var report = Live(ui, 0);
            string[][] rows = Rows(ui, report);
            Assert.Equal(36, rows.Length);
            Assert.Equal(new[] { "1", "10", "Датчик температуры" }, rows[0].Take(3));
            Assert.Equal(new[] { "32", "27,25 C", "Превышение порога", "Сеанс состоялся", "температура измерена успешно", "1" }, rows[31].Skip(5));
            Assert.Equal(new[] { "2", "20", "Датчик давления" }, rows[32].Take(3));
            Assert.Equal(new[] { "101,325 кПа", "Замер выполнен успешно", "Пропусков 5" }, rows[32].Skip(6).Take(3));
            Assert.Equal(new[] { "3,75 м", "Замер выполнен успешно", "Зарегистрирован" }, rows[35].Skip(6).Take(3));
            // Over the threshold (status 1): green, yellow at the sensor's maximum; skipped sessions red.
            string[] colours = Colours(ui, report);
            Assert.All(colours.Take(30), c => Assert.Equal("LightGreen", c));
            Assert.Equal(new[] { "Yellow", "Yellow", "Red", "0", "0", "0" }, colours.Skip(30));
            ui.Click(report, "but_exit");
            Assert.True(ui.Run(() => ui.Main.Visible && ui.Main.timer_mobus.Enabled && ui.Main.prep == 0));
        }

        /// <summary>The hub lists its sensors in slots 3 to 5: a pressure report still ends, runs again as
        /// pressure, and closing by the title bar resumes polling.</summary>
        [Fact]
        public void Live_report_of_one_kind_ends_and_keeps_its_kind()
        {
            ui.Polling();
            ui.Quiet();
            ui.Run(() => new ModBus_write_10().write_10_array("1", new short[] { 0, 0, 0, 10, 20, 30 }, 12, 6, 0));
            try
            {
                var report = Live(ui, 2);
                ui.Run(() => Ui.Item(report, "CurrentMessToolStripMenuItem").PerformClick());
                ui.Click(report, "but_reports");
                Ui.WaitFor(() => Colours(ui, report).Any(c => c != "0"));
                Assert.Equal("Датчик давления", Assert.Single(Rows(ui, report))[2]);
                ui.Run(() => report.Close()); // as the title-bar button does
                Assert.True(ui.Run(() => ui.Main.Visible && ui.Main.timer_mobus.Enabled && ui.Main.prep == 0));
            }
            finally
            {
                ui.StopDevice();
                ui.StartDevice();
            }
        }

        [Fact]
        public void Archive_report_shows_the_rows_stored_in_the_period()
        {
            ui.Polling();
            Ui.WaitFor(() => Convert.ToInt64(Ui.Query("SELECT count(*) FROM BIV_2_table_3_SHIFT")) > 0);
            long stored = Convert.ToInt64(Ui.Query("SELECT count(*) FROM BIV_2_table_3_TEMPER")) * 32
                + Convert.ToInt64(Ui.Query("SELECT count(*) FROM BIV_2_table_3_PRESS"))
                + Convert.ToInt64(Ui.Query("SELECT count(*) FROM BIV_2_table_3_SHIFT")) * 3;
            var report = Open(ui);
            // A second temperature sensor, 11, now off the line, logged the same readings last.
            short[] sensor = new ModBus_read_byte_04().command_read_byte(10, Ui.Port, 84);
            sensor[0] = 11;
            new SQLITE().write_massiv(4, sensor, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), DateTime.Now.ToString("HH:mm:ss"), "1");
            stored += 32;
            var picker = (DateTimePicker)Ui.Find(report, "dateTimePicker1");
            ui.Run(() =>
            {
                Ui.Item(report, "ArhivMessToolStripMenuItem").PerformClick();
                Ui.Item(report, "StartDateToolStripMenuItem").PerformClick();
                picker.Value = DateTime.Now.AddHours(-1);
                Ui.Item(report, "StopDateToolStripMenuItem").PerformClick();
                picker.Value = DateTime.Now.AddHours(1);
            });
            ui.Click(report, "but_reports");
            Ui.WaitFor(() => Rows(ui, report).Length == stored);
            string[][] rows = Rows(ui, report);
            Assert.Equal(new[] { "1", "10", "Датчик температуры" }, rows[0].Take(3));
            Assert.Equal("18 C", rows[0][6]);
            Assert.Contains(rows, r => r[2] == "Датчик давления" && r[6] == "101,325 кПа" && r[8] == "Пропусков 5");
            Assert.Contains(rows, r => r[2] == "Датчик уровня" && r[6] == "3,75 м");
            // Sensor 10's rows are judged by its own limits (0 to 25 C), as in the live report.
            string[] colours = Colours(ui, report);
            Assert.All(Enumerable.Range(0, rows.Length).Where(i => rows[i][1] == "10"),
                i => Assert.Equal(int.Parse(rows[i][5]) > 30 ? "Yellow" : "LightGreen", colours[i]));
            ui.Click(report, "but_exit");
        }

        /// <summary>Экспорт отчета -> Текст: the save dialog is answered as a user would, by typing.
        /// A file that cannot be written and Excel, not installed here, are reported.</summary>
        [Fact]
        public void Text_export_writes_the_rows_in_code_page_1251_and_failures_are_reported()
        {
            var report = Live(ui, 2);
            string file = Path.Combine(Path.GetTempPath(), "biv-report.txt");
            File.Delete(file);
            ui.Main.BeginInvoke((Action)(() => Ui.Item(report, "текстToolStripMenuItem").PerformClick()));
            Dialog("DialogForm");
            Ui.Xdotool($"type --delay 20 \"{file}\"");
            Ui.Xdotool("key Return");
            Ui.WaitFor(() => File.Exists(file) && new FileInfo(file).Length > 0);
            Answer(); // Файл сохранен
            string[] lines = File.ReadAllLines(file, Encoding.GetEncoding(1251));
            Assert.Single(lines);
            Assert.Matches(@"^1;20;Датчик давления;\d{4}-\d\d-\d\d;[\d:]+;1;101,325 кПа;Замер выполнен успешно;Пропусков 5;Выполнен;1$", lines[0]);
            ui.Main.BeginInvoke((Action)(() => Ui.Item(report, "текстToolStripMenuItem").PerformClick()));
            Dialog("DialogForm");
            Ui.Xdotool("type --delay 20 /sys/biv-report.txt");
            Ui.Xdotool("key Return");
            Answer(); // Error: access denied
            ui.Main.BeginInvoke((Action)(() => Ui.Item(report, "excelToolStripMenuItem").PerformClick()));
            Answer(); // Microsof Excel not installed
            Assert.True(ui.Run(() => Ui.Find(report, "but_exit").Enabled && Ui.Find(report, "menu").Enabled));
            ui.Click(report, "but_exit");
        }
    }
}
