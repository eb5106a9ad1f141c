using System;
using System.DirectoryServices.AccountManagement;
using System.IO;
using System.Management;
using System.Net.NetworkInformation;
using System.Security.AccessControl;
using System.Security.Principal;
using Microsoft.Win32;
using TeldaLin.Assist.Core;

namespace TeldaLin.Assist.Client.Utilities
{
    /// <summary>
    /// Steps the add-on tasks share. Their own flags live under HKLM\SOFTWARE\RenvaFen (32-bit
    /// view); the installation's paths and type under the product's App Paths key.
    /// </summary>
    public static class CommonTaskFunctions
    {
        private const string CompanyKey = "RenvaFen";

        public static string GetProductExeFileName
        {
            get
            {
                switch (GlobalState.Instance.ProductTitle)
                {
                    case "Galbemex Förening":
                        return "BraneliaFor.Exe";
                    case "Galbemex Fakturering":
                        return "BraneliaFkt.Exe";
                    default:
                        return "BraneliaAdm.Exe";
                }
            }
        }

        private static object GetAppPathValue(string name)
        {
            using (var key = SystemUtility.GetLocalMachineSoftwareKey32().OpenSubKey(@"Microsoft\Windows\CurrentVersion\App Paths\" + GetProductExeFileName))
                return key == null ? null : key.GetValue(name);
        }

        private static void SetAppPathValue(string name, object value)
        {
            using (var key = SystemUtility.GetLocalMachineSoftwareKey32().CreateSubKey(@"Microsoft\Windows\CurrentVersion\App Paths\" + GetProductExeFileName))
            {
                if (value == null)
                    key.DeleteValue(name, false);
                else
                    key.SetValue(name, value);
            }
        }

        internal static object GetFlag(string name)
        {
            using (var key = SystemUtility.GetLocalMachineSoftwareKey32().OpenSubKey(CompanyKey))
                return key == null ? null : key.GetValue(name);
        }

        internal static void SetFlag(string name, object value)
        {
            using (var key = SystemUtility.GetLocalMachineSoftwareKey32().CreateSubKey(CompanyKey))
            {
                if (value == null)
                    key.DeleteValue(name, false);
                else
                    key.SetValue(name, value);
            }
        }

        /// <summary>
        /// Marks a configuration as running; false when the machine's settings can't be written,
        /// as for a user without administrator rights.
        /// </summary>
        public static bool InitTask()
        {
            try
            {
                SetFlag("ConfigurationInProgress", 1);
                return true;
            }
            catch (Exception ex)
            {
                Logger.LogError("InitTask: the machine's settings can't be written.\n{0}", ex.ToString());
                return false;
            }
        }

        public static void DeleteConfigurationInProgress()
        {
            try
            {
                SetFlag("ConfigurationInProgress", null);
            }
            catch (Exception ex)
            {
                Logger.LogError("DeleteConfigurationInProgress: {0}", ex.ToString());
            }
        }

        /// <summary>
        /// The installation type the installer wrote into App Paths (InstalledType); Standard when
        /// missing or unknown.
        /// </summary>
        public static InstalledType GetInstalledType()
        {
            try
            {
                return (InstalledType)Enum.Parse(typeof(InstalledType), Convert.ToString(GetAppPathValue("InstalledType")), true);
            }
            catch (Exception)
            {
                return InstalledType.Standard;
            }
        }

        /// <summary>
        /// Tells the database tools (ValneRio) which kind of installation this is.
        /// </summary>
        public static void SetInstalledTypeInRegistry(InstalledType installType)
        {
            SetAppPathValue("InstalledTypeForSql", installType.ToString());
        }

        public static void DelInstalledTypeInRegistry()
        {
            SetAppPathValue("InstalledTypeForSql", null);
        }

        public static bool GetXSqlFromReg
        {
            // As TaskLoader.CheckIsXSql: only a present DWORD 0 means not XSQL.
            get { object xSql = GetAppPathValue("XSQL"); return !(xSql is int && (int)xSql == 0); }
        }

        public static string GetCommonAppPathFromReg
        {
            get { return Convert.ToString(GetAppPathValue("CommonApp")); }
        }

        public static string GetAdmIniPathFromReg
        {
            get { return Convert.ToString(GetAppPathValue("AdmIni")); }
        }

        public static bool UserGroupExists(string groupName)
        {
            try
            {
                using (var group = Principal.FindByIdentity(new PrincipalContext(ContextType.Machine), IdentityType.Name, groupName))
                    return group != null;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Gives the group modify rights on the folder, inherited by everything below it.
        /// </summary>
        public static bool SetPermissionsForBraneliaUsers(string path, string groupName)
        {
            try
            {
                var security = Directory.GetAccessControl(path);
                security.AddAccessRule(new FileSystemAccessRule(groupName, FileSystemRights.Modify,
                    InheritanceFlags.ContainerInherit | InheritanceFlags.ObjectInherit, PropagationFlags.None, AccessControlType.Allow));
                Directory.SetAccessControl(path, security);
                return true;
            }
            catch (Exception ex)
            {
                Logger.LogError("SetPermissionsForBraneliaUsers {0}, {1}: {2}", path, groupName, ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// A server or network installation shares its program data folder with the group.
        /// </summary>
        public static void ConfigureAppDataShare(InstalledType installType)
        {
            if (installType != InstalledType.Server && installType != InstalledType.Network)
                return;
            var path = GetCommonAppPathFromReg.TrimEnd('\\');
            if (!Directory.Exists(path) || FindShareOf(path) != null)
                return;
            CreateShareForUserGroup("BraneliaUsers", Path.GetFileName(path.Replace('\\', '/')), "Share created by Galbemex BRANELIA", path, true);
        }

        private static ROOT.CIMV2.Win32.Share FindShareOf(string path)
        {
            try
            {
                foreach (var share in ROOT.CIMV2.Win32.Share.GetInstances())
                {
                    if (string.Compare(share.Path0, path, true) == 0)
                    {
                        return share;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.LogWarning("Listing shares failed: {0}", ex.Message);
            }
            return null;
        }

        public static bool CreateShareForUserGroup(string groupName, string shareName, string description, string path, bool fullAccess)
        {
            try
            {
                var sid = (SecurityIdentifier)new NTAccount(groupName).Translate(typeof(SecurityIdentifier));
                var sidBytes = new byte[sid.BinaryLength];
                sid.GetBinaryForm(sidBytes, 0);
                var trustee = new ManagementClass(new ManagementPath("Win32_Trustee"), null).CreateInstance();
                trustee["SID"] = sidBytes;
                var ace = new ManagementClass(new ManagementPath("Win32_Ace"), null).CreateInstance();
                ace["AccessMask"] = fullAccess ? 2032127 : 1179817;
                ace["AceFlags"] = 0;
                ace["AceType"] = 0;
                ace["Trustee"] = trustee;
                var descriptor = new ManagementClass(new ManagementPath("Win32_SecurityDescriptor"), null).CreateInstance();
                descriptor["ControlFlags"] = 0x4;
                descriptor["DACL"] = new object[] { ace };
                var result = ROOT.CIMV2.Win32.Share.Create(descriptor, description, (uint)ROOT.CIMV2.Win32.Share.ShareTypeEnum.DiskDrive, shareName, null, path, 0);
                Logger.Log("Sharing '{0}' as '{1}' returned {2}.", path, shareName, result);
                return result == 0;
            }
            catch (Exception ex)
            {
                Logger.LogError("CreateShareForUserGroup '{0}' as '{1}': {2}", path, shareName, ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Remembers before an installation whether the program data folder was already shared,
        /// so that removing the old version keeps the share.
        /// </summary>
        public static void WriteShareExistsToReg()
        {
            var path = GetCommonAppPathFromReg.TrimEnd('\\');
            SetFlag("ShareExists", path.Length > 0 && FindShareOf(path) != null ? 1 : 0);
        }

        public static void DelShareExistsFromReg()
        {
            SetFlag("ShareExists", null);
        }

        /// <summary>
        /// On a network installation outside a domain, single sign-on for the connected accounts
        /// must be allowed for the other computers to reach the shared files.
        /// </summary>
        public static void AllowPublicSSO(InstalledType installType)
        {
            if (installType != InstalledType.Network || IPGlobalProperties.GetIPGlobalProperties().DomainName.Length > 0)
                return;
            try
            {
                using (var key = Registry.LocalMachine.CreateSubKey(@"SYSTEM\CurrentControlSet\Control\Lsa\MSV1_0"))
                    key.SetValue("ConnectedAccountSSO", 1, RegistryValueKind.DWord);
            }
            catch (Exception ex)
            {
                Logger.LogError("AllowPublicSSO: {0}", ex.ToString());
            }
        }

        public static bool GetAdminInstBackup
        {
            get { return Convert.ToInt32(GetFlag("AdminInstBackup") ?? 0) != 0; }
        }

        public static void WriteAdminInstBackupFlagToReg()
        {
            SetFlag("AdminInstBackup", 1);
        }

        public static void DelAdminInstBackupFlagFromReg()
        {
            SetFlag("AdminInstBackup", null);
        }

        private static string InstallationBackupFolder
        {
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), CompanyKey, "InstallationBackup"); }
        }

        /// <summary>
        /// An upgrade keeps the settings of the installed program: needed when its ini folder
        /// holds ini files.
        /// </summary>
        public static bool IsInstallationBackupNeeded()
        {
            var iniPath = GetAdmIniPathFromReg;
            return iniPath.Length > 0 && Directory.Exists(iniPath) && Directory.GetFiles(iniPath, "*.ini").Length > 0;
        }

        public static void InstallationBackup()
        {
            CopyFiles(GetAdmIniPathFromReg, InstallationBackupFolder, "*.ini");
        }

        public static void InstallationBackupRestore()
        {
            CopyFiles(InstallationBackupFolder, GetAdmIniPathFromReg, "*.ini");
        }

        private static void CopyFiles(string from, string to, string pattern)
        {
            try
            {
                Directory.CreateDirectory(to);
                foreach (var file in Directory.GetFiles(from, pattern))
                    File.Copy(file, Path.Combine(to, Path.GetFileName(file)), true);
            }
            catch (Exception ex)
            {
                Logger.LogError("Copying {0} from {1} to {2}: {3}", pattern, from, to, ex.ToString());
            }
        }

        /// <summary>
        /// Copies this program's folder, sub-folders included, so it can run while its own
        /// installation is removed.
        /// </summary>
        public static void CopyGalbemexAssist(string from, string to)
        {
            if (!Directory.Exists(from))
            {
                Logger.LogWarning("CopyGalbemexAssist: {0} not found.", from);
                return;
            }
            CopyFiles(from, to, "*");
            foreach (var dir in Directory.GetDirectories(from))
                CopyGalbemexAssist(dir, Path.Combine(to, Path.GetFileName(dir)));
        }

        /// <summary>
        /// The databases are backed up at most once a day.
        /// </summary>
        public static bool CheckShouldDatabaseBackupRun()
        {
            return Convert.ToString(GetFlag("SQLBackupDate")) != DateTime.Today.ToString("yyyy-MM-dd");
        }

        public static void SQLBackupDeletePerformed()
        {
            SetFlag("SQLBackupDate", DateTime.Today.ToString("yyyy-MM-dd"));
        }
    }
}
