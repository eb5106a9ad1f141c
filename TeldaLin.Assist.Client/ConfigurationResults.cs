/*
 * Builds and shows the results page of a maintenance task. The issues in GlobalState's results are
 * sorted and turned into HTML from the ReportTemplates fragments. That HTML is written, with its
 * icon images, into a fresh temp folder and loaded into the embedded browser. UpdateTextBox must
 * run before the page shows anything; it also fills issuesHTML, which GenerateFullReport places
 * beside a system summary block for a fuller page. The buttons do not navigate themselves: Finish
 * and Back raise events for the host, Save writes a text summary through TxtSummaryReport, and the
 * link opens the log window.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Text;
using System.Windows.Forms;
using TeldaLin.Assist.Client.Utilities;
using TeldaLin.Assist.Core;
using TeldaLin.Assist.Client.GUI;
using TeldaLin.Assist.Client.Properties;

namespace TeldaLin.Assist.Client
{
    public class ConfigurationResults : UserControl
    {
        #region Designer code
        private IContainer components = null;
        private GroupBox groupBox1;
        private Button ctrlNextButton;
        private Button ctrlSaveBtn;
        private LinkLabel lnkTechnical;
        /// <summary>
        /// Shows the generated report file; drag-and-drop, the context menu and script error
        /// dialogs are turned off in the designer code.
        /// </summary>
        private WebBrowser webBrowser1;
        private Panel panel1;
        private Button btnBack;

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfigurationResults));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.ctrlNextButton = new System.Windows.Forms.Button();
            this.ctrlSaveBtn = new System.Windows.Forms.Button();
            this.lnkTechnical = new System.Windows.Forms.LinkLabel();
            this.webBrowser1 = new System.Windows.Forms.WebBrowser();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnBack = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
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
            this.ctrlNextButton.Click += new System.EventHandler(this.CtrlNextButton_Click);
            // 
            // ctrlSaveBtn
            // 
            resources.ApplyResources(this.ctrlSaveBtn, "ctrlSaveBtn");
            this.ctrlSaveBtn.Name = "ctrlSaveBtn";
            this.ctrlSaveBtn.UseVisualStyleBackColor = true;
            this.ctrlSaveBtn.Click += new System.EventHandler(this.CtrlSaveBtn_Click);
            // 
            // lnkTechnical
            // 
            resources.ApplyResources(this.lnkTechnical, "lnkTechnical");
            this.lnkTechnical.Name = "lnkTechnical";
            this.lnkTechnical.TabStop = true;
            this.lnkTechnical.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LnkTechnical_LinkClicked);
            // 
            // webBrowser1
            // 
            this.webBrowser1.AllowWebBrowserDrop = false;
            resources.ApplyResources(this.webBrowser1, "webBrowser1");
            this.webBrowser1.IsWebBrowserContextMenuEnabled = false;
            this.webBrowser1.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowser1.Name = "webBrowser1";
            this.webBrowser1.ScriptErrorsSuppressed = true;
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.webBrowser1);
            this.panel1.Name = "panel1";
            // 
            // btnBack
            // 
            resources.ApplyResources(this.btnBack, "btnBack");
            this.btnBack.Name = "btnBack";
            this.btnBack.UseVisualStyleBackColor = true;
            this.btnBack.Click += new System.EventHandler(this.BtnBack_Click);
            // 
            // ConfigurationResults
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnBack);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.ctrlSaveBtn);
            this.Controls.Add(this.ctrlNextButton);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.lnkTechnical);
            this.Name = "ConfigurationResults";
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        #endregion

        #region Public members

        /// <summary>
        /// Raised by the Back button with a null sender and null arguments; the host decides which
        /// page to show.
        /// </summary>
        public event EventHandler OverviewLinkClicked;
        /// <summary>
        /// Raised by the Finish button, also with a null sender and null arguments.
        /// </summary>
        public event EventHandler MoveToInstallEndClicked;

        public ConfigurationResults()
        {
            InitializeComponent();

            // The captions come from the Texts resources and replace whatever the designer
            // resources set.
            this.ctrlNextButton.Text = Texts.ButtonFinish;
            this.btnBack.Text = Texts.ButtonBack;
            this.ctrlSaveBtn.Text = Texts.ButtonSave;

            this.lnkTechnical.Text = Texts.TechnicalDetailsLink;
        }
        public void UpdateTextBox()
        {
            string reportpage = ReportTemplates.headertemplate;
            issuesHTML = string.Empty;
            // Sorts the shared issue list in place, so later readers of Results.Issues see this
            // order too: higher Severity values first, then lower ProductId, then lower Id. For
            // two issues of equal severity with ProductId 2 and 5, the ProductId 2 issue comes
            // first; issues equal on all three keys compare as 0.
            GlobalState.Instance.Results.Issues.Sort(delegate(IDiscoveredIssue g1, IDiscoveredIssue g2)
                {
                    if (g1.Severity > g2.Severity)
                        return -1;

                    if (g1.Severity == g2.Severity)
                    {
                        if (g1.ProductId < g2.ProductId)
                            return -1;

                        if (g1.ProductId == g2.ProductId)
                        {
                            if (g1.Id < g2.Id)
                                return -1;

                            if (g1.Id == g2.Id)
                                return 0;
                        }
                    }

                    // Reached whenever g1 belongs after g2: it has lower severity, or a larger
                    // ProductId or Id when the earlier keys are equal.
                    return 1;
                });

            foreach (var issue in GlobalState.Instance.Results.Issues)
            {
                string severity = string.Empty;
                string image = string.Empty;

                // A severity value with no case leaves both strings empty, so its section has no
                // title and no image.
                switch (issue.Severity)
                {
                    case IssueSeverity.Repaired:
                        severity = Texts.SeverityRepairedSingular;
                        image = "repair.gif";
                        break;
                    case IssueSeverity.Information:
                        severity = Texts.SeverityInformationSingular;
                        image = "info.gif";
                        break;
                    case IssueSeverity.Warning:
                    // Unknown severity is shown as a warning. The image names must match the files
                    // saved beside the HTML below, because the page refers to them by relative
                    // name.
                    case IssueSeverity.Unknown:
                        severity = Texts.SeverityWarningSingular;
                        image = "warning.gif";
                        break;
                    case IssueSeverity.Error:
                        severity = Texts.SeverityErrorSingular;
                        image = "error.gif";
                        break;
                }

                // Each issue gets its own section heading, so two warnings in a row produce two
                // warning headings.
                var section = ReportTemplates.sectiontemplate;

                section = section.Replace("[section title]", severity);
                section = section.Replace("[image]", image);
                issuesHTML += section;


                var problem = ReportTemplates.problemtemplate;
                problem = problem.Replace("[problem title]", issue.Title);

                // With details, the description is followed by a bullet list: details "a" and "b"
                // give the description plus <ul><li>a</li><li>b</li></ul>. The texts go in as they
                // are, so any markup inside them is rendered.
                if (issue.DetailsList != null && issue.DetailsList.Count > 0)
                {
                    string problemDescription = issue.Description;
                    problemDescription += "<ul>";

                    foreach (string text in issue.DetailsList)
                    {
                        problemDescription += string.Format("<li>{0}</li>", text);
                    }

                    problemDescription += "</ul>";

                    // Add details
                    problem = problem.Replace("[problem description]", problemDescription);
                }
                else
                {
                    problem = problem.Replace("[problem description]", issue.Description);
                }


                // The codes slot of the problem fragment is filled with the issue's GetIdText
                // value.
                problem = problem.Replace("[problem codes]", issue.GetIdText());
                issuesHTML += problem;

                // A solution block, with its heading from the resources, is added only when the
                // issue has a non-empty solution.
                if (!string.IsNullOrEmpty(issue.Solution))
                {
                    var solution = ReportTemplates.solutiontemplate;
                    solution = solution.Replace("[problem solution]", issue.Solution);
                    solution = solution.Replace("[solution title]", Texts.ProblemSolutionTitle);
                    issuesHTML += solution;
                }
            }

            // The page is the header template, then the issue markup, then the footer template.
            reportpage += issuesHTML + ReportTemplates.footertemplate;

            // Create a temp folder for report pages
            
            DirectoryInfo path = Directory.CreateDirectory(Path.GetTempPath() + @"va" + Guid.NewGuid().ToString());           
            // Each call creates a new folder under the temp path, named va plus a new GUID, so
            // successive reports never overwrite one another.
            string filename = path.FullName + @"\simplereport.html";
            // Encoding.Default writes the page in the system's ANSI code page.
            File.WriteAllText(filename, reportpage, Encoding.Default);

            // Save images to folder
            Resources.error16gif.Save(path.FullName + @"\error.gif");
            // All four icons are saved whether the page uses them or not, so every image name the
            // switch above can produce resolves.
            Resources.information16gif.Save(path.FullName + @"\info.gif");
            Resources.warning16gif.Save(path.FullName + @"\warning.gif");
            Resources.repair16gif.Save(path.FullName + @"\repair.gif");
            
            // The browser loads the file from disk, so the relative image names resolve against
            // the temp folder.
            webBrowser1.Navigate(filename);
        }

        #endregion

        #region Private members

        /// <summary>
        /// Holds the issue markup built by UpdateTextBox, so GenerateFullReport can place the same
        /// list in its page.
        /// </summary>
        private string issuesHTML = string.Empty;

        /// <summary>
        /// Returns an HTML table of machine facts. It covers the current time, the OS version
        /// string, the processor count, the machine and user names, the product, the task type, the
        /// active security apps reported by SystemUtility, and the free space on each drive.
        /// </summary>
        private static string GenerateSummaryBlock()
        {
            string summary = string.Empty;

            // Add summary string
            summary += "<table>";

            summary += "<tr><td>" + HtmlUtility.MakeStrong(Texts.ReportDateTime) + "</td><td>" + DateTime.Now.ToString() + "</td></tr>";
            summary += "<tr><td>" + HtmlUtility.MakeStrong(Texts.ReportOperatingSystem) + "</td><td>" + (Environment.OSVersion.VersionString) + "</td></tr>";
            summary += "<tr><td>" + HtmlUtility.MakeStrong(Texts.ReportCPU) + "</td><td>" + (Environment.ProcessorCount) + "</td></tr>";
            summary += "<tr><td>" + HtmlUtility.MakeStrong(Texts.ReportComputerName) + "</td><td>" + (Environment.MachineName) + "</td></tr>";
            summary += "<tr><td>" + HtmlUtility.MakeStrong(Texts.ReportUser) + "</td><td>" + (Environment.UserName) + "</td></tr>";
            summary += "<tr><td>" + HtmlUtility.MakeStrong(Texts.ReportProduct) + "</td><td>" + (GlobalState.Instance.ProductTitle) + "</td></tr>";
            summary += "<tr><td>" + HtmlUtility.MakeStrong(Texts.ReportTask) + "</td><td>" + (GlobalState.Instance.SelectedTaskType.ToString()) + "</td></tr>";
            summary += "<tr><td valign=\"top\">" + HtmlUtility.MakeStrong(Texts.ReportSecurityApps) + "</td><td>";
            summary += "<table>";
            summary += "<tr><td>";
            summary += HtmlUtility.MakeStrong(Texts.ReportFirewall) + "<br>" + SystemUtility.ActiveFirewall();
            summary += "</td></tr>";
            summary += "<tr><td>";
            summary += HtmlUtility.MakeStrong(Texts.ReportAntivirus) + "<br>" + SystemUtility.ActiveAntivirus();
            summary += "</td></tr>";
            summary += "<tr><td>";
            summary += HtmlUtility.MakeStrong(Texts.ReportAntiSpyware) + "<br>" + SystemUtility.ActiveAntiSpyware();
            summary += "</td></tr>";
            summary += "</table>";
            summary += "</td></tr>";
            summary += "<tr><td valign=\"top\">" + HtmlUtility.MakeStrong(Texts.ReportDiskSpace) + "</td>";
            summary += "<td>";

            try
            {
                // Only ready, fixed drives add a line, such as "C:\, size, available-space text"
                // followed by a break; other drives add nothing. Any exception while listing
                // drives is swallowed, and the lines already added are kept, so the table below is
                // still closed.
                foreach (DriveInfo drive in DriveInfo.GetDrives())
                {
                    string value = string.Empty;
                    if (drive.IsReady && drive.DriveType == DriveType.Fixed)
                    {
                        value = string.Format("{0}, {1} {2}<br>", drive.Name, FileSystemUtility.GetFileSize(drive.TotalFreeSpace), Texts.ReportDiskAvailableSpace);
                    }

                    summary += value;
                }
            }
            catch
            {
            }

            summary += "</td></tr>";
            summary += "</table>";

            return summary;
        }

        private void CtrlNextButton_Click(object sender, EventArgs e)
        {
            // Nothing happens when no handler is attached; the same holds for the Back button.
            if (this.MoveToInstallEndClicked != null)
            {
                this.MoveToInstallEndClicked(null, null);
            }
        }

        private void CtrlSaveBtn_Click(object sender, EventArgs e)
        {
            SaveFileDialog saveFileDialog1 = new SaveFileDialog();

            // The dialog starts in the user's Documents folder and warns before overwriting. The
            // suggested name combines the machine name and today's date in yyyy-MM-dd form.
            saveFileDialog1.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            saveFileDialog1.RestoreDirectory = true;
            saveFileDialog1.ValidateNames = true;
            saveFileDialog1.OverwritePrompt = true;
            saveFileDialog1.AddExtension = true;
            saveFileDialog1.DefaultExt = "txt";
            saveFileDialog1.Filter = "txt files(*.txt) | *.txt | All files(*.*) | *.*";
            saveFileDialog1.FilterIndex = 0;
            saveFileDialog1.FileName = string.Format("Installation {0} {1}.txt", Environment.MachineName, DateTime.Now.ToString("yyyy-MM-dd"));

            // A failure while generating the text report is logged with the chosen path and shown
            // in an error box; the cursor returns to the default in both cases.
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                this.Cursor = Cursors.WaitCursor;
                try
                {
                    TxtSummaryReport report = new TxtSummaryReport();
                    report.Generate(saveFileDialog1.FileName);
                }
                catch (Exception ex)
                {
                    Logger.LogError("Exception saving textfile report as '{0}'.\n{1}", saveFileDialog1.FileName, ex.ToString());
                    MessageBox.Show(Texts.FailedToSaveReport, GlobalState.Instance.ProductTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                this.Cursor = Cursors.Default;
            }
            saveFileDialog1.Dispose();
        }

        private void LnkTechnical_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Opens the log window modally, with this control as its owner, so the results page
            // waits until it closes.
            using (var log = new LogWindow())
                log.ShowDialog(this);
        }

        private void BtnBack_Click(object sender, EventArgs e)
        {
            if (OverviewLinkClicked != null)
            {
                OverviewLinkClicked(null, null);
            }
        }

        /// <summary>
        /// Fills the saved-report template with the summary block, the issue markup from the last
        /// UpdateTextBox run and the banner file name from settings. It then writes the page into
        /// its own fresh temp folder and returns the path of the HTML file.
        /// </summary>
        private string GenerateFullReport()
        {
            string reportpage = string.Empty;

            reportpage = ReportTemplates.SavedReportTemplate;
            reportpage = reportpage.Replace("[overview]", GenerateSummaryBlock());
            reportpage = reportpage.Replace("[problemlist]", issuesHTML);
            reportpage = reportpage.Replace("[banner]", Settings.Default.BrandBanner);

            // Create a temp folder for report pages

            DirectoryInfo path = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), @"va" + Guid.NewGuid().ToString()));            
            string filename = path.FullName + @"\fullreport.html";
            File.WriteAllText(filename, reportpage, Encoding.Default);

            // Save images to folder
            Resources.error16gif.Save(path.FullName + @"\error.gif");
            Resources.information16gif.Save(path.FullName + @"\info.gif");
            Resources.warning16gif.Save(path.FullName + @"\warning.gif");
            Resources.repair16gif.Save(path.FullName + @"\repair.gif");

            // Copy image to report folder
            File.Copy(
                Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), Settings.Default.BrandBanner),
                Path.Combine(path.FullName, Settings.Default.BrandBanner));

            // Together with the banner copied from the executable's folder, this JPEG puts every
            // image the template refers to beside the HTML; File.Copy throws if the source is
            // missing or the target already exists.
            ReportTemplates.smallreportbanner.Save(path.FullName + @"\smallreportbanner.jpg");

            return filename;
        }

        #endregion
    }
}
