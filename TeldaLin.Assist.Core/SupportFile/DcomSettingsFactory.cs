/*
 * Reads DCOM configuration from the registry and converts it into the serializable settings
 * objects. GetApplicationSettings reads one AppId key under HKEY_CLASSES_ROOT, and
 * GetLocalMachineSettings reads the machine-wide values under the Ole key. Both turn stored binary
 * security descriptors into lists of entries through GetRestrictions, which names each account
 * through GetNameFromSID. All access is read-only; nothing is written back.
 */
using System;
using System.Security.AccessControl;
using System.Security.Principal;
using Microsoft.Win32;
using System.Collections.Generic;


namespace TeldaLin.Assist.Core.SupportFile
{
    /// <summary>
    /// Contains shared DCOM application settings.
    /// </summary>
    public static class DcomSettingsFactory
    {
        /// <summary>
        /// Gets an application's settings by reading information from the registry.
        /// </summary>
        /// <param name="appId"></param>
        /// <returns></returns>
        public static DcomApplicationSettings GetApplicationSettings(string appId)
        {
            DcomApplicationSettings settings = new DcomApplicationSettings();
            // appId is expected without braces, since the braces are added here. The key is opened
            // read-only and disposed when the method returns, including on the early return below.
            using (RegistryKey subKey = Registry.ClassesRoot.OpenSubKey(@"AppId\{" + appId + "}", false))
            {
                //unregistered
                if (subKey == null)
                {
                    settings.Registered = false;
                    settings.AppId = "{" + appId + "}";
                    return settings;
                }

                //registered
                settings.Registered = true;
                settings.AppId = "{" + appId + "}";
                // A null value name reads the key's default value, which is null when unset.
                settings.Name = (string)subKey.GetValue(null); //Default property.
                settings.RemoteServerName = (string)subKey.GetValue("RemoteServerName");

                //Authentication level.
                int auth = (int)subKey.GetValue("AuthenticationLevel", 0); //0 means unset.

                // The stored DWORD 0 to 6 maps one-to-one onto the enum, and a missing value is
                // read as 0 and so becomes Default. Any other number, for example 7, gives
                // Invalid.
                switch (auth)
                {
                    case 0:
                        settings.AuthenticationLevel = ComAuthentication.Default;
                        break;
                    case 1:
                        settings.AuthenticationLevel = ComAuthentication.None;
                        break;
                    case 2:
                        settings.AuthenticationLevel = ComAuthentication.Connect;
                        break;
                    case 3:
                        settings.AuthenticationLevel = ComAuthentication.Call;
                        break;
                    case 4:
                        settings.AuthenticationLevel = ComAuthentication.Packet;
                        break;
                    case 5:
                        settings.AuthenticationLevel = ComAuthentication.PacketIntegrity;
                        break;
                    case 6:
                        settings.AuthenticationLevel = ComAuthentication.PacketPrivacy;
                        break;
                    default:
                        settings.AuthenticationLevel = ComAuthentication.Invalid;
                        break;
                }

                // RunAs decides the identity. Missing or empty means the launching user, and
                // "Interactive User" in any letter case means the interactive user. Any other text
                // is taken as an account name: for example, "DOMAIN\svc" gives ThisUser with that
                // user name.
                string runAs = (string)subKey.GetValue("RunAs");
                if (string.IsNullOrEmpty(runAs))
                {
                    settings.LaunchType = ComIdentityLaunchType.LaunchingUser;
                    settings.UserName = string.Empty;
                }
                else
                {
                    if (runAs.Equals("Interactive User", StringComparison.CurrentCultureIgnoreCase))
                    {
                        settings.LaunchType = ComIdentityLaunchType.Interactive;
                        settings.UserName = string.Empty;
                    }
                    else
                    {
                        settings.LaunchType = ComIdentityLaunchType.ThisUser;
                        settings.UserName = runAs;
                    }
                }

                //Get launch and access entries.
                byte[] sd = (byte[])subKey.GetValue("LaunchPermission", null);
                // The value holds a self-relative security descriptor, and its DACL entries become
                // LaunchEntries. When the value is absent, the list is null and UseCustomLaunch is
                // false. The same pattern follows for AccessPermission.
                if (sd != null) //custom settings
                {
                    RawSecurityDescriptor rsd = new RawSecurityDescriptor(sd, 0);
                    RawAcl acl = rsd.DiscretionaryAcl;
                    settings.LaunchEntries = GetRestrictions(acl);
                    settings.UseCustomLaunch = true;
                }
                else //default settings
                {
                    settings.UseCustomLaunch = false;
                    settings.LaunchEntries = null;
                }

                sd = (byte[])subKey.GetValue("AccessPermission", null);
                if (sd != null) //custom settings
                {
                    RawSecurityDescriptor rsd = new RawSecurityDescriptor(sd, 0);
                    RawAcl acl = rsd.DiscretionaryAcl;
                    settings.AccessEntries = GetRestrictions(acl);
                    settings.UseCustomAccess = true;
                }
                else //default settings
                {
                    settings.AccessEntries = null;
                    settings.UseCustomAccess = false;
                }
            }
            return settings;
        }

        /// <summary>
        /// Gets local machine settings by reading information from the registry.
        /// </summary>
        /// <returns></returns>
        public static LocalMachineDcomSettings GetLocalMachineSettings()
        {
            LocalMachineDcomSettings settings = new LocalMachineDcomSettings();

            //custom limits?
            byte[] sd = (byte[])Registry.GetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Ole", "MachineAccessRestriction", null);
            // Registry.GetValue gives null here when either the Ole key or the value is missing.
            // That null then replaces the empty list the constructor made, and stands for default
            // values.
            if (sd != null)
            {
                RawSecurityDescriptor rsd = new RawSecurityDescriptor(sd, 0);
                RawAcl acl = rsd.DiscretionaryAcl;
                settings.AccessLimits = GetRestrictions(acl);
            }
            else
            {
                settings.AccessLimits = null; //empty means default values
            }

            sd = (byte[])Registry.GetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Ole", "MachineLaunchRestriction", null);
            if (sd != null)
            {
                RawSecurityDescriptor rsd = new RawSecurityDescriptor(sd, 0);
                RawAcl acl = rsd.DiscretionaryAcl;
                settings.LaunchLimits = GetRestrictions(acl);
            }
            else
            {
                settings.LaunchLimits = null; //empty means default values
            }

            //DCOM enabled?
            string enabled = (string)Registry.GetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Ole", "EnableDCOM", "N");
            // Only a null, empty or exactly "N" value counts as disabled, and a missing value
            // defaults to "N". The comparison is case-sensitive, so "Y" and any other text,
            // including "n", give Enabled true.
            if (string.IsNullOrEmpty(enabled) || enabled == "N")
            {
                settings.Enabled = false;
            }
            else
            {
                settings.Enabled = true;
            }

            return settings;
        }

        /// <summary>
        /// Gets launch and access restrictions.
        /// </summary>
        /// <param name="dacl"></param>
        /// <returns></returns>
        private static List<DcomAccessControlEntry> GetRestrictions(RawAcl dacl)
        {
            // Copies each ACE of the DACL, in order, into a DcomAccessControlEntry with its
            // account name, mask, and allow or deny type; an empty DACL gives an empty list. Each
            // ACE is cast to CommonAce, so an ACE of another kind throws, and the exception
            // reaches the caller.
            List<DcomAccessControlEntry> restrictions = new List<DcomAccessControlEntry>();
            for (int i = 0; i < dacl.Count; i++)
            {
                DcomAccessControlEntry entry = new DcomAccessControlEntry();
                CommonAce ace = (CommonAce)dacl[i];
                entry.User = GetNameFromSID(ace.SecurityIdentifier);
                entry.AccessMask = ace.AccessMask;
                entry.AceType = ace.AceType;
                restrictions.Add(entry);
            }

            return restrictions;
        }

        /// <summary>
        /// Translate the sid by first attempting to get the default account name for
        /// the sid and failing that it returns the string representation of the sid.
        /// </summary>
        /// <param name="sid">sid to transate</param>
        /// <returns>string</returns>
        private static string GetNameFromSID(SecurityIdentifier sid)
        {
            // account is first set to the SID string, such as "S-1-5-21-...", so a failed
            // translation still returns that string. "Unknown account" is used only when even that
            // step failed, and every failure is logged at Error level.
            string account = string.Empty;
            try
            {
                account = sid.ToString();
                account = sid.Translate(typeof(NTAccount)).ToString();
            }
            catch (Exception e)
            {
                if (string.IsNullOrEmpty(account))
                {
                    account = "Unknown account";
                }
                Logger.LogError("Error in GetNameFromSID: {0}", e.ToString());
            }
            return account;
        }
    }
}
