/*
 * Writes the results of the finished task to a plain text file.
 */
using System;
using System.IO;
using System.Text;
using TeldaLin.Assist.Client.Utilities;

namespace TeldaLin.Assist.Client
{
    /// <summary>
    /// The results page as a plain text file: product, task and time, then each issue with its
    /// severity, description, solution and code.
    /// </summary>
    public class TxtSummaryReport
    {
        public void Generate(string path)
        {
            var text = new StringBuilder();
            text.AppendLine(Texts.ReportProduct + ": " + GlobalState.Instance.ProductTitle);
            text.AppendLine(Texts.ReportTask + ": " + GlobalState.Instance.SelectedTaskType);
            text.AppendLine(Texts.ReportDateTime + ": " + DateTime.Now);
            text.AppendLine(Texts.ReportComputerName + ": " + Environment.MachineName);
            foreach (var issue in GlobalState.Instance.Results.Issues)
            {
                text.AppendLine();
                text.AppendLine(issue.Severity + ": " + issue.Title);
                text.AppendLine(issue.Description);
                foreach (var detail in issue.DetailsList)
                    text.AppendLine("  " + detail);
                if (!string.IsNullOrEmpty(issue.Solution))
                    text.AppendLine(Texts.ProblemSolutionTitle + ": " + issue.Solution);
                text.AppendLine(issue.GetIdText());
            }
            File.WriteAllText(path, text.ToString(), Encoding.UTF8);
        }
    }
}
