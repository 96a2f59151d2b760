namespace BIV
{
    partial class Graph
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.chart1 = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.lab_rotation = new System.Windows.Forms.Label();
            this.num_rotation = new System.Windows.Forms.NumericUpDown();
            this.lab_inclination = new System.Windows.Forms.Label();
            this.num_inclination = new System.Windows.Forms.NumericUpDown();
            ((System.ComponentModel.ISupportInitialize)(this.chart1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_rotation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_inclination)).BeginInit();
            this.SuspendLayout();
            // 
            // chart1
            // 
            this.chart1.Location = new System.Drawing.Point(12, 12);
            this.chart1.Name = "chart1";
            this.chart1.Size = new System.Drawing.Size(1005, 600);
            this.chart1.TabIndex = 0;
            // 
            // lab_rotation
            // 
            this.lab_rotation.Location = new System.Drawing.Point(12, 630);
            this.lab_rotation.Name = "lab_rotation";
            this.lab_rotation.Size = new System.Drawing.Size(100, 20);
            this.lab_rotation.Text = "Поворот";
            // 
            // num_rotation
            // 
            this.num_rotation.Location = new System.Drawing.Point(115, 628);
            this.num_rotation.Maximum = new decimal(new int[] { 180, 0, 0, 0 });
            this.num_rotation.Minimum = new decimal(new int[] { 180, 0, 0, -2147483648 });
            this.num_rotation.Name = "num_rotation";
            this.num_rotation.Size = new System.Drawing.Size(80, 20);
            this.num_rotation.TabIndex = 1;
            this.num_rotation.ValueChanged += new System.EventHandler(this.rotation_ValueChanged);
            // 
            // lab_inclination
            // 
            this.lab_inclination.Location = new System.Drawing.Point(230, 630);
            this.lab_inclination.Name = "lab_inclination";
            this.lab_inclination.Size = new System.Drawing.Size(100, 20);
            this.lab_inclination.Text = "Наклон";
            // 
            // num_inclination
            // 
            this.num_inclination.Location = new System.Drawing.Point(333, 628);
            this.num_inclination.Maximum = new decimal(new int[] { 90, 0, 0, 0 });
            this.num_inclination.Minimum = new decimal(new int[] { 90, 0, 0, -2147483648 });
            this.num_inclination.Name = "num_inclination";
            this.num_inclination.Size = new System.Drawing.Size(80, 20);
            this.num_inclination.TabIndex = 2;
            this.num_inclination.ValueChanged += new System.EventHandler(this.rotation_ValueChanged);
            // 
            // Graph
            // 
            this.ClientSize = new System.Drawing.Size(1033, 670);
            this.Controls.Add(this.chart1);
            this.Controls.Add(this.lab_rotation);
            this.Controls.Add(this.num_rotation);
            this.Controls.Add(this.lab_inclination);
            this.Controls.Add(this.num_inclination);
            this.MaximizeBox = false;
            this.Name = "Graph";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "График";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Graph_FormClosed);
            this.Load += new System.EventHandler(this.Graph_Load);
            ((System.ComponentModel.ISupportInitialize)(this.chart1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_rotation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_inclination)).EndInit();
            this.ResumeLayout(false);

        }

        public System.Windows.Forms.DataVisualization.Charting.Chart chart1;
        private System.Windows.Forms.Label lab_rotation;
        private System.Windows.Forms.NumericUpDown num_rotation;
        private System.Windows.Forms.Label lab_inclination;
        private System.Windows.Forms.NumericUpDown num_inclination;
    }
}
