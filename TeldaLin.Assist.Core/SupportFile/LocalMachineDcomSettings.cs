/*
 * Holds machine-wide DCOM settings: whether DCOM is enabled, plus the access and launch limit
 * lists, each entry being an account with its mask and allow or deny type.
 */
using System;
using System.Collections.Generic;

namespace TeldaLin.Assist.Core.SupportFile
{
    /// <summary>
    /// Serializable container for local machine COM declarations.
    /// </summary>
    [Serializable()]
    public class LocalMachineDcomSettings
    {
        /// <summary>
        /// Both lists start empty, but GetLocalMachineSettings replaces them with null when no
        /// custom limit is stored.
        /// </summary>
        private List<DcomAccessControlEntry> accessLimits = new List<DcomAccessControlEntry>();
        public List<DcomAccessControlEntry> AccessLimits
        {
            get { return accessLimits; }
            set { accessLimits = value; }
        }

        private List<DcomAccessControlEntry> launchLimits = new List<DcomAccessControlEntry>();
        public List<DcomAccessControlEntry> LaunchLimits
        {
            get { return launchLimits; }
            set { launchLimits = value; }
        }

        private bool enabled;
        public bool Enabled
        {
            get { return enabled; }
            set { enabled = value; }
        }
    }
}
