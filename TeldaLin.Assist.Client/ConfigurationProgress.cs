/*
 * Shows a titled, scrolling, top-down list of the running task's steps, with one ItemProgress row
 * per step name. The constructor picks the heading once from the task type in GlobalState, so that
 * state must be set before the control is created. Workers report progress through SetItemStatus
 * from any thread. It moves the call onto the UI thread, then updates the row whose title matches
 * or appends a new one, so rows appear in the order the steps are first reported.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TeldaLin.Assist.Client.Utilities;
using TeldaLin.Assist.Core;
using TeldaLin.Assist.Client.Properties;

namespace TeldaLin.Assist.Client
{
    public class ConfigurationProgress : UserControl
    {
        #region Designer code
        private IContainer components = null;
        private FlowLayoutPanel panFlow;
        private Label lblPageTitle;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.panFlow = new System.Windows.Forms.FlowLayoutPanel();
            this.lblPageTitle = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // panFlow
            // 
            this.panFlow.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panFlow.AutoScroll = true;
            this.panFlow.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.panFlow.Location = new System.Drawing.Point(35, 31);
            this.panFlow.Name = "panFlow";
            this.panFlow.Size = new System.Drawing.Size(352, 205);
            this.panFlow.TabIndex = 0;
            this.panFlow.WrapContents = false;
            // 
            // lblPageTitle
            // 
            this.lblPageTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lblPageTitle.AutoSize = true;
            this.lblPageTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPageTitle.Location = new System.Drawing.Point(10, 0);
            this.lblPageTitle.Name = "lblPageTitle";
            this.lblPageTitle.Size = new System.Drawing.Size(271, 16);
            this.lblPageTitle.TabIndex = 1;
            this.lblPageTitle.Text = "Running <application> configuration process";
            // 
            // ConfigurationProgress
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblPageTitle);
            this.Controls.Add(this.panFlow);
            this.Name = "ConfigurationProgress";
            this.Size = new System.Drawing.Size(390, 280);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        #endregion

        #region Public members

        public ConfigurationProgress()
        {
            this.InitializeComponent();

            // The heading is chosen only here, so a later change to SelectedTaskType does not
            // retitle the control.
            string title = string.Empty;
            switch (GlobalState.Instance.SelectedTaskType)
            {
                case TaskType.Install:
                    title = Texts.TitleConfigurationProgress;
                    break;

                case TaskType.Modify:
                    title = Texts.TitleModifyProgress;
                    break;

                case TaskType.Repair:
                    title = Texts.TitleRepairProgress;
                    break;

                case TaskType.Support:
                    title = Texts.TitleSupportProgress;
                    break;

                case TaskType.Uninstall:
                    title = Texts.TitleUninstallProgress;
                    break;

                case TaskType.SetFactoryDefault:
                    title = Texts.TitleSetFactoryDefaults;
                    break;

                case TaskType.RepairDatabase:
                    title = Texts.TitleRepairDatabaseProgress;
                    break;

                case TaskType.RestoreDatabasePwd:
                    title = Texts.TitleRestoreDatabasePwd;
                    break;

                case TaskType.SQLBackupDelete:
                    title = Texts.TitleSqlBackupDelete;
                    break;

                // Task types without a case get an empty heading, and the Replace below leaves it
                // empty.
                default:
                    title = string.Empty;
                    break;
            }

            // Every occurrence of the <product> token in the chosen text becomes the product
            // title; text without the token is kept as it is.
            title = title.Replace("<product>", GlobalState.Instance.ProductTitle);
            this.lblPageTitle.Text = title;
        }

        public void SetItemStatus(string name, StatusTypes status)
        {
            // Called off the UI thread, the method calls itself again through Invoke, which blocks
            // the caller until the UI thread has applied the update.
            if (this.panFlow.InvokeRequired)
            {
                SetItemStatusCallback d = new SetItemStatusCallback(this.SetItemStatus);
                this.Invoke(d, new object[] { name, status });
            }
            else
            {
                bool found = false;
                // Controls of other types in the panel are skipped; the first row whose title
                // equals name exactly (ordinal, case-sensitive) takes the status.
                foreach (Control ctrl in this.panFlow.Controls)
                {
                    ItemProgress item = ctrl as ItemProgress;
                    if (item == null)
                        continue;

                    if (item.ItemTitle == name)
                    {
                        item.SetStatus(status);
                        found = true;
                        break;
                    }
                }

                // An unknown name gets a new row at the end of the flow, so reporting the same
                // name twice updates one row instead of adding a second.
                if (!found)
                {
                    ItemProgress newItem = new ItemProgress();
                    newItem.ItemTitle = name;
                    newItem.SetStatus(status);
                    this.panFlow.Controls.Add(newItem);
                }
            }
        }
        #endregion

        #region Private members

        /// <summary>
        /// Has the same signature as SetItemStatus, so Invoke can call that method back on the UI
        /// thread.
        /// </summary>
        private delegate void SetItemStatusCallback(string name, StatusTypes status);

        #endregion
    }
}
