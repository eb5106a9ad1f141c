using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TeldaLin.Assist.Client;
using TeldaLin.Assist.Client.GUI;
using TeldaLin.Assist.Client.Utilities;
using TeldaLin.Assist.Core;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The program's pages as MainForm joins them; run under Xvfb.
    /// </summary>
    [Collection("machine")]
    public class ProgramTests
    {
        private static IEnumerable<Control> All(Control parent)
        {
            foreach (Control child in parent.Controls)
            {
                yield return child;
                foreach (var inner in All(child))
                    yield return inner;
            }
        }

        private static void Issues(params IssueSeverity[] severities)
        {
            GlobalState.Instance.Results.Issues.Clear();
            foreach (var severity in severities)
                GlobalState.Instance.Results.Issues.Add(new BaseIssue { Id = 114, ProductId = IssueProductId.ADM, Severity = severity, Title = "Titel " + severity, Description = "Beskrivning", Solution = "Lösning" });
        }

        [Fact]
        public void TaskLoaderLoadsTheTaskOfTheMode()
        {
            new AddonFixture();
            using (var form = new MainForm())
            {
                var handle = form.Handle;
                var loader = new TaskLoader { OwnerForm = form };
                GlobalState.Instance.LoadingMode = LoadingModes.SQLBackupDelete;
                loader.Load(Path.GetDirectoryName(typeof(AddonFixture).Assembly.Location));
                var until = DateTime.Now.AddSeconds(20);
                while (DateTime.Now < until && form.Controls.OfType<ConfigurationProgress>().Count() == 0 && form.Controls.OfType<ConfigurationSummary>().Count() == 0)
                    Application.DoEvents();
                Assert.Equal(new[] { TaskType.SQLBackupDelete }, loader.Plugins.Select(p => p.TaskType).ToArray());

                GlobalState.Instance.LoadingMode = LoadingModes.All;
                loader = new TaskLoader { OwnerForm = form };
                loader.Load(Path.GetDirectoryName(typeof(AddonFixture).Assembly.Location));
                until = DateTime.Now.AddSeconds(20);
                while (DateTime.Now < until && form.Controls.OfType<TaskChooser>().Count() == 0)
                    Application.DoEvents();
                // XSQL is set, so the administration add-on offers Repair and Support.
                Assert.Equal(new[] { TaskType.Repair, TaskType.Support }, loader.Plugins.Select(p => p.TaskType).OrderBy(t => t).ToArray());
                Assert.Equal(2, All(form).OfType<Button>().Count());
            }
        }

        [Fact]
        public void ProgressShowsOneRowPerStep()
        {
            GlobalState.Instance.SelectedTaskType = TaskType.Repair;
            var progress = new ConfigurationProgress();
            progress.SetItemStatus("Steg 1", StatusTypes.Running);
            progress.SetItemStatus("Steg 2", StatusTypes.Pending);
            progress.SetItemStatus("Steg 1", StatusTypes.Completed);
            var rows = All(progress).OfType<ItemProgress>().ToList();
            Assert.Equal(new[] { "Steg 1", "Steg 2" }, rows.Select(r => r.ItemTitle));
            Assert.Equal(StatusTypes.Completed, rows[0].Status);
        }

        [Fact]
        public void SummaryCountsIssuesAndOffersSaveAfterSupport()
        {
            Issues(IssueSeverity.Error, IssueSeverity.Error, IssueSeverity.Information);
            GlobalState.Instance.SelectedTaskType = TaskType.Repair;
            GlobalState.Instance.SupportFile = null;
            var summary = new ConfigurationSummary();
            var texts = All(summary).Select(c => c.Text).ToList();
            Assert.Contains("2 Fel", texts);
            Assert.Contains("1 Information", texts);
            Assert.Contains("Galbemex Administration är reparerat", texts);
            Assert.Contains("Visa detaljer", texts);
            Assert.Contains("Klicka på Slutför för att avsluta.", texts);

            Issues(IssueSeverity.Warning);
            GlobalState.Instance.SelectedTaskType = TaskType.Support;
            GlobalState.Instance.SupportFile = new TeldaLin.Assist.Core.SupportFile.SupportFile();
            texts = All(new ConfigurationSummary()).Select(c => c.Text).ToList();
            Assert.Contains("Supportfilen för Galbemex Administration kunde inte skapas", texts);
            Assert.Contains("Klicka på Slutför för att avsluta.", texts);

            Issues(IssueSeverity.Information);
            texts = All(new ConfigurationSummary()).Select(c => c.Text).ToList();
            Assert.Contains("Supportfilen för Galbemex Administration är klar", texts);
            Assert.Contains("Klicka på Spara för att spara supportfilen och avsluta.", texts);

            // Save with no support file to save leaves both buttons usable.
            GlobalState.Instance.SupportFile = null;
            var page = new ConfigurationSummary();
            var buttons = All(page).OfType<Button>().ToList();
            buttons.Single(b => b.Name == "ctrlSaveBtn").PerformClick();
            Assert.All(buttons, b => Assert.True(b.Enabled));

            // Results without summary controls still get the closing label.
            GlobalState.Instance.Results.SummaryControls = null;
            try
            {
                Assert.Contains("Klicka på Spara för att spara supportfilen och avsluta.", All(new ConfigurationSummary()).Select(c => c.Text));
            }
            finally
            {
                GlobalState.Instance.Results.SummaryControls = new List<UserControl>();
            }
        }

        [Fact]
        public void ResultsWriteTheReportAndTheTextSummary()
        {
            Issues(IssueSeverity.Warning, IssueSeverity.Error);
            GlobalState.Instance.SelectedTaskType = TaskType.Repair;
            var results = new ConfigurationResults();
            Func<string> show = () =>
            {
                var before = Directory.GetDirectories(Path.GetTempPath(), "va*");
                results.UpdateTextBox();
                var folder = Directory.GetDirectories(Path.GetTempPath(), "va*").Except(before).Single();
                return File.ReadAllText(Path.Combine(folder, "simplereport.html"));
            };
            var html = show();
            int error = html.IndexOf("Titel Error"), warning = html.IndexOf("Titel Warning");
            Assert.True(error >= 0 && error < warning);
            Assert.Contains("ADM-114-", html);

            // Shown again, as after going back to the summary, the page lists each issue once.
            html = show();
            Assert.Equal(error, html.IndexOf("Titel Error"));
            Assert.Equal(-1, html.IndexOf("Titel Error", error + 1));

            var text = Path.Combine(TestPaths.NewFolder(), "rapport.txt");
            new TxtSummaryReport().Generate(text);
            Assert.Contains("Titel Warning", File.ReadAllText(text));
            Assert.Contains("Lösning: Lösning", File.ReadAllText(text));
        }

        [Fact]
        public void LogWindowShowsTheLoggersEntries()
        {
            Logger.LogInfo("Loggrad för fönstret");
            using (var log = new LogWindow())
                Assert.Contains("Loggrad för fönstret", All(log).OfType<TextBox>().Single().Text);
        }
    }
}
