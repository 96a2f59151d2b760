using System;
using System.Drawing;
using System.IO.Ports;
using System.Windows.Forms;

namespace BIV
{
    /// <summary>
    /// Manual input of a port and a hub address. OK records the pair as the first search result
    /// and runs the manual search of the main window, which ends in Message_find as a search does.
    /// </summary>
    public class Handmade : Message_base
    {
        private ComboBox box_port = new ComboBox();
        private NumericUpDown box_address = new NumericUpDown();

        public Handmade() : base("Порт и адрес БИВ3", true)
        {
            this.Text = "Ручной ввод";
            but_Ok.Text = "OK";
            but_No.Text = "Отмена";
            lab_message.Size = new Size(235, 25);
            box_port.DropDownStyle = ComboBoxStyle.DropDownList;
            box_port.Items.AddRange(SerialPort.GetPortNames());
            if (box_port.Items.Count > 0)
            {
                box_port.SelectedIndex = 0;
            }
            box_port.Location = new Point(30, 50);
            box_port.Size = new Size(200, 24);
            box_address.Minimum = 1;
            box_address.Maximum = 247;
            box_address.Location = new Point(30, 85);
            box_address.Size = new Size(200, 24);
            this.Controls.Add(box_port);
            this.Controls.Add(box_address);
        }

        protected override void but_Ok_Click(object sender, EventArgs e)
        {
            Program.f1.portname[0] = box_port.Text;
            Program.f1.id[0] = (int)box_address.Value;
            Program.f1.find_var = 1;
            // Polling stops for the search, as for the other two (it would reset the progress bar).
            Program.f1.prep = 1;
            Program.f1.timer_mobus.Stop();
            Program.f1.Manual_adr_MouseUp(this, null);
            this.Close();
        }
    }
}
