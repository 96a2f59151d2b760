using System;

namespace BIV
{
    /// <summary>
    /// Confirms deleting the database: Да drops every table that SQLITE.create_base makes, then
    /// creates them again empty.
    /// </summary>
    public class Delete_base : Message_base
    {
        private static readonly string[] tables = { "BIV_3_table_1", "BIV_3_table_2", "BIV_2_table_4", "BIV_2_table_3_SHIFT",
            "BIV_2_table_4_SHIFT", "BIV_2_table_3_PRESS", "BIV_2_table_3_TEMPER", "BASE_ADR" };

        public Delete_base() : base("Удалить все данные из базы?", true)
        {
        }

        protected override void but_Ok_Click(object sender, EventArgs e)
        {
            SQLITE basa = new SQLITE();
            foreach (string table in tables)
            {
                basa.basa_delete(table);
            }
            basa.create_base();
            this.Close();
        }
    }
}
