using System;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Threading;
using Xunit;

namespace BIV.Tests
{
    /// <summary>The program's Modbus classes against the device stand-in, between polls.</summary>
    [Collection("program")]
    public class ModbusTests
    {
        private readonly Ui ui;

        public ModbusTests(Ui ui)
        {
            this.ui = ui;
            ui.Polling();
            ui.Quiet();
        }

        [Fact]
        public void Input_registers_of_a_sensor_come_high_byte_first()
        {
            short[] sd = ui.Run(() => new ModBus_read_byte_04().command_read_byte(10, Ui.Port, 84));
            Assert.Equal(new short[] { 10, 0x20, 105, 3 }, new[] { sd[0], sd[1], sd[2], sd[3] });
            Assert.Equal("27,25", new convertacion().arrayInt16_to_string(new[] { sd[82], sd[83] }));
        }

        /// <summary>A float goes out low word first and comes back the same; the text may use a dot.</summary>
        [Fact]
        public void A_written_float_reads_back()
        {
            var conv = new convertacion();
            ui.Run(() => new ModBus_write_10().write_10_float("30", conv.string_to_arrayByte("12.75"), 14));
            short[] tab = ui.Holding("30", 16);
            Assert.Equal("12,75", conv.arrayInt16_to_string(new[] { tab[14], tab[15] }));
            Assert.Equal(new[] { tab[14], tab[15] }, conv.string_to_arrayint16("12,75"));
            // A culture whose decimal separator is a dot reads the text the same way.
            var culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = CultureInfo.GetCultureInfo("en-US");
            try
            {
                Assert.Equal(new[] { tab[14], tab[15] }, conv.string_to_arrayint16("12.75"));
                Assert.Equal(BitConverter.GetBytes(12.75f), conv.string_to_arrayByte("12.75"));
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
            ui.Run(() => new ModBus_write_10().write_10_float("30", conv.string_to_arrayByte("4"), 14));
        }

        [Fact]
        public void An_address_that_does_not_answer_gives_zeros()
        {
            Assert.Equal(new short[16], ui.Holding("99", 16));
            Assert.Equal(new short[100], ui.Run(() => new ModBus_read_byte_04().command_read_byte(99, Ui.Port, 18)));
        }

        /// <summary>A write that fails leaves the port closed; a value that does not fit a byte is
        /// refused before anything is sent.</summary>
        [Fact]
        public void A_failed_write_leaves_the_port_closed()
        {
            var write = new ModBus_write_10();
            var sd = new short[44];
            sd[6] = 300;
            int open = OpenPorts();
            ui.Run(() =>
            {
                Assert.ThrowsAny<Exception>(() => write.write_10_float("99", new byte[4], 14));
                Assert.ThrowsAny<Exception>(() => write.write_10_byte("99", new byte[2]));
                Assert.ThrowsAny<Exception>(() => write.write_10_array("99", new short[31], 12, 31, 0));
                Assert.ThrowsAny<Exception>(() => write.write_10_array_biv3("99", new short[12], 6, 6, 6));
                Assert.Throws<OverflowException>(() => write.command_write_multi("1", sd, 5));
            });
            Assert.Equal(open, OpenPorts());
            ui.Run(() => Assert.Throws<OverflowException>(() => write.write_10_array_biv3("1", sd, 6, 6, 6)));
        }

        /// <summary>How many files of this process are the stand-in's port.</summary>
        private static int OpenPorts()
        {
            string port = Ui.Command("readlink", Ui.Port);
            return Ui.Command("ls", $"-l /proc/{Process.GetCurrentProcess().Id}/fd").Split('\n').Count(l => l.EndsWith(" -> " + port));
        }
    }
}
