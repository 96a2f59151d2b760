using System;
using System.Drawing;
using System.Windows.Forms;

namespace BIV
{
    /// <summary>
    /// A message centred over the main window, in the style of Message_find: OK alone, or Да / Нет
    /// for a question. The program's messages derive from it.
    /// </summary>
    public partial class Message_base : Form
    {
        public Message_base()
        {
            InitializeComponent();
        }

        public Message_base(string text, bool question = false) : this()
        {
            lab_message.Text = text;
            if (question)
            {
                but_Ok.Text = "Да";
                but_Ok.Location = new Point(12, 122);
                but_No.Visible = true;
            }
        }

        protected virtual void but_Ok_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        protected virtual void but_No_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void Message_base_Load(object sender, EventArgs e)
        {
            int n = (Program.f1.Size.Width / 2) - (this.Size.Width / 2) + Program.f1.Location.X;
            int p = (Program.f1.Size.Height / 2) - (this.Size.Height / 2) + Program.f1.Location.Y;
            this.Location = new Point(n, p);
        }
    }
}
