using System.Collections.Generic;
using System.Linq;

namespace TeldaLin.Assist.Client.Utilities
{
    /// <summary>
    /// Severities from mildest to worst; Info and Information are one.
    /// </summary>
    public enum IssueSeverity
    {
        Repaired,
        Information,
        Skipped,
        Unknown,
        Warning,
        Error
    }

    public enum IssueProductId
    {
        Common,
        ADM
    }

    public interface IDiscoveredIssue
    {
        int Id { get; }
        IssueProductId ProductId { get; }
        IssueSeverity Severity { get; }
        string Title { get; }
        string Description { get; }
        string Solution { get; }
        List<string> DetailsList { get; }
        string GetIdText();
    }

    public class BaseIssue : IDiscoveredIssue
    {
        public int Id { get; set; }
        public IssueProductId ProductId { get; set; }
        public IssueSeverity Severity { get; set; }
        public string Title { get; set; } = string.Empty;
        public string Description { get; set; } = string.Empty;
        public string Solution { get; set; } = string.Empty;
        public List<int> SubIDs { get; } = new List<int>();
        public List<string> DetailsList { get; } = new List<string>();

        /// <summary>
        /// The code a user quotes to support, e.g. "ADM-114-0" or "ADM-114-0,3".
        /// </summary>
        public string GetIdText()
        {
            return string.Format("{0}-{1}-{2}", ProductId.ToString().ToUpper(), Id, string.Join(",", SubIDs.Select(s => s.ToString()).ToArray()));
        }
    }
}

namespace TeldaLin.Assist.Client.Utilities.CommonIssues
{
    public enum CommonIssueType
    {
        UnknownError = 1,
        ReattachDbFailure = 2,
        SqlBrowserWarning = 3,
        SqlBrowserStarted = 4
    }

    public static class CommonIssueFactory
    {
        public static BaseIssue CreateIssue(CommonIssueType issueType, int occurenceCode)
        {
            var issue = new BaseIssue { Id = (int)issueType, ProductId = IssueProductId.Common };
            switch (issueType)
            {
                case CommonIssueType.UnknownError:
                    issue.Severity = IssueSeverity.Error;
                    issue.Title = "Ett oväntat fel inträffade";
                    issue.Description = "Ett oväntat fel inträffade när databasinstansen konfigurerades.";
                    issue.Solution = "Var god kontakta Galbemex Branelia support.";
                    break;
                case CommonIssueType.ReattachDbFailure:
                    issue.Severity = IssueSeverity.Warning;
                    issue.Title = "Databaser kunde inte anslutas";
                    issue.Description = "En eller flera databasfiler i databasinstansens datakatalog kunde inte anslutas till databasinstansen.";
                    issue.Solution = "Kontrollera databasfilerna och kör Reparera databaser på nytt.";
                    break;
                case CommonIssueType.SqlBrowserWarning:
                    issue.Severity = IssueSeverity.Warning;
                    issue.Title = "Tjänsten SQL Browser kunde inte startas";
                    issue.Description = "Utan tjänsten SQL Browser kan andra datorer i nätverket inte hitta databasinstansen.";
                    issue.Solution = "Starta tjänsten SQL Browser i Windows tjänster och ställ in den på automatisk start.";
                    break;
                case CommonIssueType.SqlBrowserStarted:
                    issue.Severity = IssueSeverity.Repaired;
                    issue.Title = "Tjänsten SQL Browser har startats";
                    issue.Description = "Tjänsten SQL Browser var inte igång och har startats.";
                    break;
            }
            issue.SubIDs.Add(occurenceCode);
            return issue;
        }
    }
}
