// Stand-in for the accounting program's bureau driver BRANELIAAdm_Bureau.AdminDriver, which is not
// in this repository. It has exactly the members CalteLor's BureauInterface calls and answers from
// their arguments and the folders and files they point at: a company is a folder (its connect info)
// holding company.ini; a backup or data file is a zip of that folder; a company is in use while
// its folder holds inuse.lck. Return values are the bureau status codes (1 Ok, 10 Error,
// 13 ParameterError, 16 AppNotFoundError, 17 DatabaseNotFoundError, 18 DatabaseBusyError).
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;

namespace BRANELIAAdm_Bureau
{
    public static class AdminDriver
    {
        private const int Ok = 1, Error = 10, ParameterError = 13, AppNotFound = 16, DatabaseNotFound = 17, DatabaseBusy = 18;
        private const string CompanyFile = "company.ini", LockFile = "inuse.lck";

        private static Dictionary<string, string> ReadCompany(string folder)
        {
            return File.ReadAllLines(Path.Combine(folder, CompanyFile)).Where(l => l.Contains("="))
                .ToDictionary(l => l.Substring(0, l.IndexOf('=')), l => l.Substring(l.IndexOf('=') + 1));
        }

        private static void WriteCompany(string folder, Dictionary<string, string> values)
        {
            Directory.CreateDirectory(folder);
            File.WriteAllLines(Path.Combine(folder, CompanyFile), values.Select(v => v.Key + "=" + v.Value).ToArray());
        }

        private static bool IsCompany(string connectInfo)
        {
            return !string.IsNullOrEmpty(connectInfo) && File.Exists(Path.Combine(connectInfo, CompanyFile));
        }

        private static int Fail(int status, string text, out string dialogResult, out string message)
        {
            dialogResult = "";
            message = text;
            return status;
        }

        private static void Extract(string zipFile, string folder)
        {
            if (Directory.Exists(folder))
                Directory.Delete(folder, true);
            ZipFile.ExtractToDirectory(zipFile, folder);
        }

        private static void CopyFolder(string from, string to)
        {
            Directory.CreateDirectory(to);
            foreach (var file in Directory.GetFiles(from))
                File.Copy(file, Path.Combine(to, Path.GetFileName(file)), true);
        }

        public static int OpenApplication(out string dialogResult, out string message, string bureauName, string bureauVersion,
            out bool appNeedsRestart, ref string connectInfo, string companyPath, string dbName, string customerId, string signature,
            string email, string bureauGuid, string appDataPath, Dictionary<string, string> customerParams, string serverName,
            string sqlInstance, DateTime? fiscalYearStart, DateTime? fiscalYearEnd, DateTime? prevFiscalYearStart,
            DateTime? prevFiscalYearEnd, int serverType)
        {
            appNeedsRestart = false;
            if (!Directory.Exists(companyPath))
                return Fail(AppNotFound, "Programmet finns inte: " + companyPath, out dialogResult, out message);
            if (!string.IsNullOrEmpty(connectInfo) && !IsCompany(connectInfo))
            {
                // The saved connect info points at a company that is gone: the caller must forget it.
                appNeedsRestart = true;
                return Fail(Ok, "Företaget finns inte längre: " + connectInfo, out dialogResult, out message);
            }
            if (string.IsNullOrEmpty(connectInfo))
            {
                connectInfo = Path.Combine(appDataPath, customerId);
                var values = new Dictionary<string, string>(customerParams);
                values["DatabaseName"] = dbName;
                values["CustomerId"] = customerId;
                values["Bureau"] = bureauName + " " + bureauVersion;
                values["SqlInstance"] = sqlInstance;
                values["FiscalYear"] = fiscalYearStart + " - " + fiscalYearEnd;
                WriteCompany(connectInfo, values);
            }
            File.WriteAllText(Path.Combine(connectInfo, LockFile), signature + " " + email);
            return Fail(Ok, "Öppnade " + connectInfo, out dialogResult, out message);
        }

        public static int RemoveCompany(out string dialogResult, out string message, string connectInfo, string appDataPath, string sqlInstance, int serverType)
        {
            if (!IsCompany(connectInfo))
                return Fail(DatabaseNotFound, "Företaget finns inte: " + connectInfo, out dialogResult, out message);
            if (File.Exists(Path.Combine(connectInfo, LockFile)))
                return Fail(DatabaseBusy, "Företaget används.", out dialogResult, out message);
            Directory.Delete(connectInfo, true);
            return Fail(Ok, "Tog bort " + connectInfo, out dialogResult, out message);
        }

        public static int BackupCompany(out string dialogResult, out string message, string filePath, int backupType, bool overwrite,
            string connectInfo, string appDataPath, bool silent, int serverType)
        {
            if (!IsCompany(connectInfo))
                return Fail(DatabaseNotFound, "Företaget finns inte: " + connectInfo, out dialogResult, out message);
            if (File.Exists(filePath) && overwrite)
                File.Delete(filePath);
            ZipFile.CreateFromDirectory(connectInfo, filePath);
            return Fail(Ok, "Säkerhetskopia skapad: " + filePath, out dialogResult, out message);
        }

        public static int GetBackupInfo(out string dialogResult, out string message, out Dictionary<string, string> backupInfo, string filePath)
        {
            backupInfo = new Dictionary<string, string>();
            if (!File.Exists(filePath))
                return Fail(ParameterError, "Filen finns inte: " + filePath, out dialogResult, out message);
            try
            {
                using (var zip = ZipFile.OpenRead(filePath))
                using (var reader = new StreamReader(zip.GetEntry(CompanyFile).Open()))
                {
                    string line;
                    while ((line = reader.ReadLine()) != null)
                        if (line.Contains("="))
                            backupInfo[line.Substring(0, line.IndexOf('='))] = line.Substring(line.IndexOf('=') + 1);
                }
                backupInfo["Created"] = File.GetLastWriteTime(filePath).ToString("yyyy-MM-dd HH:mm");
            }
            catch (Exception ex)
            {
                return Fail(Error, ex.Message, out dialogResult, out message);
            }
            return Fail(Ok, "", out dialogResult, out message);
        }

        public static int RestoreCompanyBackup(out string dialogResult, out string message, string filePath, bool overwrite, string windowsUser,
            string password, string dbName, string customerId, ref string connectInfo, string appDataPath, string sqlInstance, bool silent, int serverType)
        {
            if (!File.Exists(filePath))
                return Fail(Error, "Filen finns inte: " + filePath, out dialogResult, out message);
            var folder = Path.Combine(appDataPath, customerId);
            Extract(filePath, folder);
            var values = ReadCompany(folder);
            values["DatabaseName"] = dbName;
            values["CustomerId"] = customerId;
            WriteCompany(folder, values);
            connectInfo = folder;
            return Fail(Ok, "Återläste " + filePath, out dialogResult, out message);
        }

        public static int IsCompanyInUse(out string dialogResult, out string message, out bool inUse, string connectInfo, string appDataPath, string sqlInstance, int serverType)
        {
            inUse = IsCompany(connectInfo) && File.Exists(Path.Combine(connectInfo, LockFile));
            return Fail(IsCompany(connectInfo) ? Ok : DatabaseNotFound, "", out dialogResult, out message);
        }

        public static int ApplicationDataToFile(out string dialogResult, out string message, string connectInfo, string appDataPath, string filePath)
        {
            return BackupCompany(out dialogResult, out message, filePath, 0, true, connectInfo, appDataPath, true, 0);
        }

        public static int FileToApplicationData(out string dialogResult, out string message, ref string connectInfo, string appDataPath, string filePath,
            string oldDataPath, string sqlInstance, string dbName, string customerId, int serverType)
        {
            var ret = RestoreCompanyBackup(out dialogResult, out message, filePath, true, "", "", dbName, customerId, ref connectInfo, appDataPath, sqlInstance, true, serverType);
            if (ret == Ok && !string.IsNullOrEmpty(oldDataPath) && Directory.Exists(oldDataPath) && oldDataPath != connectInfo)
                Directory.Delete(oldDataPath, true);
            return ret;
        }

        public static int CheckInCheckOut(out string message, out string dialogResult, int operation, string localServerInstance, string databaseName,
            string customerId, string connectInfo, out string destinationConnectInfo, out bool showDialog, string localAppDir, string serverAppDir, string serverInstance)
        {
            destinationConnectInfo = "";
            showDialog = false;
            if (!IsCompany(connectInfo))
                return Fail(DatabaseNotFound, "Företaget finns inte: " + connectInfo, out dialogResult, out message);
            switch (operation)
            {
                case 1: // CheckOut
                case 2: // GetWriteProtectedCopy
                case 14: // UpdateWriteProtectedCopy
                    destinationConnectInfo = Path.Combine(localAppDir, customerId);
                    CopyFolder(connectInfo, destinationConnectInfo);
                    break;
                case 11: // CheckIn
                    destinationConnectInfo = Path.Combine(serverAppDir, customerId);
                    CopyFolder(connectInfo, destinationConnectInfo);
                    Directory.Delete(connectInfo, true);
                    break;
                case 12: // UndoCheckOut
                case 13: // RemoveWriteProtectedCopy
                    Directory.Delete(connectInfo, true);
                    break;
                default:
                    return Fail(ParameterError, "Okänd åtgärd " + operation, out dialogResult, out message);
            }
            showDialog = destinationConnectInfo.Length > 0;
            if (showDialog)
            {
                var values = ReadCompany(destinationConnectInfo);
                values["DatabaseName"] = databaseName;
                WriteCompany(destinationConnectInfo, values);
            }
            return Fail(Ok, "", out dialogResult, out message);
        }

        public static void CleanTempApplicationData(out string dialogResult, out string message, string path)
        {
            if (Directory.Exists(path))
                Directory.Delete(path, true);
            Fail(Ok, "", out dialogResult, out message);
        }

        public static int GetSieFile(out string message, out string dialogResult, string connectInfo, string appDataPath, int type, DateTime fileDate, string filePath, int serverType)
        {
            if (type < 1 || type > 4)
                return Fail(ParameterError, "SIE-typ " + type + " finns inte.", out dialogResult, out message);
            if (!IsCompany(connectInfo))
                return Fail(DatabaseNotFound, "Företaget finns inte: " + connectInfo, out dialogResult, out message);
            var company = ReadCompany(connectInfo);
            string name;
            company.TryGetValue("Name", out name);
            File.WriteAllLines(filePath, new[] { "#FLAGGA 0", "#SIETYP " + type, "#GEN " + fileDate.ToString("yyyyMMdd"),
                "#FNAMN \"" + (name ?? company["CustomerId"]) + "\"" });
            return Fail(Ok, "", out dialogResult, out message);
        }

        public static int GetCompanySystemInfo(out string dialogResult, out string message, out string databaseName, string connectInfo, string appDataPath, int serverType)
        {
            databaseName = IsCompany(connectInfo) ? ReadCompany(connectInfo)["DatabaseName"] : "";
            return Fail(IsCompany(connectInfo) ? Ok : DatabaseNotFound, "", out dialogResult, out message);
        }
    }
}
