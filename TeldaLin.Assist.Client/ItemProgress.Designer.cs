namespace TeldaLin.Assist.Client
{
    partial class ItemProgress
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (disposing)
                this.animationTimer.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.prgAnimation = new System.Windows.Forms.ProgressBar();
            this.lblName = new System.Windows.Forms.Label();
            this.lblStatusHeader = new System.Windows.Forms.Label();
            this.lblStatusText = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // prgAnimation
            // 
            this.prgAnimation.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.prgAnimation.Location = new System.Drawing.Point(214, 20);
            this.prgAnimation.Name = "prgAnimation";
            this.prgAnimation.Size = new System.Drawing.Size(157, 14);
            this.prgAnimation.Step = 1;
            this.prgAnimation.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.prgAnimation.TabIndex = 0;
            this.prgAnimation.Visible = false;
            // 
            // lblName
            // 
            this.lblName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblName.Location = new System.Drawing.Point(3, 4);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(208, 13);
            this.lblName.TabIndex = 1;
            this.lblName.Text = "Name";
            // 
            // lblStatusHeader
            // 
            this.lblStatusHeader.AutoSize = true;
            this.lblStatusHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStatusHeader.Location = new System.Drawing.Point(212, 4);
            this.lblStatusHeader.Name = "lblStatusHeader";
            this.lblStatusHeader.Size = new System.Drawing.Size(47, 13);
            this.lblStatusHeader.TabIndex = 2;
            this.lblStatusHeader.Text = "Status:";
            // 
            // lblStatusText
            // 
            this.lblStatusText.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblStatusText.Location = new System.Drawing.Point(265, 4);
            this.lblStatusText.Name = "lblStatusText";
            this.lblStatusText.Size = new System.Drawing.Size(148, 23);
            this.lblStatusText.TabIndex = 3;
            this.lblStatusText.Text = "status";
            // 
            // ItemProgress
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.prgAnimation);
            this.Controls.Add(this.lblStatusText);
            this.Controls.Add(this.lblStatusHeader);
            this.Controls.Add(this.lblName);
            this.Name = "ItemProgress";
            this.Size = new System.Drawing.Size(373, 40);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.ProgressBar prgAnimation;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.Label lblStatusHeader;
        private System.Windows.Forms.Label lblStatusText;
    }
}
