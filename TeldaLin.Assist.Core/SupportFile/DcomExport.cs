/*
 * Bundles the settings of several DCOM applications with the machine-wide DCOM settings into one
 * object for serialization. Both properties start as new empty instances, so neither is null
 * unless a caller sets it so.
 */
using System;
using System.Collections.Generic;
using Microsoft.Win32;

namespace TeldaLin.Assist.Core.SupportFile
{
    /// <summary>
    /// Serializable container for classic DCOM application registrations.
    /// </summary>
    [Serializable()]
    public class DcomExport
    {
        private List<DcomApplicationSettings> applications = new List<DcomApplicationSettings>();
        public List<DcomApplicationSettings> Applications
        {
            get { return applications; }
            set { applications = value; }
        }

        private LocalMachineDcomSettings machineSettings = new LocalMachineDcomSettings();
        public LocalMachineDcomSettings MachineSettings
        {
            get { return machineSettings; }
            set { machineSettings = value; }
        }
    }
}
