/*
 * Builds a support file for the shared GlobalState.SupportFile object once the user has approved
 * data collection in a topmost dialog. Collection runs in four status sections: basic data, log
 * files, program settings and database settings. Each section is marked Running up front and set
 * to Completed in order. The Variant property picks which log, .out and ini file names are
 * gathered. A Waiter is started again after every Wait call, so the status steps are spaced out by
 * those waits. Earlier issues are cleared first. Any exception stops collection where it happened
 * and records a support-file issue.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using TeldaLin.Assist.Client.Utilities;
using TeldaLin.Assist.Client.Utilities.Misc;
using TeldaLin.Assist.Core;
using AssistSupportFile = TeldaLin.Assist.Core.SupportFile.SupportFile;

namespace Addon.Administration
{
    internal class SupportTask : AdministrationBaseTask
    {
        /// <summary>
        /// Passed as the options argument of MessageBox.Show, together with an owner form that is
        /// itself TopMost.
        /// </summary>
        private const MessageBoxOptions MessageBoxTopMost = (MessageBoxOptions)0x40000;

        public override TaskType TaskType => TaskType.Support;

        /// <summary>
        /// The global object is cast on every access, so an object of another type would throw
        /// InvalidCastException at the first use.
        /// </summary>
        private static AssistSupportFile SupportFile => (AssistSupportFile)GlobalState.Instance.SupportFile;


        public override void Perform(Logger logger, GlobalState globalState)
        {
            // Clearing the issues makes the results reflect only this run. Unlike the other tasks,
            // this one does not call InitTask.
            GlobalState.Instance.Results.Issues.Clear();
            CommonTaskFunctions.DeleteConfigurationInProgress();
            try
            {
                // All four sections are shown as Running before any work starts; each one is later
                // switched to Completed in this same order.
                SetStatus("Inläsning av grunddata", StatusTypes.Running);
                SetStatus("Inläsning av loggfiler", StatusTypes.Running);
                SetStatus("Inläsning av programinställningar", StatusTypes.Running);
                SetStatus("Inläsning av databasinställningar", StatusTypes.Running);
                Waiter waiter = new Waiter();
                waiter.Start();
                SetStatus("Inläsning av grunddata", StatusTypes.Running);
                MessageBoxButtons buttons = MessageBoxButtons.OKCancel;
                // Literal backslash-n pairs in the message text become real line breaks.
                string whatDataMessage = AdminGuiFactory.DataCollectionApprovalMessage.Replace(@"\n", "\n");
                DialogResult approval;
                // A hidden TopMost form owns the dialog and is disposed as soon as the dialog
                // returns.
                using (Form owner = new Form { TopMost = true })
                    approval = MessageBox.Show(
                        owner,
                        whatDataMessage,
                        GlobalState.Instance.ProductTitle,
                        buttons,
                        MessageBoxIcon.Exclamation,
                        MessageBoxDefaultButton.Button1,
                        MessageBoxTopMost);
                // Cancel returns before SupportFile.Initialize, so nothing is collected. Only the
                // basic-data section is set to Failed; the other three stay Running.
                if (approval == DialogResult.Cancel)
                {
                    TeldaLin.Assist.Core.Logger.LogInfo("Data collection not approved by user. Support file creation aborted.", Array.Empty<object>());
                    SetStatus("Inläsning av grunddata", StatusTypes.Failed);
                    GlobalState.Instance.Results.Issues.Add(AdminIssueFactory.CreateIssue(AdminIssueFactory.AdminIssueType.DataCollectionDisapproved, 8));
                    return;
                }
                // Initialize runs before any Add call, once approval has been given.
                SupportFile.Initialize();
                SupportFile.AddKey(Registry.LocalMachine, @"SOFTWARE\Microsoft\Windows\CurrentVersion\explorer\Shell Folders");
                SupportFile.AddKey(Registry.CurrentUser, @"Software\Microsoft\Windows\CurrentVersion\Explorer\Shell Folders");
                SupportFile.AddKey(Registry.LocalMachine, @"SYSTEM\CurrentControlSet\Services\LanmanServer");
                SupportFile.AddKey(Registry.LocalMachine, @"SYSTEM\CurrentControlSet\Services\LanmanWorkstation");
                SupportFile.AddKey(Registry.LocalMachine, @"SYSTEM\CurrentControlSet\Services\mrxsmb");
                SupportFile.AddKey(Registry.LocalMachine, @"SYSTEM\CurrentControlSet\Services\mrxsmb10");
                SupportFile.AddKey(Registry.LocalMachine, @"SYSTEM\CurrentControlSet\Services\mrxsmb20");
                SupportFile.AddKey(Registry.CurrentUser, @"Control Panel\International");
                SupportFile.AddKey(Registry.LocalMachine, @"Software\Microsoft\Windows\CurrentVersion\Policies\System");
                SupportFile.AddKey(Registry.LocalMachine, @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall");
                SupportFile.AddKey(Registry.LocalMachine, @"SOFTWARE\Microsoft\Windows NT\CurrentVersion\Print");
                SupportFile.AddKey(Registry.LocalMachine, @"SYSTEM\CurrentControlSet\Control\Print");
                SupportFile.AddKey(Registry.LocalMachine, @"Software\Microsoft\Microsoft SQL Native Client");
                SupportFile.AddKey(Registry.LocalMachine, @"Software\Microsoft\Microsoft SQL Server");
                SupportFile.AddKey(Registry.LocalMachine, @"Software\Microsoft\Microsoft SQL 2005 Redist");
                SupportFile.AddEventLogs(10U);
                SupportFile.AddKey(Registry.LocalMachine, @"SOFTWARE\Scandinavian PC Systems");
                SupportFile.AddKey(Registry.CurrentUser, @"SOFTWARE\Scandinavian PC Systems");
                SupportFile.AddKey(Registry.CurrentUser, @"SOFTWARE\Galbemex Branelia");
                // The installer keys are addressed by the product's upgrade and product codes,
                // which are appended to the key paths.
                SupportFile.AddKey(Registry.ClassesRoot, @"Installer\UpgradeCodes\" + GetUpgradeCode());
                SupportFile.AddKey(Registry.ClassesRoot, @"Installer\Products\" + GetProductCode());
                SupportFile.AddKey(Registry.LocalMachine, @"SOFTWARE\Microsoft\Windows\CurrentVersion\Installer\UpgradeCodes\" + GetUpgradeCode());
                SupportFile.AddKey(Registry.LocalMachine, @"SOFTWARE\Microsoft\Windows\CurrentVersion\App Paths\" + GetExeFileName());
                // The Windows folder is the parent of the system directory; for example,
                // C:\Windows\System32 gives C:\Windows.
                string windowsFolder = Path.GetDirectoryName(Environment.SystemDirectory);
                SupportFile.AddFiles(windowsFolder, "kundkort.ini", false);
                SupportFile.AddKey(Registry.LocalMachine, @"SOFTWARE\Wow6432Node\Galbemex Branelia\Galbemex Update");
                SupportFile.AddKey(Registry.LocalMachine, @"SOFTWARE\Galbemex Branelia\Galbemex Update");
                // The first argument is ignored; the helper always opens this path under
                // HKEY_CURRENT_USER and walks all of its subkeys.
                AddKeyRecursive(Registry.CurrentUser, @"SOFTWARE\Galbemex Branelia\Galbemex Update");
                MiscUtilities.AddKeysForAllGalbemexComServers();
                waiter.Wait(5000);
                waiter.Start();
                SetStatus("Inläsning av grunddata", StatusTypes.Completed);
                waiter.Wait(1000);
                waiter.Start();

                SetStatus("Inläsning av loggfiler", StatusTypes.Running);
                List<string> allUserProfiles = SystemUtility.GetAllUserProfiles();
                List<string> allUsersTempFolders = SystemUtility.GetAllUsersTempFolders(allUserProfiles);
                // GetTempPath ends with a backslash. It is trimmed for the check but added
                // untrimmed. For example, "...\Temp" is searched for and "...\Temp\" is added.
                // List.Contains compares ordinally, so a different letter case counts as missing.
                if (!allUsersTempFolders.Contains(Path.GetTempPath().TrimEnd(new char[]
                    {
                '\\'
                    })))
                {
                    allUsersTempFolders.Add(Path.GetTempPath());
                }
                List<string> allUsersBraneliaAppDataFolders = SystemUtility.GetAllUsersBraneliaAppDataFolders(allUserProfiles);
                // The current user's roaming BRANELIA folder is added if the per-user scan did not
                // already find it.
                if (!allUsersBraneliaAppDataFolders.Contains(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "BRANELIA")))
                {
                    allUsersBraneliaAppDataFolders.Add(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "BRANELIA"));
                }

                // Each variant collects its own log names from every temp folder; any other
                // variant collects no logs in this section.
                switch (Variant)
                {
                    case AdmVariant.Administration:
                        foreach (string folderPath in allUsersTempFolders)
                        {
                            SupportFile.AddFiles(folderPath, "Adm*.log", false);
                            SupportFile.AddFiles(folderPath, "GalbemexAssist Galbemex Administration*.log", false);
                        }
                        break;
                    case AdmVariant.Fakturering:
                        foreach (string folderPath in allUsersTempFolders)
                        {
                            SupportFile.AddFiles(folderPath, "Fakturer.log", false);
                            SupportFile.AddFiles(folderPath, "GalbemexAssist Galbemex Fakturering*.log", false);
                        }
                        break;
                    case AdmVariant.Forening:
                        foreach (string folderPath in allUsersTempFolders)
                        {
                            SupportFile.AddFiles(folderPath, "For*.log", false);
                            SupportFile.AddFiles(folderPath, "GalbemexAssist Galbemex Förening*.log", false);
                        }
                        break;
                    default:
                        break;
                }
                waiter.Wait(5000);
                waiter.Start();
                SetStatus("Inläsning av loggfiler", StatusTypes.Completed);
                waiter.Wait(1000);
                waiter.Start();

                SetStatus("Inläsning av programinställningar", StatusTypes.Running);
                string programFilesPath = "";
                string commonFilesPath = "";
                string iniPath = "";
                string dynamicMenuPath = "";
                // The arguments come back in this order: ini folder, program folder, common-files
                // folder, then a fourth path that this method never uses.
                GetRegistryPaths(ref iniPath, ref programFilesPath, ref commonFilesPath, ref dynamicMenuPath);

                // Empty paths are skipped inside ListFolderContent, so a lookup that finds nothing
                // adds nothing.
                ListFolderContent(programFilesPath, commonFilesPath, iniPath);

                // Non-standalone installs also list the folders returned by a second lookup. The
                // variables are reset first so that a path the lookup does not fill stays empty
                // and is skipped. The waiter is passed by reference because that lookup receives
                // it.
                if (!StandAlone)
                {
                    programFilesPath = "";
                    commonFilesPath = "";
                    string commonAppDataPath = "";
                    GetWhereIsPaths(ref commonAppDataPath, ref programFilesPath, ref commonFilesPath, ref waiter);

                    waiter.Start();
                    ListFolderContent(programFilesPath, commonFilesPath, commonAppDataPath);
                    waiter.Wait(3000);
                    waiter.Start();

                    // .Out Files
                    switch (Variant)
                    {
                        case AdmVariant.Administration:
                            foreach (string folderPath in allUsersTempFolders)
                            {
                                SupportFile.AddFiles(folderPath, "adm*.out", false);
                            }

                            break;
                        case AdmVariant.Fakturering:
                            foreach (string folderPath in allUsersTempFolders)
                            {
                                SupportFile.AddFiles(folderPath, "fkt*.out", false);
                            }
                            break;
                        case AdmVariant.Forening:
                            foreach (string folderPath in allUsersTempFolders)
                            {
                                SupportFile.AddFiles(folderPath, "for*.out", false);
                            }
                            break;
                        default:
                            break;
                    }

                }

                // BRANELIA Folder
                string commonDataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "BRANELIA");
                // The machine-wide BRANELIA folder is added first, followed by each user's
                // BRANELIA folder.
                SupportFile.AddDirectory(commonDataPath);
                foreach (string folderPath in allUsersBraneliaAppDataFolders)
                {
                    SupportFile.AddDirectory(folderPath);
                }
                // Company ini file
                string progAndCompanyPath = "";
                // For any other variant the relative path stays empty. Path.Combine then returns
                // the base folder itself, so ListFolderContent lists the whole Program Files and
                // common application data folders.
                switch (Variant)
                {
                    case AdmVariant.Administration:
                        progAndCompanyPath = @"BRANELIA\BRANELIA Administration";
                        break;
                    case AdmVariant.Fakturering:
                        progAndCompanyPath = @"BRANELIA\Galbemex BRANELIA Fakturering";
                        break;
                    case AdmVariant.Forening:
                        progAndCompanyPath = @"BRANELIA\BRANELIA Förening";
                        break;
                }
                string progPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), progAndCompanyPath);
                string commonAppPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), progAndCompanyPath);
                string commonPath = Path.Combine(commonAppPath, "Gemensamma Filer");
                string companyPath = Path.Combine(commonAppPath, "Företag");
                // The company subfolder is passed in the ini position, so ListFolderContent also
                // reads the company path from the variant's ini file there.
                ListFolderContent(progPath, commonPath, commonAppPath);
                SupportFile.AddFiles(companyPath, "ftg.ini", true);

                waiter.Wait(5000);
                // BRANELIA ini
                switch (Variant)
                {
                    case AdmVariant.Administration:
                        SupportFile.AddFiles(windowsFolder, "spcsadm.ini", false);
                        break;
                    case AdmVariant.Fakturering:
                        SupportFile.AddFiles(windowsFolder, "spcsfkt.ini", false);
                        break;
                    case AdmVariant.Forening:
                        SupportFile.AddFiles(windowsFolder, "spcsfor.ini", false);
                        break;
                    default:
                        break;
                }

                waiter.Start();
                SetStatus("Inläsning av programinställningar", StatusTypes.Completed);
                waiter.Wait(1000);
                waiter.Start();

                SetStatus("Inläsning av databasinställningar", StatusTypes.Running);
                // The instance name is used to find the SQL Server log folder; the default data
                // directory of the configured server is added in full.
                string serverName = MiscUtilities.GetInstanceName();
                string datafolder = SqlServerUtility.DefaultDataDir(MiscUtilities.GetSQLServer());
                SupportFile.AddDirectory(datafolder);


                // The 32-bit and 64-bit install-summary locations are both tried, and only files
                // that exist are added.
                foreach (string sqlSummaryLogFilePath in SqlServerUtility.SqlServerInstallSummaryLogFilePath())
                {
                    if (File.Exists(sqlSummaryLogFilePath))
                    {
                        SupportFile.AddFile(sqlSummaryLogFilePath);
                    }
                }
                foreach (string sqlSummaryLogFilePath64 in SqlServerUtility.SqlServerInstallSummaryLogFilePath64())
                {
                    if (File.Exists(sqlSummaryLogFilePath64))
                    {
                        SupportFile.AddFile(sqlSummaryLogFilePath64);
                    }
                }

                string mssqlLogPath = SqlServerUtility.GetMssqlLOGPath(serverName);
                // The ERRORLOG* pattern also matches the numbered older error logs kept next to
                // the current one.
                SupportFile.AddFiles(mssqlLogPath, "ERRORLOG*", false);
                waiter.Start();
                SetStatus("Inläsning av databasinställningar", StatusTypes.Completed);
                waiter.Wait(1000);

            }
            catch (Exception ex)
            {
                // Items added before the exception stay in the support file, and the section that
                // was running keeps its Running status.
                TeldaLin.Assist.Core.Logger.LogError("Exception during support file creation.\n{0}", new object[] { ex.ToString() });
                TeldaLin.Assist.Client.Utilities.BaseIssue issue = AdminIssueFactory.CreateIssue(AdminIssueFactory.AdminIssueType.CreateSupportFileError, 0);
                GlobalState.Instance.Results.Issues.Add(issue);
            }
        }

        /// <summary>
        /// Adds files from up to three folders and skips each one whose path is an empty string. If
        /// the ini folder holds the program's ini file, its [Company] Path value is read, and the
        /// parent of that folder is added when it exists. For example, a Path of
        /// D:\Data\Företag\Ftg1 adds D:\Data\Företag.
        /// </summary>
        protected void ListFolderContent(string programFilesPath, string commonFilesPath, string iniPath)
        {
            if (iniPath.Length > 0)
            {
                SupportFile.AddFiles(iniPath, "*.ini", false);
                SupportFile.AddFiles(iniPath, "*.log", false);
                SupportFile.AddDirectory(iniPath);
                string privateProfileFileName = Path.Combine(iniPath, GetIniFileName());
                if (File.Exists(privateProfileFileName))
                {
                    // The value is read with a 512-character buffer and an empty default, so a
                    // missing entry yields an empty string and is skipped.
                    string companyPath = AdministrationBaseTask._GetPrivateProfileString("Company", "Path", "", 512U, privateProfileFileName);
                    if (companyPath.Length > 0 && Directory.Exists(companyPath))
                    {
                        string parentOfCompanyPath = Path.GetDirectoryName(companyPath);
                        SupportFile.AddDirectory(parentOfCompanyPath);
                    }
                }
            }
            if (commonFilesPath.Length > 0)
            {
                SupportFile.AddFiles(commonFilesPath, "*.ini", false);
                SupportFile.AddFiles(commonFilesPath, "*.ipa", false);
                SupportFile.AddFiles(commonFilesPath, "DynamicMenu.xml", false);
                SupportFile.AddFiles(commonFilesPath, "GarverenLog.skv", false);
                SupportFile.AddDirectory(commonFilesPath);
            }
            if (programFilesPath.Length > 0)
            {
                // Only the Tools\Configuration config file is picked out by name before the whole
                // program folder is added.
                string dir = Path.Combine(Path.Combine(programFilesPath, "Tools"), "Configuration");
                SupportFile.AddFiles(dir, "GalbemexAssist.exe.config", false);
                SupportFile.AddDirectory(programFilesPath);
            }
        }

        /// <summary>
        /// The key argument is not used, and the path is always opened under HKEY_CURRENT_USER. If
        /// the subkey does not exist, OpenSubKey returns null and the resulting exception is caught
        /// and logged here.
        /// </summary>
        protected void AddKeyRecursive(RegistryKey key, string subKeyName)
        {
            try
            {
                using (RegistryKey temp = Registry.CurrentUser.OpenSubKey(subKeyName))
                    AddKeyRecursive(temp);

            }
            catch (Exception ex)
            {
                Logger.LogError(string.Format("AddKeyRecursive(RegistryKey, string) exception: {0}", ex.ToString()), new object[0]);
            }
        }

        /// <summary>
        /// Walks the tree depth-first. It adds this key, then opens, recurses into and disposes
        /// each subkey in turn. An exception in one subkey is logged and its siblings are still
        /// visited. An exception while adding this key or reading its subkey names goes up to the
        /// caller.
        /// </summary>
        protected void AddKeyRecursive(RegistryKey key)
        {
            SupportFile.AddKey(key);
            string[] subKeyNames = key.GetSubKeyNames();
            for (int i = 0; i < subKeyNames.Length; i++)
            {
                try
                {
                    using (RegistryKey subKey = key.OpenSubKey(subKeyNames[i]))
                        this.AddKeyRecursive(subKey);
                }
                catch (Exception ex)
                {
                    Logger.LogError(string.Format("AddKeyRecursive(RegistryKey) exception: {0}", ex.ToString()), new object[0]);
                }
            }
        }
    }
}
