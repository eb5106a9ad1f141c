using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.ServiceProcess;
using System.Xml.Serialization;
using Microsoft.Win32;

namespace TeldaLin.Assist.Core.SupportFile
{
    /// <summary>
    /// One file's content carried in the support file.
    /// </summary>
    [Serializable()]
    public class AttachedFile
    {
        public string Path { get; set; }
        public byte[] Data { get; set; }
    }

    /// <summary>
    /// What support needs to see of a machine: registry keys, the files of the program's folders
    /// and the content of chosen files, event log entries, processes, services and DCOM settings.
    /// Saved as one XML file (.vae).
    /// </summary>
    [Serializable()]
    public class SupportFile
    {
        public DateTime Created { get; set; }
        public string MachineName { get; set; }
        public RegistryExport Registry { get; set; } = new RegistryExport();
        public DirectoryExport Directories { get; set; } = new DirectoryExport();
        public List<AttachedFile> Files { get; set; } = new List<AttachedFile>();
        public List<string> EventLogs { get; set; } = new List<string>();
        public Processes Processes { get; set; } = new Processes();
        public List<SerialService> Services { get; set; } = new List<SerialService>();
        public DcomExport Dcom { get; set; } = new DcomExport();

        /// <summary>
        /// Starts a new collection with the machine's processes, services and DCOM settings.
        /// </summary>
        public void Initialize()
        {
            CleanUp();
            Created = DateTime.Now;
            MachineName = Environment.MachineName;
            Processes.AddAllProcesses();
            try
            {
                foreach (var service in ServiceController.GetServices())
                    Services.Add(new SerialService { DisplayName = service.DisplayName, ServiceName = service.ServiceName, Status = service.Status.ToString() });
            }
            catch (Exception ex)
            {
                Logger.LogWarning("Services could not be listed: {0}", ex.Message);
            }
            Dcom.MachineSettings = DcomSettingsFactory.GetLocalMachineSettings();
        }

        public void AddKey(RegistryKey root, string subKeyName)
        {
            using (var key = root.OpenSubKey(subKeyName))
            {
                if (key == null)
                    Logger.LogDebug("Registry key {0}\\{1} not found.", root.Name, subKeyName);
                else
                    AddKey(key);
            }
        }

        public void AddKey(RegistryKey key)
        {
            try
            {
                Registry.AddKey(key);
            }
            catch (Exception ex)
            {
                Logger.LogWarning("Registry key {0} not exported: {1}", key.Name, ex.Message);
            }
        }

        /// <summary>
        /// The newest entries of the Application and System logs, count from each.
        /// </summary>
        public void AddEventLogs(uint count)
        {
            foreach (var name in new[] { "Application", "System" })
            {
                try
                {
                    using (var log = new EventLog(name))
                        for (int i = Math.Max(0, log.Entries.Count - (int)count); i < log.Entries.Count; i++)
                        {
                            var entry = log.Entries[i];
                            EventLogs.Add(string.Format("{0} {1} {2} {3}: {4}", name, entry.TimeGenerated, entry.EntryType, entry.Source, entry.Message));
                        }
                }
                catch (Exception ex)
                {
                    Logger.LogWarning("Event log {0} not read: {1}", name, ex.Message);
                }
            }
        }

        public void AddFiles(string folder, string pattern, bool recursive)
        {
            if (!Directory.Exists(folder))
                return;
            foreach (var file in Directory.GetFiles(folder, pattern, recursive ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly))
                AddFile(file);
        }

        public void AddDirectory(string folder)
        {
            Directories.AddDirectory(folder);
        }

        public void AddFile(string path)
        {
            try
            {
                if (Files.Exists(f => string.Compare(f.Path, path, true) == 0))
                    return;
                Files.Add(new AttachedFile { Path = path, Data = File.ReadAllBytes(path) });
                Directories.AddFile(path);
            }
            catch (Exception ex)
            {
                Logger.LogWarning("File {0} not added: {1}", path, ex.Message);
            }
        }

        public bool Save(string path)
        {
            using (var stream = File.Create(path))
                new XmlSerializer(typeof(SupportFile)).Serialize(stream, this);
            Logger.Log("Support file saved as {0}.", path);
            return true;
        }

        /// <summary>
        /// Drops everything collected.
        /// </summary>
        public void CleanUp()
        {
            Registry = new RegistryExport();
            Directories = new DirectoryExport();
            Files.Clear();
            EventLogs.Clear();
            Processes = new Processes();
            Services.Clear();
            Dcom = new DcomExport();
        }
    }
}
