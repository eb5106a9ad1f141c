/*
 * Scans a folder for Addon.*.dll assemblies on a separate thread. It creates every type that
 * implements ITask and keeps those whose TaskType suits GlobalState's LoadingMode. In All mode the
 * choice also depends on which add-on file the type came from and, for the administration add-on,
 * on the registry value read by CheckIsXSql. When scanning ends, the thread invokes the owner
 * form's taskLoadingComplete on the UI thread. OwnerForm must therefore be set before Load, and
 * Plugins should be read only after that callback.
 */
using System;
using System.Threading;
using System.IO;
using System.Reflection;
using System.Collections.Generic;
using TeldaLin.Assist.Client.Utilities;
using TeldaLin.Assist.Core;
using Microsoft.Win32;
using Settings = TeldaLin.Assist.Client.Properties.Settings;
namespace TeldaLin.Assist.Client
{
    /// <summary>
    /// TaskLoader, class that handles loading of tasks
    /// </summary>
    public class TaskLoader
    {
        #region PrivateMembers
        /// <summary>
        /// Filled from the loader thread without locking, in the order in which files and their
        /// types were scanned.
        /// </summary>
        private List<ITask> plugins = new List<ITask>();
        private MainForm mainForm;
        private string searchPath = string.Empty;

        #endregion
        #region Constructor

        #endregion
        #region PublicMethods

        public List<ITask> Plugins
        {
            get
            {
                return plugins;
            }
        }

        /// <summary>
        /// ParentForm
        /// </summary>
        public MainForm OwnerForm
        {
            get
            {
                return mainForm;
            }
            set
            {
                mainForm = value;
            }
        }

        /// <summary>
        /// Returns at once, leaving the path in searchPath for LoadThread. The new thread is a
        /// foreground thread, so the process stays alive until scanning finishes.
        /// </summary>
        public void Load(string path)
        {
            this.searchPath = path;

            // Starts the loading in a separate thread since we do not want to lock the UI while loading.
            Thread thread = new Thread(this.LoadThread);
            thread.Name = string.Empty;
            thread.Start();
        }

        /// <summary>
        /// Checking registry value XSQL of the ERP application's App Paths key
        /// </summary>
        bool CheckIsXSql()
        {
            // Defaults to true. A missing key, a missing value or any exception (which is logged)
            // leaves it true; only a present value equal to 0 makes it false.
            bool isXsql = true;

            try
            {

               // Determine location in registry depending on brand.
               RegistryKey key = SystemUtility.GetLocalMachineSoftwareKey32();
               // The brand setting chooses which executable's App Paths entry is read. Any brand
               // not listed falls back to the default executable.
               string brandApplication = Settings.Default.BrandApplication;
               string fileName = string.Empty;
               switch (brandApplication)
               {
                   case "Galbemex Förening":
                       fileName = "BraneliaFor.Exe";
                       break;
                   case "Galbemex Fakturering":
                       fileName = "BraneliaFkt.Exe";
                       break;
                   default:
                       fileName = "BraneliaAdm.Exe";
                       break;

               }


               string registryKeyPath = @"Microsoft\Windows\CurrentVersion\App Paths\" + fileName;
               using (RegistryKey erpKey = key.OpenSubKey(registryKeyPath))
               {
                   if (erpKey != null)
                   {
                       object xSql = erpKey.GetValue("XSQL");
                       if (xSql == null)
                       {
                           throw new ArgumentException("Registry value XSQL not found.");
                       }
                       // The unboxing cast succeeds only for an integer (DWORD) value. Any other
                       // stored type throws and is caught, which leaves the result true.
                       if ((int)xSql == 0)
                       {
                           isXsql = false;
                       }
                   }
               }
            }
            catch (Exception ex)
            {
                Logger.LogError("CheckIsXSql: {0}", ex.ToString());
            }

            return isXsql;
        }

        
        #endregion
        #region PrivateMethods

        private void LoadThread()
        {
            Waiter waiter = new Waiter();
            waiter.Start();

            DirectoryInfo dir = new DirectoryInfo(this.searchPath);
            // Only the top folder is searched. If a file fails to load, or its types cannot be
            // listed, the outer catches skip that whole file.
            foreach (FileInfo file in dir.GetFiles("Addon.*.dll"))
            {
                try
                {
                    bool foundPlugin = false;

                    // Load assembly.
                    Assembly assembly = Assembly.LoadFile(file.FullName);

                    // Loop each type in the assembly.
                    Type[] assemblyTypes = assembly.GetTypes();
                    foreach (Type type in assemblyTypes)
                    {
                        // Each type has its own try block, so a constructor that throws skips only
                        // that type.
                        try
                        {
                            // See if the type implement the ITask interface.
                            if (type.GetInterface("TeldaLin.Assist.Client.Utilities.ITask") != null)
                            {
                                // Activator needs a public parameterless constructor. The type is
                                // looked up again by its full name.
                                ITask plugin = (ITask)Activator.CreateInstance(assembly.GetType(type.ToString()));

                                // Determine what to load depending on the type of activation that the client needs.
                                // This is done so we don't have to load everything in every situation.
                                bool addToPlugins = false;
                                // Every mode except All accepts exactly one TaskType. A
                                // LoadingMode that is not listed here adds nothing.
                                switch (GlobalState.Instance.LoadingMode)
                                {
                                    case LoadingModes.Configuration:
                                        if (plugin.TaskType == TaskType.Install)
                                            addToPlugins = true;
                                        break;

                                    case LoadingModes.All:
                                        // CheckIsXSql reads the registry again for every ITask
                                        // type in the administration add-on. When it returns
                                        // false, that add-on supplies Repair, Support,
                                        // ConfigurationXSQl and the three XSQL reinstall types;
                                        // when it returns true, the type falls through to the last
                                        // branch.
                                        if (file.Name == "Addon.Administration.dll" && !CheckIsXSql())
                                        {
                                            if (plugin.TaskType == TaskType.Repair ||
                                                plugin.TaskType == TaskType.Support ||
                                                plugin.TaskType == TaskType.ConfigurationXSQl ||
                                                plugin.TaskType == TaskType.AppBackgroundReinstallXSQL ||
                                                plugin.TaskType == TaskType.AppReinstallXSQL || plugin.TaskType == 
                                                TaskType.ReinstallLocalServerAppXSQL)
                                            {
                                                addToPlugins = true;
                                            }
                                        }
                                        else if (file.Name == "Addon.Lon.dll")
                                        {
                                            // The Lon add-on adds AppReinstallXSQL and
                                            // ReinstallLocalServerAppXSQL to Repair and Support,
                                            // whatever the registry holds.
                                            if (plugin.TaskType == TaskType.Repair ||
                                                plugin.TaskType == TaskType.Support ||
                                                plugin.TaskType == TaskType.AppReinstallXSQL ||
                                                plugin.TaskType == TaskType.ReinstallLocalServerAppXSQL)
                                            {
                                                addToPlugins = true;
                                            }
                                        }
                                        else
                                        {
                                            // Every other add-on, and the administration add-on
                                            // when the value is not 0, supplies only Repair,
                                            // Support and AppReinstallXSQL. For example, an
                                            // administration type with TaskType ConfigurationXSQl
                                            // is dropped unless the value is 0.
                                            if (plugin.TaskType == TaskType.Repair ||
                                                plugin.TaskType == TaskType.Support ||
                                                plugin.TaskType == TaskType.AppReinstallXSQL)
                                            {
                                                addToPlugins = true;
                                            }
                                        }
                                        break;

                                    case LoadingModes.Modify:
                                        if (plugin.TaskType == TaskType.Modify)
                                            addToPlugins = true;
                                        break;

                                    case LoadingModes.Progress:
                                        if (plugin.TaskType == TaskType.Progress)
                                            addToPlugins = true;
                                        break;

                                    case LoadingModes.Repair:
                                        if (plugin.TaskType == TaskType.Repair)
                                            addToPlugins = true;
                                        break;

                                    case LoadingModes.Uninstall:
                                        if (plugin.TaskType == TaskType.Uninstall)
                                            addToPlugins = true;
                                        break;

                                    case LoadingModes.Support:
                                        if (plugin.TaskType == TaskType.Support)
                                            addToPlugins = true;
                                        break;

                                    case LoadingModes.Summary:
                                        if (plugin.TaskType == TaskType.Summary)
                                            addToPlugins = true;
                                        break;

                                    case LoadingModes.Choose:
                                        if (plugin.TaskType == TaskType.Choose)
                                            addToPlugins = true;
                                        break;

                                    case LoadingModes.PreInstall:
                                        if (plugin.TaskType == TaskType.PreInstall)
                                            addToPlugins = true;
                                        break;

                                    case LoadingModes.PreUninstall:
                                        if (plugin.TaskType == TaskType.PreUninstall)
                                            addToPlugins = true;
                                        break;

                                    case LoadingModes.SysPreControl:
                                        if (plugin.TaskType == TaskType.SysPreControl)
                                            addToPlugins = true;
                                        break;

                                    case LoadingModes.SetFactoryDefault:
                                        if (plugin.TaskType == TaskType.SetFactoryDefault)
                                            addToPlugins = true;
                                        break;

                                    case LoadingModes.RepairDatabase:
                                        if (plugin.TaskType == TaskType.RepairDatabase)
                                            addToPlugins = true;
                                        break;

                                    case LoadingModes.RestoreDatabasePwd:
                                        if (plugin.TaskType == TaskType.RestoreDatabasePwd)
                                            addToPlugins = true;
                                        break;

                                    case LoadingModes.SQLBackupDelete:
                                        if (plugin.TaskType == TaskType.SQLBackupDelete)
                                            addToPlugins = true;
                                        break;
                                }

                                // Outside All and Support, the break below ends this assembly's
                                // type scan after its first match. Later files are still scanned,
                                // so each add-on file can contribute one task.
                                if (addToPlugins)
                                {
                                    // The list receives a newly created instance, separate from
                                    // the one used for the TaskType check above.
                                    plugins.Add((ITask)Activator.CreateInstance(assembly.GetType(type.ToString())));
                                    foundPlugin = true;

                                    // Possible to break here since only supporting one plugin for now.
                                    if (
                                        GlobalState.Instance.LoadingMode != LoadingModes.All &&
                                        GlobalState.Instance.LoadingMode != LoadingModes.Support)
                                        break;
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // Written to the console only, so a type skipped here leaves no Logger
                            // entry.
                            Console.WriteLine(ex.Message);
                        }
                    }

                    if (foundPlugin)
                    {
                        // Logs the file and its assembly version only when at least one of its
                        // types was kept.
                        Logger.Log("Using {0} build {1}", file, assembly.GetName().Version);
                    }
                }
                catch (BadImageFormatException badImageEx)
                {
                    // Thrown for DLLs that are not loadable .NET assemblies; the file is skipped
                    // and scanning continues with the next one.
                    Console.WriteLine(badImageEx.Message);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                }
            }

            //Wait atleast 2 seconds
            waiter.Wait(2000);

            // Call the form to handle loaded tasks.
            this.OwnerForm.Invoke(this.OwnerForm.taskLoadingComplete);
        }

#endregion
    }
}
