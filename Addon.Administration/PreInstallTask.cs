/*
 * Prepares a machine before installation. It clears old issues and any configuration-in-progress
 * marker, and records registry values and share existence. It then resets the backup flag and
 * takes a backup when one is needed. On non-Client installs it copies user database files from
 * DatabaseFilesOrgPath into SQL Server's data folder and records that folder as
 * DatabaseFilesTargetPath, which InstallTask later reports and clears.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using TeldaLin.Assist.Client.Utilities;
using TeldaLin.Assist.Client.Utilities.Misc;
using TeldaLin.Assist.Core;

namespace Addon.Administration
{
    internal class PreInstallTask : AdministrationBaseTask
    {
        public override TaskType TaskType => TaskType.PreInstall;

        public override void Perform(Logger logger, GlobalState globalState)
        {
            GlobalState.Instance.Results.Issues.Clear();

            CommonTaskFunctions.DeleteConfigurationInProgress();
            // The installed type and the cleanup above are handled before the StandAlone check, so
            // they run even for a standalone run.
            var installType = CommonTaskFunctions.GetInstalledType();

            if (StandAlone)
            {
                return;
            }

            SystemUtility.UpdateRegOwnRegOrgValues();
            CommonTaskFunctions.WriteShareExistsToReg();

            // A leftover backup flag is deleted first and set again only when a backup is taken
            // now. InstallTask's restore therefore acts only on a backup from this run.
            if (CommonTaskFunctions.GetAdminInstBackup)
            {
                CommonTaskFunctions.DelAdminInstBackupFlagFromReg();
            }
            if (CommonTaskFunctions.IsInstallationBackupNeeded())
            {
                CommonTaskFunctions.WriteAdminInstBackupFlagToReg();
                CommonTaskFunctions.InstallationBackup();
            }

            string databaseTargetPath = MiscUtilities.GetDatabaseFilesOrgPath();
            Logger.LogInfo(string.Format("DatabaseFilesOrgPath: {0}", databaseTargetPath));

            if (installType != InstalledType.Client && !string.IsNullOrEmpty(databaseTargetPath))
            {
                string sqlDataPath = Path.Combine(SqlServerUtility.GetSqlServerDataRoot(), "Data");
                Logger.LogInfo(string.Format("SqlDataRoot: {0}", sqlDataPath));

                if (!string.IsNullOrEmpty(databaseTargetPath))
                {
                    Logger.LogInfo("Starting to restore database files");
                    // Only top-level .mdf and .ldf files are taken, leaving out the SQL Server
                    // system database files for master, model, msdb and tempdb. Names are compared
                    // in lower case, so the case of the file names does not matter.
                    IEnumerable<string> files = Directory.EnumerateFiles(databaseTargetPath, "*.*", SearchOption.TopDirectoryOnly)
                        .Where(s => s.ToLower().EndsWith(".mdf") || s.ToLower().EndsWith(".ldf"))
                        .Where(s => Path.GetFileName(s).ToLower() != "master.mdf" && Path.GetFileName(s).ToLower() != "mastlog.ldf")
                        .Where(s => Path.GetFileName(s).ToLower() != "model.mdf" && Path.GetFileName(s).ToLower() != "modellog.ldf")
                        .Where(s => Path.GetFileName(s).ToLower() != "msdbdata.mdf" && Path.GetFileName(s).ToLower() != "msdblog.ldf")
                        .Where(s => Path.GetFileName(s).ToLower() != "tempdb.mdf" && Path.GetFileName(s).ToLower() != "templog.ldf");

                    int fileCount = 0;
                    try
                    {
                        foreach (string fileName in files)
                        {
                            string newFile = Path.Combine(sqlDataPath, Path.GetFileName(fileName));
                            // Files already in the data folder are neither overwritten nor
                            // counted.
                            if (!File.Exists(newFile))
                            {
                                File.Copy(fileName, newFile);
                                fileCount++;
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        // A copy failure returns before the target path is recorded or the source
                        // folder is renamed. Files copied so far stay in the data folder.
                        Logger.LogError(string.Format("Exception while copying database files: {0}", e.ToString()));
                        return;
                    }

                    // Only when at least one file was copied is the target path stored and the
                    // source folder renamed with a _Backup suffix; for example, D:\Db becomes
                    // D:\Db_Backup. A failed rename is only logged, and the target path stays
                    // written.
                    if (fileCount > 0)
                    {
                        Logger.LogInfo(string.Format("Successfully copied {0} database files.", fileCount));
                        MiscUtilities.SetDatabaseFilesTargetPath(sqlDataPath);
                        string oldFilesName = databaseTargetPath + "_Backup";
                        try
                        {
                            Directory.Move(databaseTargetPath, oldFilesName);
                            Logger.LogInfo(string.Format("Old database files moved to folder {0}", oldFilesName));
                        }
                        catch (Exception e)
                        {
                            Logger.LogError(string.Format("Exception while moving old database files to folder {0}: {1}", oldFilesName, e.ToString()));
                        }
                    }
                    else
                    {
                        Logger.LogInfo("No database files restored.");
                    }
                }
            }
        }
    }
}
