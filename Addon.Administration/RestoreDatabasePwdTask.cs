/*
 * Runs the application's executable with "/PWDADM" from the physical app path found in the
 * registry and waits for it to exit. A non-zero exit code is thrown as an exception. The catch
 * turns it into an UnexplainedError issue with code 0 and marks the step Failed.
 */
using System;
using System.IO;
using TeldaLin.Assist.Client.Utilities;
using TeldaLin.Assist.Core;

namespace Addon.Administration
{
    internal class RestoreDatabasePwdTask : AdministrationBaseTask
    {
        public override TaskType TaskType => TaskType.RestoreDatabasePwd;

        public override void Perform(Logger logger, GlobalState globalState)
        {
            if (!CommonTaskFunctions.InitTask())
            {
                return;
            }

            try
            {
                // The StandAlone return sits inside the try but before any status is set, so a
                // standalone run shows no step.
                if (StandAlone)
                {
                    return;
                }

                // Pending is set just before Running so the step is registered in the status list
                // first.
                SetStatus("Ändrar installationen", StatusTypes.Pending);
                SetStatus("Ändrar installationen", StatusTypes.Running);

                string dummy = "";
                string testPhysicalAppPath = "";
                string testPhysicalCommonAppPath = "";
                string testLogicalAppPath = "";
                // Of the four paths, only the physical app path is used.
                GetRegistryPaths(ref dummy, ref testPhysicalAppPath, ref testPhysicalCommonAppPath, ref testLogicalAppPath);

                using (var procInfo = System.Diagnostics.Process.Start(Path.Combine(testPhysicalAppPath, GetExeFileName()), "/PWDADM"))
                {
                    // Ensure that the hosted process can set focus when needed.
                    User32.AllowSetForegroundWindow(procInfo.Id);

                    // Blocks with no timeout until the started process exits.
                    procInfo.WaitForExit();

                    if (procInfo.ExitCode != 0)
                    {
                        // Throwing into this method's own catch gives start failures and bad exit
                        // codes the same issue and Failed status.
                        throw new Exception(string.Format("Processen avslutades med felkod {0}.", procInfo.ExitCode));
                    }
                }

                SetStatus("Ändrar installationen", StatusTypes.Completed);
            }
            catch (Exception ex)
            {
                Logger.LogError("RestoreDatabasePwd exception: {0}", ex.ToString());
                GlobalState.Instance.Results.Issues.Add(AdminIssueFactory.CreateIssue(AdminIssueFactory.AdminIssueType.UnexplainedError, 0));
                SetStatus("Ändrar installationen", StatusTypes.Failed);
            }
        }
    }
}
