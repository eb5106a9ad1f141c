using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.DirectoryServices.AccountManagement;
using System.DirectoryServices.ActiveDirectory;
using System.IO;
using System.Reflection;
using System.Security.Principal;
using Microsoft.Win32;

namespace ValneRio
{
    public class WindowsPerm
    {
        private static string GetAppKeyName()
        {
            // The assembly's folder is checked before the current directory, and the first
            // matching executable decides the key name.
            foreach (var curDir in new[] { Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), Directory.GetCurrentDirectory() })
            {
                if (File.Exists(Path.Combine(curDir, "spcsadm.exe")))
                    return "BraneliaAdm.exe";
                if (File.Exists(Path.Combine(curDir, "spcsfkt.exe")))
                    return "BraneliaFkt.exe";
                if (File.Exists(Path.Combine(curDir, "spcsfor.exe")))
                    return "BraneliaFor.exe";
            }
            // Default when none of the known executables is found in either folder.
            return "BraneliaAdm.exe";
        }

        //Designiert ob diese Installation nur lokalen Zugriff gewährt
        private static bool LocalOnlyInstall()
        {
            try
            {
                using (var app = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\App Paths\" + GetAppKeyName(), false))
                {
                    // Only the value "Server" (case-insensitive) makes the install non-local; a
                    // missing key or value leaves the default of local-only access.
                    if (String.Compare(app.GetValue("InstalledTypeForSql") as string, "Server", true) == 0)
                        return false;
                }
            }
            catch { }
            // Also reached when the key is missing, because the null key throws inside the try and
            // the exception is swallowed.
            return true;
        }

        #region core

        private static List<string> GroupList(string filter)
        {
            var lst = new List<String>();
            using (var context = new PrincipalContext(ContextType.Machine))
            using (var gp = new GroupPrincipal(context))
            {
                gp.Name = filter;
                using (var searcher = new PrincipalSearcher())
                {
                    searcher.QueryFilter = gp;
                    foreach (var found in searcher.FindAll())
                        lst.Add(found.Name);
                }
            }
            return lst;
        }

        private static Principal FindGroup(String idString, IdentityType t)
        {
            try
            {
                // The local machine is searched first; only when nothing is found there is the
                // domain queried. Any exception, such as no reachable domain, yields null.
                var found = Principal.FindByIdentity(new PrincipalContext(ContextType.Machine), t, idString);
                if (found != null)
                    return found;
                return Principal.FindByIdentity(new PrincipalContext(ContextType.Domain), t, idString);
            }
            catch
            { }
            return null;
        }

        private static List<string> MemberList(string group)
        {
            var lst = new List<String>();
            using (var found = FindGroup(group, IdentityType.Name))
            {
                if (found != null)
                    foreach (var member in ((GroupPrincipal)found).GetMembers(true))
                        lst.Add(member.Name);
            }
            return lst;
        }

        private static string FindDomainSIDPart()
        {
            try
            {
                // A domain computer SID has the form S-1-5-21-a-b-c-RID, so elements 4 to 6 after
                // splitting on '-' are the domain identifier; fewer than seven elements yields an
                // empty string.
                var sidElems = ComputerPrincipal.FindByIdentity(new PrincipalContext(ContextType.Domain), Environment.MachineName).Sid.Value.Split('-');
                if (sidElems.Length >= 7)
                    return String.Join("-", sidElems[4], sidElems[5], sidElems[6]);
            }
            catch (ActiveDirectoryObjectNotFoundException)
            {}
            return "";
        }

        private static string FindDomainUsersSID()
        {
            try
            {
                var domainID = FindDomainSIDPart();
                if (String.IsNullOrEmpty(domainID))
                    return "";
                // Appending RID 513 to the domain identifier gives the SID of the domain's Domain
                // Users group.
                var found = FindGroup("S-1-5-21-" + domainID + "-513", IdentityType.Sid);
                if (found == null)
                    return "";
                return found.Sid.ToString();
            }
            catch
            {}
            return "";
        }

        public static bool LocalGroupExists(string groupName)
        {
            using (var found = FindGroup(groupName, IdentityType.Name))
                if (found == null)
                    return false;
            return true;
        }
        
        public static bool AddGroup(String groupName, List<string> memberSID)
        {
            // An existing group is extended with the given members; otherwise a new local group is
            // created and saved under that name.
            using (var found = (GroupPrincipal)FindGroup(groupName, IdentityType.Name))
            {
                var group = found;
                if (group == null)
                {
                    group = new GroupPrincipal(new PrincipalContext(ContextType.Machine));
                    group.Name = groupName;
                }

                foreach (var sid in memberSID)
                {
                    var u = FindGroup(sid, IdentityType.Sid);
                    if (u != null)
                        group.Members.Add(u);
                    else
                    {
                        // Any SID that cannot be resolved aborts the whole call before Save, so no
                        // members from this list are written.
                        throw new Exception("Group not found: " + sid);
                    }
                }
                group.Save();
            }
            return true;
        }
        #endregion

        public static string ActualGroupName(string groupName)
        {
            try
            {
                using (var found = FindGroup(groupName, IdentityType.Name))
                {
                    if (found != null)
                        return found.Sid.Translate(typeof(NTAccount)).ToString();
                }
            }
            catch
            {}
            // Falls back to the plain name when the group cannot be found or translated.
            return groupName;
        }

        public static bool IsDomainConnected()
        {
            try
            {
                // Throws when the machine is not joined to a domain, which is reported as false;
                // other exceptions propagate to the caller.
                Domain.GetComputerDomain();
                return true;
            }
            catch (ActiveDirectoryObjectNotFoundException)
            {
                return false;
            }
        }
        
        public readonly static string braneliaUsers = "BraneliaUsers";
        
        public string AuthenticatedUsers { get { return "S-1-5-11"; } }
        public string LocalAdministrators { get { return "S-1-5-32-544"; } }
        public string Everyone { get { return "S-1-1-0"; } }
        public string Users { get { return "S-1-5-32-545"; } }
        public string Interactive { get { return "S-1-5-4"; } }

        //Erst versuchen eine existierende Gruppe zu finden
        //Sollte das nicht der Fall sein wird die Gruppe entweder für lokale Nutzer oder für alle angelegt
        public bool SetupDefaultGroup(out string groupName)
        {
            try
            {
                // An existing group counts only if it has at least one member; an empty one is
                // reused by AddGroup and filled according to install type.
                if (LocalGroupExists(braneliaUsers) && MemberList(braneliaUsers).Count > 0)
                {
                    groupName = ActualGroupName(braneliaUsers);
                    return true;
                }
                if (LocalOnlyInstall())
                {
                    if (AddGroup(braneliaUsers, new List<string>() { Interactive }))
                    {
                        groupName = ActualGroupName(braneliaUsers);
                        return true;
                    }
                }
                else
                {
                    if (IsDomainConnected())
                    {
                        var domainUsers = FindDomainUsersSID();
                        // If the Domain Users SID cannot be resolved, the group falls back to
                        // Authenticated Users.
                        if (String.IsNullOrEmpty(domainUsers))
                            domainUsers = AuthenticatedUsers;
                        if (AddGroup(braneliaUsers, new List<string>() { domainUsers }))
                        {
                            groupName = ActualGroupName(braneliaUsers);
                            return true;
                        }
                    }
                    else
                    {
                        if (AddGroup(braneliaUsers, new List<string>() { Everyone }))
                        {
                            groupName = ActualGroupName(braneliaUsers);
                            return true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                String sSource = "spcsadm";
                // Creating an event source requires administrative rights, and a new source may
                // not be usable for writing until later.
                if (!EventLog.SourceExists(sSource))
                    EventLog.CreateEventSource(sSource, "Application");
                EventLog.WriteEntry(sSource, ex.Message, EventLogEntryType.Warning);
            }
            // The name is still returned on failure so the caller always receives a value.
            groupName = ActualGroupName(braneliaUsers);
            return false;
        }
    }
}
