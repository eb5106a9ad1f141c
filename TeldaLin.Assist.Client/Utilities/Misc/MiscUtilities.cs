using System;
using System.Diagnostics;
using System.IO;
using System.ServiceProcess;
using Microsoft.SqlServer.Management.Smo;
using Microsoft.Win32;
using TeldaLin.Assist.Core;

namespace TeldaLin.Assist.Client.Utilities.Misc
{
    public static class MiscUtilities
    {
        private const string InstanceName = "GALBEMEX";

        public static string GetInstanceName()
        {
            return InstanceName;
        }

        public static Server GetSQLServer()
        {
            return GetSQLServer(InstanceName);
        }

        public static Server GetSQLServer(string instanceName)
        {
            return new Server(@"(local)\" + instanceName);
        }

        /// <summary>
        /// True when the instance's service runs, after starting it when it was stopped.
        /// </summary>
        public static bool VerifySqlService(string instanceName)
        {
            try
            {
                using (var service = new ServiceController("MSSQL$" + instanceName))
                {
                    if (service.Status != ServiceControllerStatus.Running)
                    {
                        service.Start();
                        service.WaitForStatus(ServiceControllerStatus.Running, TimeSpan.FromSeconds(60));
                    }
                    return true;
                }
            }
            catch (Exception ex)
            {
                Logger.LogError("VerifySqlService {0}: {1}", instanceName, ex.Message);
                return false;
            }
        }

        public static bool RegisterComServer(string fileName, string folder, bool wait)
        {
            return RunComServer(fileName, folder, "/regserver", wait);
        }

        public static bool UnRegisterComServer(string fileName, string folder, bool wait)
        {
            return RunComServer(fileName, folder, "/unregserver", wait);
        }

        private static bool RunComServer(string fileName, string folder, string argument, bool wait)
        {
            var path = Path.Combine(folder, fileName);
            if (!File.Exists(path))
            {
                Logger.LogWarning("COM server {0} not found.", path);
                return false;
            }
            try
            {
                var process = Process.Start(path, argument);
                if (wait)
                    process.WaitForExit();
                return true;
            }
            catch (Exception ex)
            {
                Logger.LogError("{0} {1}: {2}", path, argument, ex.ToString());
                return false;
            }
        }

        public static void RemoveNotNeededRegValues(string subKey, string valueName)
        {
            using (var key = SystemUtility.GetLocalMachineSoftwareKey32().OpenSubKey(subKey, true))
                if (key != null)
                    key.DeleteValue(valueName, false);
        }

        /// <summary>
        /// Where the installer found the database files of an earlier instance.
        /// </summary>
        public static string GetDatabaseFilesOrgPath()
        {
            return Convert.ToString(CommonTaskFunctions.GetFlag("DatabaseFilesOrgPath"));
        }

        /// <summary>
        /// Where those files were copied, once moved into the instance's data folder.
        /// </summary>
        public static string GetDatabaseFilesTargetPath()
        {
            return Convert.ToString(CommonTaskFunctions.GetFlag("DatabaseFilesTargetPath"));
        }

        public static void SetDatabaseFilesTargetPath(string path)
        {
            CommonTaskFunctions.SetFlag("DatabaseFilesTargetPath", path);
        }

        /// <summary>
        /// Removes the share unless an upgrade is under way (the installation backup flag) or it
        /// existed before the installation (ShareExists).
        /// </summary>
        public static bool RemoveShareButPreserveIfUpgrade(string shareName)
        {
            try
            {
                if (CommonTaskFunctions.GetAdminInstBackup || Convert.ToInt32(CommonTaskFunctions.GetFlag("ShareExists") ?? 0) != 0)
                    return true;
                var share = FileSystemUtility.FindShare(shareName);
                if (share != null)
                    FileSystemUtility.DeleteShare(share);
                return true;
            }
            catch (Exception ex)
            {
                Logger.LogError("RemoveShareButPreserveIfUpgrade {0}: {1}", shareName, ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Opens the firewall for the instance's service and for SQL Browser.
        /// </summary>
        public static void ConfigureFirewall()
        {
            var rules = new[]
            {
                "advfirewall firewall add rule name=\"Galbemex SQL Server\" dir=in action=allow program=\"" +
                    Path.Combine(SqlServerUtility.GetSqlServerDataRoot(), @"Binn\sqlservr.exe") + "\" enable=yes",
                "advfirewall firewall add rule name=\"Galbemex SQL Browser\" dir=in action=allow protocol=UDP localport=1434"
            };
            foreach (var rule in rules)
            {
                try
                {
                    var netsh = Process.Start(new ProcessStartInfo("netsh", rule) { UseShellExecute = false, CreateNoWindow = true });
                    netsh.WaitForExit();
                    Logger.Log("netsh {0} returned {1}.", rule, netsh.ExitCode);
                }
                catch (Exception ex)
                {
                    Logger.LogError("ConfigureFirewall: {0}", ex.Message);
                }
            }
        }

        /// <summary>
        /// Adds the registration of every Galbemex COM server (AppID whose name mentions Galbemex)
        /// to the support file.
        /// </summary>
        public static void AddKeysForAllGalbemexComServers()
        {
            using (var appIds = Registry.ClassesRoot.OpenSubKey("AppID"))
            {
                if (appIds == null)
                {
                    return;
                }
                foreach (var id in appIds.GetSubKeyNames())
                {
                    using (var appId = appIds.OpenSubKey(id))
                    {
                        if (appId != null && Convert.ToString(appId.GetValue(null)).IndexOf("Galbemex", StringComparison.OrdinalIgnoreCase) >= 0)
                        {
                            GlobalState.Instance.SupportFile.AddKey(Registry.ClassesRoot, @"AppID\" + id);
                        }
                    }
                }
            }
        }
    }
}
