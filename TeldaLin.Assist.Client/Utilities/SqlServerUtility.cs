using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.ServiceProcess;
using Microsoft.SqlServer.Management.Smo;
using Microsoft.Win32;
using TeldaLin.Assist.Core;

namespace TeldaLin.Assist.Client.Utilities
{
    /// <summary>
    /// SQL Server steps, done through SMO, the Windows services and the instance's registry keys.
    /// </summary>
    public static class SqlServerUtility
    {
        public enum SqlBrowserResult
        {
            Success,
            AlreadyRunning,
            UnableToStart
        }

        private static readonly string[] SystemDatabases = { "master", "model", "msdb", "tempdb" };

        private static RegistryKey InstanceSetupKey(string instanceName)
        {
            using (var names = SystemUtility.GetLocalMachineSoftwareKey32().OpenSubKey(@"Microsoft\Microsoft SQL Server\Instance Names\SQL"))
            {
                var id = names == null ? null : names.GetValue(instanceName) as string;
                return id == null ? null : SystemUtility.GetLocalMachineSoftwareKey32().OpenSubKey(@"Microsoft\Microsoft SQL Server\" + id + @"\Setup");
            }
        }

        public static bool LocalInstanceExists(string instanceName)
        {
            using (var key = InstanceSetupKey(instanceName))
                return key != null;
        }

        private static string DataRoot(string instanceName)
        {
            using (var key = InstanceSetupKey(instanceName))
                return key == null ? "" : Convert.ToString(key.GetValue("SQLDataRoot"));
        }

        public static string GetSqlServerDataRoot()
        {
            return DataRoot("GALBEMEX");
        }

        public static string GetMssqlLOGPath(string instanceName)
        {
            var root = DataRoot(instanceName);
            return root.Length == 0 ? "" : Path.Combine(root, "Log");
        }

        public static string DefaultDataDir(Server server)
        {
            try
            {
                return string.IsNullOrEmpty(server.Settings.DefaultFile) ? server.Information.MasterDBPath : server.Settings.DefaultFile;
            }
            catch (Exception ex)
            {
                Logger.LogError("DefaultDataDir: {0}", ex.ToString());
                return "";
            }
        }

        /// <summary>
        /// The setup summary logs of every SQL Server version's setup (under Program Files (x86)
        /// for the 32-bit ones, under Program Files for the 64-bit ones).
        /// </summary>
        public static List<string> SqlServerInstallSummaryLogFilePath()
        {
            return SummaryLogs(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86));
        }

        public static List<string> SqlServerInstallSummaryLogFilePath64()
        {
            return SummaryLogs(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles));
        }

        private static List<string> SummaryLogs(string programFiles)
        {
            return new[] { "90", "100", "110", "120", "130", "140", "150", "160" }
                .Select(v => Path.Combine(programFiles, @"Microsoft SQL Server\" + v + @"\Setup Bootstrap\Log\Summary.txt")).ToList();
        }

        public static SqlBrowserResult StartSQLBrowser()
        {
            try
            {
                using (var service = new ServiceController("SQLBrowser"))
                {
                    if (service.Status == ServiceControllerStatus.Running)
                        return SqlBrowserResult.AlreadyRunning;
                    service.Start();
                    service.WaitForStatus(ServiceControllerStatus.Running, TimeSpan.FromSeconds(30));
                    return SqlBrowserResult.Success;
                }
            }
            catch (Exception ex)
            {
                Logger.LogWarning("StartSQLBrowser: {0}", ex.Message);
                return SqlBrowserResult.UnableToStart;
            }
        }

        public static bool RestartInstance(string instanceName)
        {
            try
            {
                using (var service = new ServiceController("MSSQL$" + instanceName))
                {
                    service.Stop();
                    service.WaitForStatus(ServiceControllerStatus.Stopped, TimeSpan.FromSeconds(60));
                    service.Start();
                    service.WaitForStatus(ServiceControllerStatus.Running, TimeSpan.FromSeconds(60));
                    return true;
                }
            }
            catch (Exception ex)
            {
                Logger.LogError("RestartInstance {0}: {1}", instanceName, ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Attaches the database files in the instance's data folder that no database uses, each
        /// under its file name, owned by the given login. Only the named databases when a list is
        /// given.
        /// </summary>
        public static bool ReattachDatabases(Server server, List<string> databaseNames, string dataPath, string owner)
        {
            if (string.IsNullOrEmpty(dataPath))
                dataPath = DefaultDataDir(server);
            var ok = true;
            foreach (var mdf in Directory.GetFiles(dataPath, "*.mdf"))
            {
                var name = Path.GetFileNameWithoutExtension(mdf);
                if (SystemDatabases.Contains(name.ToLower()) || server.Databases.Contains(name) || (databaseNames != null && !databaseNames.Contains(name)))
                    continue;
                try
                {
                    var files = new StringCollection { mdf };
                    var ldf = Path.Combine(dataPath, name + "_log.ldf");
                    if (File.Exists(ldf))
                        files.Add(ldf);
                    server.AttachDatabase(name, files, owner);
                    Logger.Log("Attached database {0}.", name);
                }
                catch (Exception ex)
                {
                    Logger.LogError("Attaching {0}: {1}", mdf, ex.ToString());
                    ok = false;
                }
            }
            return ok;
        }

        /// <summary>
        /// Raises every user database to the compatibility level of the server's own version.
        /// </summary>
        public static bool SetDataBaseCompatibilityLevel(Server server)
        {
            try
            {
                var level = (CompatibilityLevel)(server.Information.Version.Major * 10);
                foreach (Database db in server.Databases)
                {
                    if (!db.IsSystemObject && db.CompatibilityLevel < level)
                    {
                        db.CompatibilityLevel = level;
                        db.Alter();
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                Logger.LogError("SetDataBaseCompatibilityLevel: {0}", ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Makes the local administrators members of sysadmin.
        /// </summary>
        public static void AddSqlAdminLogin(Server server)
        {
            try
            {
                var name = new System.Security.Principal.SecurityIdentifier("S-1-5-32-544").Translate(typeof(System.Security.Principal.NTAccount)).ToString();
                var login = server.Logins[name];
                if (login == null)
                {
                    login = new Login(server, name) { LoginType = LoginType.WindowsGroup };
                    login.Create();
                }
                if (!login.IsMember("sysadmin"))
                    login.AddToRole("sysadmin");
            }
            catch (Exception ex)
            {
                Logger.LogError("AddSqlAdminLogin: {0}", ex.ToString());
            }
        }

        public static bool RestoreDatabase(Server server, string backupFile)
        {
            try
            {
                var restore = new Restore { Action = RestoreActionType.Database, ReplaceDatabase = true };
                restore.Devices.AddDevice(backupFile, DeviceType.File);
                var header = restore.ReadBackupHeader(server);
                restore.Database = Convert.ToString(header.Rows[0]["DatabaseName"]);
                foreach (System.Data.DataRow file in restore.ReadFileList(server).Rows)
                {
                    var logical = Convert.ToString(file["LogicalName"]);
                    var folder = Convert.ToString(file["Type"]) == "L" ? server.Settings.DefaultLog : server.Settings.DefaultFile;
                    restore.RelocateFiles.Add(new RelocateFile(logical, Path.Combine(folder ?? DefaultDataDir(server), Path.GetFileName(Convert.ToString(file["PhysicalName"])))));
                }
                restore.SqlRestore(server);
                return true;
            }
            catch (Exception ex)
            {
                Logger.LogError("RestoreDatabase {0}: {1}", backupFile, ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Backs every user database up into the folder, one .bak file each.
        /// </summary>
        public static bool BackupAllDatabases(Server server, string backupPath)
        {
            try
            {
                Directory.CreateDirectory(backupPath);
                foreach (Database db in server.Databases)
                {
                    if (db.IsSystemObject)
                        continue;
                    var backup = new Backup { Action = BackupActionType.Database, Database = db.Name, CopyOnly = true };
                    backup.Devices.AddDevice(Path.Combine(backupPath, db.Name + ".bak"), DeviceType.File);
                    backup.SqlBackup(server);
                }
                return true;
            }
            catch (Exception ex)
            {
                Logger.LogError("BackupAllDatabases: {0}", ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Each database backup is a folder named by its time (yyyy-MM-dd HHmmss) below the backup
        /// folder. All but the newest are deleted; verbose logs what was removed.
        /// </summary>
        public static void SqlBackupDelete(string backupFolder, bool verbose)
        {
            if (!Directory.Exists(backupFolder))
                return;
            var older = Directory.GetDirectories(backupFolder).OrderByDescending(d => Path.GetFileName(d), StringComparer.Ordinal).Skip(1);
            foreach (var folder in older)
            {
                Directory.Delete(folder, true);
                if (verbose)
                    Logger.Log("Deleted database backup {0}.", folder);
            }
        }

        /// <summary>
        /// Calls a DbInstall method of the given PeldeRa file (WeltaNor.dll) on a new DbInstall.
        /// </summary>
        public static void ConnectToDatabaseFromAdmForFaw(string pathToDll, string methodName, object[] args)
        {
            var assembly = Assembly.LoadFrom(pathToDll);
            var type = assembly.GetType("PeldeRa.DbInstall", true);
            try
            {
                type.GetMethod(methodName).Invoke(Activator.CreateInstance(type), args);
            }
            catch (TargetInvocationException ex)
            {
                throw ex.InnerException;
            }
        }

        public static void RepairDatabasesForAdmForFaw(string pathToDll, string methodName, object[] args)
        {
            ConnectToDatabaseFromAdmForFaw(pathToDll, methodName, args);
        }
    }
}
