/*
 * The wizard's window. TaskLoader fills it with the add-ons' tasks; a chosen task runs on a worker
 * thread while the progress page shows, then the summary and results pages follow.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using TeldaLin.Assist.Client.Utilities;
using TeldaLin.Assist.Core;

namespace TeldaLin.Assist.Client
{
    /// <summary>
    /// The wizard's window: loading page, task chooser, progress, summary and results, one page at
    /// a time.
    /// </summary>
    public class MainForm : Form
    {
        /// <summary>
        /// Called by TaskLoader on the UI thread when the add-ons are loaded.
        /// </summary>
        public readonly MethodInvoker taskLoadingComplete;

        private readonly TaskLoader taskLoader = new TaskLoader();
        private ConfigurationProgress progress;

        public MainForm()
        {
            this.taskLoadingComplete = new MethodInvoker(this.TaskLoadingComplete);
            this.Text = GlobalState.Instance.ProductTitle;
            this.ClientSize = new Size(500, 400);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ShowPage(new LoadingScreen());
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            this.taskLoader.OwnerForm = this;
            this.taskLoader.Load(Path.GetDirectoryName(Application.ExecutablePath));
        }

        private void ShowPage(Control page)
        {
            this.Controls.Clear();
            page.Location = new Point(0, 0);
            page.Size = this.ClientSize;
            this.Controls.Add(page);
        }

        private void TaskLoadingComplete()
        {
            List<ITask> tasks = this.taskLoader.Plugins;
            Logger.LogInfo("Loaded {0} task(s) for mode {1}.", tasks.Count, GlobalState.Instance.LoadingMode);
            if (tasks.Count == 1)
            {
                this.RunTask(tasks[0]);
            }
            else if (tasks.Count > 1)
            {
                TaskChooser chooser = new TaskChooser();
                this.ShowPage(chooser);
                chooser.AddTaskButtons(tasks);
            }
            else
            {
                this.ShowSummary();
            }
        }

        public void Button_Click_Task(object sender, EventArgs e)
        {
            string name = ((Control)sender).Name;
            this.RunTask(this.taskLoader.Plugins.Find(t => t.Name == name));
        }

        private void RunTask(ITask task)
        {
            GlobalState.Instance.SelectedTaskType = task.TaskType;
            if (task.TaskType == TaskType.Support)
            {
                GlobalState.Instance.SupportFile = new TeldaLin.Assist.Core.SupportFile.SupportFile();
            }
            this.progress = new ConfigurationProgress();
            this.ShowPage(this.progress);
            BaseTask.StatusHandler = this.progress.SetItemStatus;

            // The task runs off the UI thread; its steps reach the progress page through Invoke.
            Thread worker = new Thread(() =>
            {
                try
                {
                    task.Perform(Logger.Instance, GlobalState.Instance);
                }
                catch (Exception ex)
                {
                    Logger.LogError("Task {0} failed: {1}", task.Name, ex.ToString());
                }
                this.BeginInvoke(new MethodInvoker(this.ShowSummary));
            });
            worker.IsBackground = true;
            worker.Start();
        }

        private void ShowSummary()
        {
            BaseTask.StatusHandler = null;
            ConfigurationSummary summary = new ConfigurationSummary();
            summary.DetailsLinkClicked += (s, e) => this.ShowResults();
            summary.MoveToInstallEndClicked += (s, e) => this.Close();
            this.ShowPage(summary);
        }

        private void ShowResults()
        {
            ConfigurationResults results = new ConfigurationResults();
            results.OverviewLinkClicked += (s, e) => this.ShowSummary();
            results.MoveToInstallEndClicked += (s, e) => this.Close();
            this.ShowPage(results);
            results.UpdateTextBox();
        }
    }
}
