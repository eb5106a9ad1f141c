/*
 * Resets access permissions and the network share on the installation's data folder, for
 * non-standalone installs only. The data path comes from the fourth value of GetRegistryPaths.
 * Every access rule on the folder that lacks FullControl is stripped, and then permissions are set
 * again for the BraneliaUsers group. For the Administration and Forening variants, a share that
 * points at the folder is deleted and created again for that group under its old name. Each
 * failure adds its own issue and sets the section to Failed. An unexpected exception is logged and
 * recorded as an unexplained error with code 106.
 */
using ROOT.CIMV2.Win32;
using System;
using System.IO;
using System.Security.AccessControl;
using System.Security.Principal;
using TeldaLin.Assist.Client.Utilities;
using TeldaLin.Assist.Core;

namespace Addon.Administration
{
    internal class SetFactoryDefaultTask : AdministrationBaseTask
    {
        public override TaskType TaskType => TaskType.SetFactoryDefault;


        public override void Perform(Logger logger, GlobalState globalState)
        {
            if (CommonTaskFunctions.InitTask())
            {
                try
                {
                    if (!StandAlone)
                    {
                        SetStatus("Ändrar installationen", StatusTypes.Running);
                        bool failed = false;
                        string emptyPath = "";
                        string dataPath = "";
                        // Only the fourth value is used, so the other three are all written into
                        // one throwaway variable.
                        GetRegistryPaths(ref emptyPath, ref emptyPath, ref emptyPath, ref dataPath);
                        // Dropping a trailing backslash lets the path compare equal to a share's
                        // Path0 further down; "D:\Data\" becomes "D:\Data".
                        if (dataPath.EndsWith(@"\"))
                        {
                            dataPath = dataPath.Remove(dataPath.Length - 1);
                        }
                        if (Directory.Exists(dataPath))
                        {
                            DirectorySecurity directorySecurity = Directory.GetAccessControl(dataPath);
                            // The arguments include both explicit and inherited rules. A rule
                            // whose rights text lacks "FullControl" is removed, for example
                            // ReadAndExecute, Synchronize, while a FullControl rule stays. Removal
                            // only changes the in-memory descriptor until SetAccessControl writes
                            // it back.
                            foreach (FileSystemAccessRule obj in directorySecurity.GetAccessRules(true, true, typeof(NTAccount)))
                            {
                                FileSystemRights fileSystemRights = obj.FileSystemRights;
                                if (!fileSystemRights.ToString().Contains("FullControl"))
                                {
                                    directorySecurity.RemoveAccessRule(obj);
                                }
                            }
                            Directory.SetAccessControl(dataPath, directorySecurity);

                            // If this fails the method returns at once, so the share step is
                            // skipped.
                            if (!CommonTaskFunctions.SetPermissionsForBraneliaUsers(dataPath, "BraneliaUsers"))
                            {
                                GlobalState.Instance.Results.Issues.Add(AdminIssueFactory.CreateIssue(AdminIssueFactory.AdminIssueType.RestoreFailedAccesPermissionError, 0));
                                SetStatus("Ändrar installationen", StatusTypes.Failed);
                                return;
                            }
                        }
                        else
                        {
                            // A missing folder does not return. It sets failed, which blocks the
                            // Completed status, but the share lookup still runs with this path.
                            GlobalState.Instance.Results.Issues.Add(AdminIssueFactory.CreateIssue(AdminIssueFactory.AdminIssueType.RestoreFailedDirNotExistError, 0));
                            SetStatus("Ändrar installationen", StatusTypes.Failed);
                            failed = true;
                            Logger.LogInfo("RestoreFaliledDirNotExistError path: {0}", new object[]
                            {
                                dataPath
                            });
                        }


                        if (Variant == AdmVariant.Administration || Variant == AdmVariant.Forening)
                        {
                            // Takes the first share whose path matches the data folder, ignoring
                            // case.
                            Share share = null;
                            foreach (Share share2 in Share.GetInstances())
                            {
                                if (share2.Path0.Equals(dataPath, StringComparison.OrdinalIgnoreCase))
                                {
                                    share = share2;
                                    break;
                                }
                            }
                            if (share != null)
                            {
                                string name = share.Name;
                                // The old share's name is kept so the new share for the group is
                                // created under that same name.
                                FileSystemUtility.DeleteShare(share);
                                if (!CommonTaskFunctions.CreateShareForUserGroup("BraneliaUsers", name, "Share created by Galbemex BRANELIA", dataPath, true))
                                {
                                    GlobalState.Instance.Results.Issues.Add(AdminIssueFactory.CreateIssue(AdminIssueFactory.AdminIssueType.RestoreFailedShareError, 0));
                                    SetStatus("Ändrar installationen", StatusTypes.Failed);
                                    failed = true;
                                }
                            }
                        }
                        // Completed is set only if no failure was recorded; the early-return path
                        // has already set Failed itself.
                        if (!failed)
                            SetStatus("Ändrar installationen", StatusTypes.Completed);
                    }
                }
                catch (Exception ex)
                {
                    // The section status is not changed here, so whatever status it last had
                    // remains.
                    TeldaLin.Assist.Core.Logger.LogError("Exception in SetFactoryDefault: {0}", new object[]
                    {
                ex.ToString()
                    });
                    GlobalState.Instance.Results.Issues.Add(AdminIssueFactory.CreateIssue(AdminIssueFactory.AdminIssueType.UnexplainedError, 106));
                }
            }
        }
    }
}
