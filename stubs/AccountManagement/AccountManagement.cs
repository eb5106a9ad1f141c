// Stand-in for System.DirectoryServices.AccountManagement, which Mono lacks and whose NuGet package
// works on Windows only. It holds just the members that ValneRio calls. The machine context keeps
// local groups and their member SIDs in a text file on disk (ACCOUNTMANAGEMENT_STORE, else
// accountmanagement.txt in the local application data folder); well-known SIDs resolve as the
// machine's built-in accounts. The domain context is unreachable, as on a machine outside a domain.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Principal;

namespace System.DirectoryServices.AccountManagement
{
    public enum ContextType { Machine, Domain, ApplicationDirectory }

    public enum IdentityType { SamAccountName, Name, UserPrincipalName, DistinguishedName, Sid, Guid }

    public class PrincipalContext : IDisposable
    {
        public PrincipalContext(ContextType contextType)
        {
            if (contextType != ContextType.Machine)
                throw new InvalidOperationException("The server could not be contacted.");
            ContextType = contextType;
        }

        public ContextType ContextType { get; private set; }

        internal static string StorePath
        {
            get
            {
                return Environment.GetEnvironmentVariable("ACCOUNTMANAGEMENT_STORE") ??
                    Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "accountmanagement.txt");
            }
        }

        // One line per local group: name, SID and the member SIDs separated by commas, tab-separated.
        internal static List<string[]> ReadGroups()
        {
            if (!File.Exists(StorePath))
                return new List<string[]>();
            return File.ReadAllLines(StorePath).Where(l => l.Length > 0).Select(l => l.Split('\t')).ToList();
        }

        internal static void WriteGroups(List<string[]> groups)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(StorePath)));
            File.WriteAllLines(StorePath, groups.Select(g => string.Join("\t", g)).ToArray());
        }

        internal Principal Resolve(IdentityType identityType, string identityValue)
        {
            foreach (var g in ReadGroups())
            {
                var key = identityType == IdentityType.Sid ? g[1] : g[0];
                if (string.Compare(key, identityValue, true) == 0)
                    return new GroupPrincipal(this, g[0], new SecurityIdentifier(g[1]), g.Length > 2 ? g[2] : "");
            }
            try
            {
                // Well-known accounts (Everyone, INTERACTIVE, BUILTIN\Users, ...) exist on every machine.
                var sid = identityType == IdentityType.Sid ? new SecurityIdentifier(identityValue)
                    : (SecurityIdentifier)new NTAccount(identityValue).Translate(typeof(SecurityIdentifier));
                var name = sid.Translate(typeof(NTAccount)).ToString();
                return new GroupPrincipal(this, name.Substring(name.IndexOf('\\') + 1), sid, "");
            }
            catch (Exception)
            {
                return null;
            }
        }

        public void Dispose()
        {
        }
    }

    public class Principal : IDisposable
    {
        public PrincipalContext Context { get; protected set; }
        public string Name { get; set; }
        public SecurityIdentifier Sid { get; protected set; }

        public static Principal FindByIdentity(PrincipalContext context, IdentityType identityType, string identityValue)
        {
            return context.Resolve(identityType, identityValue);
        }

        public void Dispose()
        {
        }
    }

    public class GroupPrincipal : Principal
    {
        private readonly List<string> memberSids = new List<string>();

        public GroupPrincipal(PrincipalContext context)
        {
            Context = context;
            Members = new List<Principal>();
        }

        internal GroupPrincipal(PrincipalContext context, string name, SecurityIdentifier sid, string members) : this(context)
        {
            Name = name;
            Sid = sid;
            memberSids.AddRange(members.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries));
        }

        public List<Principal> Members { get; private set; }

        public IEnumerable<Principal> GetMembers(bool recursive)
        {
            foreach (var sid in memberSids)
            {
                var member = Context.Resolve(IdentityType.Sid, sid);
                if (member is GroupPrincipal && recursive)
                    foreach (var inner in ((GroupPrincipal)member).GetMembers(true))
                        yield return inner;
                yield return member;
            }
        }

        public void Save()
        {
            var groups = PrincipalContext.ReadGroups();
            if (Sid == null)
            {
                // A new local group gets the next relative id after the machine's existing groups.
                var rid = 1000 + groups.Count;
                Sid = new SecurityIdentifier("S-1-5-21-1004336348-1177238915-682003330-" + rid);
                groups.Add(new[] { Name, Sid.Value, "" });
            }
            foreach (var member in Members)
                if (!memberSids.Contains(member.Sid.Value))
                    memberSids.Add(member.Sid.Value);
            Members.Clear();
            var row = groups.First(g => g[1] == Sid.Value);
            row[0] = Name;
            groups[groups.IndexOf(row)] = new[] { Name, Sid.Value, string.Join(",", memberSids) };
            PrincipalContext.WriteGroups(groups);
        }
    }

    public class ComputerPrincipal : Principal
    {
        // A machine outside a domain has no computer accounts to find.
        public static ComputerPrincipal FindByIdentity(PrincipalContext context, string identityValue)
        {
            return null;
        }
    }

    public class PrincipalSearcher : IDisposable
    {
        public Principal QueryFilter { get; set; }

        public IEnumerable<Principal> FindAll()
        {
            var context = QueryFilter.Context;
            foreach (var g in PrincipalContext.ReadGroups())
                if (QueryFilter.Name == null || string.Compare(g[0], QueryFilter.Name, true) == 0)
                    yield return new GroupPrincipal(context, g[0], new SecurityIdentifier(g[1]), g.Length > 2 ? g[2] : "");
        }

        public void Dispose()
        {
        }
    }
}
