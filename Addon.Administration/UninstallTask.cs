/*
 * Removes the application's registry entries during uninstall: the App Paths entry for its
 * executable, its installer upgrade code, and the installation key for the installed variant. Each
 * deletion has its own try/catch, so a failure on one key is logged and the remaining keys are
 * still attempted. A standalone run skips registry cleanup entirely. The configuration-in-progress
 * marker is cleared at the end whatever happened.
 */
using System;
using Microsoft.Win32;
using TeldaLin.Assist.Client.Utilities;
using TeldaLin.Assist.Core;

namespace Addon.Administration
{
    /// <summary>
    /// Uninstalls Administration
    /// </summary>
    class UninstallTask : AdministrationBaseTask
    {
        /// <summary>
        /// Gets the enumerated task type
        /// </summary>
        public override TaskType TaskType
        {
            get { return TaskType.Uninstall; }
        }

        /// <summary>
        /// Performs the task
        /// </summary>
        public override void Perform(Logger logger, GlobalState globalState)
        {
            try
            {
                // Clears issues left by earlier tasks so the results reflect only this uninstall.
                GlobalState.Instance.Results.Issues.Clear();

                Logger.LogInfo("Starting uninstall.");

                // A standalone run leaves the registry untouched and only clears the configuration
                // marker at the end.
                if (!StandAlone)
                {
                    // Ta bort registernyckel för exe-fil
                    string fileName = GetExeFileName();
                    string registryPath = @"Microsoft\Windows\CurrentVersion\App Paths\";
                    RegistryKey key = null;
                    try
                    {
                        key = SystemUtility.GetLocalMachineSoftwareKey32();
                        // With throwOnMissingSubKey set to false, an App Paths entry that is
                        // already gone is not treated as an error.
                        key.DeleteSubKey(registryPath + fileName, false);
                    }
                    catch (Exception ex)
                    {
                        Logger.LogError("Exception deleting subkey (App Paths).\n{0}", ex.ToString());
                    }
                    // The close sits outside the try so the key is released even when the delete
                    // threw.
                    if (key != null)
                        key.Close();

                    // Ta bort upgradecode
                    fileName = GetUpgradeCode();
                    registryPath = @"Microsoft\Windows\CurrentVersion\Installer\UpgradeCodes\";
                    RegistryKey registryKey = null;
                    try
                    {
                        registryKey = SystemUtility.GetLocalMachineSoftwareKey32();
                        registryKey.DeleteSubKey(registryPath + fileName, false);
                    }
                    catch (Exception ex)
                    {
                        Logger.LogError("Exception deleting subkey (UpgradeCodes).\n{0}", ex.ToString());
                    }
                    if (registryKey != null)
                        registryKey.Close();
                    
                    // Ta bort installationsnyckel
                    if (Variant != AdmVariant.Unknown)
                    {
                        // Maps the variant to its subkey name under the installation key; for
                        // example, Forening becomes For.
                        switch (Variant)
                        {
                            case AdmVariant.Administration:
                                fileName = "Adm";
                                break;
                            case AdmVariant.Fakturering:
                                fileName = "Fakturering";
                                break;
                            case AdmVariant.Forening:
                                fileName = "For";
                                break;
                        }

                        registryPath = @"RenvaFen\Installation\";
                        
                        key = null;
                        try
                        {
                            key = SystemUtility.GetLocalMachineSoftwareKey32();
                            key.DeleteSubKey(registryPath + fileName, false);
                        }
                        catch (Exception ex)
                        {
                            Logger.LogError("Exception deleting subkey (BRANELIA\\Installation).\n{0}", ex.ToString());
                        }

                        // Ta även bort för .net-variant
                        if (Variant != AdmVariant.Fakturering)
                        {
                            fileName += "Net";
                            try
                            {
                                // This reuses the key opened for the first installation-key
                                // deletion.
                                key.DeleteSubKey(registryPath + fileName, false);
                            }
                            catch (Exception ex)
                            {
                                Logger.LogError("Exception deleting subkey (BRANELIA\\Installation).\n{0}", ex.ToString());
                            }
                        }
                        if (key != null)
                            key.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.LogError(string.Format("Uninstall: {0}", ex.ToString()));
            }

            // This runs after the outer try/catch, so the marker is removed even if the uninstall
            // failed.
            CommonTaskFunctions.DeleteConfigurationInProgress();
        }
    }
}
