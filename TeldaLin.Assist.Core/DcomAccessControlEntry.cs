/*
 * Describes one access control entry from a DCOM security descriptor: the account name, the raw
 * access mask, and whether the entry allows or denies. The mask is kept as a plain number and is
 * not interpreted.
 */
using System.Security.AccessControl;
using Microsoft.Win32;

namespace TeldaLin.Assist.Core
{
    public class DcomAccessControlEntry
    {
        private string user;
        public string User
        {
            get { return user; }
            set { user = value; }
        }

        private int accessMask;
        public int AccessMask
        {
            get { return accessMask; }
            set { accessMask = value; }
        }

        private AceType aceType;
        public AceType AceType
        {
            get { return aceType; }
            set { aceType = value; }
        }

        /// <summary>
        /// Allow and deny get short labels; any other ACE type falls back to its enum name, such as
        /// "SystemAudit".
        /// </summary>
        public static string AceTypeToString(AceType aceType)
        {
            switch (aceType)
            {
                case AceType.AccessAllowed:
                    return "Allow";
                case AceType.AccessDenied:
                    return "Deny";
                default:
                    return aceType.ToString();
            }
        }

        public string AceTypeToString()
        {
            return AceTypeToString(this.AceType);
        }
    }
}
