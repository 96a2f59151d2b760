using System;

namespace BIV
{
    /// <summary>
    /// Shown after BIV3_nastr has set the hub's clock; OK gives the sync button back.
    /// </summary>
    public class Synchro : Message_base
    {
        public Synchro() : base("Время и дата БИВ3 установлены по времени и дате компьютера")
        {
        }

        protected override void but_Ok_Click(object sender, EventArgs e)
        {
            Program.biv3_setup.but_synchro.Enabled = true;
            this.Close();
        }
    }
}
