/*
 * Repairs an installation by rerunning InstallTask.PerformInstall with this task. For XSql
 * installs, where that run skipped the file-share block, it then applies group permissions and
 * configures the app data share. InitTask runs before the StandAlone check, unlike in InstallTask.
 * Any exception becomes UnexplainedError 105.
 */
using System;
using TeldaLin.Assist.Client.Utilities;
using TeldaLin.Assist.Client.Utilities.Misc;
using TeldaLin.Assist.Core;

namespace Addon.Administration
{
    internal class RepairTask : AdministrationBaseTask
    {
        public override TaskType TaskType => TaskType.Repair;

        public override void Perform(Logger logger, GlobalState globalState)
        {
            if (!CommonTaskFunctions.InitTask())
            {
                return;
            }

            if (StandAlone)
            {
                return;
            }

            try
            {
                // Reregister Smi.
                // Recreate folder permissions
                InstallTask.PerformInstall(this);

                // Set correct ACL for share all over again. Needed after RepairDatabase.
                if (CommonTaskFunctions.GetXSqlFromReg)
                {
                    // The installed type is re-read from the registry, where PerformInstall has
                    // just stored it.
                    InstalledType installType = CommonTaskFunctions.GetInstalledType();
                    if (installType == InstalledType.Standard || installType == InstalledType.Server)
                    {
                        if (!CommonTaskFunctions.SetPermissionsForBraneliaUsers(CommonTaskFunctions.GetCommonAppPathFromReg, "BraneliaUsers"))
                        {
                            Logger.LogError("ConfigureAppDataShare: SetPermissionsForBraneliaUsers failed.");
                            GlobalState.Instance.Results.Issues.Add(AdminIssueFactory.CreateIssue(AdminIssueFactory.AdminIssueType.FailedShareError, 0));
                        }
                    }

                    CommonTaskFunctions.ConfigureAppDataShare(installType);
                }
            }
            catch (Exception ex)
            {
                Logger.LogError("Exception during repair: {0}", ex.ToString());
                GlobalState.Instance.Results.Issues.Add(AdminIssueFactory.CreateIssue(AdminIssueFactory.AdminIssueType.UnexplainedError, 105));
            }
        }
    }
}
