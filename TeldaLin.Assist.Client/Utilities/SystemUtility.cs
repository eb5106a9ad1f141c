using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Management;
using Microsoft.Win32;
using TeldaLin.Assist.Core;

namespace TeldaLin.Assist.Client.Utilities
{
    public class OSVersionInfo
    {
        public int dwMajorVersion;
        public int dwMinorVersion;
        public int dwBuildNumber;
    }

    public static class SystemUtility
    {
        /// <summary>
        /// HKLM\SOFTWARE as a 32-bit program sees it, writable.
        /// </summary>
        public static RegistryKey GetLocalMachineSoftwareKey32()
        {
            return RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32).CreateSubKey("SOFTWARE");
        }

        public static bool IsWow64()
        {
            return Environment.Is64BitOperatingSystem && !Environment.Is64BitProcess;
        }

        public static OSVersionInfo GetOSVersionInfo()
        {
            var version = Environment.OSVersion.Version;
            Logger.LogInfo("Operating system: {0}", Environment.OSVersion.VersionString);
            return new OSVersionInfo { dwMajorVersion = version.Major, dwMinorVersion = version.Minor, dwBuildNumber = version.Build };
        }

        /// <summary>
        /// Copies the registered owner and organization into the 32-bit view, where 32-bit
        /// installers read them.
        /// </summary>
        public static void UpdateRegOwnRegOrgValues()
        {
            const string path = @"SOFTWARE\Microsoft\Windows NT\CurrentVersion";
            try
            {
                using (var key64 = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64).OpenSubKey(path))
                using (var key32 = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32).CreateSubKey(path))
                {
                    foreach (var name in new[] { "RegisteredOwner", "RegisteredOrganization" })
                    {
                        var value = key64 == null ? null : key64.GetValue(name) as string;
                        if (!string.IsNullOrEmpty(value) && value != key32.GetValue(name) as string)
                            key32.SetValue(name, value);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.LogError("UpdateRegOwnRegOrgValues: {0}", ex.ToString());
            }
        }

        /// <summary>
        /// The profile folders of the machine's users, from the registry's profile list.
        /// </summary>
        public static List<string> GetAllUserProfiles()
        {
            var profiles = new List<string>();
            using (var list = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows NT\CurrentVersion\ProfileList"))
            {
                if (list != null)
                {
                    foreach (var sid in list.GetSubKeyNames())
                    {
                        using (var profile = list.OpenSubKey(sid))
                        {
                            var path = profile.GetValue("ProfileImagePath") as string;
                            if (!string.IsNullOrEmpty(path) && Directory.Exists(Environment.ExpandEnvironmentVariables(path)))
                            {
                                profiles.Add(Environment.ExpandEnvironmentVariables(path));
                            }
                        }
                    }
                }
            }
            return profiles;
        }

        public static List<string> GetAllUsersTempFolders(List<string> profiles)
        {
            return profiles.Select(p => Path.Combine(p, @"AppData\Local\Temp")).Where(Directory.Exists).ToList();
        }

        public static List<string> GetAllUsersBraneliaAppDataFolders(List<string> profiles)
        {
            return profiles.Select(p => Path.Combine(p, @"AppData\Roaming\BRANELIA")).Where(Directory.Exists).ToList();
        }

        public static string ActiveFirewall()
        {
            return SecurityProducts("FirewallProduct");
        }

        public static string ActiveAntivirus()
        {
            return SecurityProducts("AntiVirusProduct");
        }

        public static string ActiveAntiSpyware()
        {
            return SecurityProducts("AntiSpywareProduct");
        }

        /// <summary>
        /// The names the Windows Security Center lists for one kind of product, one per line.
        /// </summary>
        private static string SecurityProducts(string wmiClass)
        {
            try
            {
                var names = new List<string>();
                using (var searcher = new ManagementObjectSearcher(@"root\SecurityCenter2", "SELECT displayName FROM " + wmiClass))
                    foreach (ManagementObject product in searcher.Get())
                        names.Add(Convert.ToString(product["displayName"]));
                return string.Join("<br>", names.ToArray());
            }
            catch (Exception ex)
            {
                Logger.LogWarning("Reading {0} failed: {1}", wmiClass, ex.Message);
                return string.Empty;
            }
        }
    }

    public static class FileSystemUtility
    {
        public static string GetFileSize(long bytes)
        {
            string[] units = { "B", "KB", "MB", "GB", "TB" };
            double size = bytes;
            int unit = 0;
            while (size >= 1024 && unit < units.Length - 1)
            {
                size /= 1024;
                unit++;
            }
            return string.Format("{0:0.#} {1}", size, units[unit]);
        }

        public static ROOT.CIMV2.Win32.Share FindShare(string name)
        {
            try
            {
                foreach (ROOT.CIMV2.Win32.Share share in ROOT.CIMV2.Win32.Share.GetInstances())
                    if (string.Compare(share.Name, name, true) == 0)
                        return share;
            }
            catch (Exception ex)
            {
                Logger.LogWarning("FindShare {0}: {1}", name, ex.Message);
            }
            return null;
        }

        public static void DeleteShare(ROOT.CIMV2.Win32.Share share)
        {
            share.Delete();
        }
    }
}

namespace ROOT.CIMV2.Win32
{
    /// <summary>
    /// The WMI class Win32_Share: the machine's shared folders.
    /// </summary>
    public class Share
    {
        public enum ShareTypeEnum : uint
        {
            DiskDrive = 0,
            PrintQueue = 1,
            Device = 2,
            IPC = 3
        }

        private readonly ManagementObject wmiObject;

        private Share(ManagementObject wmiObject)
        {
            this.wmiObject = wmiObject;
        }

        public string Name { get { return (string)wmiObject["Name"]; } }

        /// <summary>
        /// The shared folder (the WMI property Path).
        /// </summary>
        public string Path0 { get { return (string)wmiObject["Path"]; } }

        public static List<Share> GetInstances()
        {
            var shares = new List<Share>();
            using (var wmiClass = new ManagementClass(@"root\CIMV2", "Win32_Share", null))
                foreach (ManagementObject share in wmiClass.GetInstances())
                    shares.Add(new Share(share));
            return shares;
        }

        public static uint Create(ManagementBaseObject access, string description, uint type, string name, string password, string path, uint maximumAllowed)
        {
            using (var wmiClass = new ManagementClass(@"root\CIMV2", "Win32_Share", null))
            {
                var inParams = wmiClass.GetMethodParameters("Create");
                inParams["Access"] = access;
                inParams["Description"] = description;
                inParams["Type"] = type;
                inParams["Name"] = name;
                inParams["Password"] = password;
                inParams["Path"] = path;
                if (maximumAllowed > 0)
                    inParams["MaximumAllowed"] = maximumAllowed;
                return Convert.ToUInt32(wmiClass.InvokeMethod("Create", inParams, null)["ReturnValue"]);
            }
        }

        public uint Delete()
        {
            return Convert.ToUInt32(wmiObject.InvokeMethod("Delete", null, null)["ReturnValue"]);
        }
    }
}
