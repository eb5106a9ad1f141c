using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using Microsoft.Win32;
using PeldeRa;
using TeldaLin.Assist.Core;
using TeldaLin.Assist.Core.SupportFile;
using Xunit;

namespace Tests
{
    public static class TestPaths
    {
        public static string NewFolder()
        {
            var dir = Path.Combine(Path.GetTempPath(), "galbemex-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        public static string RunMain(Assembly assembly, params string[] args)
        {
            var output = new StringWriter();
            var old = Console.Out;
            Console.SetOut(output);
            try
            {
                assembly.EntryPoint.Invoke(null, new object[] { args });
            }
            finally
            {
                Console.SetOut(old);
            }
            return output.ToString();
        }
    }

    [Collection("machine")]
    public class ValneRioTests
    {
        private const string AppKey = @"SOFTWARE\Microsoft\Windows\CurrentVersion\App Paths\BraneliaAdm.exe";

        private static string Members()
        {
            var store = Environment.GetEnvironmentVariable("ACCOUNTMANAGEMENT_STORE");
            return File.Exists(store) ? File.ReadAllText(store) : "";
        }

        [Fact]
        public void SetupDefaultGroupCreatesLocalGroupThenReusesIt()
        {
            Environment.SetEnvironmentVariable("ACCOUNTMANAGEMENT_STORE", Path.Combine(TestPaths.NewFolder(), "groups.txt"));
            Registry.LocalMachine.DeleteSubKeyTree(AppKey, false);

            Assert.True(new ValneRio.WindowsPerm().SetupDefaultGroup(out string group));
            Assert.EndsWith("BraneliaUsers", group);
            var first = Members();
            Assert.StartsWith("BraneliaUsers\t", first);
            Assert.EndsWith("\tS-1-5-4", first.Trim());

            Assert.True(new ValneRio.WindowsPerm().SetupDefaultGroup(out group));
            Assert.Equal(first, Members());
        }

        [Fact]
        public void ServerInstallOutsideADomainAddsNoMember()
        {
            Environment.SetEnvironmentVariable("ACCOUNTMANAGEMENT_STORE", Path.Combine(TestPaths.NewFolder(), "groups.txt"));
            using (var key = Registry.LocalMachine.CreateSubKey(AppKey))
                key.SetValue("InstalledTypeForSql", "server");
            try
            {
                // Mono's Domain.GetComputerDomain throws, which SetupDefaultGroup reports as failure.
                Assert.False(new ValneRio.WindowsPerm().SetupDefaultGroup(out string group));
                Assert.Equal("BraneliaUsers", group);
                Assert.Equal("", Members());
            }
            finally
            {
                Registry.LocalMachine.DeleteSubKeyTree(AppKey, false);
            }
        }
    }

    [Collection("machine")]
    public class SQLInstTests
    {
        private static readonly Assembly SqlInst = Assembly.Load("SQLInst");

        [Theory]
        [InlineData("/help")]
        [InlineData("/?")]
        public void HelpPrintsUsage(string arg)
        {
            Assert.StartsWith("SQLInst.exe [/help] [/repair] [dbinstance] [commondb]", TestPaths.RunMain(SqlInst, arg));
        }

        [Fact]
        public void InstanceNotOnLocalIsRefused()
        {
            Environment.SetEnvironmentVariable("ACCOUNTMANAGEMENT_STORE", Path.Combine(TestPaths.NewFolder(), "groups.txt"));
            var text = TestPaths.RunMain(SqlInst, "/r", @"server\GALBEMEX");
            Assert.Contains(@"Illegal [databaseinstance]. Must be on (local)\", text);
        }
    }

    public class LogTests
    {
        [Fact]
        public void CountsEntriesByLevel()
        {
            var log = new Log();
            log.Add(new Log.LogEntry(LogLevel.Debug, "d"));
            log.Add(new Log.LogEntry(LogLevel.Info, "i"));
            log.Add(new Log.LogEntry(LogLevel.Warning, "w"));
            log.Add(new Log.LogEntry(LogLevel.Error, "e"));
            Assert.Equal(new[] { 4, 2, 1, 1 }, new[] { log.Count, log.Messages, log.Warnings, log.Errors });
            Assert.Equal(new List<string> { "w", "e" }, log.GetEntries(new List<LogLevel> { LogLevel.Error, LogLevel.Warning }));
            log.Clear();
            Assert.Equal(new[] { 0, 0, 0, 0 }, new[] { log.Count, log.Messages, log.Warnings, log.Errors });
        }

        [Fact]
        public void SaveNumbersOrOverwrites()
        {
            var dir = Path.Combine(TestPaths.NewFolder(), "logs");
            var log = new Log();
            log.Add(new Log.LogEntry(LogLevel.Info, "line"));
            Assert.True(log.Save(dir, null, false));
            Assert.True(log.Save(dir, null, false));
            Assert.True(log.Save(dir, null, true));
            var day = DateTime.Now.ToString("yyyy-MM-dd");
            var names = Directory.GetFiles(dir).Select(Path.GetFileName).OrderBy(n => n).ToArray();
            Assert.Equal(new[] { "GalbemexAssist " + day + " (1).log", "GalbemexAssist " + day + ".log" }, names);
        }

        [Fact]
        public void LoggerKeepsMalformedMessage()
        {
            var before = Logger.Instance.Errors;
            Logger.LogError("bad {1}", "x");
            Assert.Equal(before + 1, Logger.Instance.Errors);
            Assert.Contains("LogError; Message: bad {1}", Logger.Instance.GetEntries(new List<LogLevel> { LogLevel.Error }));
        }
    }

    public class ExportTests
    {
        [Fact]
        public void RegistryExportMergesRepeatedKeys()
        {
            var path = @"Software\GalbemexTests\" + Guid.NewGuid().ToString("N");
            using (var key = Registry.CurrentUser.CreateSubKey(path))
            {
                key.SetValue("Text", "a\0b");
                key.SetValue("Bin", new byte[] { 10, 255 });
                key.CreateSubKey("Sub").SetValue("Multi", new[] { "x", "y" });
                var export = new RegistryExport();
                export.AddKey(key);
                key.SetValue("text", "changed");
                key.SetValue("Later", "z");
                export.AddKey(key);

                var node = export.Root;
                foreach (var part in key.Name.Split('\\'))
                    node = node.SubKeys.Single(k => k.Name == part);
                Assert.Equal(new[] { "Bin=0a ff", "Later=z", "Text=a" }, node.Value.Select(v => v.Name + "=" + v.Data).OrderBy(v => v));
                Assert.Equal("x\r\n y", node.SubKeys.Single().Value.Single().Data);
            }
            Registry.CurrentUser.DeleteSubKeyTree(path);
        }

        [Fact]
        public void DirectoryExportMergesFilesAndFolders()
        {
            var dir = TestPaths.NewFolder();
            File.WriteAllText(Path.Combine(dir, "a.txt"), "abc");
            Directory.CreateDirectory(Path.Combine(dir, "sub"));
            File.WriteAllText(Path.Combine(dir, "sub", "b.txt"), "b");
            var export = new DirectoryExport();
            export.AddDirectory(dir);
            export.AddFile(Path.Combine(dir, "a.txt"));
            export.AddDirectory(Path.Combine(dir, "missing"));

            // Folders are split at backslashes only, so on this machine each folder is one node.
            Assert.Equal(3, export.Root.SubDirectories.Single(d => d.Name == dir).Files.Single().Length);
            Assert.Equal("b.txt", export.Root.SubDirectories.Single(d => d.Name == Path.Combine(dir, "sub")).Files.Single().Name);
            Assert.Equal(2, export.Root.SubDirectories.Count);
        }
    }

    [Collection("machine")]
    public class DcomSettingsFactoryTests
    {
        [Fact]
        public void ReadsApplicationSettingsFromRegistry()
        {
            var appId = Guid.NewGuid().ToString().ToUpper();
            Assert.False(DcomSettingsFactory.GetApplicationSettings(appId).Registered);

            var sd = new System.Security.AccessControl.RawSecurityDescriptor("D:(A;;0x3;;;WD)(D;;0x1;;;S-1-5-4)");
            var bytes = new byte[sd.BinaryLength];
            sd.GetBinaryForm(bytes, 0);
            using (var key = Registry.ClassesRoot.CreateSubKey(@"AppId\{" + appId + "}"))
            {
                key.SetValue(null, "App");
                key.SetValue("AuthenticationLevel", 5);
                key.SetValue("RunAs", "Interactive User");
                key.SetValue("LaunchPermission", bytes);
            }
            try
            {
                var settings = DcomSettingsFactory.GetApplicationSettings(appId);
                Assert.True(settings.Registered);
                Assert.Equal("App", settings.Name);
                Assert.Equal(ComAuthentication.PacketIntegrity, settings.AuthenticationLevel);
                Assert.Equal(ComIdentityLaunchType.Interactive, settings.LaunchType);
                Assert.True(settings.UseCustomLaunch);
                Assert.Equal(new[] { "Allow:3", "Deny:1" }, settings.LaunchEntries.Select(e => e.AceTypeToString() + ":" + e.AccessMask));
                Assert.Null(settings.AccessEntries);

                using (var key = Registry.ClassesRoot.CreateSubKey(@"AppId\{" + appId + "}"))
                {
                    key.SetValue("AuthenticationLevel", 9);
                    key.SetValue("RunAs", @"DOMAIN\svc");
                }
                settings = DcomSettingsFactory.GetApplicationSettings(appId);
                Assert.Equal(ComAuthentication.Invalid, settings.AuthenticationLevel);
                Assert.Equal(ComIdentityLaunchType.ThisUser, settings.LaunchType);
                Assert.Equal(@"DOMAIN\svc", settings.UserName);

                using (var key = Registry.ClassesRoot.CreateSubKey(@"AppId\{" + appId + "}"))
                    key.SetValue("AuthenticationLevel", 1);
                Assert.Equal(ComAuthentication.None, DcomSettingsFactory.GetApplicationSettings(appId).AuthenticationLevel);
            }
            finally
            {
                Registry.ClassesRoot.DeleteSubKeyTree(@"AppId\{" + appId + "}");
            }
        }
    }

    public class PeldeRaTests
    {
        [Fact]
        public void AccessEncoderFindsTheAccessOffMarker()
        {
            // The cipher is symmetric, so decoding plain bytes encodes them.
            Func<string, string> encode = text => GarverenAccessEncoder.Bin2STR(GarverenAccessEncoder.Decode(GarverenAccessEncoder.Bin2STR(Encoding.Default.GetBytes(text))));
            Assert.False(GarverenAccessEncoder.AccessControlEnabled(encode("xxAccessOff12xx")));
            Assert.True(GarverenAccessEncoder.AccessControlEnabled(encode("xxAccessOn12xx")));
            Assert.True(GarverenAccessEncoder.SysopFlag(GarverenAccessEncoder.Bin2STR(GarverenAccessEncoder.Decode(GarverenAccessEncoder.Bin2STR(new byte[] { 0, 2 })))));
            Assert.Equal(new byte[] { 0x0a, 0xff }, GarverenAccessEncoder.STR2Bin("0AfF"));
        }

        [Fact]
        public void PermissionEqualityIgnoresCaseOfSchemaAndTable()
        {
            var p = new DbPermission(DbPermission.Type.UPDATE, DbPermission.State.DENY, "dbo", "PRM", "ACCESS_STR");
            Assert.Equal(p, new DbPermission(DbPermission.Type.UPDATE, DbPermission.State.DENY, "DBO", "prm", "ACCESS_STR"));
            Assert.Equal(p.GetHashCode(), new DbPermission(DbPermission.Type.UPDATE, DbPermission.State.DENY, "DBO", "x", "").GetHashCode());
            Assert.NotEqual(p, new DbPermission(DbPermission.Type.UPDATE, DbPermission.State.DENY, "dbo", "PRM", "access_str"));
            Assert.NotEqual(p, new DbPermission(DbPermission.Type.UPDATE, DbPermission.State.GRANT, "dbo", "PRM", "ACCESS_STR"));
            Assert.False(p.Equals(null));
            Assert.Throws<InvalidOperationException>(() => new DbPermission(DbPermission.Type.UNKNOWN, DbPermission.State.GRANT).TypeText);
        }
    }

    public class ApiTests
    {
        [Fact]
        public void ApiConstantsKeepTheirValues()
        {
            Assert.Equal(5, AdkNetWrapper.Api.ADKI_ADMIN200);
            Assert.Equal(3, AdkNetWrapper.Api.ADK_DB_ORDER_ROW);
        }
    }
}
