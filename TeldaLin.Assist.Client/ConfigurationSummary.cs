/*
 * Builds the final results page from the shared GlobalState. The constructor tallies
 * Results.Issues by severity, then picks a title and an icon for the selected task type. It fills
 * the flow panel with count rows, a details link, any extra summary controls and a closing hint.
 * Finish calls Exit, which cleans up the support file and raises MoveToInstallEndClicked so the
 * host can move on. After a Support run with no warnings, Save asks for a path and writes the
 * support file on a BackgroundWorker, and it exits only when that write succeeds.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TeldaLin.Assist.Client.GUI;
using TeldaLin.Assist.Client.Properties;
using TeldaLin.Assist.Client.Utilities;
using TeldaLin.Assist.Core;
using Settings = TeldaLin.Assist.Client.Properties.Settings;

namespace TeldaLin.Assist.Client
{
    public partial class ConfigurationSummary : UserControl
    {
        /// <summary>
        /// Raised with a null sender and null arguments when the details link under the count rows
        /// is clicked.
        /// </summary>
        public event EventHandler DetailsLinkClicked;
        /// <summary>
        /// Raised by Exit after the support file has been cleaned up. Sender and arguments are both
        /// null, so handlers cannot rely on either.
        /// </summary>
        public event EventHandler MoveToInstallEndClicked;

        /// <summary>
        /// Created anew on each confirmed save. Its handlers run the write off the UI thread and
        /// report the outcome back through RunWorkerCompleted.
        /// </summary>
        BackgroundWorker saveWorker;

        public ConfigurationSummary()
        {
            this.InitializeComponent();

            this.ctrlNextButton.Text = Texts.ButtonFinish;
            this.ctrlSaveBtn.Text = Texts.ButtonSave;

            // Any severity other than Info, Warning or Skipped falls into errors through the
            // default branch.
            int errors = 0;
            int warnings = 0;
            int skipped = 0;
            int infos = 0;
            bool foundDataCollectionDisapproved = false;

            // With a null issue list every count stays zero. That gives the success title and
            // icon, and adds no count rows and no details link.
            if (GlobalState.Instance.Results.Issues != null)
            {
                foreach (var item in GlobalState.Instance.Results.Issues)
                {
                    switch (item.Severity)
                    {
                        case IssueSeverity.Information:
                            infos++;
                            break;
                        case IssueSeverity.Warning:
                            warnings++;
                            break;
                        case IssueSeverity.Skipped:
                            skipped++;
                            break;
                        default:
                            errors++;
                            break;
                    }
                }

                // Issue Id 121 is tracked on its own because, for Support runs, it makes the title
                // a failure and hides Save even when there are no warnings.
                foreach (var item in GlobalState.Instance.Results.Issues)
                {
                    if (item.Id == 121)
                        foundDataCollectionDisapproved = true;
                }
            }

            string title = string.Empty;
            // Only warnings choose the failed title. For example, 0 warnings and 3 errors still
            // give the success title, while an error row showing 3 is added below.
            switch (GlobalState.Instance.SelectedTaskType)
            {
                case TaskType.Install:
                    if (warnings > 0)
                        title = Texts.TitleConfigurationFailed;
                    else
                        title = Texts.TitleConfigurationSuccess;
                    break;
                case TaskType.Repair:
                    if (warnings > 0)
                        title = Texts.TitleRepairFailed;
                    else
                        title = Texts.TitleRepairSuccess;
                    break;
                case TaskType.Modify:
                    if (warnings > 0)
                        title = Texts.TitleModifyFailed;
                    else
                        title = Texts.TitleModifySuccess;
                    break;
                case TaskType.Support:
                    if (warnings > 0 || foundDataCollectionDisapproved)
                        title = Texts.TitleSupportFailed;
                    else
                        title = Texts.TitleSupportSuccess;
                    break;
                case TaskType.Uninstall:
                    if (warnings > 0)
                        title = Texts.TitleUninstallFailed;
                    else
                        title = Texts.TitleUninstallSuccess;
                    break;
                default:
                    if (warnings > 0)
                        title = Texts.TitleUnknownFailed;
                    else
                        title = Texts.TitleUnknownSuccess;
                    break;
            }

            // Fills the product placeholder token in the chosen title with the product title.
            title = title.Replace("<product>", GlobalState.Instance.ProductTitle);

            this.ctrlPageTitle.Text = title;

            if (warnings > 0)
                this.picResult.Image = Resources.blocked24;
            else
                this.picResult.Image = Resources.success24;

            // Rows go in the order warnings, errors, infos, skipped, each only when its count is
            // non-zero. The details link follows only when at least one row was added.
            if (warnings > 0 || errors > 0 || skipped > 0 || infos > 0)
            {
                if (warnings > 0)
                    this.flowSummary.Controls.Add(new ResultRow(IssueSeverity.Warning, warnings));

                if (errors > 0)
                    this.flowSummary.Controls.Add(new ResultRow(IssueSeverity.Error, errors));

                if (infos > 0)
                    this.flowSummary.Controls.Add(new ResultRow(IssueSeverity.Information, infos));

                if (skipped > 0)
                    this.flowSummary.Controls.Add(new ResultRow(IssueSeverity.Skipped, skipped));

                LinkLabel lnkTopDetail = new LinkLabel();
                Padding padding = lnkTopDetail.Margin;
                // Padding is a struct, so the margin is copied, set to left 67 and top 8, and then
                // assigned back to take effect.
                padding.Left = 67;
                padding.Top = 8;
                lnkTopDetail.Margin = padding;
                lnkTopDetail.AutoSize = true;
                lnkTopDetail.Text = Texts.DetailsLink;
                lnkTopDetail.LinkClicked += new LinkLabelLinkClickedEventHandler(lnkTopDetail_LinkClicked);
                this.flowSummary.Controls.Add(lnkTopDetail);
            }

            if (GlobalState.Instance.Results.SummaryControls != null)
            {
                // These controls come from the shared results and are moved into this panel after
                // the count rows and the link.
                foreach (UserControl item in GlobalState.Instance.Results.SummaryControls)
                {
                    this.flowSummary.Controls.Add(item);
                }
            }

            // Save is offered only after a Support run with no warnings and no issue Id 121.
            // Errors, infos and skipped items do not block it.
            bool savePossible = GlobalState.Instance.SelectedTaskType == TaskType.Support && warnings == 0 &&
                                !foundDataCollectionDisapproved;

            this.ctrlSaveBtn.Visible = savePossible;

            // The closing label sits directly under any summary controls, or 30 pixels lower when
            // there are none. Its hint matches whether Save is shown.
            if (GlobalState.Instance.Results.ShowFinishLabel)
            {
                Label lblFinish = new Label();
                Padding m = lblFinish.Margin;
                lblFinish.Font = new Font("Microsoft Sans Serif", 9.75F);
                m.Left = 41;
                if (GlobalState.Instance.Results.SummaryControls != null && GlobalState.Instance.Results.SummaryControls.Count > 0)
                    m.Top = 0;
                else
                    m.Top = 30;
                lblFinish.Margin = m;
                lblFinish.AutoSize = true;
                if (savePossible)
                    lblFinish.Text = Texts.ClickSaveToExit;
                else
                    lblFinish.Text = Texts.ClickFinishToExit;

                this.flowSummary.Controls.Add(lblFinish);
            }
        }

        private void Exit()
        {
            // Reached both from Finish and after a successful save, so the support file is cleaned
            // up on either route before the host is told to leave.
            if (GlobalState.Instance.SupportFile != null)
                GlobalState.Instance.SupportFile.CleanUp();

            if (this.MoveToInstallEndClicked != null)
            {
                this.MoveToInstallEndClicked(null, null);
            }
        }

        private void ctrlNextButton_Click(object sender, EventArgs e)
        {
            this.Exit();
        }

        private void lnkTopDetail_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (this.DetailsLinkClicked != null)
            {
                this.DetailsLinkClicked(null, null);
            }
        }

        private void ctrlSaveBtn_Click(object sender, EventArgs e)
        {
            // Both buttons are disabled first, so neither Finish nor a second save can start while
            // the dialog is open or the write is running. They are re-enabled on cancel, after a
            // failed save, or at once when there is no support file to save.
            this.ctrlNextButton.Enabled = false;
            this.ctrlSaveBtn.Enabled = false;

            if (GlobalState.Instance.SupportFile != null)
            {
                SaveFileDialog dialog = new SaveFileDialog();
                dialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                dialog.RestoreDirectory = true;
                dialog.ValidateNames = true;
                dialog.OverwritePrompt = true;
                dialog.AddExtension = true;
                dialog.DefaultExt = "vae";
                dialog.Filter = "ValneRa (*.vae)|*.vae";
                dialog.FilterIndex = 0;
                // The default name is the date as yyMMdd, the product title, the machine name and
                // the user name, joined by hyphens, with the .vae extension.
                dialog.FileName = string.Format("{0}-{1}-{2}-{3}.vae", DateTime.Now.ToString("yyMMdd"), GlobalState.Instance.ProductTitle, Environment.MachineName, Environment.UserName);

                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    this.saveWorker = new BackgroundWorker();
                    this.saveWorker.DoWork += new DoWorkEventHandler(saveWorker_DoWork);
                    this.saveWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(saveWorker_RunWorkerCompleted);

                    this.Cursor = Cursors.WaitCursor;

                    this.saveWorker.RunWorkerAsync(dialog.FileName);
                }
                else
                {
                    this.ctrlNextButton.Enabled = true;
                    this.ctrlSaveBtn.Enabled = true;
                }
                dialog.Dispose();
            }
            else
            {
                this.ctrlNextButton.Enabled = true;
                this.ctrlSaveBtn.Enabled = true;
            }
        }

        private void saveWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            this.Cursor = Cursors.Default;

            // The short-circuit matters here. When DoWork threw, reading e.Result would throw
            // again, so Result is cast only when Error is null.
            if (e.Error == null && (bool)e.Result)
            {
                Exit();
            }
            else
            {
                MessageBox.Show(Texts.FailedToSaveReport, GlobalState.Instance.ProductTitle, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                this.ctrlNextButton.Enabled = true;
                this.ctrlSaveBtn.Enabled = true;
            }
        }

        private void saveWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            string fileName = e.Argument as string;
            // Result starts as false, so both a false return from Save and a caught exception end
            // up in the failure branch of saveWorker_RunWorkerCompleted.
            e.Result = false;

            try
            {
                if (GlobalState.Instance.SupportFile.Save(fileName))
                {
                    e.Result = true;
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and swallowed, so e.Error stays null and the failure
                // reaches the UI only through the false result.
                Logger.LogError("Exception saving file as '{0}'.\n{1}", fileName, ex.ToString());
            }
        }
    }
}
