/*
 * Undoes machine configuration before uninstall. It clears issues, copies the configuration tools
 * into a temp folder and deletes the stored installed type. It unregisters the Smi COM servers
 * whose SharedDLLs reference count is exactly 1, then removes the app data share. Each registry
 * step has its own try, so one failure is logged and the later steps still run.
 */
using Microsoft.Win32;
using System;
using System.IO;
using TeldaLin.Assist.Client.Utilities;
using TeldaLin.Assist.Client.Utilities.Misc;
using TeldaLin.Assist.Core;

namespace Addon.Administration
{
    internal class PreUninstallTask : AdministrationBaseTask
    {
        public override TaskType TaskType => TaskType.PreUninstall;

        public override void Perform(Logger logger, GlobalState globalState)
        {
            // No more issues
            GlobalState.Instance.Results.Issues.Clear();

            if (StandAlone)
            {
                return;
            }

            // Path.GetTempPath ends with a separator, so plain concatenation gives a folder
            // directly under the temp path.
            string tempDestPath = Path.GetTempPath() + "AdminGalbemexAssist";
            CommonTaskFunctions.CopyGalbemexAssist(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles) + @"\SPCS\Galbemex Administration\Tools\Configuration\", tempDestPath);

            CommonTaskFunctions.DelInstalledTypeInRegistry();

            string regShared = @"Microsoft\Windows\CurrentVersion\SharedDLLs";

            try
            {
                RegistryKey baseKey = SystemUtility.GetLocalMachineSoftwareKey32();
                try
                {
                    RegistryKey shared = baseKey.OpenSubKey(regShared);

                    string smi32Filename = "smi32.exe";
                    string smiApplicationFolder = Environment.GetFolderPath(System.Environment.SpecialFolder.CommonProgramFiles) + @"\Galbemex Smi\";

                    try
                    {
                        // A missing value makes GetValue return null, and the int cast then
                        // throws; that is caught and logged, and nothing is unregistered. Only a
                        // count of exactly 1 unregisters the server.
                        if ((int)shared.GetValue(smiApplicationFolder + smi32Filename) == 1)
                        {
                            MiscUtilities.UnRegisterComServer(smi32Filename, smiApplicationFolder, false);
                        }
                    }
                    catch (Exception e)
                    {
                        Logger.LogError("Exception getting reference counter for smi32.exe from registry.\n{0}", e.ToString());
                    }

                    // The 64-bit executable is checked only when SystemUtility.IsWow64 returns
                    // true.
                    if (SystemUtility.IsWow64())
                    {
                        string smi64Filename = "smi64.exe";

                        try
                        {
                            if ((int)shared.GetValue(smiApplicationFolder + smi64Filename) == 1)
                            {
                                MiscUtilities.UnRegisterComServer(smi64Filename, smiApplicationFolder, false);
                            }
                        }
                        catch (Exception e)
                        {
                            Logger.LogError("Exception getting reference counter for smi64.exe from registry.\n{0}", e.ToString());
                        }
                    }
                    // If the SharedDLLs key is missing, shared is null. Both GetValue calls then
                    // throw inside their own try blocks, and the null-conditional close is
                    // skipped.
                    shared?.Close();
                }
                catch (Exception e)
                {
                    Logger.LogError("Exception opening HKLM/Software.\n{0}", e.ToString());
                }
                baseKey.Close();

                // Share removal still runs when SharedDLLs handling failed, but not when getting
                // the base key threw.
                if (MiscUtilities.RemoveShareButPreserveIfUpgrade(AdminGuiFactory.AppDataShareName))
                {
                    Logger.LogInfo(string.Format("Succesfully removed share {0}", AdminGuiFactory.AppDataShareName));
                }
                else
                {
                    Logger.LogError(string.Format("Unable to remove share {0}", AdminGuiFactory.AppDataShareName));
                }
            }
            catch (Exception e)
            {
                Logger.LogError("Exception getting HKLM/Software.\n{0}", e.ToString());
            }
        }
    }
}
