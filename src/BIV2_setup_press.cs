namespace BIV
{
    /// <summary>Датчик давления: 18 input registers, the pressure in 16..17.</summary>
    public class BIV2_setup_press : BIV2_setup
    {
        public BIV2_setup_press() : base("Датчик давления", 18)
        {
            Program.biv2_press = this;
        }

        protected override void show_values(short[] sd)
        {
            list_values.Items.Add("Давление: " + value(sd, 16) + " кПа");
        }
    }
}
