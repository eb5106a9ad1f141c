/*
 * Runs the system check before installation, which here means backing up existing databases before
 * anything else changes. Perform is the task entry point: it initialises the task, calls the
 * static PerformInstall with itself and logs the outcome. PerformInstall looks for a local SQL
 * Server instance named GALBEMEX. Only when that instance's major version is 14 or 15 and the
 * backup check allows it does PerformInstall clear old backup folders and back up all databases to
 * a new timestamped folder. Progress is reported through the task's database section status, and
 * failures become issues in the shared GlobalState results.
 */
using System;
using System.Management;
using TeldaLin.Assist.Client.Utilities;
using TeldaLin.Assist.Client.Utilities.Misc;
using TeldaLin.Assist.Core;

namespace Addon.Administration
{
    class SysPreControlTask : AdministrationBaseTask
    {
        /// <summary>
        /// Return type for System Pre-Control
        /// </summary>
        public enum SysPreControlReturnTypes
        {
            /// <summary>
            /// Success
            /// </summary>
            SysPreControl_Success = 0,

            /// <summary>
            /// Unknown error
            /// </summary>
            SysPreControl_UnknownError,

            /// <summary>
            /// Unsupported OS
            /// </summary>
            SysPreControl_UnsupportedOs,

            /// <summary>
            /// System is pending a reboot
            /// </summary>
            SysPreControl_PendingReboot,

            /// <summary>
            /// Existing installation is unsupported SQL Express
            /// </summary>
            SysPreControl_UnsupportedSqlEdition,

            /// <summary>
            /// Invalid database instances
            /// </summary>
            SysPreControl_InvalidDatabaseInstance,

            /// <summary>
            /// Username is same as the computername
            /// </summary>
            SysPreControl_UserEqualsMachineName,

            /// <summary>
            /// Invalid SQL Server
            /// </summary>
            SysPreControl_InvalidSqlServerVersion,
        }

        /// <summary>
        /// Identifies this task to the task framework as the system pre-control step.
        /// </summary>
        public override TaskType TaskType
        {
            get { return TaskType.SysPreControl; }
        }

        /// <summary>
        /// Performs the system pre-control
        /// </summary>
        public override void Perform(Logger logger, GlobalState globalState)
        {
            // When initialisation fails the task ends here without logging a result or adding an
            // issue.
            if (!CommonTaskFunctions.InitTask())
                return;

            try
            {
                // PerformInstall traps exceptions from its own try block and returns UnknownError
                // instead, so the catch below sees only exceptions thrown outside that block.
                SysPreControlReturnTypes stepResult = PerformInstall(this);

                if (stepResult == SysPreControlReturnTypes.SysPreControl_Success)
                    Logger.LogInfo("SysPreControl returned {0}", stepResult.ToString());
                else
                    Logger.LogError("SysPreControl returned {0}", stepResult.ToString());
            }
            catch (Exception ex)
            {
                Logger.LogError("Exception during sysprecontrol.\n{0}", ex.ToString());
                // Records an unexplained-error issue with code 104, so the failure shows in the
                // results and not only in the log.
                GlobalState.Instance.Results.Issues.Add(AdminIssueFactory.CreateIssue(AdminIssueFactory.AdminIssueType.UnexplainedError, 104));

            }
        }

        /// <summary>
        /// Performs the system pre-control
        /// </summary>
        /// <param name="task">Calling task</param>
        /// <returns>Result</returns>
        public static SysPreControlReturnTypes PerformInstall(BaseTask task)
        {
            // This value changes only when an exception is caught, so a skipped or failed backup
            // still returns Success.
            SysPreControlReturnTypes returnValue = SysPreControlReturnTypes.SysPreControl_Success;

            try
            {
                task.SetStatus(AdminGuiFactory.SectionDatabase, StatusTypes.Running);

                // Without a local GALBEMEX instance nothing is backed up and the section status
                // stays at Running.
                if (SqlServerUtility.LocalInstanceExists("GALBEMEX"))
                {
                    System.Version SqlVersion = MiscUtilities.GetSQLServer("GALBEMEX").Information.Version;

                    // Any other major version skips the backup without a log entry.
                    if (SqlVersion.Major == 14 || SqlVersion.Major == 15) // SQL 2017 or SQL 2019
                    {
                        // Logga operativsystem
                        SystemUtility.GetOSVersionInfo();

                        Logger.LogInfo("Starting SQL Server backup");

                        // Kontrollera ifall databaserna ska backas upp.
                        if (CommonTaskFunctions.CheckShouldDatabaseBackupRun())
                        {
                            // Ta bort eventuella äldre backupfiler.
                            SqlServerUtility.SqlBackupDelete(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\Galbemex database backup", false);

                            // The timestamp uses a 24-hour clock down to the second, so each run
                            // writes into its own subfolder of the folder cleaned just above.
                            string backupPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\Galbemex database backup\\" + DateTime.Now.ToString("yyyy-MM-dd HHmmss");

                            // The backup targets the server from the parameterless GetSQLServer
                            // overload, not the GALBEMEX lookup used for the version check.
                            if (SqlServerUtility.BackupAllDatabases(MiscUtilities.GetSQLServer(), backupPath))
                            {
                                // The backup is marked as performed only after it succeeds.
                                CommonTaskFunctions.SQLBackupDeletePerformed();
                                task.SetStatus(AdminGuiFactory.SectionDatabase, StatusTypes.Completed);
                                Logger.Log("Databases was successfully backuped to folder: {0}.", backupPath);
                            }
                            else
                            {
                                // A failed backup counts as a warning: issue code 20 is added and
                                // logged, but the return value is unchanged.
                                task.SetStatus(AdminGuiFactory.SectionDatabase, StatusTypes.Warning);
                                GlobalState.Instance.Results.Issues.Add(AdminIssueFactory.CreateIssue(AdminIssueFactory.AdminIssueType.DatabaseBackupError, 20));
                                Logger.LogError("Backup of databases failed.");
                            }
                        }
                        else
                            Logger.LogWarning("Skipping database backup.");
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.LogError("Exception during configuration.\n{0}", ex.ToString());

                returnValue = SysPreControlReturnTypes.SysPreControl_UnknownError;
            }

            return returnValue;
        }
    }
}
