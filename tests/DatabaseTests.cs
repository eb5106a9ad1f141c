using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Web.Script.Serialization;
using PeldeRa;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The SQL Server stand-in (stubs/SqlServer), restarted from its seed for each test, and its catalog
    /// as the stand-in writes it after every batch.
    /// </summary>
    public static class SqlStandIn
    {
        public const string Instance = @"(local)\GALBEMEX";
        private static readonly string Folder = Path.Combine(FindRoot(), "stubs", "SqlServer");

        private static string FindRoot()
        {
            var dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "GalbemexAssist.slnx")))
                dir = Path.GetDirectoryName(dir.TrimEnd('/'));
            return dir;
        }

        public static void Restart()
        {
            using (var p = Process.Start(new ProcessStartInfo("bash", Path.Combine(Folder, "sqlserver.sh") + " start") { UseShellExecute = false }))
            {
                p.WaitForExit();
                Assert.Equal(0, p.ExitCode);
            }
            SqlConnection.ClearAllPools();
        }

        public static SqlConnection Open(string database)
        {
            var conn = new SqlConnection(new SqlConnectionStringBuilder { DataSource = Instance, IntegratedSecurity = true, InitialCatalog = database }.ConnectionString);
            conn.Open();
            return conn;
        }

        public static void Execute(string database, params string[] statements)
        {
            using (var conn = Open(database))
            {
                foreach (var sql in statements)
                    using (var cmd = new SqlCommand(sql, conn))
                        cmd.ExecuteNonQuery();
            }
        }

        public static string Text => File.ReadAllText(Path.Combine(Folder, "run", "GALBEMEX.json"));

        public static string Log => File.ReadAllText(Path.Combine(Folder, "run", "sqlserver.log"));

        /// <summary>A value of the catalog by its path of keys, such as "databases", "acme", "owner".</summary>
        public static object Get(params string[] path)
        {
            object node = new JavaScriptSerializer { MaxJsonLength = int.MaxValue }.DeserializeObject(Text);
            foreach (var step in path)
            {
                var map = (IDictionary<string, object>)node;
                node = map.ContainsKey(step) ? map[step] : null;
            }
            return node;
        }

        public static string[] Names(params string[] path) =>
            ((IDictionary<string, object>)Get(path)).Values.Select(v => (string)((IDictionary<string, object>)v)["name"]).OrderBy(n => n, StringComparer.Ordinal).ToArray();

        public static string[] Members(string db, string role) =>
            ((IEnumerable)Get("databases", db, "principals", role, "members")).Cast<string>().ToArray();

        public static string[] Permissions(string db, string grantee) =>
            ((IEnumerable)Get("databases", db, "permissions")).Cast<IDictionary<string, object>>()
                .Where(p => (string)p["grantee"] == grantee)
                .Select(p => $"{p["state"]} {p["type"]} {p["schema"]}.{p["object"]}.{p["column"]}").OrderBy(p => p, StringComparer.Ordinal).ToArray();
    }

    public class SQLInstDatabaseTests
    {
        private static readonly Assembly SqlInst = Assembly.Load("SQLInst");

        [Fact]
        public void InstallSetsUpServerAndCommonDatabaseThenChangesNothing()
        {
            SqlStandIn.Restart();
            TestPaths.RunMain(SqlInst, SqlStandIn.Instance, "SPCSADM_COMMON");

            Assert.Equal(new object[] { 1, 1 }, (object[])SqlStandIn.Get("config", "clr enabled"));
            Assert.Equal(new object[] { "serveradmin" }, (object[])SqlStandIn.Get("logins", @"builtin\administrators", "roles"));
            Assert.Equal(new object[] { "dbcreator" }, (object[])SqlStandIn.Get("logins", "braneliausers", "roles"));
            Assert.Equal("G", SqlStandIn.Get("logins", "braneliausers", "type"));
            Assert.Equal("sa", SqlStandIn.Get("databases", "spcsadm_common", "owner"));
            Assert.Equal(true, SqlStandIn.Get("databases", "spcsadm_common", "is_trustworthy_on"));
            Assert.Equal(1, SqlStandIn.Get("databases", "tempdb", "snapshot_isolation_state"));
            Assert.Contains("garveren", SqlStandIn.Names("databases", "spcsadm_common", "schemas"));
            using (var md5 = MD5.Create())
                Assert.Equal(BitConverter.ToString(md5.ComputeHash(File.ReadAllBytes(typeof(DbInstall).Assembly.Location))).Replace("-", "").ToLower(),
                    SqlStandIn.Get("databases", "spcsadm_common", "assemblies", "weltanor", "content", "md5"));
            // Every procedure is bound to a method of WeltaNor.dll; the stand-in refuses a method the file lacks.
            Assert.Equal(12, SqlStandIn.Names("databases", "spcsadm_common", "procedures").Length);
            Assert.Equal(new[] { "BraneliaUsers" }, SqlStandIn.Members("spcsadm_common", "branelia_ftgusers"));
            Assert.Contains("G EX garveren..", SqlStandIn.Permissions("spcsadm_common", "branelia_ftgsysops"));
            Assert.Contains("D ALRL ..", SqlStandIn.Permissions("spcsadm_common", "branelia_ftgsysops"));
            Assert.Equal(13, SqlStandIn.Permissions("spcsadm_common", "branelia_ftgusers").Length);
            Assert.Equal(10, SqlStandIn.Permissions("spcsadm_common", "public").Length);

            var first = SqlStandIn.Text;
            TestPaths.RunMain(SqlInst, SqlStandIn.Instance, "SPCSADM_COMMON");
            Assert.Equal(first, SqlStandIn.Text);
        }

        [Fact]
        public void RepairRepairsEveryCompanyDatabaseAndTheCommonOneLast()
        {
            SqlStandIn.Restart();
            SqlStandIn.Execute("master", "CREATE DATABASE [SPCSADM_COMMON];");
            TestPaths.RunMain(SqlInst, "/repair", SqlStandIn.Instance, "SPCSADM_COMMON");

            foreach (var db in new[] { "acme", "beta" })
            {
                Assert.Equal("sa", SqlStandIn.Get("databases", db, "owner"));
                Assert.Equal(false, SqlStandIn.Get("databases", db, "is_auto_close_on"));
                Assert.Equal(1, SqlStandIn.Get("databases", db, "snapshot_isolation_state"));
                Assert.Equal(false, SqlStandIn.Get("databases", db, "is_trustworthy_on"));
                Assert.Contains("D UP dbo.PRM.ACCESS_STR", SqlStandIn.Permissions(db, "branelia_ftgusers"));
                Assert.Null(SqlStandIn.Get("databases", db, "principals", "branelia_ftgsysops"));
            }
            // REPORTS has no PRM table, so it is no company database.
            Assert.Null(SqlStandIn.Get("databases", "reports", "principals", "branelia_ftgusers"));
            Assert.Equal(true, SqlStandIn.Get("databases", "spcsadm_common", "is_trustworthy_on"));
            Assert.NotNull(SqlStandIn.Get("databases", "spcsadm_common", "principals", "branelia_ftgsysops"));
            var log = SqlStandIn.Log;
            Assert.True(log.IndexOf("USE [SPCSADM_COMMON]") > log.IndexOf("USE [BETA]"));
            Assert.True(log.IndexOf("USE [BETA]") > log.IndexOf("USE [ACME]"));
        }
    }

    public class DbInstallTests
    {
        [Fact]
        public void PermissionsReadBackAsSavedAndRevoke()
        {
            SqlStandIn.Restart();
            var saved = new[]
            {
                new DbPermission(DbPermission.Type.ALTER_ANY_ASSEMBLY, DbPermission.State.DENY),
                new DbPermission(DbPermission.Type.SELECT, DbPermission.State.GRANT, "dbo"),
                new DbPermission(DbPermission.Type.UPDATE, DbPermission.State.DENY, "dbo", "PRM", "ACCESS_STR"),
                new DbPermission(DbPermission.Type.DELETE, DbPermission.State.GRANT, "dbo", "MEDARB"),
                new DbPermission(DbPermission.Type.EXECUTE, DbPermission.State.WITH_GRANT, "dbo"),
                new DbPermission(DbPermission.Type.ALTER_ANY_CERTIFIKATE, DbPermission.State.GRANT),
            };
            using (var conn = SqlStandIn.Open("ACME"))
            {
                foreach (var p in saved)
                    p.Save(conn, "public");
                var read = DbPermission.GetPermissions(conn, "public");
                Assert.Equal(saved.Length, read.Length);
                Assert.All(saved, p => Assert.Contains(p, read));
                foreach (var p in read)
                    p.Revoke(conn, "public");
                Assert.Empty(DbPermission.GetPermissions(conn, "public"));
            }
        }

        [Fact]
        public void AccessControlFollowsThePrmRowOfEachDatabase()
        {
            SqlStandIn.Restart();
            SqlStandIn.Execute("master", @"CREATE LOGIN [HOST\BraneliaUsers] FROM WINDOWS;");
            var install = new DbInstall();
            string method;
            using (var conn = SqlStandIn.Open("ACME"))
                Assert.Equal(DbInstall.InstallResult.FIXED, install.RepairAccessControl(conn, false, out method));
            // Access control off: the prefixed users go, the guest group becomes db_owner.
            Assert.Equal("SPCSOFF", method);
            Assert.Equal(new[] { @"HOST\BraneliaUsers", "INFORMATION_SCHEMA", "SPCSBureau", "dbo", "guest", "sys" },
                SqlStandIn.Names("databases", "acme", "principals").Where(n => !n.StartsWith("db_") && n != "public" && !n.StartsWith("branelia")).ToArray());
            Assert.Contains(@"HOST\BraneliaUsers", SqlStandIn.Members("acme", "db_owner"));

            using (var conn = SqlStandIn.Open("BETA"))
                Assert.Equal(DbInstall.InstallResult.FIXED, install.RepairAccessControl(conn, false, out method));
            // Access control on: users without a MEDARB row and the bureau user go; the bureau user
            // comes back for the guest group.
            Assert.Equal("SPCSON", method);
            Assert.Equal(new[] { "BETA_ANNA", "INFORMATION_SCHEMA", "SPCSBureau", "dbo", "guest", "sys" },
                SqlStandIn.Names("databases", "beta", "principals").Where(n => !n.StartsWith("db_") && n != "public" && !n.StartsWith("branelia")).ToArray());
            Assert.Equal(@"HOST\BraneliaUsers", SqlStandIn.Get("databases", "beta", "principals", "spcsbureau", "login"));
            Assert.Equal(new[] { "SPCSBureau" }, SqlStandIn.Members("beta", "db_owner"));
        }

        [Fact]
        public void RepairChangesOwnerAndTrustworthyOnlyWhereDue()
        {
            SqlStandIn.Restart();
            var acme = new DbInstall();
            acme.ConnectRepairDB(SqlStandIn.Instance, "ACME", false);
            Assert.Equal(DbInstall.InstallResult.FIXED, acme.OwnerChanged);
            Assert.Equal(DbInstall.InstallResult.UNCHANGED, acme.TrustWorthyChanged);
            Assert.Equal(false, SqlStandIn.Get("databases", "acme", "is_trustworthy_on"));

            var beta = new DbInstall();
            beta.ConnectRepairDB(SqlStandIn.Instance, "BETA", false);
            Assert.Equal(DbInstall.InstallResult.UNCHANGED, beta.OwnerChanged);

            // A common database owned by someone else loses its procedures before the owner
            // changes; the assembly check then installs them again.
            new DbInstall().ConnectInstall(SqlStandIn.Instance, "SPCSADM_COMMON", "");
            SqlStandIn.Execute("master", "ALTER AUTHORIZATION ON DATABASE::[SPCSADM_COMMON] TO [ACME_ANNA];", "ALTER DATABASE [SPCSADM_COMMON] SET TRUSTWORTHY OFF;");
            var common = new DbInstall();
            common.ConnectRepairDB(SqlStandIn.Instance, "SPCSADM_COMMON", true);
            Assert.Equal(DbInstall.InstallResult.FIXED, common.OwnerChanged);
            Assert.Equal(DbInstall.InstallResult.FIXED, common.TrustWorthyChanged);
            Assert.Equal(DbInstall.InstallResult.FIXED, common.ProceduresUpdated);
            Assert.Contains("DROP PROCEDURE [garveren].[BraneliaAuth]", SqlStandIn.Log);
            Assert.Equal(12, SqlStandIn.Names("databases", "spcsadm_common", "procedures").Length);
        }

        [Fact]
        public void RoleResultKeepsTheWorseOfCreationAndPermissionRepair()
        {
            SqlStandIn.Restart();
            var acme = new DbInstall();
            acme.ConnectRepairDB(SqlStandIn.Instance, "ACME", false);
            Assert.Equal(DbInstall.InstallResult.FIXED, acme.UsersRoleCreated);

            // REPORTS lacks the PRM table: the role is created (FIXED), its permissions fail (ERROR).
            var reports = new DbInstall();
            Assert.Throws<SqlException>(() => reports.ConnectRepairDB(SqlStandIn.Instance, "REPORTS", false));
            Assert.Equal(DbInstall.InstallResult.ERROR, reports.UsersRoleCreated);
            Assert.NotNull(SqlStandIn.Get("databases", "reports", "principals", "branelia_ftgusers"));
        }
    }
}
