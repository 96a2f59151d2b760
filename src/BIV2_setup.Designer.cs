namespace BIV
{
    partial class BIV2_setup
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
            this.lab_row = new System.Windows.Forms.Label();
            this.box_row = new System.Windows.Forms.TextBox();
            this.lab_address = new System.Windows.Forms.Label();
            this.box_address = new System.Windows.Forms.TextBox();
            this.lab_ver = new System.Windows.Forms.Label();
            this.box_ver = new System.Windows.Forms.TextBox();
            this.lab_svazi = new System.Windows.Forms.Label();
            this.box_svazi = new System.Windows.Forms.TextBox();
            this.lab_propusk = new System.Windows.Forms.Label();
            this.box_propusk = new System.Windows.Forms.TextBox();
            this.lab_status = new System.Windows.Forms.Label();
            this.box_status = new System.Windows.Forms.TextBox();
            this.lab_bat = new System.Windows.Forms.Label();
            this.box_bat = new System.Windows.Forms.TextBox();
            this.lab_min = new System.Windows.Forms.Label();
            this.box_min = new System.Windows.Forms.TextBox();
            this.lab_max = new System.Windows.Forms.Label();
            this.box_max = new System.Windows.Forms.TextBox();
            this.list_values = new System.Windows.Forms.ListBox();
            this.but_save = new System.Windows.Forms.Button();
            this.but_exit = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lab_row
            // 
            this.lab_row.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lab_row.Location = new System.Drawing.Point(20, 23);
            this.lab_row.Name = "lab_row";
            this.lab_row.Size = new System.Drawing.Size(190, 20);
            this.lab_row.Text = "Номер в таблице";
            // 
            // box_row
            // 
            this.box_row.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.box_row.Location = new System.Drawing.Point(220, 20);
            this.box_row.Name = "box_row";
            this.box_row.ReadOnly = true;
            this.box_row.Size = new System.Drawing.Size(260, 22);
            this.box_row.TabIndex = 0;
            // 
            // lab_address
            // 
            this.lab_address.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lab_address.Location = new System.Drawing.Point(20, 53);
            this.lab_address.Name = "lab_address";
            this.lab_address.Size = new System.Drawing.Size(190, 20);
            this.lab_address.Text = "Адрес датчика";
            // 
            // box_address
            // 
            this.box_address.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.box_address.Location = new System.Drawing.Point(220, 50);
            this.box_address.Name = "box_address";
            this.box_address.ReadOnly = true;
            this.box_address.Size = new System.Drawing.Size(260, 22);
            this.box_address.TabIndex = 1;
            // 
            // lab_ver
            // 
            this.lab_ver.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lab_ver.Location = new System.Drawing.Point(20, 83);
            this.lab_ver.Name = "lab_ver";
            this.lab_ver.Size = new System.Drawing.Size(190, 20);
            this.lab_ver.Text = "Версия ПО";
            // 
            // box_ver
            // 
            this.box_ver.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.box_ver.Location = new System.Drawing.Point(220, 80);
            this.box_ver.Name = "box_ver";
            this.box_ver.ReadOnly = true;
            this.box_ver.Size = new System.Drawing.Size(260, 22);
            this.box_ver.TabIndex = 2;
            // 
            // lab_svazi
            // 
            this.lab_svazi.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lab_svazi.Location = new System.Drawing.Point(20, 113);
            this.lab_svazi.Name = "lab_svazi";
            this.lab_svazi.Size = new System.Drawing.Size(190, 20);
            this.lab_svazi.Text = "Статус связи";
            // 
            // box_svazi
            // 
            this.box_svazi.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.box_svazi.Location = new System.Drawing.Point(220, 110);
            this.box_svazi.Name = "box_svazi";
            this.box_svazi.ReadOnly = true;
            this.box_svazi.Size = new System.Drawing.Size(260, 22);
            this.box_svazi.TabIndex = 3;
            // 
            // lab_propusk
            // 
            this.lab_propusk.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lab_propusk.Location = new System.Drawing.Point(20, 143);
            this.lab_propusk.Name = "lab_propusk";
            this.lab_propusk.Size = new System.Drawing.Size(190, 20);
            this.lab_propusk.Text = "Пропуск сеансов";
            // 
            // box_propusk
            // 
            this.box_propusk.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.box_propusk.Location = new System.Drawing.Point(220, 140);
            this.box_propusk.Name = "box_propusk";
            this.box_propusk.ReadOnly = true;
            this.box_propusk.Size = new System.Drawing.Size(260, 22);
            this.box_propusk.TabIndex = 4;
            // 
            // lab_status
            // 
            this.lab_status.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lab_status.Location = new System.Drawing.Point(20, 173);
            this.lab_status.Name = "lab_status";
            this.lab_status.Size = new System.Drawing.Size(190, 20);
            this.lab_status.Text = "Статус замера";
            // 
            // box_status
            // 
            this.box_status.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.box_status.Location = new System.Drawing.Point(220, 170);
            this.box_status.Name = "box_status";
            this.box_status.ReadOnly = true;
            this.box_status.Size = new System.Drawing.Size(260, 22);
            this.box_status.TabIndex = 5;
            // 
            // lab_bat
            // 
            this.lab_bat.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lab_bat.Location = new System.Drawing.Point(20, 203);
            this.lab_bat.Name = "lab_bat";
            this.lab_bat.Size = new System.Drawing.Size(190, 20);
            this.lab_bat.Text = "Статус батареи";
            // 
            // box_bat
            // 
            this.box_bat.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.box_bat.Location = new System.Drawing.Point(220, 200);
            this.box_bat.Name = "box_bat";
            this.box_bat.ReadOnly = true;
            this.box_bat.Size = new System.Drawing.Size(260, 22);
            this.box_bat.TabIndex = 6;
            // 
            // lab_min
            // 
            this.lab_min.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lab_min.Location = new System.Drawing.Point(20, 233);
            this.lab_min.Name = "lab_min";
            this.lab_min.Size = new System.Drawing.Size(190, 20);
            this.lab_min.Text = "Минимальный порог";
            // 
            // box_min
            // 
            this.box_min.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.box_min.Location = new System.Drawing.Point(220, 230);
            this.box_min.Name = "box_min";
            this.box_min.Size = new System.Drawing.Size(260, 22);
            this.box_min.TabIndex = 7;
            // 
            // lab_max
            // 
            this.lab_max.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lab_max.Location = new System.Drawing.Point(20, 263);
            this.lab_max.Name = "lab_max";
            this.lab_max.Size = new System.Drawing.Size(190, 20);
            this.lab_max.Text = "Максимальный порог";
            // 
            // box_max
            // 
            this.box_max.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.box_max.Location = new System.Drawing.Point(220, 260);
            this.box_max.Name = "box_max";
            this.box_max.Size = new System.Drawing.Size(260, 22);
            this.box_max.TabIndex = 8;
            // 
            // list_values
            // 
            this.list_values.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.list_values.Location = new System.Drawing.Point(20, 295);
            this.list_values.Name = "list_values";
            this.list_values.Size = new System.Drawing.Size(460, 220);
            this.list_values.TabIndex = 9;
            // 
            // but_save
            // 
            this.but_save.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.but_save.Location = new System.Drawing.Point(20, 530);
            this.but_save.Name = "but_save";
            this.but_save.Size = new System.Drawing.Size(175, 35);
            this.but_save.TabIndex = 10;
            this.but_save.Text = "Сохранить";
            this.but_save.UseVisualStyleBackColor = true;
            this.but_save.Click += new System.EventHandler(this.but_save_Click);
            // 
            // but_exit
            // 
            this.but_exit.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.but_exit.Location = new System.Drawing.Point(305, 530);
            this.but_exit.Name = "but_exit";
            this.but_exit.Size = new System.Drawing.Size(175, 35);
            this.but_exit.TabIndex = 11;
            this.but_exit.Text = "Выход";
            this.but_exit.UseVisualStyleBackColor = true;
            this.but_exit.Click += new System.EventHandler(this.but_exit_Click);
            // 
            // BIV2_setup
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Cornsilk;
            this.ClientSize = new System.Drawing.Size(500, 580);
            this.Controls.Add(this.lab_row);
            this.Controls.Add(this.box_row);
            this.Controls.Add(this.lab_address);
            this.Controls.Add(this.box_address);
            this.Controls.Add(this.lab_ver);
            this.Controls.Add(this.box_ver);
            this.Controls.Add(this.lab_svazi);
            this.Controls.Add(this.box_svazi);
            this.Controls.Add(this.lab_propusk);
            this.Controls.Add(this.box_propusk);
            this.Controls.Add(this.lab_status);
            this.Controls.Add(this.box_status);
            this.Controls.Add(this.lab_bat);
            this.Controls.Add(this.box_bat);
            this.Controls.Add(this.lab_min);
            this.Controls.Add(this.box_min);
            this.Controls.Add(this.lab_max);
            this.Controls.Add(this.box_max);
            this.Controls.Add(this.list_values);
            this.Controls.Add(this.but_save);
            this.Controls.Add(this.but_exit);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BIV2_setup";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.BIV2_setup_FormClosed);
            this.Load += new System.EventHandler(this.BIV2_setup_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label lab_row;
        private System.Windows.Forms.TextBox box_row;
        private System.Windows.Forms.Label lab_address;
        private System.Windows.Forms.TextBox box_address;
        private System.Windows.Forms.Label lab_ver;
        private System.Windows.Forms.TextBox box_ver;
        private System.Windows.Forms.Label lab_svazi;
        private System.Windows.Forms.TextBox box_svazi;
        private System.Windows.Forms.Label lab_propusk;
        private System.Windows.Forms.TextBox box_propusk;
        private System.Windows.Forms.Label lab_status;
        private System.Windows.Forms.TextBox box_status;
        private System.Windows.Forms.Label lab_bat;
        private System.Windows.Forms.TextBox box_bat;
        private System.Windows.Forms.Label lab_min;
        public System.Windows.Forms.TextBox box_min;
        private System.Windows.Forms.Label lab_max;
        public System.Windows.Forms.TextBox box_max;
        protected System.Windows.Forms.ListBox list_values;
        private System.Windows.Forms.Button but_save;
        private System.Windows.Forms.Button but_exit;
    }
}
