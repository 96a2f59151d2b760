using System;

namespace BIV
{
    /// <summary>
    /// Stops a running search: the scan ends before its next address.
    /// </summary>
    public class Stop_search : Message_base
    {
        public Stop_search() : base("Остановить поиск ModBus устройств?")
        {
            but_Ok.Text = "Стоп";
        }

        protected override void but_Ok_Click(object sender, EventArgs e)
        {
            Program.f1.end_search = 1;
            this.Close();
        }
    }
}
