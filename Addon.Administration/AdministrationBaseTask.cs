/*
 * Gathers installation details for one product variant and runs checks against an installed copy.
 * The Variant property is chosen from the product-name setting and drives every per-variant
 * lookup: executable and ini file names, install codes, the variant GUID and the output-file
 * prefixes. CommonPerformChecks ties the rest together. It reads install paths from the App Paths
 * registry key and asks the installed executable for its own paths through /WHEREIS runs. It then
 * compares the two sets, inspects folder ACLs and network share permissions, and checks the
 * version in the shared info ini, adding issues to the global results list as it goes. Thin
 * kernel32 wrappers read and write the ini files these checks rely on.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Text;
using TeldaLin.Assist.Client.Utilities;
using TeldaLin.Assist.Client.Utilities.Misc;
using TeldaLin.Assist.Core;
using ROOT.CIMV2.Win32;
using System.Management;
using System.Security.Principal;
using System.Security.AccessControl;
using System.DirectoryServices;
using System.DirectoryServices.AccountManagement;


namespace Addon.Administration
{
    /// <summary>
    /// Holds no fields of its own. Every property and method recomputes its answer from the
    /// settings, the registry, the file system or WMI on each call, so the same call can give a
    /// different answer once the machine changes.
    /// </summary>
    class AdministrationBaseTask : BaseTask
    {
        /// <summary>
        /// Comes straight from settings. Variant reads the same setting directly, so a change to it
        /// changes which variant every lookup in this class resolves to, and which name Name
        /// substitutes into its templates.
        /// </summary>
        public override string ProductName
        {
            get
            {
                return AdmSettings.Default.ProductName;
            }
        }

        public override string ProductVersion
        {
            get
            {
                return AdmSettings.Default.ProductVersion;
            }
        }

        /// <summary>
        /// Compared as a plain string against the last four characters of the Ver value in the
        /// shared info ini in CommonPerformChecks. A build number of any other length can therefore
        /// never match there.
        /// </summary>
        public string ProductBuildNumber
        {
            get
            {
                return AdmSettings.Default.ProductBuildNumber;
            }
        }

        public bool StandAlone
        {
            get
            {
                return AdmSettings.Default.StandAlone;
            }
        }

        /// <summary>
        /// Picks a display template for the current TaskType and then replaces the
        /// "&lt;product&gt;" placeholder. Templates without the placeholder pass through unchanged.
        /// A task type with no case leaves the text empty, and Replace on an empty string stays
        /// empty, so the name is "".
        /// </summary>
        public override string Name
        {
            get
            {
                string text = string.Empty;
                switch (TaskType)
                {
                    case TaskType.Install:
                        text = "Installera <product>";
                        break;
                    case TaskType.Repair:
                        text = "Förändra <product>";
                        break;
                    case TaskType.PreUninstall:
                        text = "Förbered avinstallation av <product>";
                        break;
                    case TaskType.PreInstall:
                        text = "Förbered installation av <product>";
                        break;
                    case TaskType.Upgrade:
                        text = "Reparera <product>";
                        break;
                    case TaskType.Support:
                        text = "Skapa supportfil för <product>";
                        break;
                    case TaskType.Unknown:
                        text = "Odefinierad <product>";
                        break;
                    case TaskType.Uninstall:
                        text = "Avinstallera <product>";
                        break;
                    case TaskType.SysPreControl:
                        text = "Initial systemkontroll";
                        break;
                    case TaskType.SetFactoryDefault:
                        text = "Återställ behörighet";
                        break;
                    case TaskType.RepairDatabase:
                        text = "Reparera databaser";
                        break;
                    case TaskType.RestoreDatabasePwd:
                        text = "Återställ lösenord på databas";
                        break;
                    case TaskType.SQLBackupDelete:
                        // This name comes from the GUI factory rather than a literal, but it still
                        // goes through the placeholder replacement below like the others.
                        text = AdminGuiFactory.TaskNameSqlBackupDelete;
                        break;
                    default:
                        break;
                }

                // For example, Install with ProductName "P" produces the Install template with
                // "<product>" replaced by "P". Every occurrence of the placeholder is replaced.
                return text.Replace("<product>", ProductName);
            }
        }

        /// <summary>
        /// Native ini reader. It fills the caller's StringBuilder with at most nSize characters
        /// including the terminator and returns the number of characters copied. It is called only
        /// through _GetPrivateProfileString, which manages the buffer.
        /// </summary>
        [DllImport("kernel32.dll")]
        static extern uint GetPrivateProfileString(string lpAppName, string lpKeyName, string lpDefault, [Out] StringBuilder lpReturnedString, uint nSize, string lpFileName);

        /// <summary>
        /// Native ini writer, reached through _WritePrivateProfileString. A nonzero result means
        /// the value was written.
        /// </summary>
        [DllImport("kernel32")]
        static extern long WritePrivateProfileString(string lpAppName, string lpKeyName, string lpString, string lpFileName);

        public override Guid ProductId
        {
            get
            {
                // One fixed identifier shared by all variants. The per-variant identifier is
                // ProductVariantId.
                return new Guid("{3DA7068A-8D55-40a5-A605-F5826A433562}");
            }
        }

        /// <summary>
        /// Returns the identifier for the current Variant. An Unknown variant leaves result at its
        /// initial value, Guid.Empty, because no case assigns it.
        /// </summary>
        public override System.Guid ProductVariantId
        {
            get
            {
                Guid result = new Guid();

                switch (Variant)
                {
                    case AdmVariant.Administration:
                        result = new Guid("{5A8EE2C0-B172-4e2b-B722-F2EDF976C51D}");
                        break;
                    case AdmVariant.Fakturering:
                        result = new Guid("{E82BD039-283A-4107-8ECB-9B0AA271340C}");
                        break;
                    case AdmVariant.Forening:
                        result = new Guid("{86A17487-D010-4023-A260-773B0FF1CB20}");
                        break;
                    default:
                        break;
                }

                return result;
            }
        }

        /// <summary>
        /// A fixed value that does not depend on the variant or on settings.
        /// </summary>
        public override uint ProductCountryId
        {
            get
            {
                return 46;
            }
        }

        public string ProductType
        {
            get
            {
                return AdmSettings.Default.ProductType;
            }
        }

        /// <summary>
        /// Reads the previous version from InstallInfo.ini in the ini folder listed under App
        /// Paths. Only iniPath is kept: the three other outputs share one dummy variable and are
        /// thrown away. If the AdmIni value is missing, iniPath stays "" and Path.Combine yields
        /// the bare file name, which the profile API looks up in the Windows directory. A missing
        /// key gives "", and values longer than the 32-character buffer are cut short.
        /// </summary>
        public override string UpgradeFrom
        {
            get
            {
                string iniPath = "";
                string dummyPath = "";

                GetRegistryPaths(ref iniPath, ref dummyPath, ref dummyPath, ref dummyPath);
                string installIni = System.IO.Path.Combine(iniPath, "InstallInfo.ini");

                return _GetPrivateProfileString("InstallInfo", "PrevVersion", "", 32, installIni);
            }
        }

        /// <summary>
        /// Chooses the variant by an exact, case-sensitive match of the product-name setting
        /// against three fixed names. Anything else is Unknown. With Unknown, GetExeFileName,
        /// GetIniFileName, GetUpgradeCode and GetProductCode return "", and ProductVariantId
        /// returns Guid.Empty.
        /// </summary>
        public AdmVariant Variant
        {
            get
            {
                switch (AdmSettings.Default.ProductName)
                {
                    case "Galbemex Administration":
                        return AdmVariant.Administration;
                    case "Galbemex Fakturering":
                        return AdmVariant.Fakturering;
                    case "Galbemex Förening":
                        return AdmVariant.Forening;
                    default:
                        return AdmVariant.Unknown;
                }
            }
        }

        /// <summary>
        /// Find out where the programs are installed, by digging into the registry.
        /// Shouldn't be needed, but is a fail save.
        /// </summary>
        public void GetRegistryPaths(ref string iniPath, ref string programFilesPath, ref string commonFilesPath, ref string commonAppPath)
        {
            // The executable name forms the last segment of the App Paths subkey, so the variant
            // decides which subkey is read.
            string exeFileName = GetExeFileName();
            string appPath = "Microsoft\\Windows\\CurrentVersion\\App Paths\\";

            try
            {
                // When the helper returns null, all four outputs keep the values the caller passed
                // in. Callers in this class pass empty strings, so they test the length of each
                // output afterwards.
                Microsoft.Win32.RegistryKey key = SystemUtility.GetLocalMachineSoftwareKey32();
                if (key != null)
                {
                    try
                    {
                        // A null result means the executable has no App Paths entry. In that case
                        // nothing is read and the outputs stay untouched.
                        RegistryKey regAppPaths = key.OpenSubKey(appPath + exeFileName);
                        if (regAppPaths != null)
                        {
                            // Each value is read in its own try block, so one missing value does
                            // not stop the others. GetValue returns null for a missing name, the
                            // ToString call then throws, and the catch logs the failure and leaves
                            // that output unchanged. The order is Path, CommonFiles, AdmIni,
                            // CommonApp, which fill programFilesPath, commonFilesPath, iniPath and
                            // commonAppPath.
                            try
                            {
                                programFilesPath = regAppPaths.GetValue("Path").ToString();
                            }
                            catch (Exception ex)
                            {
                                Logger.LogError("Exception getting Path from App Paths in registry.\n{0}", ex.ToString());
                                // The argument dump shows which outputs were already filled before
                                // the failing read, because the assignments happen in the fixed
                                // order above.
                                Logger.Log(string.Format("GetRegistryPaths arguments: iniPath: {0}, programFilesPath: {1}, commonFilesPath: {2}, commonAppPath: {3}",
                                iniPath.ToString(), programFilesPath.ToString(), commonFilesPath.ToString(), commonAppPath.ToString()));
                            }

                            try
                            {
                                commonFilesPath = regAppPaths.GetValue("CommonFiles").ToString();
                            }
                            catch (Exception ex)
                            {
                                Logger.LogError("Exception getting CommonFiles from App Paths in registry.\n{0}", ex.ToString());
                                Logger.Log(string.Format("GetRegistryPaths arguments: iniPath: {0}, programFilesPath: {1}, commonFilesPath: {2}, commonAppPath: {3}",
                                iniPath.ToString(), programFilesPath.ToString(), commonFilesPath.ToString(), commonAppPath.ToString()));
                            }

                            try
                            {
                                iniPath = regAppPaths.GetValue("AdmIni").ToString();
                            }
                            catch (Exception ex)
                            {
                                Logger.LogError("Exception getting AdmIni from App Paths in registry.\n{0}", ex.ToString());
                                Logger.Log(string.Format("GetRegistryPaths arguments: iniPath: {0}, programFilesPath: {1}, commonFilesPath: {2}, commonAppPath: {3}",
                                iniPath.ToString(), programFilesPath.ToString(), commonFilesPath.ToString(), commonAppPath.ToString()));
                            }

                            try
                            {
                                commonAppPath = regAppPaths.GetValue("CommonApp").ToString();
                            }
                            catch (Exception ex)
                            {
                                Logger.LogError("Exception getting CommonApp from App Paths in registry.\n{0}", ex.ToString());
                                Logger.Log(string.Format("GetRegistryPaths arguments: iniPath: {0}, programFilesPath: {1}, commonFilesPath: {2}, commonAppPath: {3}",
                                iniPath.ToString(), programFilesPath.ToString(), commonFilesPath.ToString(), commonAppPath.ToString()));
                            }
                            regAppPaths.Close();
                        }
                    }
                    catch (Exception ex)
                    {
                        // Catches failures from opening the App Paths subkey, such as a denied
                        // registry access. The outputs keep whatever was assigned before the
                        // failure.
                        Logger.LogError("Exception opening HKLM/Software.\n{0}", ex.ToString());
                        Logger.Log(string.Format("GetRegistryPaths arguments: iniPath: {0}, programFilesPath: {1}, commonFilesPath: {2}, commonAppPath: {3}",
                        iniPath.ToString(), programFilesPath.ToString(), commonFilesPath.ToString(), commonAppPath.ToString()));
                    }
                }
            }
            catch (Exception ex)
            {
                // Catches failures from obtaining the software key itself. Nothing has been
                // assigned at that point.
                Logger.LogError("Exception getting HKLM/Software.\n{0}", ex.ToString());
                Logger.Log(string.Format("GetRegistryPaths arguments: iniPath: {0}, programFilesPath: {1}, commonFilesPath: {2}, commonAppPath: {3}",
                        iniPath.ToString(), programFilesPath.ToString(), commonFilesPath.ToString(), commonAppPath.ToString()));
            }
        }

        /// <summary>
        /// Per-variant executable name. It is empty for Unknown, and GetWhereIsPaths treats an
        /// empty name as a reason to run nothing.
        /// </summary>
        public string GetExeFileName()
        {
            string exeFile = "";

            switch (Variant)
            {
                case AdmVariant.Administration:
                    exeFile = "BraneliaAdm.exe";
                    break;
                case AdmVariant.Fakturering:
                    exeFile = "BraneliaFkt.exe";
                    break;
                case AdmVariant.Forening:
                    exeFile = "BraneliaFor.exe";
                    break;
                default:
                    break;
            }

            return exeFile;
        }

        /// <summary>
        /// Per-variant ini file name, following the same pattern as GetExeFileName. It returns ""
        /// for Unknown.
        /// </summary>
        public string GetIniFileName()
        {
            string iniFileName = "";

            switch (Variant)
            {
                case AdmVariant.Administration:
                    iniFileName = "BraneliaAdm.ini";
                    break;
                case AdmVariant.Fakturering:
                    iniFileName = "BraneliaFkt.ini";
                    break;
                case AdmVariant.Forening:
                    iniFileName = "BraneliaFor.ini";
                    break;
                default:
                    break;
            }

            return iniFileName;
        }

        /// <summary>
        /// Returns a fixed 32-character hex string for each known variant and "" for Unknown.
        /// </summary>
        public string GetUpgradeCode()
        {
            string upgradeCode = "";

            switch (Variant)
            {
                case AdmVariant.Administration:
                    upgradeCode = "D56BD3626C4C77947AA3E2C687AB6A8D";
                    break;
                case AdmVariant.Fakturering:
                    upgradeCode = "F29F9DFE34AA17248BF2F5E2B56D4FC9";
                    break;
                case AdmVariant.Forening:
                    upgradeCode = "A3F26090B5806604992008029802CEED";
                    break;
                default:
                    break;
            }

            return upgradeCode;
        }

        /// <summary>
        /// Same pattern as GetUpgradeCode, with a different fixed string per variant. It returns ""
        /// for Unknown.
        /// </summary>
        public string GetProductCode()
        {
            string productCode = "";

            switch (Variant)
            {
                case AdmVariant.Administration:
                    productCode = "3ACD75A61E2365340B22BED1316DB0CD";
                    break;
                case AdmVariant.Fakturering:
                    productCode = "31C922AE78F9D484C94645261C36CEC8";
                    break;
                case AdmVariant.Forening:
                    productCode = "2D4D48104BF4D9D459414DDF665CEFA1";
                    break;
                default:
                    break;
            }

            return productCode;
        }

        /// <summary>
        /// Run application to get out info where it exists.
        /// </summary>
        public void GetWhereIsPaths(ref string iniPath, ref string programFilesPath, ref string commonFilesPath, ref Waiter wait)
        {
            // get the current path and cut of the 2 last sub folders.
            string filePath = System.Environment.CurrentDirectory;
            // For example, "C:\Inst\Prod\Setup\Bin" becomes "C:\Inst\Prod", where the executable
            // is expected. If fewer than two usable backslashes are found, nothing runs and all
            // three outputs keep their values. A backslash at index 0 counts as unusable because
            // the test is greater than zero.
            int lastSlash = filePath.LastIndexOf(@"\");
            if (lastSlash > 0)
            {
                filePath = filePath.Remove(lastSlash);
                lastSlash = filePath.LastIndexOf(@"\");

                if (lastSlash > 0)
                {
                    filePath = filePath.Remove(lastSlash);
                    string exeFile = GetExeFileName();
                    string outFilePrefix = "";

                    // The prefix keeps the output files of different variants apart in the shared
                    // temp folder. For example, Administration reads admprogram.out, admcommon.out
                    // and admini.out.
                    switch (Variant)
                    {
                        case AdmVariant.Administration:
                            outFilePrefix = "adm";
                            break;
                        case AdmVariant.Fakturering:
                            outFilePrefix = "fkt";
                            break;
                        case AdmVariant.Forening:
                            outFilePrefix = "for";
                            break;
                        default:
                            break;
                    }

                    // Unknown variant leaves exeFile empty, so no process is started and no output
                    // is read.
                    if (exeFile.Length > 0)
                    {
                        string outFile = "";

                        // Clear old logs.
                        try
                        {
                            // Removing the previous outputs first means the reads below only find
                            // files written after this point, unless a delete fails, which is only
                            // logged. File.Delete does not throw for a file that does not exist.
                            outFile = System.IO.Path.Combine(Path.GetTempPath(), outFilePrefix + "program.out");
                            File.Delete(outFile);
                        }
                        catch (Exception ex)
                        {
                            Logger.LogInfo("Exception deleting program.out.\n{0}", ex.ToString());
                        }
                        try
                        {
                            outFile = System.IO.Path.Combine(Path.GetTempPath(), outFilePrefix + "common.out");
                            File.Delete(outFile);
                        }
                        catch (Exception ex)
                        {
                            Logger.LogInfo("Exception deleting common.out.\n{0}", ex.ToString());
                        }
                        try
                        {
                            outFile = System.IO.Path.Combine(Path.GetTempPath(), outFilePrefix + "ini.out");
                            File.Delete(outFile);
                        }
                        catch (Exception ex)
                        {
                            Logger.LogInfo("Exception deleting ini.out.\n{0}", ex.ToString());
                        }
                        
                        string cmdLineFile = Path.Combine(filePath, exeFile);
                        Logger.LogInfo("Blopp - running exe from : {0}", cmdLineFile);
                        // Process.Start returns without waiting for the process to exit. The
                        // Waiter calls are the only pause between a launch and the reads further
                        // down, so an output the executable has not written yet is reported as
                        // missing and that path stays unchanged.
                        wait.Start();
                        try
                        {
                            Logger.LogInfo("Starting {0} {1}", cmdLineFile, "/WHEREIS COMMON");
                            // The three runs happen in the order COMMON, PROGRAM, INI. The INI run
                            // gets 10000 ms instead of 6000. A failure to start is logged and the
                            // next run still proceeds.
                            Process.Start(cmdLineFile, "/WHEREIS COMMON");
                            wait.Wait(6000);
                        }
                        catch (Exception ex)
                        {
                            Logger.LogInfo("Exception running /WHEREIS COMMON.\n{0}", ex.ToString());
                        }

                        wait.Start();
                        try
                        {
                            Logger.LogInfo("Starting {0} {1}", cmdLineFile, "/WHEREIS PROGRAM");
                            Process.Start(cmdLineFile, "/WHEREIS PROGRAM");
                            wait.Wait(6000);
                        }
                        catch (Exception ex)
                        {
                            Logger.LogInfo("Exception running /WHEREIS PROGRAM.\n{0}", ex.ToString());
                        }

                        wait.Start();
                        try
                        {
                            Logger.LogInfo("Starting {0} {1}", cmdLineFile, "/WHEREIS INI");
                            Process.Start(cmdLineFile, "/WHEREIS INI");
                            wait.Wait(10000);
                        }
                        catch (Exception ex)
                        {
                            Logger.LogInfo("Exception running /WHEREIS INI.\n{0}", ex.ToString());
                        }

                        wait.Start();

                        // line to get path for program files
                        try
                        {
                            outFile = System.IO.Path.Combine(Path.GetTempPath(), outFilePrefix + "program.out");
                            if (File.Exists(outFile))
                            {
                                // The whole file is taken as the path, read with the system
                                // default ANSI encoding and with no trimming. Whatever text the
                                // executable wrote is exactly what CommonPerformChecks later
                                // compares.
                                programFilesPath = File.ReadAllText(outFile, Encoding.Default);
                            }
                            else
                            {
                                Logger.LogError("GetWhereIsPaths: program.out-file dosent exist: {0}", outFile);
                            }
                        }
                        catch (Exception ex)
                        {
                            Logger.LogInfo("Exception reading program.out.\n{0}", ex.ToString());
                        }

                        // line to get path for common files
                        try
                        {
                            outFile = System.IO.Path.Combine(Path.GetTempPath(), outFilePrefix + "common.out");
                            if (File.Exists(outFile))
                            {
                                // Same pattern for the common files path. A missing file is logged
                                // as an error but does not stop the ini read that follows.
                                commonFilesPath = File.ReadAllText(outFile, Encoding.Default);
                            }
                            else
                            {
                                Logger.LogError("GetWhereIsPaths: common.out-file dosent exist: {0}", outFile);
                            }
                        }
                        catch (Exception ex)
                        {
                            Logger.LogInfo("Exception reading common.out.\n{0}", ex.ToString());
                        }

                        // and one for ini-files
                        try
                        {
                            outFile = System.IO.Path.Combine(Path.GetTempPath(), outFilePrefix + "ini.out");
                            if (File.Exists(outFile))
                            {
                                // Same pattern for the ini path, filling the first reference
                                // argument.
                                iniPath = File.ReadAllText(outFile, Encoding.Default);
                            }
                            else
                            {
                                Logger.LogError("GetWhereIsPaths: ini.out-file dosent exist: {0}", outFile);
                            }
                        }
                        catch (Exception ex)
                        {
                            Logger.LogInfo("Exception reading ini.out.\n{0}", ex.ToString());
                        }

                        // A final 3000 ms wait and a restart end the method. The caller's Waiter
                        // is passed by reference and reused through every step, so its state after
                        // return is the one set here.
                        wait.Wait(3000);

                        wait.Start();
                    }
                }
            }
        }

        /// <summary>
        /// General system checks which are independent from any pre-setting of variables
        /// </summary>
        public void CommonPerformChecks()
        {
            // One Waiter is created and started here and shared with GetWhereIsPaths for all of
            // its pauses.
            Waiter w = new Waiter();
            w.Start();
            string programFilesPath = "";
            string commonFilesPath = "";
            string iniPath = "";
            string commonAppPath = "";

            // Registry paths come first. The installed type is read once and decides later whether
            // the ACL, share and ini-version checks apply.
            GetRegistryPaths(ref iniPath, ref programFilesPath, ref commonFilesPath, ref commonAppPath);
            InstalledType installedType = CommonTaskFunctions.GetInstalledType();

            // An empty path adds a warning whose index tells the paths apart: 0 for program files,
            // 1 for common files, 2 for ini. The mismatch warnings below use the same indexes.
            // commonAppPath is not checked here.
            if (programFilesPath.Length <= 0)
            {
                // appPathNotFound ProgramFiles
                GlobalState.Instance.Results.Issues.Add(AdminIssueFactory.CreateIssue(AdminIssueFactory.AdminIssueType.AppPathsNotFoundWarning, 0));
            }

            if (commonFilesPath.Length <= 0)
            {
                // appPathNotFound CommonFiles
                GlobalState.Instance.Results.Issues.Add(AdminIssueFactory.CreateIssue(AdminIssueFactory.AdminIssueType.AppPathsNotFoundWarning, 1));
            }

            if (iniPath.Length <= 0)
            {
                // appPathNotFound iniPath
                GlobalState.Instance.Results.Issues.Add(AdminIssueFactory.CreateIssue(AdminIssueFactory.AdminIssueType.AppPathsNotFoundWarning, 2));
            }

            // Some check using Whereis to compare existing paths.
            string whereIsProgramFilesPath = "";
            string whereIsCommonFilesPath = "";
            string whereIsIniPath = "";
            // The WhereIs paths are a second opinion. An empty one is only logged and never adds
            // an issue.
            GetWhereIsPaths(ref whereIsIniPath, ref whereIsProgramFilesPath, ref whereIsCommonFilesPath, ref w);

            if (whereIsProgramFilesPath.Length <= 0)
            {
                Logger.LogInfo("WhereIsWarning {0}", "program files");
            }

            if (whereIsCommonFilesPath.Length <= 0)
            {
                Logger.LogInfo("WhereIsWarning {0}", "common files");
            }

            if (whereIsIniPath.Length <= 0)
            {
                Logger.LogInfo("WhereIsWarning {0}", "ini path");
            }


            // check matching appData paths, check if both found ok. ignore \ at end.

            if (programFilesPath.EndsWith(@"\") && programFilesPath.Length > 3)
            {
                programFilesPath = programFilesPath.Remove(programFilesPath.Length - 1);
            }

            if (whereIsProgramFilesPath.EndsWith(@"\") && whereIsProgramFilesPath.Length > 3)
            {
                whereIsProgramFilesPath = whereIsProgramFilesPath.Remove(whereIsProgramFilesPath.Length - 1);
            }

            // A mismatch is reported only when WhereIs produced a value. An empty registry path
            // against a non-empty WhereIs path counts as a mismatch, on top of the not-found
            // warning above.
            if (programFilesPath.Equals(whereIsProgramFilesPath, StringComparison.OrdinalIgnoreCase) == false && whereIsProgramFilesPath.Length > 0)
            {
                GlobalState.Instance.Results.Issues.Add(AdminIssueFactory.CreateIssue(AdminIssueFactory.AdminIssueType.AppDataFolderMismatchWarning, 0));
            }

            if (commonFilesPath.EndsWith(@"\") && commonFilesPath.Length > 3)
            {
                commonFilesPath = commonFilesPath.Remove(commonFilesPath.Length - 1);
            }

            if (whereIsCommonFilesPath.EndsWith(@"\") && whereIsCommonFilesPath.Length > 3)
            {
                whereIsCommonFilesPath = whereIsCommonFilesPath.Remove(whereIsCommonFilesPath.Length - 1);
            }

            // Same comparison for common files, reported with index 1.
            if (commonFilesPath.Equals(whereIsCommonFilesPath, StringComparison.OrdinalIgnoreCase) == false && whereIsCommonFilesPath.Length > 0)
            {
                GlobalState.Instance.Results.Issues.Add(AdminIssueFactory.CreateIssue(AdminIssueFactory.AdminIssueType.AppDataFolderMismatchWarning, 1));
            }

            if (iniPath.EndsWith(@"\") && iniPath.Length > 3)
            {
                iniPath = iniPath.Remove(iniPath.Length - 1);
            }

            if (whereIsIniPath.EndsWith(@"\") && whereIsIniPath.Length > 3)
            {
                whereIsIniPath = whereIsIniPath.Remove(whereIsIniPath.Length - 1);
            }

            // Same comparison for the ini path, reported with index 2.
            if (iniPath.Equals(whereIsIniPath, StringComparison.OrdinalIgnoreCase) == false && whereIsIniPath.Length > 0)
            {
                GlobalState.Instance.Results.Issues.Add(AdminIssueFactory.CreateIssue(AdminIssueFactory.AdminIssueType.AppDataFolderMismatchWarning, 2));
            }

            // check permissions on appData folders, must be default. Dont check if win XP.
            if (SystemUtility.GetOSVersionInfo().dwMajorVersion >= 6)
            {
                try
                {
                    // The ACL check applies only to Network and Multi installs, and only when the
                    // common app folder exists.
                    if (installedType == InstalledType.Network || installedType == InstalledType.Multi)
                    {
                        string checkPath = commonAppPath;
                        if (Directory.Exists(checkPath))
                        {
                            DirectoryInfo di = new DirectoryInfo(checkPath);
                            // Only explicit rules are read; inherited ones are skipped. Identities
                            // come back as SIDs, so the prefix test below works whatever the
                            // system language.
                            AuthorizationRuleCollection acl = di.GetAccessControl(AccessControlSections.All).GetAccessRules(true, false, typeof(SecurityIdentifier));

                            bool hasEveryone = false;
                            foreach (FileSystemAccessRule rule in acl)
                            {
                                FileSystemRights ACL = rule.FileSystemRights;
                                string permission = ACL.ToString();

                                // The "S-1-1-" prefix matches SIDs under the world authority,
                                // which includes Everyone (S-1-1-0). The rights enum is tested as
                                // text, so a combined value such as "Modify, Synchronize" still
                                // passes. Findings are only logged and never become issues.
                                if (rule.IdentityReference.ToString().StartsWith("S-1-1-"))
                                {
                                    hasEveryone = true;
                                    if (permission.Contains("Modify") == false
                                    && permission.Contains("FullControl") == false)
                                    {
                                        Logger.LogInfo("FolderPermissionsNotAsDefaultInformation ({0}) {1} Path: {2}", WellKnownSidType.WorldSid.ToString(), permission, checkPath);
                                    }
                                }
                            }
                            // No world-authority rule at all among the explicit rules is logged
                            // the same way, with "(none)" in place of the SID name.
                            if (hasEveryone == false)
                            {
                                Logger.LogInfo("FolderPermissionsNotAsDefaultInformation (none) Path: {0}", checkPath);
                            }
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    // Failures while reading the ACL, such as access being denied, are logged, and
                    // the remaining checks continue.
                    Logger.LogInfo("Exception checking access {0}", ex.ToString());
                }
            }

            // Share checks apply only to Network installs, not Multi, and only to the
            // Administration and Forening variants.
            if (installedType == InstalledType.Network)
            {
                // check if share exist and point to the right path, if not check to see if the other exist.
                if ((Variant == AdmVariant.Administration) || (Variant == AdmVariant.Forening))
                {
                    // first folder does exist in the expected location
                    string cleanAppDataPath = commonAppPath;
                    // One trailing backslash is removed, without the length guard used for the
                    // paths above, so "C:\" would become "C:".
                    if (cleanAppDataPath.EndsWith(@"\"))
                    {
                        cleanAppDataPath = commonAppPath.Substring(0, cleanAppDataPath.Length - 1);
                    }

                    // check if a share has the same name but not the same path.
                    string expectedShareName = AdminGuiFactory.AppDataShareName;
                    // Forening uses a fixed share name instead of the one supplied by
                    // AdminGuiFactory.
                    if (Variant == AdmVariant.Forening)
                    {
                        expectedShareName = "BRANELIA_Förening";
                    }
                    // A null result means no share has that name, and the name check is skipped. A
                    // share with the name but a different path adds a warning with "<share_name>"
                    // replaced in its description.
                    Share sharePath = FileSystemUtility.FindShare(expectedShareName);
                    if (sharePath != null)
                    {
                        if (!sharePath.Path0.Equals(cleanAppDataPath, StringComparison.OrdinalIgnoreCase))
                        {
                            // share exist but with a different path than expected.
                            BaseIssue i = AdminIssueFactory.CreateIssue(AdminIssueFactory.AdminIssueType.OtherShareExistWarning, 0);
                            i.Description = i.Description.Replace("<share_name>", expectedShareName);
                            GlobalState.Instance.Results.Issues.Add(i);
                        }
                    }

                    // find the share with the right path.
                    Share issueSharePath = null;
                    try
                    {
                        // Walks all shares and keeps the first whose path matches the app data
                        // folder, whatever its name. It may therefore be a different share from
                        // the one named above. Enumeration errors are logged and leave
                        // issueSharePath null, which skips the permission check.
                        foreach (Share share in Share.GetInstances())
                        {
                            if (share.Path0.Equals(cleanAppDataPath, StringComparison.OrdinalIgnoreCase))
                            {
                                issueSharePath = share;
                                break;
                            }
                        }
                    }
                    catch (System.Exception ex)
                    {
                        Logger.LogInfo("Exception checking share {0}", ex.ToString());
                    }

                    if (issueSharePath != null)
                    {
                        bool foundEveryone = false;
                        try
                        {
                            int sharePermission = 0;
                            // Queries every share-access entry on the machine and filters by share
                            // name below. Each matching entry adds one to sharePermission. The
                            // loop stops at the first Everyone entry with full control, so the
                            // count is only a lower bound, which is enough because it is only
                            // compared with zero.
                            ManagementObjectSearcher mngmntSearcher = new ManagementObjectSearcher(new ManagementScope("root\\CIMV2"), new SelectQuery("SELECT * FROM Win32_LogicalShareAccess"));
                            foreach (ManagementObject wmi_share in mngmntSearcher.Get())
                            {
                                string accessMask = wmi_share["AccessMask"].ToString();
                                string securitySetting = wmi_share["SecuritySetting"].ToString();
                                string trustee = wmi_share["Trustee"].ToString();
                                // The SecuritySetting reference ends in the form
                                // Win32_LogicalShareSecuritySetting.Name="X". Including the
                                // closing quote means a share named "X" does not also match "X2".
                                string securitySettingToFind = @":Win32_LogicalShareSecuritySetting.Name=""" + issueSharePath.Name + @"""";

                                if (securitySetting.Contains(securitySettingToFind))
                                {
                                    sharePermission++;
                                    // Everyone
                                    string trusteeToFind = @":Win32_SID.SID=""S-1-1-0""";

                                    // AccessMask is compared as its decimal text and must equal
                                    // the full-control value exactly.
                                    if (trustee.Contains(trusteeToFind) // S-1-1-0
                                        && accessMask == "2032127") // "FullControl
                                    {
                                        foundEveryone = true;
                                        break;
                                    }
                                }
                            }

                            // Zero matching entries means the share lists no access entries. It is
                            // deleted and recreated at the same path with Everyone full control.
                            // If that fails, an error issue is added, the status is set to failed,
                            // and the method returns before the info ini check.
                            if (sharePermission == 0)
                            {
                                // no permissions set on the share, lets delete it and create a new one.
                                string shareName = issueSharePath.Name;
                                FileSystemUtility.DeleteShare(issueSharePath);

                                if (AddShare(shareName, "Share created by Galbemex BRANELIA", cleanAppDataPath, true) == false)
                                {
                                    GlobalState.Instance.Results.Issues.Add(AdminIssueFactory.CreateIssue(AdminIssueFactory.AdminIssueType.FailedShareError, 0));
                                    base.SetStatus("Ändrar installationen", StatusTypes.Failed);
                                    return;
                                }
                            }
                            else
                            {
                                // Entries exist, but none grants Everyone full control. This is
                                // only logged.
                                if (foundEveryone == false)
                                {
                                    Logger.LogInfo("FolderPermissionsNotAsDefaultInformation ({0}) {1} Path: {2}", WellKnownSidType.WorldSid.ToString(), issueSharePath.Name, issueSharePath.Path0);
                                }
                            }
                        }

                        catch (ManagementException ce)
                        {
                            Logger.LogInfo("Error checking share information.\n{0}", ce.ToString());
                        }
                    }
                }
            }

            // check if adm_info are the same as in MyFiles. Excluce for FKT.
            if (Variant != AdmVariant.Fakturering)
            {
                if (commonFilesPath.Length > 0)
                {
                    // versions for Adm or Fkt must exist.
                    string admInfo = System.IO.Path.Combine(commonFilesPath, "Adm_info.ini");

                    if (File.Exists(admInfo))
                    {
                        // Reads Ver from the SPCSADM section with a 512-character buffer. A
                        // missing key or file gives "".
                        string admInfoFileVersion = _GetPrivateProfileString("SPCSADM", "Ver", "", 512, admInfo);

                        if (admInfoFileVersion.Length > 0)
                        {
                            // Keeps the last four characters. For example, "1.2.0345" becomes
                            // "0345", which must equal ProductBuildNumber. An empty value stays ""
                            // and fails the comparison whenever the build number is non-empty.
                            admInfoFileVersion = admInfoFileVersion.Substring(admInfoFileVersion.Length - 4, 4);
                        }

                        if (ProductBuildNumber != admInfoFileVersion)
                        {
                            GlobalState.Instance.Results.Issues.Add(AdminIssueFactory.CreateIssue(AdminIssueFactory.AdminIssueType.AdmInfoVersionError, 0));
                            return;
                        }
                    }
                    else
                    {
                        GlobalState.Instance.Results.Issues.Add(AdminIssueFactory.CreateIssue(AdminIssueFactory.AdminIssueType.AdmInfoNotFoundError, 0));
                        return;
                    }
                }
                else
                {
                    GlobalState.Instance.Results.Issues.Add(AdminIssueFactory.CreateIssue(AdminIssueFactory.AdminIssueType.AdmInfoPathNotFoundError, 0));
                    return;
                }
            }
        }

        /// <summary>
        /// Handles StringBuilder instead of the sill string objekt that has to be taken from a global pointer.
        /// </summary>
        public static string _GetPrivateProfileString(string lpAppName, string lpKeyName, string lpDefault, uint nSize, string lpFileName)
        {
            string result = "";

            // The buffer holds nSize characters, so the API copies at most nSize - 1 characters
            // plus the terminator and cuts longer values short.
            StringBuilder sb = new StringBuilder((int)nSize);
            // A zero count gives "" even when lpDefault is non-empty. Callers here pass "" as the
            // default, so for them a missing key, section or file always yields "".
            if (GetPrivateProfileString(lpAppName, lpKeyName, lpDefault, sb, nSize, lpFileName) > 0)
            {
                result = sb.ToString();
            }

            return result;
        }

        /// <summary>
        /// Wrapper for the WritePrivateProfileString.
        /// </summary>
        public static long _WritePrivateProfileString(string lpAppName, string lpKeyName, string lpString, string lpFileName)
        {
            // Returns the native result unchanged. Nonzero means success, and the native call
            // creates the file and section when they do not exist.
            return WritePrivateProfileString(lpAppName, lpKeyName, lpString, lpFileName);
        }

        /// <summary>
        /// Searches depth-first for a descendant folder that holds prm.dbf, prm2.dbf and ftg.ini
        /// together, compared case-insensitively through lower-casing. The files in path itself are
        /// never examined, only those in its subfolders. A path that does not exist gives false,
        /// and errors from GetDirectories or GetFiles are not caught.
        /// </summary>
        private bool FtgFound(string path)
        {
            if (Directory.Exists(path))
            {
                // recursive search
                DirectoryInfo di = new DirectoryInfo(path);
                foreach (DirectoryInfo subDi in di.GetDirectories())
                {
                    // files of intrest
                    bool ftg_found = false;
                    bool prm_found = false;
                    bool prm2_found = false;

                    // check all files in subdir.
                    foreach (FileInfo fi in subDi.GetFiles())
                    {
                        // force lower case.
                        string testFileName = fi.Name.ToLower();
                        if (testFileName == "prm.dbf")
                        {
                            prm_found = true;
                        }
                        else if (testFileName == "prm2.dbf")
                        {
                            prm2_found = true;
                        }
                        else if (testFileName == "ftg.ini")
                        {
                            ftg_found = true;
                        }

                        // The test sits inside the file loop, so the method returns as soon as the
                        // last of the three files is seen.
                        if (prm_found && prm2_found && ftg_found)
                        {
                            return true;
                        }
                    }

                    // Each subfolder's files are checked before its own subfolders, so shallower
                    // matches are found first. For example, a match at path\A\B is found through
                    // the recursive call on path\A.
                    if (FtgFound(subDi.FullName))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        public void ActivateGarverenLog()
        {
            // Log flags are written only for Network and Multi installs, into an ini file in the
            // registry common files folder. If that folder does not exist, nothing is written.
            InstalledType type = CommonTaskFunctions.GetInstalledType();
            if (type == InstalledType.Network || type == InstalledType.Multi)
            {
                //If the installation type is Network then we have to activate log for shared files
                string commonFilesPath = "";
                string dummyPath = "";

                // One dummy variable absorbs the three unwanted outputs. Only commonFilesPath is
                // used.
                GetRegistryPaths(ref dummyPath, ref dummyPath, ref commonFilesPath, ref dummyPath);
                if (System.IO.Directory.Exists(commonFilesPath))
                {
                    string ini = Path.Combine(commonFilesPath, @"GarverenLog.ini");
                    // Seven flags in one section are set to "1". The native call creates the file
                    // if needed, and the individual results are ignored.
                    _WritePrivateProfileString("GarverenLog", "CB", "1", ini);
                    _WritePrivateProfileString("GarverenLog", "Netw", "1", ini);
                    _WritePrivateProfileString("GarverenLog", "TranErr", "1", ini);
                    _WritePrivateProfileString("GarverenLog", "CBOrg", "1", ini);
                    _WritePrivateProfileString("GarverenLog", "System", "1", ini);
                    _WritePrivateProfileString("GarverenLog", "Jrn", "1", ini);
                    _WritePrivateProfileString("GarverenLog", "LEVBETSPEC", "1", ini);
                }
            }
        }

        /// <summary>
        /// Sets the DWORD "modified" to 1 or 0 under the executable's App Paths key, opened for
        /// writing. Any failure, such as a missing key (which makes OpenSubKey return null so
        /// SetValue throws) or denied write access, is logged and gives false. The using statements
        /// dispose both keys.
        /// </summary>
        public bool SetAppPathModified(bool modified)
        {
            bool result = false;

            try
            {
                string exeFileName = GetExeFileName();
                string appPathKey = @"Microsoft\Windows\CurrentVersion\App Paths\";

                using (RegistryKey softwareKey = SystemUtility.GetLocalMachineSoftwareKey32())
                using (RegistryKey installedKey = softwareKey.OpenSubKey(appPathKey + exeFileName, true))
                {
                    int value = 0;

                    if (modified)
                        value = 1;

                    installedKey.SetValue("modified", value, RegistryValueKind.DWord);
                    result = true;
                }
            }
            catch (Exception ex)
            {
                Logger.LogError("Error writing AppPath, modified. {0}", ex.ToString());
            }

            return result;
        }


        /// <summary>
        /// Reports whether the tree holds anything besides .chw files, with one folder name
        /// excluded at the top level. At every level, files are checked first, and any file without
        /// the .chw extension gives true.
        /// </summary>
        public bool DirContainsOtherThanChw(DirectoryInfo di, bool firstLevel)
        {
            foreach (var fi in di.GetFiles())
            {
                if (fi.Extension.Equals(".chw", StringComparison.OrdinalIgnoreCase) == false)
                {
                    return true;  //Found a file that is not chw-file
                }
            }

            foreach (var curr in di.GetDirectories())
            {
                // At the first level, each subfolder is searched with firstLevel false unless its
                // name matches the excluded one, which is ignored entirely. Below the first level,
                // any subfolder at all gives true without being opened. For example, a root
                // holding only a.chw and the excluded folder gives false, while root\X\Y with Y
                // empty gives true because X has a subfolder.
                if (firstLevel)
                {
                    if ((curr.Name.Equals("spcsadm.exeSIE-Lager", StringComparison.OrdinalIgnoreCase) == false)
                        && DirContainsOtherThanChw(curr, false))
                    {
                        return true; // Found a file in folder, but not the one we exludce
                    }
                }
                else
                    return true; //Found a folder, or file, that is not empty
            }
            return false;
        }


        /// <summary>
        /// Depth-first, case-insensitive search for the info ini file anywhere in the tree. A
        /// folder's own files are checked before its subfolders, and errors from unreadable folders
        /// are not caught.
        /// </summary>
        public bool DirContainsAdmInfoIni(DirectoryInfo di)
        {
            foreach (var fi in di.GetFiles())
            {
                if (fi.Name.Equals("Adm_info.ini", StringComparison.OrdinalIgnoreCase))
                {
                    return true;  //Found a Adm_info.ini
                }
            }

            foreach (var curr in di.GetDirectories())
            {
                if (DirContainsAdmInfoIni(curr))
                {
                    return true; // Found a file in folder
                }
            }
            return false;
        }

        /// <summary>
        /// Creates a disk share whose access list holds a single Everyone entry. It returns true
        /// only when the WMI create call returns 0. Any exception is logged and gives false.
        /// </summary>
        public static bool AddShare(string shareName, string shareDescription, string path, bool fullAccess)
        {
            bool result = false;
            try
            {
                if (path.EndsWith(@"\")) // Trailing slash is interpreted as meaning any subfolder. Remove the slash if it exists.
                {
                    path = path.Substring(0, path.Length - 1);
                }

                // Security Identifier for Everyone, more easily ensures that we will have the correct language
                SecurityIdentifier sec = new SecurityIdentifier(WellKnownSidType.WorldSid, null);
                byte[] sidBytes = new byte[sec.BinaryLength];
                sec.GetBinaryForm(sidBytes, 0);

                // Trustee object that corresponds to the Everyone identity reference
                ManagementObject TrusteeEveryone = new ManagementClass(new ManagementPath("Win32_Trustee"), null);
                TrusteeEveryone["SID"] = sidBytes;

                // Access control list that contains only the Everyone access control entry
                ManagementObject AceEveryone = new ManagementClass(new ManagementPath("Win32_Ace"), null);
                // fullAccess chooses between the full-control mask and the change/read-write mask.
                // The call in CommonPerformChecks passes true.
                AceEveryone["AccessMask"] = (FileSystemRights)(fullAccess ? 2032127 /* Full Control*/ : 1179817 /* "Change/RW"  */);
                AceEveryone["AceFlags"] = AceFlags.None;
                AceEveryone["AceType"] = AceType.AccessAllowed;
                AceEveryone["Trustee"] = TrusteeEveryone;

                ManagementObject securityDescriptor = new ManagementClass(new ManagementPath("Win32_SecurityDescriptor"), null);
                // Marks the DACL as present so that the single-entry list is applied to the new
                // share.
                securityDescriptor["ControlFlags"] = 0x4; //SE_DACL_PRESENT 
                securityDescriptor["DACL"] = new object[] { AceEveryone };

                uint share_result = Share.Create(securityDescriptor, shareDescription, (uint)Share.ShareTypeEnum.DiskDrive, shareName, null, path, 0);
                // A nonzero return code is logged together with the arguments and leaves result
                // false; no exception is raised for it.
                if (share_result == 0)
                {
                    Logger.Log("AddShareAndPermissions: Folder '{0}' was shared as '{1}'.", path, shareName);
                    result = true;
                }
                else
                {
                    Logger.LogError("AddShareAndPermissions: Failed to share '{0}' as '{1}', fullAccess = {2}. Return code was {3}.", path, shareName, fullAccess, share_result);
                }

            }
            catch (Exception ce)
            {
                Logger.LogError("AddShareAndPermissions: Unexpected exception. Path = '{0}', shareName = '{1}', fullAccess = {2}. Exception: {3}.", path, shareName, fullAccess, ce.ToString());
            }

            return result;
        }

        public bool UacActivated()
        {
            string keyPath = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Policies\System";
            try
            {
                // EnableLUA defaults to 0 when the value is absent. A missing key makes OpenSubKey
                // return null, and a non-integer value makes the cast throw. Both end in the catch
                // and give false. The key is read through Registry.LocalMachine directly rather
                // than through the 32-bit software helper used elsewhere.
                if ((int)Registry.LocalMachine.OpenSubKey(keyPath).GetValue("EnableLUA", 0) == 1)
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                Logger.LogInfo("Exception reading registry (EnableLUA) {0}", ex.ToString());
            }
            return false;
        }

        public void RegisterSmi()
        {
            string smiDllFile32 = "smi32.exe";
            // Builds a folder path under the Common Files special folder. string.Format with no
            // arguments just returns the literal unchanged.
            string smiPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonProgramFiles);
            smiPath += string.Format("\\Galbemex Smi");

            // On a WOW64 system, the 64-bit executable is registered first. The 32-bit one is then
            // registered in every case. The results of RegisterComServer are not checked.
            if (SystemUtility.IsWow64())
            {
                string smiDllFile64 = "smi64.exe";
                Logger.LogInfo("Calling MiscUtilities.RegisterComServer({0}, {1}, false)", smiDllFile64, smiPath);
                MiscUtilities.RegisterComServer(smiDllFile64, smiPath, false);
            }

            Logger.LogInfo("Calling MiscUtilities.RegisterComServer({0}, {1}, false)", smiDllFile32, smiPath);
            MiscUtilities.RegisterComServer(smiDllFile32, smiPath, false);


        }

    }
}
