/*
 * Level sensor window: the base reads 41 input registers, then calls show_values to list the
 * levels.
 */
namespace BIV
{
    /// <summary>Датчик уровня: 41 input registers, three levels from 17.</summary>
    public class BIV2_setup_shift : BIV2_setup
    {
        public BIV2_setup_shift() : base("Датчик уровня", 41)
        {
            Program.biv2_shift = this;
        }

        protected override void show_values(short[] sd)
        {
            for (int i = 0; i < 3; i++)
            {
                // Each level spans two registers: level 2 reads 19 and 20.
                list_values.Items.Add("Уровень " + (i + 1) + ": " + value(sd, 17 + i * 2) + " м");
            }
        }
    }
}
