/*
 * Tests the hub settings window against the hub at address 1. Each test opens it from the main
 * window's settings button with polling running, changes something, and reads the hub's holding
 * registers to check that the change reached the hub. Afterwards the test checks that the main
 * window is back to polling. Open and Exit bracket the tests, except the synchronisation test,
 * which closes through the close box. The clearing test stops and starts the device in finally,
 * whatever its asserts did.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace BIV.Tests
{
    /// <summary>The БИВ3 button's settings window against the hub of the device stand-in.</summary>
    [Collection("program")]
    public class BIV3Tests
    {
        private readonly Ui ui;

        public BIV3Tests(Ui ui)
        {
            this.ui = ui;
        }

        private BIV3_nastr Open()
        {
            ui.Polling();
            ui.Quiet();
            ui.Run(() => ui.Main.but_setting.PerformClick());
            return ui.Window<BIV3_nastr>();
        }

        private void Exit(BIV3_nastr window)
        {
            ui.Click(window, "but_exit");
            // Leaving the window must give control back to the main window: it is shown again,
            // timer_mobus is running and prep is back at 0.
            Assert.True(ui.Run(() => ui.Main.Visible && ui.Main.timer_mobus.Enabled && ui.Main.prep == 0));
        }

        [Fact]
        public void Shows_the_hub_and_saves_the_sensor_count()
        {
            var window = Open();
            // These values are read from the hub and not typed in: its version and txt_propusk.
            Assert.Equal("1.2.03", ui.Run(() => Ui.Find(window, "text_ver").Text));
            Assert.Equal("2", ui.Run(() => Ui.Find(window, "txt_propusk").Text));
            var count = (NumericUpDown)Ui.Find(window, "numericUpDown1");
            Assert.Equal(7m, ui.Run(() => count.Value));
            ui.Run(() => count.Value = 9);
            ui.Click(window, "but_save_biv3");
            var saved = ui.Window<Message_save>();
            ui.Click(saved, "but_Ok");
            // Element 5 of the first 44 holding registers is where the saved count of 9 lands.
            // This checks the hub itself, not the window's copy.
            Assert.Equal(9, ui.Holding("1", 44)[5]);
            // The next reads of the window bring the hub's count back over an unsaved choice.
            ui.Run(() => count.Value = 8);
            Ui.WaitFor(() => ui.Run(() => count.Value) == 9);
            // Saving 7 again leaves the hub with the count this test started from.
            ui.Run(() => count.Value = 7);
            ui.Click(window, "but_save_biv3");
            ui.Click(ui.Window<Message_save>(), "but_Ok");
            Exit(window);
        }

        [Fact]
        public void Synchronisation_sets_the_hub_clock_to_the_computers()
        {
            var window = Open();
            // A time and date typed into the boxes go to the hub with Save, seconds and year too;
            // a box that holds one digit on the way stores nothing.
            ui.Run(() =>
            {
                // Each entry is a box suffix and its text. The hour box gets "1" and then "10", so
                // the one-digit state passes before Save. The expected result is 10:20:30 on
                // 05.06.2030.
                foreach (var box in new[] { "hour:1", "hour:10", "min:20", "sec:30", "day:05", "mon:06", "year:30" })
                    Ui.Find(window, "maskedTextBox_" + box.Split(':')[0]).Text = box.Split(':')[1];
                ((Button)Ui.Find(window, "but_save_biv3")).PerformClick();
            });
            ui.Click(ui.Window<Message_save>(), "but_Ok");
            short[] typed = ui.Holding("1", 12);
            // Registers 6 to 11 hold hour, minute, second, day, month and year since 2000, so year
            // 30 gives 2030. The hub's clock runs on after the save, hence the window of 0 to 5
            // seconds.
            var saved = new DateTime(2000 + typed[11], typed[10], typed[9], typed[6], typed[7], typed[8]);
            Assert.InRange((saved - new DateTime(2030, 6, 5, 10, 20, 30)).TotalSeconds, 0, 5);
            ui.Click(window, "but_synchro");
            var synchro = ui.Window<Synchro>();
            // The sync button stays disabled while the Synchro message is open, and only its OK
            // enables it again.
            Assert.False(ui.Run(() => window.but_synchro.Enabled));
            short[] r = ui.Holding("1", 12);
            var hub = new DateTime(2000 + r[11], r[10], r[9], r[6], r[7], r[8]);
            // The hub may be at most one second ahead of the computer and at most five behind.
            Assert.InRange((DateTime.Now - hub).TotalSeconds, -1, 5);
            ui.Click(synchro, "but_Ok");
            Assert.True(ui.Run(() => window.but_synchro.Enabled));
            // The window's close box returns to polling as Exit does.
            ui.Run(() => window.Close());
            Assert.True(ui.Run(() => ui.Main.Visible && ui.Main.timer_mobus.Enabled && ui.Main.prep == 0));
        }

        [Fact]
        public void Clearing_empties_the_hubs_sensor_list()
        {
            var window = Open();
            try
            {
                ui.Click(window, "but_clear_biv3");
                // timer1 is stopped while the Delete_ok question waits, and it runs again once
                // that question is answered.
                Assert.False(ui.Run(() => window.timer1.Enabled));
                ui.Click(ui.Window<Delete_ok>(), "but_Ok");
                // Registers 12 to 42 form the 31 sensor slots (43 read, minus the first 12), and
                // clearing must zero every one.
                Assert.Equal(new short[31], ui.Holding("1", 43).Skip(12).ToArray());
                Assert.True(ui.Run(() => window.timer1.Enabled));
                Exit(window);
                // A whole poll cycle later the table still has no sensor.
                Ui.WaitFor(() => ui.Run(() => ui.Main.progressBar1.Value) >= 5);
                Ui.WaitFor(() => ui.Run(() => ui.Main.progressBar1.Value) < 5);
                Ui.WaitFor(() => ui.Run(() => ui.Main.progressBar1.Value) >= 5);
                Assert.Equal(0, ui.Run(() => ui.Main.Table.Rows.Count));
            }
            finally
            {
                // This runs even when an assert failed, so the device is restarted whichever way
                // the test ends.
                ui.StopDevice();
                ui.StartDevice();
            }
        }
    }
}
