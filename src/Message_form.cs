/*
 * Asks a yes/no question centered over the main window, so Program.f1 must be set before it loads.
 * No closes the form and the Yes handler has no body. The designer sets StartPosition to Manual,
 * so the Location assigned in Load takes effect.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace BIV
{
    public partial class Message_form : Form
    {
        public Message_form()
        {
            InitializeComponent();
        }
        
        /// <summary>
        /// Кнопка НЕТ
        /// </summary>

        private void but_No_Click(object sender, EventArgs e)
        {
                this.Close();
        }

        private void Message_form_Load(object sender, EventArgs e)
        {
            // Replaces the designer text each time the form loads.
            lab_message.Text = "Вы хотите зарегистрировать этот порт как ModBus-порт?";
            int n = (Program.f1.Size.Width / 2) - (this.Size.Width / 2) + Program.f1.Location.X;
            int p = (Program.f1.Size.Height / 2) - (this.Size.Height / 2) + Program.f1.Location.Y;
            this.Location = new Point(n, p);

        }

        private void but_Ok_Click(object sender, EventArgs e)
        {

        }
    }
}
