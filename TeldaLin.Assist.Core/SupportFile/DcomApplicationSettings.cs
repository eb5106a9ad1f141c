/*
 * Holds one DCOM application's registration as read from the registry by DcomSettingsFactory, in a
 * form XmlSerializer can write out. Registered tells whether the AppId key existed; when it is
 * false, only AppId is filled. The permission lists start null here and stay null unless custom
 * permissions were found.
 */
using System;
using System.Collections.Generic;
using Microsoft.Win32;
using System.Xml.Serialization;

namespace TeldaLin.Assist.Core.SupportFile
{
    /// <summary>
    /// Serializable container for COM settings on a given application.
    /// </summary>
    [Serializable()]
    public class DcomApplicationSettings
    {
        private bool registered;
        public bool Registered
        {
            get { return registered; }
            set { registered = value; }
        }

        /// <summary>
        /// Read from the RemoteServerName value, and null when that value is missing.
        /// </summary>
        private string remoteServerName;
        public string RemoteServerName
        {
            get { return remoteServerName; }
            set { remoteServerName = value; }
        }

        private ComIdentityLaunchType launchType;
        public ComIdentityLaunchType LaunchType
        {
            get { return launchType; }
            set { launchType = value; }
        }

        private ComAuthentication authenticationLevel;
        public ComAuthentication AuthenticationLevel
        {
            get { return authenticationLevel; }
            set { authenticationLevel = value; }
        }
        
        private string userName;
        public string UserName
        {
            get { return userName; }
            set { userName = value; }
        }

        private string appId;
        public string AppId
        {
            get 
            {
                return appId;
            }
            set 
            {
                appId = value; 
            }
        }

        /// <summary>
        /// Strips every brace from AppId, so "{1234}" becomes "1234". It throws if AppId is null,
        /// and XmlIgnore keeps it out of the serialized output.
        /// </summary>
        [XmlIgnore()]
        public string AppIdWithoutBraces
        {
            get { return AppId.Replace("{", string.Empty).Replace("}", string.Empty); }
        }

        private string name;
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// Holds the DACL entries of the AccessPermission value in registry order, and is null when
        /// UseCustomAccess is false, meaning default settings apply. LaunchEntries does the same
        /// for LaunchPermission.
        /// </summary>
        private List<DcomAccessControlEntry> accessEntries;
        public List<DcomAccessControlEntry> AccessEntries
        {
            get { return accessEntries; }
            set { accessEntries = value; }
        }

        private List<DcomAccessControlEntry> launchEntries;
        public List<DcomAccessControlEntry> LaunchEntries
        {
            get { return launchEntries; }
            set { launchEntries = value; }
        }

        private bool useCustomAccess;
        public bool UseCustomAccess
        {
            get { return useCustomAccess; }
            set { useCustomAccess = value; }
        }

        private bool useCustomLaunch;
        public bool UseCustomLaunch
        {
            get { return useCustomLaunch; }
            set { useCustomLaunch = value; }
        }
    }
}
