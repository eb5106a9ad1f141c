/*
 * Captures a snapshot of running processes in serializable form. AddAllProcesses fills the list
 * from the process table, and adds the executable path, image name and file version details looked
 * up through WMI. GetProcessPidList returns the captured ids in order. UpdateLoadedProcesses can
 * then append a " *32" marker to the ModuleName of chosen ids.
 */
using System;
using System.Collections.Generic;

using System.Diagnostics;
using System.Management;


namespace TeldaLin.Assist.Core.SupportFile
{
    /// <summary>
    /// Serializable container for processes.
    /// </summary>
    [Serializable()]
    public class SerialProcess
    {

        private int id;
        private bool responding;
        private string name;
        private string moduleName;
        private string fileName;
        private string productVersion;
        private string company;
        /// <summary>
        /// The parameterless constructor lets serializers create instances; any field left unset
        /// stays null or zero.
        /// </summary>
        public SerialProcess()
        {
        }
        public int Id
        {
            get { return id; }
            set { id = value; }
        }
        public bool Responding
        {
            get { return responding; }
            set { responding = value; }
        }
        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        public string ModuleName
        {
            get { return moduleName; }
            set { moduleName = value; }
        }
        public string FileName
        {
            get { return fileName; }
            set { fileName = value; }
        }
        public string ProductVersion
        {
            get { return productVersion; }
            set { productVersion = value; }
        }
        public string Company
        {
            get { return company; }
            set { company = value; }
        }
    }

    /// <summary>
    /// Serializable container for all processes.
    /// </summary>
    [Serializable()]
    public class Processes
    {
        private List<SerialProcess> addedProcesses = new List<SerialProcess>();

        public List<SerialProcess> AddedProcesses
        {
            get { return addedProcesses; }
            set { addedProcesses = value; }
        }

        public void AddProcess(SerialProcess process)
        {
            addedProcesses.Add(process);
        }

        /// <summary>
        /// Ids come back in the order the processes were added, duplicates included.
        /// </summary>
        public List<int> GetProcessPidList()
        {
            List<int> processIds = new List<int>();

         
            foreach (var sp in addedProcesses)
            {
                processIds.Add(sp.Id);
            }

            return processIds;
        }

        /// <summary>
        /// Each process is handled in its own try block, so a failure logs an error and leaves that
        /// process out while the rest are still added. The list is appended to, not cleared, so
        /// calling this twice duplicates entries.
        /// </summary>
        public void AddAllProcesses()
        {
            //get process list
            Process[] processList = Process.GetProcesses();

            foreach (Process p in processList)
            {
                SerialProcess sProcess = new SerialProcess();
                try
                {
                    //we say SerialProcess instead of SupportFile.SerialProcess since GalbemexAssist has its own class called SerialProcess (that belongs to the parsing)
                    sProcess.Id = p.Id;
                    sProcess.Responding = p.Responding;
                    sProcess.Name = p.ProcessName;

                    //here we extract the executable path and version information of the process
                  
                    using (ManagementObjectSearcher searcher = new ManagementObjectSearcher(
                        string.Format("SELECT ExecutablePath, Name FROM Win32_Process WHERE ProcessId LIKE {0}", p.Id)))

                    using (ManagementObjectCollection collection = searcher.Get())
                    {
                        // Failures here are swallowed, such as an empty ExecutablePath for which
                        // no version info can be read, and the remaining fields stay as they were.
                        // The process is still added with its id, name and responding flag.
                        foreach (ManagementObject obj in collection)
                        {
                            try
                            {
                                sProcess.FileName = Convert.ToString(obj["ExecutablePath"]);
                                sProcess.ModuleName = Convert.ToString(obj["Name"]);
                                FileVersionInfo versionInfo = FileVersionInfo.GetVersionInfo(sProcess.FileName);

                                sProcess.ProductVersion = versionInfo.FileVersion;
                                sProcess.Company = versionInfo.CompanyName;

                                // With more than one result, the loop stops after the first object
                                // that was read without error; with a single result, it ends on
                                // its own.
                                if (collection.Count > 1)
                                {
                                    break;
                                }
                            }
                            catch
                            {
                            }
                        }
                    }
                    addedProcesses.Add(sProcess);
                }
                catch (Exception ex)
                {
                    Logger.LogError("\nException adding processes to support file: {0}", ex.ToString());
                }
            }
        }

        /// <summary>
        /// Appends " *32" to ModuleName for every captured process whose id is in pidlist, but only
        /// when Is64BitOS is true; for example, "app.exe" becomes "app.exe *32". Calling this again
        /// appends the marker again, and the single &amp; means Contains runs even when Is64BitOS
        /// is false.
        /// </summary>
        public void UpdateLoadedProcesses(List<Int32> pidlist,bool Is64BitOS)
        {
            foreach (var sp in AddedProcesses)
            {
                if(pidlist.Contains(sp.Id) & Is64BitOS)
                {
                    sp.ModuleName += " *32";
                }
            }
        }
    }
}
