namespace BIV
{
    partial class Message_form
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
            this.but_Ok = new System.Windows.Forms.Button();
            this.but_No = new System.Windows.Forms.Button();
            this.lab_message = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // but_Ok
            // 
            this.but_Ok.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.but_Ok.Location = new System.Drawing.Point(12, 122);
            this.but_Ok.Name = "but_Ok";
            this.but_Ok.Size = new System.Drawing.Size(100, 40);
            this.but_Ok.TabIndex = 0;
            this.but_Ok.Text = "Да";
            this.but_Ok.UseVisualStyleBackColor = true;
            this.but_Ok.Click += new System.EventHandler(this.but_Ok_Click);
            // 
            // but_No
            // 
            this.but_No.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.but_No.Location = new System.Drawing.Point(144, 122);
            this.but_No.Name = "but_No";
            this.but_No.Size = new System.Drawing.Size(100, 40);
            this.but_No.TabIndex = 1;
            this.but_No.Text = "Нет";
            this.but_No.UseVisualStyleBackColor = true;
            this.but_No.Click += new System.EventHandler(this.but_No_Click);
            // 
            // lab_message
            // 
            this.lab_message.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lab_message.ForeColor = System.Drawing.Color.Red;
            this.lab_message.Location = new System.Drawing.Point(27, 28);
            this.lab_message.Name = "lab_message";
            this.lab_message.Size = new System.Drawing.Size(200, 60);
            this.lab_message.TabIndex = 2;
            this.lab_message.Text = "Вы хотите зарегистрировать этот порт как ModBus?";
            this.lab_message.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // Message_form
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(259, 182);
            this.ControlBox = false;
            this.Controls.Add(this.lab_message);
            this.Controls.Add(this.but_No);
            this.Controls.Add(this.but_Ok);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(275, 220);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(275, 220);
            this.Name = "Message_form";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Сообщение";
            this.Load += new System.EventHandler(this.Message_form_Load);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Button but_Ok;
        private System.Windows.Forms.Button but_No;
        private System.Windows.Forms.Label lab_message;
    }
}
