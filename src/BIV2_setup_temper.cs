/*
 * Temperature sensor window: the base reads 84 input registers, then show_values lists the average
 * and 32 point temperatures.
 */
namespace BIV
{
    /// <summary>Датчик температуры: 84 input registers, the average in 18..19, 32 points from 20.</summary>
    public class BIV2_setup_temper : BIV2_setup
    {
        public BIV2_setup_temper() : base("Датчик температуры", 84)
        {
            Program.biv2_temp = this;
        }

        protected override void show_values(short[] sd)
        {
            list_values.Items.Add("Средняя температура: " + value(sd, 18) + " C");
            for (int i = 0; i < 32; i++)
            {
                // Point n reads registers 18 + 2n and 19 + 2n, so point 32 takes 82 and 83, the
                // last two of 84.
                list_values.Items.Add("Точка - " + (i + 1) + ": " + value(sd, 20 + i * 2) + " C");
            }
        }
    }
}
