namespace BIV
{
    partial class Reports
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.Sensor_type_lab = new System.Windows.Forms.Label();
            this.Period_lab = new System.Windows.Forms.Label();
            this.lab_u = new System.Windows.Forms.Label();
            this.lab_per = new System.Windows.Forms.Label();
            this.radioButton_Tabl = new System.Windows.Forms.RadioButton();
            this.radioButton_Graph = new System.Windows.Forms.RadioButton();
            this.but_exit = new System.Windows.Forms.Button();
            this.but_reports = new System.Windows.Forms.Button();
            this.dataGrid_reports = new System.Windows.Forms.DataGridView();
            this.Number = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Address = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Type_sens = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Date = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Time = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Point = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Data = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Seans = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CT = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Status_mess = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BIV3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Min = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Max = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.menu = new System.Windows.Forms.MenuStrip();
            this.Select_period = new System.Windows.Forms.ToolStripMenuItem();
            this.CurrentMessToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ArhivMessToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.StartDateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.StopDateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.Select_device = new System.Windows.Forms.ToolStripMenuItem();
            this.SelectComboBox = new System.Windows.Forms.ToolStripComboBox();
            this.Vid = new System.Windows.Forms.ToolStripMenuItem();
            this.TablToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.GraphToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.Export_rep = new System.Windows.Forms.ToolStripMenuItem();
            this.excelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.текстToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_help = new System.Windows.Forms.ToolStripMenuItem();
            this.SpravkaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ProgBivToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_exit = new System.Windows.Forms.ToolStripMenuItem();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.LabStartDate = new System.Windows.Forms.ToolStripStatusLabel();
            this.StartDateTime = new System.Windows.Forms.ToolStripStatusLabel();
            this.LabEndDate = new System.Windows.Forms.ToolStripStatusLabel();
            this.EndDateTime = new System.Windows.Forms.ToolStripStatusLabel();
            this.dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.lab_search = new System.Windows.Forms.Label();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid_reports)).BeginInit();
            this.menu.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.groupBox1.Controls.Add(this.Sensor_type_lab);
            this.groupBox1.Controls.Add(this.Period_lab);
            this.groupBox1.Controls.Add(this.lab_u);
            this.groupBox1.Controls.Add(this.lab_per);
            this.groupBox1.Controls.Add(this.radioButton_Tabl);
            this.groupBox1.Controls.Add(this.radioButton_Graph);
            this.groupBox1.Controls.Add(this.but_exit);
            this.groupBox1.Controls.Add(this.but_reports);
            this.groupBox1.Controls.Add(this.dataGrid_reports);
            this.groupBox1.Location = new System.Drawing.Point(12, 38);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(1009, 635);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Отчет";
            // 
            // Sensor_type_lab
            // 
            this.Sensor_type_lab.AutoSize = true;
            this.Sensor_type_lab.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.Sensor_type_lab.Location = new System.Drawing.Point(299, 613);
            this.Sensor_type_lab.Name = "Sensor_type_lab";
            this.Sensor_type_lab.Size = new System.Drawing.Size(35, 16);
            this.Sensor_type_lab.TabIndex = 8;
            this.Sensor_type_lab.Text = "Все";
            // 
            // Period_lab
            // 
            this.Period_lab.AutoSize = true;
            this.Period_lab.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.Period_lab.Location = new System.Drawing.Point(296, 589);
            this.Period_lab.Name = "Period_lab";
            this.Period_lab.Size = new System.Drawing.Size(157, 16);
            this.Period_lab.TabIndex = 7;
            this.Period_lab.Text = "Текущие измерения";
            // 
            // lab_u
            // 
            this.lab_u.AutoSize = true;
            this.lab_u.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lab_u.Location = new System.Drawing.Point(228, 611);
            this.lab_u.Name = "lab_u";
            this.lab_u.Size = new System.Drawing.Size(68, 16);
            this.lab_u.TabIndex = 6;
            this.lab_u.Text = "Датчик   -";
            // 
            // lab_per
            // 
            this.lab_per.AutoSize = true;
            this.lab_per.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lab_per.Location = new System.Drawing.Point(149, 589);
            this.lab_per.Name = "lab_per";
            this.lab_per.Size = new System.Drawing.Size(147, 16);
            this.lab_per.TabIndex = 5;
            this.lab_per.Text = "Период измерений   -";
            // 
            // radioButton_Tabl
            // 
            this.radioButton_Tabl.AutoCheck = false;
            this.radioButton_Tabl.AutoSize = true;
            this.radioButton_Tabl.Location = new System.Drawing.Point(41, 611);
            this.radioButton_Tabl.Name = "radioButton_Tabl";
            this.radioButton_Tabl.Size = new System.Drawing.Size(68, 17);
            this.radioButton_Tabl.TabIndex = 4;
            this.radioButton_Tabl.TabStop = true;
            this.radioButton_Tabl.Text = "Таблица";
            this.radioButton_Tabl.UseVisualStyleBackColor = true;
            // 
            // radioButton_Graph
            // 
            this.radioButton_Graph.AutoCheck = false;
            this.radioButton_Graph.AutoSize = true;
            this.radioButton_Graph.Location = new System.Drawing.Point(41, 588);
            this.radioButton_Graph.Name = "radioButton_Graph";
            this.radioButton_Graph.Size = new System.Drawing.Size(63, 17);
            this.radioButton_Graph.TabIndex = 3;
            this.radioButton_Graph.TabStop = true;
            this.radioButton_Graph.Text = "График";
            this.radioButton_Graph.UseVisualStyleBackColor = true;
            // 
            // but_exit
            // 
            this.but_exit.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.but_exit.Location = new System.Drawing.Point(779, 588);
            this.but_exit.Name = "but_exit";
            this.but_exit.Size = new System.Drawing.Size(175, 35);
            this.but_exit.TabIndex = 2;
            this.but_exit.Text = "Выход";
            this.but_exit.UseVisualStyleBackColor = true;
            this.but_exit.Click += new System.EventHandler(this.but_exit_Click);
            // 
            // but_reports
            // 
            this.but_reports.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.but_reports.Location = new System.Drawing.Point(496, 588);
            this.but_reports.Name = "but_reports";
            this.but_reports.Size = new System.Drawing.Size(250, 35);
            this.but_reports.TabIndex = 1;
            this.but_reports.Text = "Формирование отчета";
            this.but_reports.UseVisualStyleBackColor = true;
            this.but_reports.Click += new System.EventHandler(this.but_reports_Click);
            // 
            // dataGrid_reports
            // 
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGrid_reports.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGrid_reports.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGrid_reports.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Number,
            this.Address,
            this.Type_sens,
            this.Date,
            this.Time,
            this.Point,
            this.Data,
            this.Seans,
            this.CT,
            this.Status_mess,
            this.BIV3,
            this.Min,
            this.Max});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGrid_reports.DefaultCellStyle = dataGridViewCellStyle2;
            this.dataGrid_reports.Location = new System.Drawing.Point(6, 19);
            this.dataGrid_reports.Name = "dataGrid_reports";
            this.dataGrid_reports.ReadOnly = true;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGrid_reports.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dataGrid_reports.RowHeadersVisible = false;
            this.dataGrid_reports.Size = new System.Drawing.Size(997, 563);
            this.dataGrid_reports.TabIndex = 0;
            // 
            // Number
            // 
            this.Number.FillWeight = 35F;
            this.Number.HeaderText = "Номер";
            this.Number.Name = "Number";
            this.Number.ReadOnly = true;
            this.Number.Width = 55;
            // 
            // Address
            // 
            this.Address.FillWeight = 40F;
            this.Address.HeaderText = "Адрес БИВ2";
            this.Address.Name = "Address";
            this.Address.ReadOnly = true;
            this.Address.Width = 65;
            // 
            // Type_sens
            // 
            this.Type_sens.HeaderText = "Тип датчика";
            this.Type_sens.Name = "Type_sens";
            this.Type_sens.ReadOnly = true;
            this.Type_sens.Width = 163;
            // 
            // Date
            // 
            this.Date.FillWeight = 50F;
            this.Date.HeaderText = "Дата";
            this.Date.Name = "Date";
            this.Date.ReadOnly = true;
            this.Date.Width = 81;
            // 
            // Time
            // 
            this.Time.FillWeight = 50F;
            this.Time.HeaderText = "Время";
            this.Time.Name = "Time";
            this.Time.ReadOnly = true;
            this.Time.Width = 82;
            // 
            // Point
            // 
            this.Point.FillWeight = 50F;
            this.Point.HeaderText = "Точка измерения";
            this.Point.Name = "Point";
            this.Point.ReadOnly = true;
            this.Point.Width = 81;
            // 
            // Data
            // 
            this.Data.FillWeight = 50F;
            this.Data.HeaderText = "Данные";
            this.Data.Name = "Data";
            this.Data.ReadOnly = true;
            this.Data.Width = 82;
            // 
            // Seans
            // 
            this.Seans.HeaderText = "Статус работы";
            this.Seans.Name = "Seans";
            this.Seans.ReadOnly = true;
            this.Seans.Width = 200;
            // 
            // CT
            // 
            this.CT.HeaderText = "Статус связи";
            this.CT.Name = "CT";
            this.CT.ReadOnly = true;
            this.CT.Width = 200;
            // 
            // Status_mess
            // 
            this.Status_mess.FillWeight = 300F;
            this.Status_mess.HeaderText = "Статус замера";
            this.Status_mess.MinimumWidth = 200;
            this.Status_mess.Name = "Status_mess";
            this.Status_mess.ReadOnly = true;
            this.Status_mess.Width = 200;
            // 
            // BIV3
            // 
            this.BIV3.FillWeight = 40F;
            this.BIV3.HeaderText = "Адрес БИВ3";
            this.BIV3.Name = "BIV3";
            this.BIV3.ReadOnly = true;
            this.BIV3.Width = 65;
            // 
            // Min
            // 
            this.Min.HeaderText = "Min";
            this.Min.Name = "Min";
            this.Min.ReadOnly = true;
            this.Min.Visible = false;
            // 
            // Max
            // 
            this.Max.HeaderText = "Max";
            this.Max.Name = "Max";
            this.Max.ReadOnly = true;
            this.Max.Visible = false;
            // 
            // menu
            // 
            this.menu.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.menu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Select_period,
            this.Select_device,
            this.Vid,
            this.Export_rep,
            this.menu_help,
            this.menu_exit});
            this.menu.Location = new System.Drawing.Point(0, 0);
            this.menu.Name = "menu";
            this.menu.ShowItemToolTips = true;
            this.menu.Size = new System.Drawing.Size(1033, 25);
            this.menu.TabIndex = 1;
            this.menu.Text = "menuStrip1";
            // 
            // Select_period
            // 
            this.Select_period.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.CurrentMessToolStripMenuItem,
            this.ArhivMessToolStripMenuItem});
            this.Select_period.Name = "Select_period";
            this.Select_period.Size = new System.Drawing.Size(115, 21);
            this.Select_period.Text = "Выбор периода";
            this.Select_period.ToolTipText = "Выбор периода измерений";
            // 
            // CurrentMessToolStripMenuItem
            // 
            this.CurrentMessToolStripMenuItem.Name = "CurrentMessToolStripMenuItem";
            this.CurrentMessToolStripMenuItem.Size = new System.Drawing.Size(196, 22);
            this.CurrentMessToolStripMenuItem.Text = "Текущие измерения";
            this.CurrentMessToolStripMenuItem.ToolTipText = "Отображение текущих измерений";
            this.CurrentMessToolStripMenuItem.Click += new System.EventHandler(this.CurrentMessToolStripMenuItem_Click);
            // 
            // ArhivMessToolStripMenuItem
            // 
            this.ArhivMessToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.StartDateToolStripMenuItem,
            this.StopDateToolStripMenuItem});
            this.ArhivMessToolStripMenuItem.Name = "ArhivMessToolStripMenuItem";
            this.ArhivMessToolStripMenuItem.Size = new System.Drawing.Size(196, 22);
            this.ArhivMessToolStripMenuItem.Text = "Архив измерений";
            this.ArhivMessToolStripMenuItem.ToolTipText = "Выбор периода измерений из базы";
            this.ArhivMessToolStripMenuItem.Click += new System.EventHandler(this.ArhivMessToolStripMenuItem_Click);
            // 
            // StartDateToolStripMenuItem
            // 
            this.StartDateToolStripMenuItem.Name = "StartDateToolStripMenuItem";
            this.StartDateToolStripMenuItem.Size = new System.Drawing.Size(214, 22);
            this.StartDateToolStripMenuItem.Text = "Начальная дата/время";
            this.StartDateToolStripMenuItem.Click += new System.EventHandler(this.StartDateToolStripMenuItem_Click);
            // 
            // StopDateToolStripMenuItem
            // 
            this.StopDateToolStripMenuItem.Name = "StopDateToolStripMenuItem";
            this.StopDateToolStripMenuItem.Size = new System.Drawing.Size(214, 22);
            this.StopDateToolStripMenuItem.Text = "Конечная дата/время";
            this.StopDateToolStripMenuItem.Click += new System.EventHandler(this.StopDateToolStripMenuItem_Click);
            // 
            // Select_device
            // 
            this.Select_device.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.SelectComboBox});
            this.Select_device.Name = "Select_device";
            this.Select_device.Size = new System.Drawing.Size(122, 21);
            this.Select_device.Text = "Выбор устройств";
            this.Select_device.ToolTipText = "Выбор устройства для построения отчета";
            this.Select_device.Click += new System.EventHandler(this.Select_device_Click);
            // 
            // SelectComboBox
            // 
            this.SelectComboBox.AutoSize = false;
            this.SelectComboBox.Items.AddRange(new object[] {
            "Все датчики",
            "Датчик температуры ",
            "Датчик давления ",
            "Датчик уровня"});
            this.SelectComboBox.Name = "SelectComboBox";
            this.SelectComboBox.Size = new System.Drawing.Size(140, 23);
            this.SelectComboBox.Click += new System.EventHandler(this.SelectComboBox_Click);
            this.SelectComboBox.TextChanged += new System.EventHandler(this.SelectComboBox_TextChanged);
            // 
            // Vid
            // 
            this.Vid.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.TablToolStripMenuItem,
            this.GraphToolStripMenuItem});
            this.Vid.Name = "Vid";
            this.Vid.Size = new System.Drawing.Size(84, 21);
            this.Vid.Text = "Вид отчета";
            // 
            // TablToolStripMenuItem
            // 
            this.TablToolStripMenuItem.Name = "TablToolStripMenuItem";
            this.TablToolStripMenuItem.Size = new System.Drawing.Size(126, 22);
            this.TablToolStripMenuItem.Text = "Таблица";
            this.TablToolStripMenuItem.Click += new System.EventHandler(this.TablToolStripMenuItem_Click);
            // 
            // GraphToolStripMenuItem
            // 
            this.GraphToolStripMenuItem.Enabled = false;
            this.GraphToolStripMenuItem.Name = "GraphToolStripMenuItem";
            this.GraphToolStripMenuItem.Size = new System.Drawing.Size(126, 22);
            this.GraphToolStripMenuItem.Text = "График";
            this.GraphToolStripMenuItem.Click += new System.EventHandler(this.GraphToolStripMenuItem_Click);
            // 
            // Export_rep
            // 
            this.Export_rep.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.excelToolStripMenuItem,
            this.текстToolStripMenuItem});
            this.Export_rep.Name = "Export_rep";
            this.Export_rep.Size = new System.Drawing.Size(111, 21);
            this.Export_rep.Text = "Экспорт отчета";
            this.Export_rep.ToolTipText = "Экспорт отчета";
            // 
            // excelToolStripMenuItem
            // 
            this.excelToolStripMenuItem.Name = "excelToolStripMenuItem";
            this.excelToolStripMenuItem.Size = new System.Drawing.Size(107, 22);
            this.excelToolStripMenuItem.Text = "Excel";
            this.excelToolStripMenuItem.Click += new System.EventHandler(this.excelToolStripMenuItem_Click);
            // 
            // текстToolStripMenuItem
            // 
            this.текстToolStripMenuItem.Name = "текстToolStripMenuItem";
            this.текстToolStripMenuItem.Size = new System.Drawing.Size(107, 22);
            this.текстToolStripMenuItem.Text = "Текст";
            this.текстToolStripMenuItem.Click += new System.EventHandler(this.текстToolStripMenuItem_Click);
            // 
            // menu_help
            // 
            this.menu_help.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.SpravkaToolStripMenuItem,
            this.ProgBivToolStripMenuItem});
            this.menu_help.Name = "menu_help";
            this.menu_help.Size = new System.Drawing.Size(70, 21);
            this.menu_help.Text = "Справка";
            this.menu_help.ToolTipText = "Справка о программе";
            // 
            // SpravkaToolStripMenuItem
            // 
            this.SpravkaToolStripMenuItem.Name = "SpravkaToolStripMenuItem";
            this.SpravkaToolStripMenuItem.Size = new System.Drawing.Size(270, 22);
            this.SpravkaToolStripMenuItem.Text = "Просмотр справки";
            this.SpravkaToolStripMenuItem.Click += new System.EventHandler(this.SpravkaToolStripMenuItem_Click);
            // 
            // ProgBivToolStripMenuItem
            // 
            this.ProgBivToolStripMenuItem.Name = "ProgBivToolStripMenuItem";
            this.ProgBivToolStripMenuItem.Size = new System.Drawing.Size(270, 22);
            this.ProgBivToolStripMenuItem.Text = "О программе БИВ-RF ТерминаЛ";
            this.ProgBivToolStripMenuItem.Click += new System.EventHandler(this.ProgBivToolStripMenuItem_Click);
            // 
            // menu_exit
            // 
            this.menu_exit.Name = "menu_exit";
            this.menu_exit.Size = new System.Drawing.Size(57, 21);
            this.menu_exit.Text = "Выход";
            this.menu_exit.ToolTipText = "Возврат в предыдущий экран";
            this.menu_exit.Click += new System.EventHandler(this.menu_exit_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.LabStartDate,
            this.StartDateTime,
            this.LabEndDate,
            this.EndDateTime});
            this.statusStrip1.Location = new System.Drawing.Point(0, 688);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(1033, 22);
            this.statusStrip1.TabIndex = 2;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // LabStartDate
            // 
            this.LabStartDate.Name = "LabStartDate";
            this.LabStartDate.Size = new System.Drawing.Size(132, 17);
            this.LabStartDate.Text = "Начальная дата/время";
            this.LabStartDate.Visible = false;
            // 
            // StartDateTime
            // 
            this.StartDateTime.AutoSize = false;
            this.StartDateTime.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.StartDateTime.ForeColor = System.Drawing.Color.Red;
            this.StartDateTime.Name = "StartDateTime";
            this.StartDateTime.Size = new System.Drawing.Size(200, 17);
            this.StartDateTime.Visible = false;
            // 
            // LabEndDate
            // 
            this.LabEndDate.Name = "LabEndDate";
            this.LabEndDate.Size = new System.Drawing.Size(125, 17);
            this.LabEndDate.Text = "Конечная дата/время";
            this.LabEndDate.Visible = false;
            // 
            // EndDateTime
            // 
            this.EndDateTime.AutoSize = false;
            this.EndDateTime.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.EndDateTime.ForeColor = System.Drawing.Color.Red;
            this.EndDateTime.Name = "EndDateTime";
            this.EndDateTime.Size = new System.Drawing.Size(200, 17);
            this.EndDateTime.Visible = false;
            // 
            // dateTimePicker1
            // 
            this.dateTimePicker1.CalendarFont = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.dateTimePicker1.Checked = false;
            this.dateTimePicker1.CustomFormat = "dd.MMMM.yyyy       Время:   HH.mm.ss";
            this.dateTimePicker1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.dateTimePicker1.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePicker1.Location = new System.Drawing.Point(719, 2);
            this.dateTimePicker1.MaximumSize = new System.Drawing.Size(296, 30);
            this.dateTimePicker1.MinimumSize = new System.Drawing.Size(296, 30);
            this.dateTimePicker1.Name = "dateTimePicker1";
            this.dateTimePicker1.Size = new System.Drawing.Size(296, 30);
            this.dateTimePicker1.TabIndex = 5;
            this.dateTimePicker1.Value = new System.DateTime(2025, 7, 30, 10, 35, 33, 0);
            this.dateTimePicker1.Visible = false;
            this.dateTimePicker1.ValueChanged += new System.EventHandler(this.dateTimePicker1_ValueChanged);
            this.dateTimePicker1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.dateTimePicker1_KeyPress);
            this.dateTimePicker1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dateTimePicker1_MouseDown);
            // 
            // progressBar
            // 
            this.progressBar.Location = new System.Drawing.Point(829, 688);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(137, 23);
            this.progressBar.TabIndex = 6;
            this.progressBar.Visible = false;
            // 
            // lab_search
            // 
            this.lab_search.AutoSize = true;
            this.lab_search.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lab_search.Location = new System.Drawing.Point(737, 692);
            this.lab_search.Name = "lab_search";
            this.lab_search.Size = new System.Drawing.Size(80, 16);
            this.lab_search.TabIndex = 7;
            this.lab_search.Text = "Обработка";
            this.lab_search.Visible = false;
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // Reports
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Cornsilk;
            this.ClientSize = new System.Drawing.Size(1033, 710);
            this.Controls.Add(this.lab_search);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.dateTimePicker1);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.menu);
            this.Controls.Add(this.groupBox1);
            this.HelpButton = true;
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(1049, 748);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(1049, 748);
            this.Name = "Reports";
            this.Text = "БИВ-RF ТерминаЛ";
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.Reports_HelpButtonClicked);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Reports_FormClosed);
            this.Load += new System.EventHandler(this.Reports_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid_reports)).EndInit();
            this.menu.ResumeLayout(false);
            this.menu.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button but_exit;
        private System.Windows.Forms.Button but_reports;
        private System.Windows.Forms.MenuStrip menu;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripMenuItem Select_period;
        private System.Windows.Forms.ToolStripMenuItem CurrentMessToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ArhivMessToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem Vid;
        private System.Windows.Forms.ToolStripMenuItem TablToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem GraphToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem Export_rep;
        private System.Windows.Forms.ToolStripMenuItem excelToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem текстToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem menu_exit;
        private System.Windows.Forms.ToolStripMenuItem menu_help;
        private System.Windows.Forms.DateTimePicker dateTimePicker1;
        private System.Windows.Forms.ToolStripMenuItem StartDateToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem StopDateToolStripMenuItem;
        private System.Windows.Forms.ToolStripStatusLabel LabStartDate;
        private System.Windows.Forms.ToolStripStatusLabel StartDateTime;
        private System.Windows.Forms.ToolStripStatusLabel LabEndDate;
        private System.Windows.Forms.ToolStripStatusLabel EndDateTime;
        private System.Windows.Forms.ToolStripMenuItem Select_device;
        public System.Windows.Forms.ToolStripComboBox SelectComboBox;
        private System.Windows.Forms.ProgressBar progressBar;
        private System.Windows.Forms.Label lab_search;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.Label lab_u;
        private System.Windows.Forms.Label lab_per;
        private System.Windows.Forms.Label Sensor_type_lab;
        private System.Windows.Forms.Label Period_lab;
        public System.Windows.Forms.DataGridView dataGrid_reports;
        public System.Windows.Forms.RadioButton radioButton_Tabl;
        public System.Windows.Forms.RadioButton radioButton_Graph;
        private System.Windows.Forms.ToolStripMenuItem SpravkaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ProgBivToolStripMenuItem;
        private System.Windows.Forms.DataGridViewTextBoxColumn Number;
        private System.Windows.Forms.DataGridViewTextBoxColumn Address;
        private System.Windows.Forms.DataGridViewTextBoxColumn Type_sens;
        private System.Windows.Forms.DataGridViewTextBoxColumn Date;
        private System.Windows.Forms.DataGridViewTextBoxColumn Time;
        private System.Windows.Forms.DataGridViewTextBoxColumn Point;
        private System.Windows.Forms.DataGridViewTextBoxColumn Data;
        private System.Windows.Forms.DataGridViewTextBoxColumn Seans;
        private System.Windows.Forms.DataGridViewTextBoxColumn CT;
        private System.Windows.Forms.DataGridViewTextBoxColumn Status_mess;
        private System.Windows.Forms.DataGridViewTextBoxColumn BIV3;
        private System.Windows.Forms.DataGridViewTextBoxColumn Min;
        private System.Windows.Forms.DataGridViewTextBoxColumn Max;
    }
}
