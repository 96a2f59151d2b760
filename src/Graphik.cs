/*
 * Sets up and updates a temperature chart on the form reached through Program.f3. initial rebuilds
 * the "Default" chart area, the title, the legend and two series, and must run before paint or
 * rotate: paint writes to the series that initial stores, and rotate looks up the "Default" area
 * that initial creates.
 */
using System.Windows.Forms.DataVisualization.Charting;
using System.Drawing;


namespace BIV
{
    class Graphik
    {
        Series series;
        Series series_2;

        public void initial()
        {

            Legend legend = new Legend();
            Program.f3.chart1.ChartAreas.Clear();
            Program.f3.chart1.ChartAreas.Add("Default");
            Program.f3.chart1.ChartAreas["Default"].AxisX.Title = "Интервал (сек)";
            Program.f3.chart1.ChartAreas["Default"].AxisX.TitleFont = new Font("Times New Roman", 12, FontStyle.Italic);
            Program.f3.chart1.ChartAreas["Default"].AxisY.Title = "Температура (C)";
            Program.f3.chart1.ChartAreas["Default"].AxisY.TitleFont = new Font("Times New Roman", 12, FontStyle.Italic);
            Program.f3.chart1.ChartAreas["Default"].CursorX.AutoScroll = true;
            // Turning on 3D lets the Rotation and Inclination values set in rotate change how the
            // chart is drawn.
            Program.f3.chart1.ChartAreas["Default"].Area3DStyle.Enable3D = true;
            Program.f3.chart1.BackColor = Color.Gray;
            Program.f3.chart1.Series.Clear();
            Program.f3.chart1.Titles.Add("Датчик температуры").Font = new Font("Times New Roman", 12, FontStyle.Bold);
            Program.f3.chart1.ChartAreas["Default"].AxisX.Minimum = 1;
            Program.f3.chart1.ChartAreas["Default"].AxisY.Minimum = -0.05;
            Program.f3.chart1.Legends.Add(legend);

            series = Program.f3.chart1.Series.Add("Total");
            series_2 = Program.f3.chart1.Series.Add("Test");
            series.ChartType = SeriesChartType.Point;
            series.Color = Color.Blue;
            series.LegendText = "test_1";


        }

        /// <summary>
        /// Each call adds one point to the blue point series, so points build up in call order.
        /// </summary>
        public void paint(int x, double y)
        {
            series.Points.AddXY(x, y);
        }

        /// <summary>
        /// Each angle is checked on its own, with inclusive bounds, and an angle out of range
        /// leaves that setting as it was; rotate(200, 30) sets only Inclination to 30.
        /// </summary>
        public void rotate(int x, int y)
        {
            if(x>=-180 && x<=180)
            {
                Program.f3.chart1.ChartAreas["Default"].Area3DStyle.Rotation = x;
            }

            if (y >= -90 && y <= 90)
            {
                Program.f3.chart1.ChartAreas["Default"].Area3DStyle.Inclination = y;
            }
        }
    }
}
