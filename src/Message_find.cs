/*
 * Shows the result of a ModBus search on the main window and, when dismissed, resets that window's
 * search controls and runs the search again. Its Load handler reads Program.f1.find_var to choose
 * the message and centers the form over the main window. The OK handler writes shared fields and
 * controls on Program.f1 and calls s, so Program.f1 must be set before this form opens.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace BIV
{
    public partial class Message_find : Form
    {
        Search_port_modbus s = new Search_port_modbus();
        public Message_find()
        {
            InitializeComponent();
            // Stores this instance in the shared static so other code can reach it.
            Program.f2 = this;
        }

        public int res;
        private void Message_find_Load(object sender, EventArgs e)
        {
             // Only 0 and 1 are handled; any other value leaves the label with its designer text
             // and prep unchanged.
             if (Program.f1.find_var == 0)
            {
                lab_find.ForeColor = Color.Red;
                lab_find.Text = "Устройства ModBus не найдены";
                Program.f1.prep = 1;
                Program.f1.port_select.Items.Clear();
                Program.f1.ID_select.Items.Clear();
            }
            else if (Program.f1.find_var == 1)
            {
                lab_find.ForeColor = Color.Black;
                lab_find.Text = "Найдены устройства ModBus";
                Program.f1.prep = 0;
            }

             // Centers over the main window: a width of 800 at X 100, with this form 275 wide,
             // gives 400 - 137 + 100 = 363.
             int n = (Program.f1.Size.Width / 2) - (this.Size.Width / 2) + Program.f1.Location.X;
             int p = (Program.f1.Size.Height / 2) - (this.Size.Height / 2) + Program.f1.Location.Y;
             this.Location = new Point(n, p);
        }

        private void button1_Click(object sender, EventArgs e)
        {
            Program.f1.result = 1;
            Program.f1.find_var = 0;
            Program.f1.progressBar1.Value = 0;
            Program.f1.progressBar1.Visible = false;
            Program.f1.lab_find.Visible = false;
            // Cleared before the search so the lists hold only what this run adds.
            Program.f1.port_select.Items.Clear();
            Program.f1.ID_select.Items.Clear();
            Program.f1.radioBut.Visible = true;
            s.search_port_MB();
            // The port controls and the timer are set up only when the search filled the first
            // port name, while tool_search is re-enabled either way.
            if (Program.f1.portname[0] != null)
            {
                Program.f1.port_select.Text = Program.f1.portname[0];
                if (Program.f1.ID_select.Items.Count > 0)
                {
                    Program.f1.text_address.Text = Program.f1.ID_select.Items[0].ToString();
                }
                Program.f1.but_setting.Enabled = true;
                Program.f1.text_address.Enabled = true;
                Program.f1.Text_port.Visible = true;
                Program.f1.ID_select.Visible = true;
                Program.f1.ID_select.Text = "ModBus ID";
                Program.f1.port_name.Visible = true;
                Program.f1.timer_mobus.Enabled = true;
                Program.f1.timer_mobus.Start();
            }
            Program.f1.tool_search.Enabled = true;
            this.Close();
           
        }
    }
}
