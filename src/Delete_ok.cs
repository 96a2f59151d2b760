using System;

namespace BIV
{
    /// <summary>
    /// Confirms clearing the hub: Да writes 0 (empty slot) to the 31 sensor addresses, registers
    /// 12..42. Either answer restarts the settings window's reads.
    /// </summary>
    public class Delete_ok : Message_base
    {
        public Delete_ok() : base("Очистить список датчиков БИВ3?", true)
        {
        }

        protected override void but_Ok_Click(object sender, EventArgs e)
        {
            ModBus_write_10 wt = new ModBus_write_10();
            wt.write_10_array(Program.biv3_setup.id_str, new short[31], 12, 31, 0);
            but_No_Click(sender, e);
        }

        protected override void but_No_Click(object sender, EventArgs e)
        {
            Program.biv3_setup.timer1.Start();
            this.Close();
        }
    }
}
