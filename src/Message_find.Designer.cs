namespace BIV
{
    partial class Message_find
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
            this.button1 = new System.Windows.Forms.Button();
            this.lab_find = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // button1
            // 
            this.button1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.button1.Location = new System.Drawing.Point(81, 120);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(100, 40);
            this.button1.TabIndex = 0;
            this.button1.Text = "OK";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // lab_find
            // 
            this.lab_find.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lab_find.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lab_find.ForeColor = System.Drawing.Color.Red;
            this.lab_find.Location = new System.Drawing.Point(3, 54);
            this.lab_find.Name = "lab_find";
            this.lab_find.Size = new System.Drawing.Size(254, 20);
            this.lab_find.TabIndex = 1;
            this.lab_find.Text = "Устройства ModBus не найдены";
            this.lab_find.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // Message_find
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(259, 182);
            this.ControlBox = false;
            this.Controls.Add(this.lab_find);
            this.Controls.Add(this.button1);
            this.MaximumSize = new System.Drawing.Size(275, 220);
            this.MinimumSize = new System.Drawing.Size(275, 220);
            this.Name = "Message_find";
            this.Text = "Сообщение";
            this.Load += new System.EventHandler(this.Message_find_Load);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Label lab_find;
    }
}
