using System;
using System.Windows.Forms;

namespace BIV
{
    /// <summary>
    /// Вид отчета -> График: the temperature rows of the report as points, x = 1, 2, ... in row
    /// order, y = the number in the Данные cell. The two boxes turn the 3D chart.
    /// </summary>
    public partial class Graph : Form
    {
        private Graphik graphik = new Graphik();

        public Graph()
        {
            InitializeComponent();
            Program.f3 = this;
        }

        private void Graph_Load(object sender, EventArgs e)
        {
            Location = new System.Drawing.Point(Program.rep.x_loc, Program.rep.y_loc);
            graphik.initial();
            int x = 0;
            DataGridView grid = Program.rep.dataGrid_reports;
            for (int i = 0; i < grid.Rows.Count - 1; i++)
            {
                if (grid.Rows[i].Cells[2].Value.ToString() == "Датчик температуры")
                {
                    x++;
                    graphik.paint(x, Convert.ToDouble(grid.Rows[i].Cells[6].Value.ToString().Split(' ')[0]));
                }
            }
        }

        private void rotation_ValueChanged(object sender, EventArgs e)
        {
            graphik.rotate((int)num_rotation.Value, (int)num_inclination.Value);
        }

        private void Graph_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.rep.Show();
        }
    }
}
