/*
 * Checks that a double click on each of the main table's three rows opens the matching sensor
 * window filled with the values the device reports, and that a saved maximum threshold comes back
 * from the device and changes the report. Each test first brings the main window to steady polling
 * and waits for a quiet point in the poll cycle. It then raises the double click on the UI thread
 * and leaves through the exit button, which must return the main window to polling.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace BIV.Tests
{
    /// <summary>A double click on a sensor's row of the main table opens the window of its type.</summary>
    [Collection("program")]
    public class SensorWindowTests
    {
        private readonly Ui ui;

        public SensorWindowTests(Ui ui)
        {
            this.ui = ui;
        }

        /// <summary>
        /// Polling and Quiet come first so the double click does not land in the middle of serial
        /// traffic; the click is on column 1 of the given row, and the method waits for a visible
        /// window of type T.
        /// </summary>
        private T Open<T>(int row) where T : BIV2_setup
        {
            ui.Polling();
            ui.Quiet();
            // Raise calls the grid's protected OnCellDoubleClick through reflection, the way the
            // grid itself would.
            ui.Run(() => Ui.Raise(ui.Main.Table, "OnCellDoubleClick", new DataGridViewCellEventArgs(1, row)));
            return ui.Window<T>();
        }

        /// <summary>
        /// Reads all the named boxes in one UI call and returns their texts in the order they were
        /// asked for.
        /// </summary>
        private string[] Shown(BIV2_setup window, params string[] boxes) =>
            ui.Run(() => boxes.Select(b => Ui.Find(window, b).Text).ToArray());

        private void Exit(BIV2_setup window)
        {
            ui.Click(window, "but_exit");
            // Polling has resumed only when the main window is visible, its timer is enabled and
            // prep is back to 0.
            Assert.True(ui.Run(() => ui.Main.Visible && ui.Main.timer_mobus.Enabled && ui.Main.prep == 0));
        }

        [Fact]
        public void Each_row_opens_its_sensors_window_with_its_values()
        {
            var temper = Open<BIV2_setup_temper>(0);
            Assert.Same(temper, Program.biv2_temp);
            Assert.Equal(new[] { "1", "10", "105", "Сеанс состоялся", "0", "Превышение порога", "87", "0", "25" },
                Shown(temper, "box_row", "box_address", "box_ver", "box_svazi", "box_propusk", "box_status", "box_bat", "box_min", "box_max"));
            string[] values = ui.Run(() => ((ListBox)Ui.Find(temper, "list_values")).Items.Cast<string>().ToArray());
            // Item 0 is the average and items 1 to 32 are the points, so the last point sits at
            // index 32.
            Assert.Equal(33, values.Length);
            Assert.Equal("Средняя температура: 21,5 C", values[0]);
            Assert.Equal("Точка - 32: 27,25 C", values[32]);
            Exit(temper);

            var press = Open<BIV2_setup_press>(1);
            Assert.Equal(new[] { "20", "Сеанс связи не состоялся", "5", "90", "110" }, Shown(press, "box_address", "box_svazi", "box_propusk", "box_min", "box_max"));
            Assert.Equal("Давление: 101,325 кПа", ui.Run(() => ((ListBox)Ui.Find(press, "list_values")).Items[0]));
            Exit(press);

            var shift = Open<BIV2_setup_shift>(2);
            Assert.Equal(new[] { "30", "Зарегистрирован", "0,5", "4" }, Shown(shift, "box_address", "box_svazi", "box_min", "box_max"));
            Assert.Equal(new object[] { "Уровень 1: 1,25 м", "Уровень 2: 2,5 м", "Уровень 3: 3,75 м" },
                ui.Run(() => ((ListBox)Ui.Find(shift, "list_values")).Items.Cast<object>().ToArray()));
            Exit(shift);
            // Closing all three windows must leave the table's three rows in place.
            Ui.WaitFor(() => ui.Run(() => ui.Main.Table.Rows.Count) == 3);
        }

        /// <summary>Сохранить writes the thresholds; the sensor then answers with them, and the
        /// report judges its points by them: over 30 no point reaches the maximum any more.</summary>
        [Fact]
        public void A_saved_threshold_is_read_back_and_changes_the_report()
        {
            try
            {
                var temper = Open<BIV2_setup_temper>(0);
                // The value is typed with a dot and expected back as "30,5" after reopening, so
                // the reopened window shows the value read from the device, not the text typed
                // here.
                ui.Run(() => temper.box_max.Text = "30.5");
                ui.Click(temper, "but_save");
                Exit(temper);
                temper = Open<BIV2_setup_temper>(0);
                Assert.Equal("30,5", ui.Run(() => temper.box_max.Text));
                Exit(temper);
                var report = ReportsTests.Live(ui, 1);
                // The highest point shown earlier is 27,25, below 30,5, so all 32 rows are
                // expected to be LightGreen.
                Assert.Equal(32, ReportsTests.Rows(ui, report).Length);
                Assert.All(ReportsTests.Colours(ui, report), colour => Assert.Equal("LightGreen", colour));
                ui.Click(report, "but_exit");
            }
            finally
            {
                // This runs even when an assert fails, and gives the other tests a freshly started
                // device process.
                ui.StopDevice();
                ui.StartDevice();
            }
        }
    }
}
