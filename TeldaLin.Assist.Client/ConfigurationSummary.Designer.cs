namespace TeldaLin.Assist.Client
{
    partial class ConfigurationSummary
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfigurationSummary));
            this.ctrlPageTitle = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.ctrlNextButton = new System.Windows.Forms.Button();
            this.flowSummary = new System.Windows.Forms.FlowLayoutPanel();
            this.ctrlSaveBtn = new System.Windows.Forms.Button();
            this.picResult = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.picResult)).BeginInit();
            this.SuspendLayout();
            // 
            // ctrlPageTitle
            // 
            resources.ApplyResources(this.ctrlPageTitle, "ctrlPageTitle");
            this.ctrlPageTitle.Name = "ctrlPageTitle";
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // ctrlNextButton
            // 
            resources.ApplyResources(this.ctrlNextButton, "ctrlNextButton");
            this.ctrlNextButton.Name = "ctrlNextButton";
            this.ctrlNextButton.UseVisualStyleBackColor = true;
            this.ctrlNextButton.Click += new System.EventHandler(this.ctrlNextButton_Click);
            // 
            // flowSummary
            // 
            resources.ApplyResources(this.flowSummary, "flowSummary");
            this.flowSummary.Name = "flowSummary";
            // 
            // ctrlSaveBtn
            // 
            resources.ApplyResources(this.ctrlSaveBtn, "ctrlSaveBtn");
            this.ctrlSaveBtn.Name = "ctrlSaveBtn";
            this.ctrlSaveBtn.UseVisualStyleBackColor = true;
            this.ctrlSaveBtn.Click += new System.EventHandler(this.ctrlSaveBtn_Click);
            // 
            // picResult
            // 
            resources.ApplyResources(this.picResult, "picResult");
            this.picResult.Name = "picResult";
            this.picResult.TabStop = false;
            // 
            // ConfigurationSummary
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ctrlSaveBtn);
            this.Controls.Add(this.picResult);
            this.Controls.Add(this.flowSummary);
            this.Controls.Add(this.ctrlNextButton);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.ctrlPageTitle);
            this.Name = "ConfigurationSummary";
            ((System.ComponentModel.ISupportInitialize)(this.picResult)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label ctrlPageTitle;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button ctrlNextButton;
        private System.Windows.Forms.FlowLayoutPanel flowSummary;
        private System.Windows.Forms.PictureBox picResult;
        private System.Windows.Forms.Button ctrlSaveBtn;
    }
}
