/*
 * Applies a "common=" path from the command line to the App Paths registry entry for the
 * application's executable, then runs the shared checks. Issues from earlier runs are cleared
 * first. Two status steps frame the work. Registry write failures record ModifyWriteRegistryError
 * with code 0 or 1, mark the step Failed and return early. Missing folders record code 2 or 3 and
 * let the run continue.
 */
using Microsoft.Win32;
using System;
using System.IO;
using TeldaLin.Assist.Client.Utilities;
using TeldaLin.Assist.Client.Utilities.Misc;
using TeldaLin.Assist.Core;

namespace Addon.Administration
{
    internal class ModifyTask : AdministrationBaseTask
    {
        public override TaskType TaskType => TaskType.Modify;

        public override void Perform(Logger logger, GlobalState globalState)
        {
            // Clear old issues which are not to be shown anymore.
            GlobalState.Instance.Results.Issues.Clear();

            if (StandAlone)
            {
                return;
            }

            CommonTaskFunctions.DeleteConfigurationInProgress();

            SetStatus("Ändrar installationen", StatusTypes.Pending);
            SetStatus("Kontrollerar installationen", StatusTypes.Pending);

            /* *************************************************************
             * Modify installation
             * *************************************************************/

            SetStatus("Ändrar installationen", StatusTypes.Running);

            InstalledType installType = CommonTaskFunctions.GetInstalledType();

            // The whole command line is lower-cased only to detect the switch. The value itself is
            // then taken from the individual argument, so its original case is kept.
            string curparam = Environment.CommandLine.ToLower();
            if (curparam.Contains("common="))
            {
                string commonArg = Array.Find(Environment.GetCommandLineArgs(), arg => arg.ToLower().Contains("common="));
                int pos = commonArg.ToLower().IndexOf("common=");
                // Seven is the length of "common=". For example, an argument
                // common="C:\Data\Common" yields "C:\Data\Common" with its quotes; the steps below
                // strip the quotes and append a backslash, giving C:\Data\Common\.
                string commonPath = commonArg.Substring(pos + 7);
                if (commonPath.StartsWith("\""))
                {
                    commonPath = commonPath.Remove(0, 1);
                }
                if (commonPath.EndsWith("\""))
                {
                    commonPath = commonPath.Remove(commonPath.Length - 1);
                }
                if (!commonPath.EndsWith(@"\"))
                {
                    commonPath += @"\";
                }

                // The trailing backslash is dropped so GetDirectoryName returns the parent folder.
                // C:\Data\Common\ becomes C:\Data, and a backslash is added again below to give
                // C:\Data\.
                string commonApp = Path.GetDirectoryName(commonPath.Remove(commonPath.Length - 1));   // to remove trailing backslash

                if (Directory.Exists(commonPath))
                {
                    if (Directory.Exists(commonApp))
                    {
                        if (!commonApp.EndsWith(@"\"))
                        {
                            commonApp += @"\";
                        }

                        var myExeFilename = GetExeFileName();
                        string regPath = @"Microsoft\Windows\CurrentVersion\App Paths\";

                        try
                        {
                            // The key is opened writable in the 32-bit registry view and is named
                            // after the executable's file name. If it is null nothing is written,
                            // and the step still ends Completed.
                            var key = SystemUtility.GetLocalMachineSoftwareKey32().OpenSubKey(regPath + myExeFilename, true);

                            if (key != null)
                            {
                                bool changeAdmIni = false;
                                try
                                {
                                    // AdmIni is redirected only for Server and Standard installs
                                    // whose stored AdmIni folder does not exist. A missing value
                                    // counts as missing, because Directory.Exists returns false
                                    // for null. A read exception is logged and leaves the flag
                                    // false.
                                    if (installType == InstalledType.Server || installType == InstalledType.Standard)
                                    {
                                        if (!Directory.Exists((string)key.GetValue("AdmIni")))
                                        {
                                            changeAdmIni = true;
                                        }
                                    }
                                }
                                catch (Exception e)
                                {
                                    Logger.LogInfo("Error reading from registry (App Paths).\n{0}", e.ToString());
                                }

                                try
                                {
                                    key.SetValue("CommonFiles", commonPath);
                                    key.SetValue("CommonApp", commonApp);
                                    if (changeAdmIni)
                                    {
                                        key.SetValue("AdmIni", commonApp);
                                    }
                                    // The DWORD value modified = 1 is written after the path
                                    // values in the same try.
                                    key.SetValue("modified", (int)1, RegistryValueKind.DWord);
                                    key.Close();
                                }
                                catch (Exception e)
                                {
                                    // The key is closed before the issue is recorded. The early
                                    // return leaves the check step Pending.
                                    Logger.LogInfo("Error writing to registry (App Paths).\n{0}", e.ToString());
                                    key.Close();
                                    GlobalState.Instance.Results.Issues.Add(AdminIssueFactory.CreateIssue(AdminIssueFactory.AdminIssueType.ModifyWriteRegistryError, 0));

                                    SetStatus("Ändrar installationen", StatusTypes.Failed);
                                    return;
                                }

                                // If required, modify inifilename in Administration
                                if (changeAdmIni)
                                {
                                    string admIniFilename = "";
                                    switch (Variant)
                                    {
                                        case AdmVariant.Administration:
                                            admIniFilename = "spcsadm.ini";
                                            break;
                                        case AdmVariant.Fakturering:
                                            admIniFilename = "spcsfkt.ini";
                                            break;
                                        case AdmVariant.Forening:
                                            admIniFilename = "spcsfor.ini";
                                            break;
                                    }
                                    _WritePrivateProfileString("Prog", "ADMPath", "", Path.Combine(commonApp, admIniFilename));
                                }
                            }
                        }
                        catch (Exception e)
                        {
                            // This outer handler catches failures when opening the key and when
                            // writing the ini file, and records code 1.
                            Logger.LogInfo("Error writing to registry (App Paths).\n{0}", e.ToString());
                            GlobalState.Instance.Results.Issues.Add(AdminIssueFactory.CreateIssue(AdminIssueFactory.AdminIssueType.ModifyWriteRegistryError, 1));

                            SetStatus("Ändrar installationen", StatusTypes.Failed);
                            return;
                        }
                    }
                    else
                    {
                        // Code 2 means the parent folder is missing and code 3 means the common
                        // folder is missing. Neither stops the run; the step still ends Completed
                        // and the checks run.
                        GlobalState.Instance.Results.Issues.Add(AdminIssueFactory.CreateIssue(AdminIssueFactory.AdminIssueType.ModifyWriteRegistryError, 2));
                    }
                }
                else
                {
                    GlobalState.Instance.Results.Issues.Add(AdminIssueFactory.CreateIssue(AdminIssueFactory.AdminIssueType.ModifyWriteRegistryError, 3));
                }
            }

            SetStatus("Ändrar installationen", StatusTypes.Completed);

            /* *************************************************************
             * Check installation
             * *************************************************************/

            SetStatus("Kontrollerar installationen", StatusTypes.Running);

            CommonPerformChecks();

            SetStatus("Kontrollerar installationen", StatusTypes.Completed);
        }
    }
}
