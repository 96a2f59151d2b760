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
            short[] sd = ui.Run(() => new ModBus_read_byte_04().commmand_read_byte(10, Ui.Port, 84));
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
            ui.Run(() => new ModBus_write_10().write_10_float("30", conv.string_to_arrayByte("4"), 14));
        }

        [Fact]
        public void An_address_that_does_not_answer_gives_zeros()
        {
            Assert.Equal(new short[16], ui.Holding("99", 16));
            Assert.Equal(new short[100], ui.Run(() => new ModBus_read_byte_04().commmand_read_byte(99, Ui.Port, 18)));
        }
    }
}
