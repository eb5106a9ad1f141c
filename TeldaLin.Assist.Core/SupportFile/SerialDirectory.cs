using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using System.Diagnostics;

namespace TeldaLin.Assist.Core.SupportFile
{
    /// <summary>
    /// Serializable container for files.
    /// </summary>
    [Serializable()]
    public class SerialFile 
    {
        private string name;

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        private long length;

        public long Length
        {
            get { return length; }
            set { length = value; }
        }

        private DateTime creationTime;

        public DateTime CreationTime
        {
            get { return creationTime; }
            set { creationTime = value; }
        }

        private DateTime lastAccessTime;

        public DateTime LastAccessTime
        {
            get { return lastAccessTime; }
            set { lastAccessTime = value; }
        }

        private DateTime lastWriteTime;

        public DateTime LastWriteTime
        {
            get { return lastWriteTime; }
            set { lastWriteTime = value; }
        }

        private FileAttributes attributes;

        public FileAttributes Attributes
        {
            get { return attributes; }
            set { attributes = value; }
        }

        private string fullPath;
        
        public string FullPath
        {
            get { return fullPath; }
            set { fullPath = value; }
        }

        private string versionNumber;

        public string VersionNumber
        {
            get { return versionNumber; }
            set { versionNumber = value; }
        }
    }

    /// <summary>
    /// Serializable container for directories.
    /// </summary>
    [Serializable()]
    public class SerialDirectory
    {
        public SerialDirectory()
        { 
        }
        
        public SerialDirectory(string name)
        {
            this.Name = name;
        }
        
        private List<SerialDirectory> subDirectories = new List<SerialDirectory>();
        public List<SerialDirectory> SubDirectories
        {
            get { return subDirectories; }
            set { subDirectories = value; }
        }

        private List<SerialFile> files = new List<SerialFile>();
        public List<SerialFile> Files
        {
            get { return files; }
            set { files = value; }
        }

        private string name;
        public string Name
        {
            get { return name; }
            set { name = value; }
        }
    }

    /// <summary>
    /// Serializable container for directories and files.
    /// </summary>
    [Serializable()]
    public class DirectoryExport
    {
        /// <summary>
        /// All directories hang below this root, split on backslashes the same way as registry
        /// paths.
        /// </summary>
        private SerialDirectory root  = new SerialDirectory("Computer");
        public SerialDirectory Root
        {
            get { return root; }
            set { root = value; }
        }

        /// <summary>
        /// Add all files of the given directory and its sub-directories recursively.
        /// </summary>
        /// <param name="directoryName"></param>
        public void AddDirectory(string directoryName)
        {
            //folder not existing, don't add it.
            if (!Directory.Exists(directoryName)) return;

            // The node is created along the path if missing, so it is normally never null here.
            SerialDirectory serializedDirectory = FindSerializedDirectory(directoryName);

            //serializedDirectory is null, this shouldn't happen, for now we should just return it the program cannot handle it at the moment
            if (serializedDirectory == null) return;
            DirectoryInfo di = new DirectoryInfo(directoryName);

           
            //add directory files
            FileInfo[] filesInfo = di.GetFiles();
            // Files go in before subdirectories; an inaccessible directory throws out of the whole
            // call.
            foreach (FileInfo fi in filesInfo)
            {
                AddFile(serializedDirectory, fi);
            }

            //add sub directories
            DirectoryInfo[] directoriesInfo = di.GetDirectories();
            foreach (DirectoryInfo subDir in directoriesInfo)
            {
                AddDirectory(subDir.FullName);
            }
        }

        public void AddFile(string fullPath)
        {
            FileInfo fi = new FileInfo(fullPath);
            if (!fi.Exists) return;
            // The file's directory chain is created in the tree even if only this one file is
            // added.
            SerialDirectory sd = FindSerializedDirectory(fi.DirectoryName);
            AddFile(sd, fi);
        }

        private void AddFile(SerialDirectory directory, FileInfo fi)
        {
            if (directory != null)
            {

                //verify if the file already exists
                foreach (SerialFile sfile in directory.Files)
                {
                    // A file already present by name, ignoring case, is skipped, so repeated adds
                    // are harmless.
                    if (string.Compare(sfile.Name, fi.Name, true) == 0)
                    {
                        return;
                    }
                }
                
                SerialFile sf = new SerialFile();
                
                bool fixFailedSerialization = false;
                try
                {
                    sf.FullPath = fi.FullName;

                }
                catch (Exception ex)
                {
                    Logger.LogWarning("AddFile failed. File name: {0}. Exception: {1}.", fi.Name, ex.ToString());
                }
                finally
                {
                    // These run in finally so metadata is still filled even when reading the full
                    // path failed.
                    sf.Attributes = fi.Attributes;
                    sf.CreationTime = fi.CreationTime;
                    sf.LastAccessTime = fi.LastAccessTime;
                    sf.LastWriteTime = fi.LastWriteTime;
                    sf.Length = fi.Length;
                    sf.Name = fi.Name;
                    // Set to empty first so the property is never null if the version lookup
                    // fails.
                    sf.VersionNumber = string.Empty;

                    //we need to initialize sf.VersionNumber or else we risk getting an Exception in Serialization if the GetVersionInfo fails. Serialization requires an instance where all fields are set.
                    try
                    {
                        //"MyLoader.exe" sets off an exception from this method, which in turn halts us from exporting the SupportFile.
                        if ((fi.Extension == ".exe") || (fi.Extension == ".dll"))
                        {
                            //Let's check if the version number exists, it is naturally the case that it does not exist in
                            //some location, so we don't want that this method returns an exception all the time
                            if (System.Diagnostics.FileVersionInfo.GetVersionInfo(fi.FullName).FileVersion != null)
                            {
                                sf.VersionNumber = System.Diagnostics.FileVersionInfo.GetVersionInfo(fi.FullName).FileVersion;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.LogWarning("Retreiving file version failed for file: {0}. Exception: {1}.", fi.Name, ex.ToString());
                    }
                    
                    try
                    {
                        // A trial serialization of this one file; a file that would break the
                        // final XML is left out instead.
                        using (MemoryStream ms = new MemoryStream())
                        {
                            XmlSerializer serializer = new XmlSerializer(typeof(SerialFile));
                            serializer.Serialize(ms, sf);
                        }
                    }
                    catch
                    {
                        fixFailedSerialization = true;
                        Logger.LogWarning("File not Serializable therefore not added to VA-file. File: {0}", fi.FullName);
                    }

                    // Only files that passed the trial serialization are added.
                    if (!fixFailedSerialization)
                    {
                        directory.Files.Add(sf);
                    }
                }
            }
        }

        private SerialDirectory FindSerializedDirectory(string directoryName)
        {
            return FindSerializedDirectoryRec(root, directoryName);
        }

        private SerialDirectory FindSerializedDirectoryRec(SerialDirectory directory, string directoryName)
        {
            //directory.Name should be equal to the first part of directoryName
            string[] directories = directoryName.Split('\\');
            string first = string.Empty;
            string rest = string.Empty;
            if (directories.Length >= 1) first = directories[0];
            if (directories.Length > 1) rest = directoryName.Substring(first.Length + 1);

            //find a sub directory with name = first
            SerialDirectory subDir = null;
            foreach (SerialDirectory sectionDir in directory.SubDirectories)
            {
                if (string.Compare(sectionDir.Name, first, true) == 0)
                {
                    subDir = sectionDir;
                    break;
                }
            }
            if (subDir == null)
            {
                subDir = new SerialDirectory(first);
                directory.SubDirectories.Add(subDir);
            }

            if (string.IsNullOrEmpty(rest))
            {
                //there are no remaining parts of directoryName, so subDir must be
                //the serialized directory for directoryName
                return subDir;
            }
            else
            {
                return FindSerializedDirectoryRec(subDir, rest);
            }    
        }
    }
}
