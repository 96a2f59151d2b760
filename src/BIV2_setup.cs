using System;
using System.Drawing;
using System.Windows.Forms;

namespace BIV
{
    /// <summary>
    /// What the three BIV2 sensor windows share: biv2_start reads the sensor's input registers
    /// (the count its type needs) and its thresholds (holding registers 12..13 min, 14..15 max),
    /// Сохранить writes the thresholds back, and closing gives the port back to the main window.
    /// </summary>
    public partial class BIV2_setup : Form
    {
        private static readonly string[] status_texts = { "Замер выполнен успешно", "Превышение порога", "ПП не отвечает", "Ошибка данных", "Отказ оборудования" };
        private convertacion conv = new convertacion();
        private int number;
        public string id_str;

        public BIV2_setup()
        {
            InitializeComponent();
        }

        protected BIV2_setup(string title, int number) : this()
        {
            this.Text = title;
            this.number = number;
        }

        /// <summary>Начало запуск окна БИВ2</summary>
        public void biv2_start(string ID, string row)
        {
            id_str = ID;
            box_row.Text = row;
            box_address.Text = ID;
            short[] sd = new ModBus_read_byte_04().command_read_byte(Convert.ToInt16(ID), Program.f1.Text_port.Text, number);
            short[] tab = new ModBus_ReadAO_03().command_read_AO(ID, 16, Program.f1.Text_port.Text);

            box_ver.Text = sd[2].ToString();
            if ((sd[3] & 3) < 2)
            {
                box_svazi.Text = "Сеанс связи не состоялся";
            }
            else if ((sd[3] & 3) == 2)
            {
                box_svazi.Text = "Зарегистрирован";
            }
            else
            {
                box_svazi.Text = "Сеанс состоялся";
            }
            box_propusk.Text = sd[4].ToString();
            box_status.Text = sd[13] >= 0 && sd[13] < status_texts.Length ? status_texts[sd[13]] : sd[13].ToString();
            box_bat.Text = sd[14].ToString();
            box_min.Text = conv.arrayInt16_to_string(new short[] { tab[12], tab[13] });
            box_max.Text = conv.arrayInt16_to_string(new short[] { tab[14], tab[15] });

            list_values.Items.Clear();
            show_values(sd);
        }

        /// <summary>Lists the measured values of the sensor's type.</summary>
        protected virtual void show_values(short[] sd)
        {
        }

        /// <summary>The float in registers i and i + 1, rounded to three decimals.</summary>
        protected double value(short[] sd, int i)
        {
            double df_d = Convert.ToDouble(conv.arrayInt16_to_string(new short[] { sd[i], sd[i + 1] }));
            return Math.Round(df_d * 1000) / 1000;
        }

        /// <summary>Сохранение порогов</summary>
        private void but_save_Click(object sender, EventArgs e)
        {
            ModBus_write_10 wt = new ModBus_write_10();
            wt.write_10_float(id_str, conv.string_to_arrayByte(box_min.Text), 12);
            wt.write_10_float(id_str, conv.string_to_arrayByte(box_max.Text), 14);
        }

        private void but_exit_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void BIV2_setup_Load(object sender, EventArgs e)
        {
            Location = new Point(Program.f1.x_loc, Program.f1.y_loc);
        }

        /// <summary>Закрытие окна: опрос в главном окне продолжается</summary>
        private void BIV2_setup_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.f1.prep = 0;
            Program.f1.timer_mobus.Start();
            Program.f1.timer_mobus.Enabled = true;
            Program.f1.ID_select.Text = "ModBus ID";
            Program.f1.ID_select.EndUpdate();
            Program.f1.Show();
        }
    }
}
