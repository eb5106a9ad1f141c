using System;
using System.IO;
using System.Xml.Linq;
using CalteLor;
using Xunit;

namespace Tests
{
    public class CalteLorTests
    {
        private readonly string root = TestPaths.NewFolder();
        private string AppData { get { return Path.Combine(root, "appdata"); } }
        private string Company { get { return Path.Combine(AppData, "C42"); } }
        private string customerId = "C42", bureauDatabase = "BUREAU_DB";

        // The parameters every call shares, with the call's own node and the company's connect info.
        private string Xml(string connectInfo, params XElement[] nodes)
        {
            return new XElement("RootNode", new XElement("Parameters",
                new XElement("DataStore", new XElement("UsesLocalServer", "true"), new XElement("SQLServer", @"srv\GALBEMEX"), new XElement("LocalSQLServer", @"(local)\GALBEMEX")),
                new XElement("CustomerInfo", new XElement("ConnectInfo", connectInfo), new XElement("CustomerId", customerId)),
                new XElement("CurrentApplication", new XElement("ApplicationDirectory", AppData)),
                new XElement("Bureau", new XElement("DatabaseName", bureauDatabase), new XElement("OnlineBureauGuid", "g")),
                new XElement("BureauApp", new XElement("BureauAppName", "Byrå"), new XElement("BureauVersion", "1.0")),
                new XElement("ProgramUser", new XElement("Signature", "AB"), new XElement("EmailWork", "ab@example.se")),
                new XElement("LoginData", new XElement("UserName", "user"), new XElement("Password", "pw")),
                nodes)).ToString();
        }

        private static XElement Status(string result, out string returnStatus, out string op)
        {
            var status = XDocument.Parse(result).Root.Element("Status");
            returnStatus = status.Element("ReturnStatus").Value;
            op = status.Element("ConnectInfoOp").Value;
            return XDocument.Parse(result).Root.Element("Result");
        }

        private string Open(string connectInfo)
        {
            var appDir = Path.Combine(root, "program");
            Directory.CreateDirectory(appDir);
            var open = new XElement("OpenApplication",
                new XElement("Applications", new XElement("Application", new XAttribute("Current", "true"), new XElement("Path", appDir), new XElement("ApplicationDirectory", AppData))),
                new XElement("Customer", new XElement("CustomerId", "C42"), new XElement("Name", "Testbolaget AB"),
                    new XElement("Country", new XElement("Code", "SE")),
                    new XElement("FiscalYears", new XElement("Year", new XElement("StartDate", DateTime.Today.AddDays(-10).ToString("yyyy-MM-dd")), new XElement("EndDate", DateTime.Today.AddDays(10).ToString("yyyy-MM-dd"))))));
            return BureauInterface.OpenApplication(Xml(connectInfo, open));
        }

        [Fact]
        public void OpenApplicationSavesNewConnectInfoAndDeletesStaleOne()
        {
            string ret, op;
            Status(Open(""), out ret, out op);
            Assert.Equal(new[] { "1", "1" }, new[] { ret, op });
            Assert.Contains("DatabaseName=BUREAU_DB", File.ReadAllText(Path.Combine(Company, "company.ini")));

            Status(Open(Path.Combine(root, "gone")), out ret, out op);
            Assert.Equal("2", op);
        }

        [Fact]
        public void CompanyCallsWorkOnTheOpenedCompany()
        {
            string ret, op;
            Open("");
            var inUse = Status(BureauInterface.IsCompanyInUse(Xml(Company)), out ret, out op);
            Assert.Equal("true", inUse.Element("IsCompanyInUse").Element("InUse").Value);

            var info = Status(BureauInterface.GetCompanySystemInfo(Xml(Company)), out ret, out op);
            Assert.Equal("BUREAU_DB", info.Element("GetCompanySystemInfo").Element("DatabaseName").Value);

            var sie = Path.Combine(root, "c.se");
            Status(BureauInterface.GetSieFile(Xml(Company, new XElement("GetSieFile", new XElement("Type", "4"), new XElement("Date", "2026-12-01"), new XElement("FilePath", sie)))), out ret, out op);
            Assert.Equal("1", ret);
            Assert.Contains("#FNAMN \"Testbolaget AB\"", File.ReadAllText(sie));
            Status(BureauInterface.GetSieFile(Xml(Company, new XElement("GetSieFile", new XElement("Type", "7"), new XElement("FilePath", sie)))), out ret, out op);
            Assert.Equal("13", ret);

            // A company in use is not removed; once free, RemoveCompany deletes it and its connect info.
            Status(BureauInterface.RemoveCompany(Xml(Company, new XElement("RemoveCompany"))), out ret, out op);
            Assert.Equal(new[] { "18", "0" }, new[] { ret, op });
            File.Delete(Path.Combine(Company, "inuse.lck"));
            inUse = Status(BureauInterface.IsCompanyInUse(Xml(Company)), out ret, out op);
            Assert.Equal("false", inUse.Element("IsCompanyInUse").Element("InUse").Value);
            Status(BureauInterface.RemoveCompany(Xml(Company, new XElement("RemoveCompany"))), out ret, out op);
            Assert.Equal(new[] { "1", "2" }, new[] { ret, op });
            Assert.False(Directory.Exists(Company));
            Status(BureauInterface.IsCompanyInUse(Xml(Company)), out ret, out op);
            Assert.Equal("17", ret);
        }

        [Fact]
        public void BackupIsReadBackAndRestored()
        {
            string ret, op;
            Open("");
            var backup = Path.Combine(root, "c.zip");
            Status(BureauInterface.BackupCompany(Xml(Company, new XElement("BackupCompany", new XElement("FilePath", backup)))), out ret, out op);
            Assert.Equal(new[] { "1", "0" }, new[] { ret, op });

            var info = Status(BureauInterface.GetBackupInfo(Xml("", new XElement("GetBackupInfo", new XElement("FilePath", backup)))), out ret, out op);
            Assert.Equal("Testbolaget AB", info.Element("GetBackupInfo").Element("Name").Value);

            customerId = "C77";
            bureauDatabase = "OTHER_DB";
            var restored = XDocument.Parse(BureauInterface.RestoreCompanyBackup(Xml("", new XElement("RestoreCompanyBackup", new XElement("FilePath", backup))))).Root.Element("Status");
            Assert.Equal(Path.Combine(AppData, "C77"), restored.Element("ConnectInfo").Value);
            Assert.Equal("1", restored.Element("ConnectInfoOp").Value);
            info = Status(BureauInterface.GetCompanySystemInfo(Xml(restored.Element("ConnectInfo").Value)), out ret, out op);
            Assert.Equal("OTHER_DB", info.Element("GetCompanySystemInfo").Element("DatabaseName").Value);

            Status(BureauInterface.RestoreCompanyBackup(Xml("", new XElement("RestoreCompanyBackup", new XElement("FilePath", backup + ".x")))), out ret, out op);
            Assert.Equal(new[] { "10", "0" }, new[] { ret, op });
        }

        [Fact]
        public void ApplicationDataMovesThroughAFile()
        {
            string ret, op;
            Open("");
            var file = Path.Combine(root, "data.zip");
            Status(BureauInterface.ApplicationDataToFile(Xml(Company, new XElement("ApplicationDataToFile", new XElement("Path", file)))), out ret, out op);
            Assert.True(File.Exists(file));

            var old = Path.Combine(root, "old");
            Directory.CreateDirectory(old);
            var status = XDocument.Parse(BureauInterface.FileToApplicationData(Xml("", new XElement("FileToApplicationData", new XElement("Path", file), new XElement("OldDataPath", old))))).Root.Element("Status");
            Assert.Equal(new[] { Company, "1" }, new[] { status.Element("ConnectInfo").Value, status.Element("ConnectInfoOp").Value });
            Assert.False(Directory.Exists(old));

            // The same connect info coming back is not saved again.
            Status(BureauInterface.FileToApplicationData(Xml(Company, new XElement("FileToApplicationData", new XElement("Path", file)))), out ret, out op);
            Assert.Equal(new[] { "1", "0" }, new[] { ret, op });

            var temp = Path.Combine(root, "temp");
            Directory.CreateDirectory(temp);
            Status(BureauInterface.CleanTempApplicationData(Xml("", new XElement("CleanTempApplicationData", new XElement("Path", temp)))), out ret, out op);
            Assert.False(Directory.Exists(temp));
        }

        [Fact]
        public void CheckOutAndInCopyWithTheirDatabaseNames()
        {
            string ret, op;
            Open("");
            var local = Path.Combine(root, "local");
            var node = new XElement("CheckInOut", new XElement("LocalDatabaseName", "LOCAL_DB"), new XElement("ServerDatabaseName", "SERVER_DB"),
                new XElement("Operation", "1"), new XElement("LocalApplicationDirectory", local), new XElement("ServerApplicationDirectory", AppData),
                new XElement("DestinationConnectInfo", ""));
            var result = Status(BureauInterface.CheckInOut(Xml(Company, node)), out ret, out op).Element("CheckInOut");
            Assert.Equal(Path.Combine(local, "C42"), result.Element("ConnectInfo").Value);
            Assert.Equal("1", result.Element("ConnectInfoOp").Value);
            Assert.Contains("DatabaseName=LOCAL_DB", File.ReadAllText(Path.Combine(local, "C42", "company.ini")));

            node.Element("Operation").Value = "11";
            result = Status(BureauInterface.CheckInOut(Xml(Path.Combine(local, "C42"), node)), out ret, out op).Element("CheckInOut");
            Assert.Equal(Company, result.Element("ConnectInfo").Value);
            Assert.Contains("DatabaseName=SERVER_DB", File.ReadAllText(Path.Combine(Company, "company.ini")));
            Assert.False(Directory.Exists(Path.Combine(local, "C42")));
        }

        [Fact]
        public void ApplicationInfoNamesTheProgram()
        {
            string ret, op;
            var result = Status(BureauInterface.GetApplicationInfo(Xml("")), out ret, out op);
            Assert.Equal("Admin", result.Element("GetApplicationInfo").Element("ShortName").Value);
        }

        [Theory]
        [InlineData("OpenApplication")]
        [InlineData("RemoveCompany")]
        [InlineData("BackupCompany")]
        [InlineData("GetBackupInfo")]
        [InlineData("RestoreCompanyBackup")]
        [InlineData("ApplicationDataToFile")]
        [InlineData("FileToApplicationData")]
        [InlineData("CheckInOut")]
        [InlineData("CleanTempApplicationData")]
        [InlineData("GetSieFile")]
        public void MissingParameterNodeGivesParameterError(string call)
        {
            string ret, op;
            var result = (string)typeof(BureauInterface).GetMethod(call).Invoke(null, new object[] { Xml(Company) });
            Status(result, out ret, out op);
            Assert.Equal(new[] { "13", "0" }, new[] { ret, op });
            Status((string)typeof(BureauInterface).GetMethod(call).Invoke(null, new object[] { "<not xml" }), out ret, out op);
            Assert.Equal("13", ret);
        }
    }
}
