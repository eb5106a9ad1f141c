using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.Win32;
using TeldaLin.Assist.Client.Utilities;
using TeldaLin.Assist.Client.Utilities.Misc;
using TeldaLin.Assist.Core;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Runs the add-on's tasks the way the program does: created from Addon.Administration.dll,
    /// GlobalState set up, Perform called, steps reported through BaseTask.StatusHandler; on an
    /// installation seeded into the registry and a temporary folder.
    /// </summary>
    public class AddonFixture
    {
        public const string AppPaths = @"Microsoft\Windows\CurrentVersion\App Paths\BraneliaAdm.exe";
        public readonly string Root = TestPaths.NewFolder();
        public readonly List<string> Steps = new List<string>();

        public string Folder(string name)
        {
            var path = Path.Combine(Root, name) + "/";
            Directory.CreateDirectory(path);
            return path;
        }

        public AddonFixture(bool xsql = true)
        {
            SystemUtility.GetLocalMachineSoftwareKey32().DeleteSubKeyTree("RenvaFen", false);
            SystemUtility.GetLocalMachineSoftwareKey32().DeleteSubKeyTree(AppPaths, false);
            using (var key = SystemUtility.GetLocalMachineSoftwareKey32().CreateSubKey(AppPaths))
            {
                key.SetValue("Path", Folder("program"));
                key.SetValue("CommonFiles", Folder("common"));
                key.SetValue("CommonApp", Folder("app"));
                key.SetValue("AdmIni", Folder("ini"));
                key.SetValue("XSQL", xsql ? 1 : 0, RegistryValueKind.DWord);
            }
            File.WriteAllText(Path.Combine(Root, "common", "Adm_info.ini"), "[SPCSADM]\r\nVer=2026.1.2610\r\n");
            GlobalState.Instance.ProductTitle = "Galbemex Administration";
            GlobalState.Instance.Results.Issues.Clear();
            BaseTask.StatusHandler = (step, status) => Steps.Add(step + ":" + status);
        }

        public void SetAppPath(string name, object value)
        {
            using (var key = SystemUtility.GetLocalMachineSoftwareKey32().CreateSubKey(AppPaths))
                key.SetValue(name, value);
        }

        public object GetAppPath(string name)
        {
            using (var key = SystemUtility.GetLocalMachineSoftwareKey32().OpenSubKey(AppPaths))
                return key == null ? null : key.GetValue(name);
        }

        public static ITask Create(string name)
        {
            var type = typeof(Addon.Administration.AdminIssueFactory).Assembly.GetType("Addon.Administration." + name);
            return (ITask)Activator.CreateInstance(type);
        }

        public List<int> Run(string name)
        {
            var task = Create(name);
            GlobalState.Instance.SelectedTaskType = task.TaskType;
            task.Perform(Logger.Instance, GlobalState.Instance);
            return GlobalState.Instance.Results.Issues.Select(i => i.Id).ToList();
        }
    }

    [Collection("machine")]
    public class AddonTaskTests
    {
        [Fact]
        public void UninstallRemovesAppPathsAndUpgradeCode()
        {
            var setup = new AddonFixture();
            var upgrade = @"Microsoft\Windows\CurrentVersion\Installer\UpgradeCodes\D56BD3626C4C77947AA3E2C687AB6A8D";
            SystemUtility.GetLocalMachineSoftwareKey32().CreateSubKey(upgrade).Close();
            Assert.Empty(setup.Run("UninstallTask"));
            Assert.Null(SystemUtility.GetLocalMachineSoftwareKey32().OpenSubKey(AddonFixture.AppPaths));
            Assert.Null(SystemUtility.GetLocalMachineSoftwareKey32().OpenSubKey(upgrade));
        }

        [Fact]
        public void ModifyChecksTheInstallationVersion()
        {
            var setup = new AddonFixture();
            Assert.Empty(setup.Run("ModifyTask"));
            Assert.Equal(new[] { "Ändrar installationen:" + StatusTypes.Pending, "Kontrollerar installationen:" + StatusTypes.Pending, "Ändrar installationen:" + StatusTypes.Running,
                "Ändrar installationen:" + StatusTypes.Completed, "Kontrollerar installationen:" + StatusTypes.Running, "Kontrollerar installationen:" + StatusTypes.Completed }, setup.Steps);

            // Only the last four characters of the version count.
            File.WriteAllText(Path.Combine(setup.Root, "common", "Adm_info.ini"), "[spcsadm]\r\n ver = 2025.9.2610 \r\n");
            Assert.Empty(setup.Run("ModifyTask"));
            File.WriteAllText(Path.Combine(setup.Root, "common", "Adm_info.ini"), "[SPCSADM]\r\nVer=2026.1.2611\r\n");
            Assert.Equal(new[] { 104 }, setup.Run("ModifyTask"));
            File.Delete(Path.Combine(setup.Root, "common", "Adm_info.ini"));
            Assert.Equal(new[] { 111 }, setup.Run("ModifyTask"));
            setup.SetAppPath("CommonFiles", "");
            Assert.Equal(new[] { 102, 106 }, setup.Run("ModifyTask"));
        }

        [Fact]
        public void InstallConfiguresTheInstallation()
        {
            var setup = new AddonFixture();
            setup.SetAppPath("InstalledType", "Network");
            Assert.Empty(setup.Run("InstallTask"));
            Assert.Contains("Konfigurerar databasen:" + StatusTypes.Skipped, setup.Steps);
            Assert.Equal("Kontrollerar installationen:" + StatusTypes.Completed, setup.Steps.Last());
            Assert.Equal("Network", setup.GetAppPath("InstalledTypeForSql"));
            Assert.Equal(0, setup.GetAppPath("modified"));
            Assert.True(((Addon.Administration.AdministrationBaseTask)AddonFixture.Create("InstallTask")).SetAppPathModified(true));
            Assert.Equal(1, setup.GetAppPath("modified"));
            Assert.Contains("WMax=Y", File.ReadAllText(Path.Combine(setup.Root, "ini", "spcsadm.ini")));
            Assert.Contains("Netw=1", File.ReadAllText(Path.Combine(setup.Root, "common", "GarverenLog.ini")));
        }

        [Fact]
        public void SetWinSizeLeavesAMaximizedSettingAlone()
        {
            var setup = new AddonFixture();
            var ini = Path.Combine(setup.Root, "ini", "spcsadm.ini");
            File.WriteAllText(ini, "[installset]\r\nwmax=Y\r\n");
            Addon.Administration.InstallTask.SetWinSize((Addon.Administration.AdministrationBaseTask)AddonFixture.Create("InstallTask"));
            Assert.Equal("[installset]\r\nwmax=Y\r\n", File.ReadAllText(ini));

            File.WriteAllText(ini, "[InstallSet]\r\nWMax=N\r\nOther=1\r\n\r\n[Prog]\r\nA=1\r\n");
            Addon.Administration.InstallTask.SetWinSize((Addon.Administration.AdministrationBaseTask)AddonFixture.Create("InstallTask"));
            Assert.Equal("[InstallSet]\r\nWMax=Y\r\nOther=1\r\n\r\n[Prog]\r\nA=1\r\n[WinSize]\r\nMaximizedApp=1\r\nMaximizedDoc=1\r\n", File.ReadAllText(ini));
        }

        [Fact]
        public void RepairRunsTheInstallSteps()
        {
            var setup = new AddonFixture();
            // Mono has no folder ACLs, so the share permissions step ends in its error path.
            Assert.Equal(new[] { 110 }, setup.Run("RepairTask"));
            Assert.Equal("Kontrollerar installationen:" + StatusTypes.Completed, setup.Steps.Last());
        }

        [Fact]
        public void PreInstallBacksUpTheSettings()
        {
            var setup = new AddonFixture();
            File.WriteAllText(Path.Combine(setup.Root, "ini", "spcsadm.ini"), "[Prog]\r\nA=1\r\n");
            Assert.Empty(setup.Run("PreInstallTask"));
            Assert.True(CommonTaskFunctions.GetAdminInstBackup);
            File.Delete(Path.Combine(setup.Root, "ini", "spcsadm.ini"));
            CommonTaskFunctions.InstallationBackupRestore();
            Assert.True(File.Exists(Path.Combine(setup.Root, "ini", "spcsadm.ini")));

            // The database files of an earlier instance move into the instance's data folder.
            const string instances = @"Microsoft\Microsoft SQL Server\Instance Names\SQL", setupKey = @"Microsoft\Microsoft SQL Server\MSSQL.GALBEMEX\Setup";
            using (var key = SystemUtility.GetLocalMachineSoftwareKey32().CreateSubKey(instances))
                key.SetValue("GALBEMEX", "MSSQL.GALBEMEX");
            using (var key = SystemUtility.GetLocalMachineSoftwareKey32().CreateSubKey(setupKey))
                key.SetValue("SQLDataRoot", setup.Folder("sql"));
            try
            {
                var data = setup.Folder("sql/Data");
                var old = setup.Folder("olddata").TrimEnd('/');
                var names = new[] { "a.mdf", "a_log.ldf", "b.mdf", "b_log.ldf", "c.mdf" };
                foreach (var name in names.Concat(new[] { "model.mdf" }))
                    File.WriteAllText(Path.Combine(old, name), name);
                using (var key = SystemUtility.GetLocalMachineSoftwareKey32().CreateSubKey("RenvaFen"))
                    key.SetValue("DatabaseFilesOrgPath", old);
                File.WriteAllText(Path.Combine(old, "z.mdf"), "z");
                // One file is locked and cannot be copied: the files stay where they are.
                using (new FileStream(Path.Combine(old, "z.mdf"), FileMode.Open, FileAccess.ReadWrite, FileShare.None))
                    Assert.Empty(setup.Run("PreInstallTask"));
                Assert.Equal("", MiscUtilities.GetDatabaseFilesTargetPath());
                Assert.True(Directory.Exists(old));

                // A database whose name ends like a system database's is copied too, and an
                // earlier backup folder leaves the old folder in place.
                File.Delete(Path.Combine(old, "z.mdf"));
                File.WriteAllText(Path.Combine(old, "mymodel.mdf"), "m");
                Directory.CreateDirectory(old + "_Backup");
                Assert.Empty(setup.Run("PreInstallTask"));
                Assert.Equal(names.Concat(new[] { "mymodel.mdf" }), Directory.GetFiles(data).Select(Path.GetFileName).OrderBy(n => n, StringComparer.Ordinal));
                Assert.Equal(data, MiscUtilities.GetDatabaseFilesTargetPath() + "/");
            }
            finally
            {
                SystemUtility.GetLocalMachineSoftwareKey32().DeleteSubKeyTree(@"Microsoft\Microsoft SQL Server", false);
            }
        }

        [Fact]
        public void PreUninstallForgetsTheInstallationType()
        {
            var setup = new AddonFixture();
            CommonTaskFunctions.SetInstalledTypeInRegistry(InstalledType.Server);
            Assert.Empty(setup.Run("PreUninstallTask"));
            Assert.Null(setup.GetAppPath("InstalledTypeForSql"));
        }

        [Fact]
        public void SysPreControlWithoutTheInstanceChangesNothing()
        {
            var setup = new AddonFixture();
            Assert.Empty(setup.Run("SysPreControlTask"));
            Assert.Equal(new[] { "Säkerhetskopierar databaser:" + StatusTypes.Running }, setup.Steps);
        }

        [Fact]
        public void SetFactoryDefaultEndsInItsErrorPathWithoutAcls()
        {
            var setup = new AddonFixture();
            // Mono has no folder ACLs: Directory.GetAccessControl throws and the task reports it.
            Assert.Equal(new[] { 114 }, setup.Run("SetFactoryDefaultTask"));
            Assert.Equal(new[] { 106 }, GlobalState.Instance.Results.Issues.Cast<BaseIssue>().SelectMany(i => i.SubIDs));
        }

        [Fact]
        public void RepairDatabaseReachesDbInstallThroughWeltaNor()
        {
            var setup = new AddonFixture();
            File.Copy(typeof(PeldeRa.DbInstall).Assembly.Location, Path.Combine(setup.Root, "program", "WeltaNor.dll"));
            SqlStandIn.Restart();
            SqlStandIn.Execute("master", "CREATE DATABASE [SPCSADM_COMMON];");
            var before = Logger.Instance.GetEntries(new List<LogLevel> { LogLevel.Error }).Length;
            Assert.Empty(setup.Run("RepairDatabaseTask"));
            Assert.Equal(new[] { "Reparerar databaser:" + StatusTypes.Pending, "Reparerar databaser:" + StatusTypes.Running, "Reparerar databaser:" + StatusTypes.Completed }, setup.Steps);
            // ConnectRepairAllDB repaired the company databases and the common one on (local)\GALBEMEX.
            Assert.DoesNotContain("RepairDatabases:", Logger.Instance.GetEntries(new List<LogLevel> { LogLevel.Error }).Substring(before));
            Assert.Equal("sa", SqlStandIn.Get("databases", "acme", "owner"));
            Assert.Equal(true, SqlStandIn.Get("databases", "spcsadm_common", "is_trustworthy_on"));
        }

        [Fact]
        public void RestoreDatabasePwdJudgesTheProgramByItsExitCode()
        {
            var setup = new AddonFixture();
            var program = Path.Combine(setup.Root, "program", "BraneliaAdm.exe");
            File.Copy(Path.Combine(Path.GetDirectoryName(typeof(AddonFixture).Assembly.Location), "BraneliaAdm.exe"), program);
            Assert.Empty(setup.Run("RestoreDatabasePwdTask"));
            Assert.Equal("Ändrar installationen:" + StatusTypes.Completed, setup.Steps.Last());

            File.Delete(program);
            File.WriteAllText(program, "#!/bin/sh\nexit 3\n");
            System.Diagnostics.Process.Start("chmod", "+x \"" + program + "\"").WaitForExit();
            Assert.Equal(new[] { 114 }, setup.Run("RestoreDatabasePwdTask"));
            Assert.Equal("Ändrar installationen:" + StatusTypes.Failed, setup.Steps.Last());
            Assert.Contains("felkod 3", Logger.Instance.GetEntries(new List<LogLevel> { LogLevel.Error }));

            File.Delete(program);
            GlobalState.Instance.Results.Issues.Clear();
            Assert.Equal(new[] { 114 }, setup.Run("RestoreDatabasePwdTask"));
        }

        [Fact]
        public void SqlBackupDeleteKeepsTheNewestBackup()
        {
            var setup = new AddonFixture();
            var root = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "/Galbemex database backup";
            foreach (var name in new[] { "2026-01-01 100000", "2026-12-01 100000", "2026-06-01 100000" })
                Directory.CreateDirectory(Path.Combine(root, name));
            Assert.Empty(setup.Run("SQLBackupDeleteTask"));
            Assert.Equal(new[] { "2026-12-01 100000" }, Directory.GetDirectories(root).Select(Path.GetFileName));
            Assert.Equal(new[] { "Tar bort gamla säkerhetskopior av databaser:" + StatusTypes.Running, "Tar bort gamla säkerhetskopior av databaser:" + StatusTypes.Completed }, setup.Steps);
            Directory.Delete(root, true);
        }
    }

    [Collection("machine")]
    public class AddonRuleTests
    {
        [Fact]
        public void IssuesCarryTheirTextsSeverityAndCode()
        {
            GlobalState.Instance.ProductTitle = "Galbemex Förening";
            var issue = Addon.Administration.AdminIssueFactory.CreateIssue(Addon.Administration.AdminIssueFactory.AdminIssueType.RestoreFailedDirNotExistError, 3);
            Assert.Equal(IssueSeverity.Error, issue.Severity);
            Assert.Equal("ADM-101-3", issue.GetIdText());
            Assert.DoesNotContain("<companies>", issue.Solution);
            Assert.Equal(IssueSeverity.Information, Addon.Administration.AdminIssueFactory.CreateIssue(Addon.Administration.AdminIssueFactory.AdminIssueType.DataCollectionDisapproved, 8).Severity);
            GlobalState.Instance.ProductTitle = "Galbemex Administration";
        }

        [Fact]
        public void RegistryPathsStayEmptyWhenValuesAreMissing()
        {
            var setup = new AddonFixture();
            using (var key = SystemUtility.GetLocalMachineSoftwareKey32().CreateSubKey(AddonFixture.AppPaths))
                key.DeleteValue("AdmIni");
            var task = (Addon.Administration.AdministrationBaseTask)AddonFixture.Create("ModifyTask");
            string ini = "", program = "", common = "", app = "";
            var errors = Logger.Instance.Errors;
            task.GetRegistryPaths(ref ini, ref program, ref common, ref app);
            Assert.Equal(new[] { "", Path.Combine(setup.Root, "program") + "/" }, new[] { ini, program });
            Assert.Equal(errors + 1, Logger.Instance.Errors);
        }

        [Fact]
        public void InstalledTypeIsReadFromTheRegistry()
        {
            var setup = new AddonFixture();
            Assert.Equal(InstalledType.Standard, CommonTaskFunctions.GetInstalledType());
            setup.SetAppPath("InstalledType", "multi");
            Assert.Equal(InstalledType.Multi, CommonTaskFunctions.GetInstalledType());
            setup.SetAppPath("InstalledType", "Other");
            Assert.Equal(InstalledType.Standard, CommonTaskFunctions.GetInstalledType());
        }

        [Fact]
        public void UpgradeFromReadsThePreviousVersion()
        {
            var setup = new AddonFixture();
            File.WriteAllText(Path.Combine(setup.Root, "ini", "InstallInfo.ini"), "[InstallInfo]\r\nPrevVersion=2025.3\r\n");
            Assert.Equal("2025.3", AddonFixture.Create("ModifyTask").UpgradeFrom);
        }
    }
}

namespace Tests
{
    [Collection("machine")]
    public class SupportTaskTests
    {
        // Answers the approval box the Support task shows, as a user would.
        private static void Answer(System.Windows.Forms.DialogResult answer)
        {
            new System.Threading.Thread(() =>
            {
                for (int i = 0; i < 200; i++)
                {
                    System.Threading.Thread.Sleep(100);
                    foreach (System.Windows.Forms.Form form in System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().ToList())
                        if (form.GetType().Name == "MessageBoxForm")
                        {
                            form.Invoke((Action)(() => form.DialogResult = answer));
                            return;
                        }
                }
            }) { IsBackground = true }.Start();
        }

        [Fact]
        public void SupportCollectsASupportFileOnlyWhenApproved()
        {
            var setup = new AddonFixture();
            GlobalState.Instance.SupportFile = new TeldaLin.Assist.Core.SupportFile.SupportFile();
            Answer(System.Windows.Forms.DialogResult.Cancel);
            Assert.Equal(new[] { 121 }, setup.Run("SupportTask"));

            // Approved, it collects the registry keys; then Mono's empty Environment.SystemDirectory
            // stops it at the Windows folder, in the task's own error path.
            using (var key = Registry.CurrentUser.CreateSubKey(@"SOFTWARE\Galbemex Branelia"))
                key.SetValue("Seeded", "registry value seen");
            Answer(System.Windows.Forms.DialogResult.OK);
            Assert.Equal(new[] { 105 }, setup.Run("SupportTask"));
            var support = GlobalState.Instance.SupportFile;
            support.AddFiles(Path.Combine(setup.Root, "common"), "*.ini", false);

            var saved = Path.Combine(setup.Root, "support.vae");
            Assert.True(support.Save(saved));
            TeldaLin.Assist.Core.SupportFile.SupportFile read;
            using (var stream = File.OpenRead(saved))
                read = (TeldaLin.Assist.Core.SupportFile.SupportFile)new System.Xml.Serialization.XmlSerializer(typeof(TeldaLin.Assist.Core.SupportFile.SupportFile)).Deserialize(stream);
            Assert.Contains(read.Files, f => f.Path.EndsWith("Adm_info.ini") && System.Text.Encoding.ASCII.GetString(f.Data).Contains("Ver=2026.1.2610"));
            Assert.Contains("registry value seen", File.ReadAllText(saved));
            Assert.Equal(Environment.MachineName, read.MachineName);
            GlobalState.Instance.SupportFile.CleanUp();
            Assert.Empty(GlobalState.Instance.SupportFile.Files);
        }
    }
}
