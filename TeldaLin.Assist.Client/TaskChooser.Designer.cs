namespace TeldaLin.Assist.Client
{
    partial class TaskChooser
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
            this.ctrlTitle = new System.Windows.Forms.Label();
            this.ctrlDescription = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // ctrlTitle
            // 
            this.ctrlTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctrlTitle.Location = new System.Drawing.Point(34, 7);
            this.ctrlTitle.Name = "ctrlTitle";
            this.ctrlTitle.Size = new System.Drawing.Size(407, 20);
            this.ctrlTitle.TabIndex = 0;
            this.ctrlTitle.Text = "label1";
            // 
            // ctrlDescription
            // 
            this.ctrlDescription.Location = new System.Drawing.Point(35, 26);
            this.ctrlDescription.Name = "ctrlDescription";
            this.ctrlDescription.Size = new System.Drawing.Size(406, 52);
            this.ctrlDescription.TabIndex = 1;
            this.ctrlDescription.Text = "label2";
            // 
            // TaskChooser
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ctrlDescription);
            this.Controls.Add(this.ctrlTitle);
            this.Name = "TaskChooser";
            this.Size = new System.Drawing.Size(444, 150);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label ctrlTitle;
        private System.Windows.Forms.Label ctrlDescription;
    }
}
