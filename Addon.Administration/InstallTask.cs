/*
 * Drives the configuration run after an administration variant is installed, and RepairTask reuses
 * the same run. PerformInstall first lists five status steps as Pending. It then runs them in a
 * fixed order: basic settings, database, network, file access and checks. Each step is marked
 * Running and then Completed, Skipped or the status the database setup returns. Database and
 * network work depend on the installed type and on the GetXSqlFromReg flag. ConnectToDatabase and
 * SetWinSize build their paths from GetRegistryPaths and the task's Variant. Perform is the entry
 * point that guards the run and turns any exception into an issue.
 */
using System;
using System.IO;
using System.Security.Principal;
using TeldaLin.Assist.Client.Utilities;
using TeldaLin.Assist.Client.Utilities.Misc;
using TeldaLin.Assist.Core;

namespace Addon.Administration
{
    internal class InstallTask : AdministrationBaseTask
    {
        public override TaskType TaskType => TaskType.Install;

        /// <summary>
        /// The two file paths are built by plain string concatenation onto the second path from
        /// GetRegistryPaths, so that path must already end with a separator. The common database
        /// name is chosen by variant. For any other variant the name stays empty and is still
        /// passed to DatabaseHelper.
        /// </summary>
        public static void ConnectToDatabase(AdministrationBaseTask task)
        {
            string strGlobalDbName = string.Empty;
            string dummy = "", testPhysicalAppPath = "";
            // Only the second ref slot is kept. The first, third and fourth all write into the
            // same throwaway variable.
            task.GetRegistryPaths(ref dummy, ref testPhysicalAppPath, ref dummy, ref dummy);
            string sqlDllPath = testPhysicalAppPath + "WeltaNor.dll";
            string cfgPath = testPhysicalAppPath + "ValneRio.dll";

            switch (task.Variant)
            {
                case AdmVariant.Administration:
                    strGlobalDbName = "SPCSADM_COMMON";
                    break;
                case AdmVariant.Fakturering:
                    strGlobalDbName = "SPCSFKT_COMMON";
                    break;
                case AdmVariant.Forening:
                    strGlobalDbName = "SPCSFOR_COMMON";
                    break;
            }

            DatabaseHelper.ConnectToDatabase(sqlDllPath, strGlobalDbName, cfgPath);
        }

        /// <summary>
        /// The variant's ini file in the first registry path is set up so the application and
        /// document windows start maximized. The InstallSet/WMax marker makes this happen only
        /// once, so later runs leave any WinSize values the user has changed alone.
        /// </summary>
        public static void SetWinSize(AdministrationBaseTask task)
        {
            string testPhysicalCommonAppPath = "";
            string placeHolder = "";
            task.GetRegistryPaths(ref testPhysicalCommonAppPath, ref placeHolder, ref placeHolder, ref placeHolder);

            // If the folder is missing, the method returns without creating anything.
            if (!Directory.Exists(testPhysicalCommonAppPath))
            {
                return;
            }

            string admIniFilename = "";

            switch (task.Variant)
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

            // An unrecognised variant leaves the name empty. Returning here stops the writes from
            // being aimed at the folder path itself.
            if (admIniFilename == "")
            {
                return;
            }

            string admCompleteFilename = Path.Combine(testPhysicalCommonAppPath, admIniFilename);
            // At most 16 characters are read, with an empty default. Any value other than exactly
            // "Y", including a missing key or file, triggers the three writes below.
            if (_GetPrivateProfileString("InstallSet", "WMax", "", 16, admCompleteFilename) != "Y")
            {
                _WritePrivateProfileString("InstallSet", "WMax", "Y", admCompleteFilename);
                _WritePrivateProfileString("WinSize", "MaximizedApp", "1", admCompleteFilename);
                _WritePrivateProfileString("WinSize", "MaximizedDoc", "1", admCompleteFilename);
            }
        }

        /// <summary>
        /// Static, so RepairTask can run the same sequence with its own task object. The installed
        /// type is read once here, used for every branch below and written back to the registry in
        /// the first step.
        /// </summary>
        public static void PerformInstall(AdministrationBaseTask task)
        {
            InstalledType installType = CommonTaskFunctions.GetInstalledType();

            CommonTaskFunctions.DeleteConfigurationInProgress();

            // All five steps are registered before any work, so the whole plan shows at once.
            // Later SetStatus calls find a step by this exact text, so the strings must match
            // character for character.
            task.SetStatus("Konfigurerar grundinställningar", StatusTypes.Pending); // Configure basic settings
            task.SetStatus("Konfigurerar databasen", StatusTypes.Pending); // Configure database
            task.SetStatus("Konfigurerar nätverket", StatusTypes.Pending); // Configure network
            task.SetStatus("Konfigurerar filåtkomst", StatusTypes.Pending); // Configure file access share
            task.SetStatus("Kontrollerar installationen", StatusTypes.Pending); // Check installation

            /* *************************************************************
             * Configure basic settings
             * *************************************************************/

            task.SetStatus("Konfigurerar grundinställningar", StatusTypes.Running); // Configure basic settings
            CommonTaskFunctions.DelShareExistsFromReg();
            CommonTaskFunctions.SetInstalledTypeInRegistry(installType);
            CommonTaskFunctions.AllowPublicSSO(installType);
            task.SetStatus("Konfigurerar grundinställningar", StatusTypes.Completed); // Configure basic settings

            /* *************************************************************
             * Configure database
             * *************************************************************/

            task.SetStatus("Konfigurerar databasen", StatusTypes.Running); // Configure database

            // Whether the group exists is captured before the SQL login and the database
            // connection are set up. If the group exists afterwards but did not before, a reboot
            // is requested.
            bool groupBraneliaUsersExists = CommonTaskFunctions.UserGroupExists("BraneliaUsers");
            // Database work runs only when GetXSqlFromReg is false and the type is Server or
            // Standard. Both else branches mark the step Skipped.
            if (!CommonTaskFunctions.GetXSqlFromReg)
            {
                if (installType == InstalledType.Server || installType == InstalledType.Standard)
                {
                    SqlServerUtility.AddSqlAdminLogin(MiscUtilities.GetSQLServer());
                    ConnectToDatabase(task);

                    if (!groupBraneliaUsersExists)
                    {
                        if (CommonTaskFunctions.UserGroupExists("BraneliaUsers"))
                        {
                            GlobalState.Instance.RequestReboot = true;
                        }
                    }

                    // A failed restore is recorded as an issue, and configuration still continues.
                    // RepairDatabaseTask.PerformInstall runs only after a successful restore.
                    if (!DatabaseHelper.RestoreOvnBolDatabases())
                    {
                        GlobalState.Instance.Results.Issues.Add(AdminIssueFactory.CreateIssue(AdminIssueFactory.AdminIssueType.RestoreOvnbolDatabasesFail, 1));
                        Logger.LogWarning("Failed to instal Ovnbol databases");
                    }
                    else
                    {
                        Logger.LogInfo("Restored ovnbol databases. Starting repair of the databases.");
                        RepairDatabaseTask.PerformInstall(task);
                    }

                    // The step's final status is whatever ConfigureDatabaseInstance returns, so it
                    // can end as something other than Completed.
                    StatusTypes setupDbStatus = DatabaseHelper.ConfigureDatabaseInstance();
                    Logger.Log(string.Format("Konfigurerar databasen avslutades med status: {0}", setupDbStatus.ToString()));
                    task.SetStatus("Konfigurerar databasen", setupDbStatus);
                    if (setupDbStatus == StatusTypes.Completed)
                    {
                        string databaseFilesTargetPath = MiscUtilities.GetDatabaseFilesTargetPath();
                        Logger.LogInfo(string.Format("Regsitry value DatabaseTargetPath: {0}", databaseFilesTargetPath));

                        string databaseFilesOrgPath = MiscUtilities.GetDatabaseFilesOrgPath();
                        Logger.LogInfo(string.Format("Registry value DatabaseFilesOrgPath: {0}", databaseFilesOrgPath));

                        // PreInstallTask stores DatabaseFilesTargetPath after copying files out of
                        // DatabaseFilesOrgPath. Both values being set therefore means files were
                        // moved, and the user gets a DatabaseFilesMoved issue.
                        if (!string.IsNullOrEmpty(databaseFilesTargetPath) && !string.IsNullOrEmpty(databaseFilesOrgPath))
                        {
                            GlobalState.Instance.Results.Issues.Add(AdminIssueFactory.CreateIssue(AdminIssueFactory.AdminIssueType.DatabaseFilesMoved, 1));
                            Logger.LogInfo(string.Format("Database files have been moved to {0}", databaseFilesTargetPath.ToString()));
                        }
                    }
                    else
                    {
                        Logger.LogError("Database configuration failed.");
                    }

                    // Both values are cleared after every database configuration attempt, whatever
                    // its status.
                    MiscUtilities.RemoveNotNeededRegValues("RenvaFen", "DatabaseFilesTargetPath");
                    MiscUtilities.RemoveNotNeededRegValues("RenvaFen", "DatabaseFilesOrgPath");
                }
                else
                {
                    task.SetStatus("Konfigurerar databasen", StatusTypes.Skipped); // Configure database
                    Logger.Log("Hoppar över konfiguration av databasen.");
                }
            }
            else
            {
                task.SetStatus("Konfigurerar databasen", StatusTypes.Skipped); // Configure database
                Logger.Log("Hoppar över konfiguration av databasen.");
            }

            /* *************************************************************
             * Configure network
             * *************************************************************/

            task.SetStatus("Konfigurerar nätverket", StatusTypes.Running); // Configure network
            // The firewall is configured only for Server installs without XSql. Standard and
            // Client installs skip this step.
            if (!CommonTaskFunctions.GetXSqlFromReg && installType == InstalledType.Server)
            {
                MiscUtilities.ConfigureFirewall();
                task.SetStatus("Konfigurerar nätverket", StatusTypes.Completed); // Configure network
            }
            else
            {
                task.SetStatus("Konfigurerar nätverket", StatusTypes.Skipped); // Configure network
                Logger.Log("Hoppar över konfiguration av nätverket.");
            }

            /* *************************************************************
             * Configure file access share
             * *************************************************************/

            task.SetStatus("Konfigurerar filåtkomst", StatusTypes.Running); // Configure file access share

            // When GetXSqlFromReg is false, Standard and Server installs first get group
            // permissions on the common app path. ConfigureAppDataShare then runs for every
            // installed type.
            if (!CommonTaskFunctions.GetXSqlFromReg)
            {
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

            // Client installs instead grant the built-in Users group access to the AdmIni path.
            // This step always ends Completed; failures show up only as FailedShareError issues.
            if (installType == InstalledType.Client)
            {
                // The account name comes from the well-known SID rather than a fixed string, so it
                // matches the local name of the Users group on any Windows language.
                string builtinUsers = new SecurityIdentifier(WellKnownSidType.BuiltinUsersSid, null).Translate(typeof(NTAccount)).ToString();
                if (!CommonTaskFunctions.SetPermissionsForBraneliaUsers(CommonTaskFunctions.GetAdmIniPathFromReg, builtinUsers))
                {
                    Logger.LogError("ConfigureAppDataShare: SetPermissionsForBraneliaUsers failed.");
                    GlobalState.Instance.Results.Issues.Add(AdminIssueFactory.CreateIssue(AdminIssueFactory.AdminIssueType.FailedShareError, 0));
                }
            }

            task.SetStatus("Konfigurerar filåtkomst", StatusTypes.Completed); // Configure file access share

            /* *************************************************************
             * Check installation
             * *************************************************************/

            task.SetStatus("Kontrollerar installationen", StatusTypes.Running); // Check installation
            task.CommonPerformChecks();
            task.ActivateGarverenLog();

            SetWinSize(task);

            task.SetAppPathModified(false);

            // If required, restore previously backuped settings.
            if (CommonTaskFunctions.GetAdminInstBackup)
            {
                CommonTaskFunctions.InstallationBackupRestore();
                CommonTaskFunctions.DelAdminInstBackupFlagFromReg();
            }

            task.RegisterSmi();
            task.SetStatus("Kontrollerar installationen", StatusTypes.Completed); // Check installation
        }

        /// <summary>
        /// Returns without doing any work when StandAlone is set or InitTask fails. An exception
        /// thrown from PerformInstall is logged and recorded as UnexplainedError 105; steps not yet
        /// reached keep their earlier status.
        /// </summary>
        public override void Perform(Logger logger, GlobalState globalState)
        {
            if (StandAlone)
            {
                return;
            }

            if (!CommonTaskFunctions.InitTask())
            {
                return;
            }

            try
            {
                PerformInstall(this);
            }
            catch (Exception ex)
            {
                Logger.LogError("Exception during install: {0}", ex.ToString());
                GlobalState.Instance.Results.Issues.Add(AdminIssueFactory.CreateIssue(AdminIssueFactory.AdminIssueType.UnexplainedError, 105));
            }
        }
    }
}
