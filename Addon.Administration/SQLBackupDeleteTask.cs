/*
 * Deletes the SQL Server backups in a folder under the machine-wide application data directory,
 * but only when CommonTaskFunctions.InitTask returns true. The section status is set to Running
 * before the delete and to Completed after it. An exception skips the Completed status, is logged
 * with its full text, and adds an unexplained-error issue with code 4 to the shared results.
 */
using System;
using TeldaLin.Assist.Client.Utilities;
using TeldaLin.Assist.Core;

namespace Addon.Administration
{
    internal class SQLBackupDeleteTask : AdministrationBaseTask
    {
        public override TaskType TaskType => TaskType.SQLBackupDelete;

        public override void Perform(Logger logger, GlobalState globalState)
        {
            if (CommonTaskFunctions.InitTask())
            {
                try
                {
                    SetStatus(AdminGuiFactory.SectionSqlBackupDelete, StatusTypes.Running);
                    SqlServerUtility.SqlBackupDelete(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\Galbemex database backup", true);
                    SetStatus(AdminGuiFactory.SectionSqlBackupDelete, StatusTypes.Completed);
                }
                catch (Exception ex2)
                {
                    TeldaLin.Assist.Core.Logger.LogError("Exception during SqlBackupdelete.\n{0}", new object[]
                    {
                ex2.ToString()
                    });
                    GlobalState.Instance.Results.Issues.Add(AdminIssueFactory.CreateIssue(AdminIssueFactory.AdminIssueType.UnexplainedError, 4));
                }
            }
        }
    }
}
