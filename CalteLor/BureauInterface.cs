/*
 * Provides static entry points that each take one XML parameter string and return one XML result
 * string, translating between XML callers and the typed methods of AdminDriver. Each entry point
 * first calls GetParametersNode to parse RootNode/Parameters and pull out the ConnectInfo text and
 * the UsesLocalServer flag. It then uses GetParamNode and the DataStore and CurrentApplication
 * helpers to read its own operation node and the shared settings. Missing or malformed input is
 * mostly reported as ParameterError rather than thrown. The driver's integer status, text outputs
 * and any result element are wrapped by GetResultXml, whose ConnectInfoOp tells the caller whether
 * to save, delete or ignore the ConnectInfo it gets back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace CalteLor
{
    public class BureauInterface
    {
        #region Private enumerations
        //-----------------------------------------------------------------------------------------
        private enum ConnectInfoOpEnum
        {
            /// <summary>
            /// Written into the result's ConnectInfoOp as its integer, telling the caller what to
            /// do with the returned ConnectInfo; GetResultXml forces Ignore (0) whenever that
            /// ConnectInfo is empty, so Save and Delete only ever accompany a non-empty value.
            /// </summary>
            Ignore = 0,
            Save = 1,
            Delete = 2,
        }
        //-----------------------------------------------------------------------------------------
        public enum CheckInOutOperation
        {
            /// <summary>
            /// CheckInOut parses these from the Operation element as plain integers and passes them
            /// back to the driver as int, so the numbers must match what callers send; only
            /// CheckOut and CheckIn change which database name is passed.
            /// </summary>
            CheckOut = 1,
            GetWriteProtectedCopy = 2,
            CheckIn = 11,
            UndoCheckOut = 12,
            RemoveWriteProtectedCopy = 13,
            UpdateWriteProtectedCopy = 14
        }
        //-----------------------------------------------------------------------------------------
        private enum ReturnStatusEnum
        {
            /// <summary>
            /// Driver integer results are cast straight into this enum and written back as
            /// integers, so a code the driver returns that is not listed here still reaches the
            /// caller unchanged; Ok is compared by name only in RemoveCompany, RestoreCompanyBackup
            /// and CheckInOut.
            /// </summary>
            Unknown = -1,
            Ok = 1,
            NotImplemented = 2,
            Error = 10,
            /// <summary>
            /// GetResultXml's fallback string hard-codes ReturnStatus 11, so this value and that
            /// string have to change together.
            /// </summary>
            CreateStatusError = 11,
            UserPasswordError = 12,
            ParameterError = 13,
            LaunchApplicationError = 15,
            AppNotFoundError = 16,
            DatabaseNotFoundError = 17,
            DatabaseBusyError = 18
        }
        #endregion
        //-----------------------------------------------------------------------------------------
        private struct FiscalYear
        {
            /// <summary>
            /// One StartDate/EndDate pair from Customer/FiscalYears; OpenApplication sorts a list
            /// of these by start date to pick the current and previous year.
            /// </summary>
            public DateTime startDate;
            public DateTime endDate;
        }
        //-----------------------------------------------------------------------------------------

        #region Private xml help functions
        //-----------------------------------------------------------------------------------------
        private static XElement GetParametersNode(string xmlString, out string connectInfo, out bool localServer)
        {
            // Outputs start as empty and false so callers get usable values even when parsing
            // fails. A missing CustomerInfo or ConnectInfo leaves connectInfo empty without
            // failing, but a missing DataStore/UsesLocalServer throws before ConnectInfo is read,
            // so connectInfo stays empty and the method returns null.
            connectInfo = string.Empty;
            localServer = false;
            XElement xmlParameters;
            try
            {
                // A parse failure, a missing RootNode or Parameters element, or a UsesLocalServer
                // text that bool.Parse rejects all end in the catch below.
                XDocument doc = XDocument.Parse(xmlString);
                xmlParameters = doc.Element("RootNode").Element("Parameters");
                localServer = bool.Parse(xmlParameters.Element("DataStore").Element("UsesLocalServer").Value);
                XElement xmlCustomerInfoNode = xmlParameters.Element("CustomerInfo");
                if (xmlCustomerInfoNode != null)
                {
                    XElement xmlConnectInfoNode = xmlCustomerInfoNode.Element("ConnectInfo");
                    if (xmlConnectInfoNode != null) { connectInfo = xmlConnectInfoNode.Value; }
                }
            }
            catch
            {
                // A null return makes every later GetParamNode call return null, so entry points
                // that check their operation node answer with ParameterError.
                xmlParameters = null;
            }
            return xmlParameters;
        }
        //-----------------------------------------------------------------------------------------
        private static XElement GetParamNode(XElement xmlParametersNode, string paramName)
        {
            // Accepting a null parent lets callers chain this straight after GetParametersNode;
            // only direct children of Parameters are searched, so paramName must be an immediate
            // child.
            if (xmlParametersNode == null)
            {
                return null;
            }
            XElement xmlParam;
            try
            {
                xmlParam = xmlParametersNode.Element(paramName);
            }
            catch
            {
                xmlParam = null;
            }
            return xmlParam;
        }
        //-----------------------------------------------------------------------------------------
        private static string GetBureauServerName(XElement xmlParamsNode)
        {
            // Keeps only the text before the first backslash of DataStore/SQLServer, e.g. SRV\INST
            // gives SRV and a value without a backslash comes back whole; a null node or missing
            // element leaves the empty string.
            string serverName = "";
            try
            {
                serverName = xmlParamsNode.Element("DataStore").Element("SQLServer").Value.Split('\\')[0];
            }
            catch { }
            return serverName;
        }
        //-----------------------------------------------------------------------------------------
        private static string GetBureauSQLInstance(XElement xmlParamsNode)
        {
            string sqlInstance = "";
            try
            {
                // Unlike GetBureauServerName this returns the whole SQLServer text, instance part
                // included; empty when the node or path is missing.
                sqlInstance = xmlParamsNode.Element("DataStore").Element("SQLServer").Value;
            }
            catch { }
            return sqlInstance;
        }
        //-----------------------------------------------------------------------------------------
        private static string GetApplicationDataDirectory(XElement xmlParamsNode)
        {
            string dir = "";
            try
            {
                // A null node or missing element yields the empty string, which the driver calls
                // then receive as their application data path.
                dir = xmlParamsNode.Element("CurrentApplication").Element("ApplicationDirectory").Value;
            }
            catch { }
            return dir;
        }
        //-----------------------------------------------------------------------------------------
        #endregion

        #region Public interface functions, SBL <--> C#
        //-----------------------------------------------------------------------------------------
        public static string OpenApplication(string xmlParams)
        {
            // Shared settings are read first so connectInfo is available to every ParameterError
            // result below.
            XElement xmlParameters = GetParametersNode(xmlParams, out string connectInfo, out bool localServer);
            XElement xmlParamNode = GetParamNode(xmlParameters, "OpenApplication");
            XElement xmlBureauApp = GetParamNode(xmlParameters, "BureauApp");

            string bureauName = "";
            string bureauVersion = "";
            // BureauApp is optional; without it the bureau name and version passed to the driver
            // stay empty strings.
            if (xmlBureauApp != null)
            {
                bureauName = xmlBureauApp.Element("BureauAppName").Value;
                bureauVersion = xmlBureauApp.Element("BureauVersion").Value;
            }
            if (xmlParamNode == null)
            {
                return GetResultXml(connectInfo, ConnectInfoOpEnum.Ignore, ReturnStatusEnum.ParameterError, "", null);
            }
            XElement xmlGalbemexAdmApp;
            XElement xmlCustomer;
            try
            {
                // Picks the first Application whose Current attribute parses as true. If none
                // does, First throws and the catch returns ParameterError, as it also does for an
                // Application that lacks the attribute and is reached before the current one.
                xmlGalbemexAdmApp = xmlParamNode.Element("Applications").Elements("Application").
                    First(a => bool.Parse(a.Attribute("Current").Value));
                xmlCustomer = xmlParamNode.Element("Customer");
            }
            catch
            {
                return GetResultXml(connectInfo, ConnectInfoOpEnum.Ignore, ReturnStatusEnum.ParameterError, "", null);
            }
            Dictionary<string, string> customerParams = new Dictionary<string, string>();
            try
            {
                // Flattens each Customer child into name and text. Country is special-cased to its
                // Code child, so a Country holding Code SE and other children stores SE, not the
                // joined text of all children. A repeated child name keeps its last value, and a
                // missing Customer element throws here and becomes ParameterError.
                foreach (XElement elem in xmlCustomer.Elements())
                {
                    if (elem.Name == "Country")
                    {
                        customerParams[elem.Name.ToString()] = elem.Elements().First(x => x.Name.ToString() == "Code").Value;
                    }
                    else
                    {
                        customerParams[elem.Name.ToString()] = elem.Value;
                    }
                }
            }
            catch
            {
                return GetResultXml(connectInfo, ConnectInfoOpEnum.Ignore, ReturnStatusEnum.ParameterError, "", null);
            }
            List<FiscalYear> fiscalYears = new List<FiscalYear>();
            try
            {
                // Every child of FiscalYears counts as one year whatever its name; a single date
                // that DateTime.Parse rejects, under the current culture, fails the whole call
                // with ParameterError.
                foreach (XElement xmlFiscYear in xmlCustomer.Element("FiscalYears").Elements())
                {
                    FiscalYear fiscalYear = new FiscalYear();
                    fiscalYear.startDate = DateTime.Parse(xmlFiscYear.Element("StartDate").Value);
                    fiscalYear.endDate = DateTime.Parse(xmlFiscYear.Element("EndDate").Value);
                    fiscalYears.Add(fiscalYear);
                }
            }
            catch
            {
                return GetResultXml(connectInfo, ConnectInfoOpEnum.Ignore, ReturnStatusEnum.ParameterError, "", null);
            }
            // Sorting by start date lets the loop below treat each year passed before a match as
            // earlier than the current one.
            fiscalYears.Sort((x, y) => x.startDate.CompareTo(y.startDate));
            DateTime? currentFiscYearStart = null;
            DateTime? currentFiscYearEnd = null;
            DateTime? prevFiscYearStart = null;
            DateTime? prevFiscYearEnd = null;
            DateTime today = DateTime.Today;
            // The first year whose inclusive range holds today sets the current pair and stops the
            // loop; each year passed before it overwrites the previous pair. Example: years A < B
            // < C by start date with today inside C give current = C and previous = B. If no year
            // holds today, current stays null and previous ends as the last year in sorted order.
            foreach (FiscalYear fiscYear in fiscalYears)
            {
                if (today >= fiscYear.startDate && today <= fiscYear.endDate)
                {
                    currentFiscYearStart = fiscYear.startDate;
                    currentFiscYearEnd = fiscYear.endDate;
                    break;
                }
                else
                {
                    prevFiscYearStart = fiscYear.startDate;
                    prevFiscYearEnd = fiscYear.endDate;
                }
            }

            string companyPath;
            string appDataPath;
            string dbName;
            string qmBureauGuid;
            string customerId;
            string signature;
            string email;
            try
            {
                // Each read here is required and becomes ParameterError if missing. DatabaseName
                // and OnlineBureauGuid come from Parameters/Bureau, and Signature and EmailWork
                // from Parameters/ProgramUser, not from the OpenApplication node.
                companyPath = xmlGalbemexAdmApp.Element("Path").Value;
                appDataPath = xmlGalbemexAdmApp.Element("ApplicationDirectory").Value;
                dbName = xmlParameters.Element("Bureau").Element("DatabaseName").Value;
                qmBureauGuid = xmlParameters.Element("Bureau").Element("OnlineBureauGuid").Value;
                customerId = xmlCustomer.Element("CustomerId").Value;
                signature = xmlParameters.Element("ProgramUser").Element("Signature").Value;
                email = xmlParameters.Element("ProgramUser").Element("EmailWork").Value;
            }
            catch
            {
                return GetResultXml(connectInfo, ConnectInfoOpEnum.Ignore, ReturnStatusEnum.ParameterError, "", null);
            }
            string dialogResult = "";
            string message = "";
            bool appNeedsRestart = false;
            // connectInfo goes by ref, so the value the driver leaves is the one reported back.
            // The signature is prefixed with the ¤ character, and the last argument is 2 for a
            // local server and 1 otherwise, the same mapping the other entry points use wherever
            // they pass this flag.
            int jobId = BRANELIAAdm_Bureau.AdminDriver.OpenApplication(
                out dialogResult,
                out message,
                bureauName,
                bureauVersion,
                out appNeedsRestart,
                ref connectInfo,
                companyPath,
                dbName,
                customerId,
                "¤" + signature,
                email,
                qmBureauGuid,
                appDataPath,
                customerParams,
                GetBureauServerName(xmlParameters),
                GetBureauSQLInstance(xmlParameters),
                currentFiscYearStart,
                currentFiscYearEnd,
                prevFiscYearStart,
                prevFiscYearEnd,
                localServer ? 2 : 1
                          );
            // A restart request wins: the caller is told to delete its stored ConnectInfo even if
            // a new value came back; otherwise a non-empty ConnectInfo is to be saved. The
            // driver's integer is passed through as the status.
            ConnectInfoOpEnum connectInfoOp = ConnectInfoOpEnum.Ignore;
            if (appNeedsRestart)
            {
                connectInfoOp = ConnectInfoOpEnum.Delete;
            }
            else if (!string.IsNullOrEmpty(connectInfo))
            {
                connectInfoOp = ConnectInfoOpEnum.Save;
            }
            return GetResultXml(connectInfo, connectInfoOp, (ReturnStatusEnum)jobId, dialogResult, message, null);
        }
        //-----------------------------------------------------------------------------------------
        public static string RemoveCompany(string xmlParams)
        {
            // The SQL instance and directory are read before the node check, but when
            // RemoveCompany is missing only connectInfo reaches the result.
            XElement xmlParameters = GetParametersNode(xmlParams, out string connectInfo, out bool localServer);
            XElement xmlParamNode = GetParamNode(xmlParameters, "RemoveCompany");
            string sqlInstance = GetBureauSQLInstance(xmlParameters);
            string appDataPath = GetApplicationDataDirectory(xmlParameters);
            if (xmlParamNode == null)
            {
                return GetResultXml(connectInfo, ConnectInfoOpEnum.Ignore, ReturnStatusEnum.ParameterError, "", null);
            }
            string dialogResult = "";
            string message = "";
            ReturnStatusEnum ret = (ReturnStatusEnum)BRANELIAAdm_Bureau.AdminDriver.RemoveCompany(out dialogResult, out message, connectInfo, appDataPath, sqlInstance, localServer ? 2 : 1);
            // Only an Ok removal tells the caller to delete its ConnectInfo; any other status
            // leaves it in place with Ignore.
            return GetResultXml(connectInfo, ret == ReturnStatusEnum.Ok ? ConnectInfoOpEnum.Delete : ConnectInfoOpEnum.Ignore, ret, dialogResult, message, null);
        }
        //-----------------------------------------------------------------------------------------
        public static string BackupCompany(string xmlParams)
        {
            XElement xmlParameters = GetParametersNode(xmlParams, out string connectInfo, out bool localServer);
            XElement xmlParamNode = GetParamNode(xmlParameters, "BackupCompany");
            string appDataPath = GetApplicationDataDirectory(xmlParameters);
            if (xmlParamNode == null)
            {
                return GetResultXml(connectInfo, ConnectInfoOpEnum.Ignore, ReturnStatusEnum.ParameterError, "", null);
            }
            string filePath;
            try
            {
                // FilePath is required; reading Value from a missing element throws and yields
                // ParameterError.
                filePath = xmlParamNode.Element("FilePath").Value;
            }
            catch
            {
                return GetResultXml(connectInfo, ConnectInfoOpEnum.Ignore, ReturnStatusEnum.ParameterError, "", null);
            }
            string dialogResult = "";
            string message = "";
            // ConnectInfo is passed by value here and cannot change, so the result always reports
            // Ignore.
            ReturnStatusEnum ret=(ReturnStatusEnum)BRANELIAAdm_Bureau.AdminDriver.BackupCompany(out dialogResult, out message, filePath, 0, true, connectInfo, appDataPath, true, localServer ? 2 : 1);
            return GetResultXml(connectInfo, ConnectInfoOpEnum.Ignore, ret, dialogResult, message, null);
        }
        //-----------------------------------------------------------------------------------------
        public static string GetBackupInfo(string xmlParams)
        {
            XElement xmlParameters = GetParametersNode(xmlParams, out string connectInfo, out bool localServer);
            XElement xmlParamNode = GetParamNode(xmlParameters, "GetBackupInfo");
            if (xmlParamNode == null)
            {
                return GetResultXml(connectInfo, ConnectInfoOpEnum.Ignore, ReturnStatusEnum.ParameterError, "", null);
            }
            string filePath;
            try
            {
                filePath = xmlParamNode.Element("FilePath").Value;
            }
            catch
            {
                return GetResultXml(connectInfo, ConnectInfoOpEnum.Ignore, ReturnStatusEnum.ParameterError, "", null);
            }
            string dialogResult = "";
            string message = "";
            Dictionary<string, string> backupInfo;

            // Only the backup file path is passed; neither the server flag nor the application
            // directory takes part in this call.
            int ret = BRANELIAAdm_Bureau.AdminDriver.GetBackupInfo(out dialogResult, out message, out backupInfo, filePath);
            XElement xmlBackupInfo = new XElement("GetBackupInfo");
            // Each returned key becomes a child element named after it with the value as text,
            // e.g. key Version with value 5 gives a Version element containing 5; keys must
            // therefore be valid XML element names.
            foreach (string key in backupInfo.Keys)
            {
                xmlBackupInfo.Add(new XElement(key, backupInfo[key]));
            }
            return GetResultXml(connectInfo, ConnectInfoOpEnum.Ignore, (ReturnStatusEnum)ret, dialogResult, message, xmlBackupInfo);
        }
        //-----------------------------------------------------------------------------------------
        public static string RestoreCompanyBackup(string xmlParams)
        {
            XElement xmlParameters = GetParametersNode(xmlParams, out string connectInfo, out bool localServer);
            XElement xmlParamNode = GetParamNode(xmlParameters, "RestoreCompanyBackup");
            // CustomerInfo and Bureau may be null; dereferencing them inside the try below turns
            // their absence into ParameterError.
            XElement xmlCustomerInfo = GetParamNode(xmlParameters, "CustomerInfo");
            XElement xmlBureau = GetParamNode(xmlParameters, "Bureau");
            string sqlInstance = GetBureauSQLInstance(xmlParameters);
            string appDataPath = GetApplicationDataDirectory(xmlParameters);
            if (xmlParamNode == null)
            {
                return GetResultXml(connectInfo, ConnectInfoOpEnum.Ignore, ReturnStatusEnum.ParameterError, "", null);
            }
            string filePath;
            string windowsUser;
            string password;
            string dbName;
            string customerId;
            try
            {
                filePath = xmlParamNode.Element("FilePath").Value;
                // The Windows login name and password come from Parameters/LoginData, shared with
                // FileToApplicationData.
                windowsUser = xmlParameters.Element("LoginData").Element("UserName").Value;
                password = xmlParameters.Element("LoginData").Element("Password").Value;
                dbName = xmlBureau.Element("DatabaseName").Value;
                customerId = xmlCustomerInfo.Element("CustomerId").Value;
            }
            catch
            {
                return GetResultXml(connectInfo, ConnectInfoOpEnum.Ignore, ReturnStatusEnum.ParameterError, "", null);
            }
            string dialogResult = "";
            string message = "";
            int ret = BRANELIAAdm_Bureau.AdminDriver.RestoreCompanyBackup(
                out dialogResult,
                out message, 
                filePath, 
                true, 
                windowsUser, 
                password,
                dbName, 
                customerId, 
                ref connectInfo, 
                appDataPath, 
                sqlInstance,
                true,
                localServer ? 2 : 1
                );
            // An Ok restore asks the caller to save the ConnectInfo the driver left in the ref
            // argument; GetResultXml still turns this into Ignore when that value is empty.
            return GetResultXml(connectInfo, ret == (int)ReturnStatusEnum.Ok ? ConnectInfoOpEnum.Save : ConnectInfoOpEnum.Ignore, (ReturnStatusEnum)ret, dialogResult, message, null);
        }
        //-----------------------------------------------------------------------------------------
        public static string IsCompanyInUse(string xmlParams)
        {
            XElement xmlParameters = GetParametersNode(xmlParams, out string connectInfo, out bool localServer);
            string appDataPath = GetApplicationDataDirectory(xmlParameters);
            string sqlInstance = GetBureauSQLInstance(xmlParameters);
            XElement xmlIsCompanyInUse;
            bool inUse = false;
            // No operation node is checked, so this runs even after a parse failure, with an empty
            // connectInfo, empty paths and the non-local server flag.
            int ret = BRANELIAAdm_Bureau.AdminDriver.IsCompanyInUse(out string dialogResult, out string message, out inUse, connectInfo, appDataPath, sqlInstance, localServer ? 2 : 1);
            // XElement writes the bool as lowercase true or false.
            xmlIsCompanyInUse = new XElement("IsCompanyInUse", new XElement("InUse", inUse));
            return GetResultXml(connectInfo, ConnectInfoOpEnum.Ignore, (ReturnStatusEnum)ret, "", xmlIsCompanyInUse);
        }
        //-----------------------------------------------------------------------------------------
        public static string ApplicationDataToFile(string xmlParams)
        {
            XElement xmlParameters = GetParametersNode(xmlParams, out string connectInfo, out bool localServer);
            XElement xmlParamNode = GetParamNode(xmlParameters, "ApplicationDataToFile");
            string appDataPath = GetApplicationDataDirectory(xmlParameters);
            if (xmlParamNode == null)
            {
                return GetResultXml(connectInfo, ConnectInfoOpEnum.Ignore, ReturnStatusEnum.ParameterError, "", null);
            }
            string filePath;
            try
            {
                // This call reads the file location from a Path element, not FilePath as the
                // backup calls do.
                filePath = xmlParamNode.Element("Path").Value;
            }
            catch
            {
                return GetResultXml(connectInfo, ConnectInfoOpEnum.Ignore, ReturnStatusEnum.ParameterError, "", null);
            }
            string dialogResult = "";
            string message = "";
            // No server flag is passed, and ConnectInfo goes by value, so the result reports
            // Ignore.
            int ret = BRANELIAAdm_Bureau.AdminDriver.ApplicationDataToFile(out dialogResult, out message, connectInfo, appDataPath, filePath);
            return GetResultXml(connectInfo, ConnectInfoOpEnum.Ignore, (ReturnStatusEnum)ret, dialogResult, message, null);
        }
        //-----------------------------------------------------------------------------------------
        public static string FileToApplicationData(string xmlParams)
        {
            XElement xmlParameters  = GetParametersNode(xmlParams, out string connectInfo, out bool localServer);
            XElement xmlParamNode   = GetParamNode(xmlParameters, "FileToApplicationData");
            XElement xmlCustomerInfo= GetParamNode(xmlParameters, "CustomerInfo");
            XElement xmlBureau      = GetParamNode(xmlParameters, "Bureau");
            string sqlInstance      = GetBureauSQLInstance(xmlParameters);
            string appDataPath      = GetApplicationDataDirectory(xmlParameters);
            if (xmlParamNode == null)
            {
                return GetResultXml(connectInfo, ConnectInfoOpEnum.Ignore, ReturnStatusEnum.ParameterError, "", null);
            }
            string filePath;
            string oldDataPath      = null;
            string windowsUser;
            string password;
            string dbName;
            string customerId;
            try
            {
                filePath = xmlParamNode.Element("Path").Value;
                windowsUser = xmlParameters.Element("LoginData").Element("UserName").Value;
                password = xmlParameters.Element("LoginData").Element("Password").Value;
                dbName = xmlBureau.Element("DatabaseName").Value;
                customerId = xmlCustomerInfo.Element("CustomerId").Value;
                // OldDataPath is optional and stays null when absent; all other values in this
                // block are required.
                XElement xmlOldDataPath = xmlParamNode.Element("OldDataPath");
                if (xmlOldDataPath != null)
                {
                    oldDataPath = xmlOldDataPath.Value;
                }
                
            }
            catch
            {
                return GetResultXml(connectInfo, ConnectInfoOpEnum.Ignore, ReturnStatusEnum.ParameterError, "", null);
            }
            int ret = (int)ReturnStatusEnum.Ok;
            string dialogResult = "";
            string message = "";
            ConnectInfoOpEnum op = ConnectInfoOpEnum.Ignore;
            // The incoming value is kept so the code below can tell whether the driver changed
            // connectInfo through the ref argument.
            string tempConnectInfo = connectInfo;
            ret = BRANELIAAdm_Bureau.AdminDriver.FileToApplicationData(
                out dialogResult, 
                out message,
                ref connectInfo, 
                appDataPath, 
                filePath, 
                oldDataPath, 
                sqlInstance, 
                dbName,
                customerId, 
                localServer ? 2 : 1
                );
            // Save is requested only for a changed, non-empty ConnectInfo, independent of ret; an
            // unchanged value keeps Ignore so the caller is not asked to store what it already
            // has.
            if (connectInfo != tempConnectInfo && !string.IsNullOrEmpty(connectInfo))
            {
                op = ConnectInfoOpEnum.Save;
            }
            return GetResultXml(connectInfo, op, (ReturnStatusEnum)ret, dialogResult, message, null);
        }
        //-----------------------------------------------------------------------------------------
        public static string CheckInOut(string xmlParams)
        {
            XElement xmlParameters = GetParametersNode(xmlParams, out string connectInfo, out bool localServer);
            XElement xmlParamNode = GetParamNode(xmlParameters, "CheckInOut");
            XElement xmlCustomerInfo = GetParamNode(xmlParameters, "CustomerInfo");
            XElement xmlBureau = GetParamNode(xmlParameters, "Bureau");
            // DataStore supplies LocalSQLServer here, while the server instance comes later from
            // DataStore/SQLServer through GetBureauSQLInstance.
            XElement xmlDataStore = GetParamNode(xmlParameters, "DataStore");
            if (xmlParamNode == null)
            {
                return GetResultXml(connectInfo, ConnectInfoOpEnum.Ignore, ReturnStatusEnum.ParameterError, "", null);
            }
            string localDbName;
            string serverDbName;
            CheckInOutOperation operation;
            string localAppDir;
            string serverAppDir;
            string destinationConnectInfo;
            string bureauDbName;
            string customerId;
            string localServerInstance;
            try
            {
                localDbName = xmlParamNode.Element("LocalDatabaseName").Value;
                serverDbName = xmlParamNode.Element("ServerDatabaseName").Value;
                // The cast does no range check, so any integer is accepted and passed on; for
                // instance 2 (GetWriteProtectedCopy) keeps the bureau database name below.
                operation = (CheckInOutOperation)int.Parse(xmlParamNode.Element("Operation").Value);
                localAppDir = xmlParamNode.Element("LocalApplicationDirectory").Value;
                serverAppDir = xmlParamNode.Element("ServerApplicationDirectory").Value; ;
                destinationConnectInfo = xmlParamNode.Element("DestinationConnectInfo").Value;
                bureauDbName = xmlBureau.Element("DatabaseName").Value;
                customerId = xmlCustomerInfo.Element("CustomerId").Value;
                localServerInstance = xmlDataStore.Element("LocalSQLServer").Value;
            }
            catch
            {
                return GetResultXml(connectInfo, ConnectInfoOpEnum.Ignore, ReturnStatusEnum.ParameterError, "", null);
            }
            destinationConnectInfo = "";
            ConnectInfoOpEnum op = ConnectInfoOpEnum.Ignore;
            bool showDialog = false;
            string serverInstance = GetBureauSQLInstance(xmlParameters);
            // CheckOut sends the local database name, CheckIn the server one, and every other
            // operation the database from Parameters/Bureau; e.g. Operation 11 sends
            // ServerDatabaseName.
            string databaseName = bureauDbName;
            if (operation == CheckInOutOperation.CheckOut)
            {
                databaseName = localDbName;
            }
            else if (operation == CheckInOutOperation.CheckIn)
            {
                databaseName = serverDbName;
            }

            string message = "";
            string dialogResult = "";
            int ret = BRANELIAAdm_Bureau.AdminDriver.CheckInCheckOut(
                out message,
                out dialogResult,
                (int)operation,
                localServerInstance,
                databaseName,
                customerId,
                connectInfo,
                out destinationConnectInfo,
                out showDialog,
                localAppDir,
                serverAppDir,
                serverInstance
                );
            // Any status other than Ok returns at once, without the CheckInOut result element.
            if (ret != (int)ReturnStatusEnum.Ok) { return GetResultXml(connectInfo, ConnectInfoOpEnum.Ignore, (ReturnStatusEnum)ret, message, dialogResult, null); }
            // The save instruction for the destination ConnectInfo travels inside the Result
            // element, while the Status-level ConnectInfoOp stays Ignore, so the caller's own
            // ConnectInfo is never touched here; Save is chosen only when the driver reports
            // showDialog.
            if (showDialog)
            {
                op = ConnectInfoOpEnum.Save;
            }
            XElement xmlCheckInCheckOut = new XElement("CheckInOut", new XElement("ConnectInfo", destinationConnectInfo),
                                                                     new XElement("ConnectInfoOp", (int)op));
            return GetResultXml(connectInfo, ConnectInfoOpEnum.Ignore, (ReturnStatusEnum)ret, "", "", xmlCheckInCheckOut);
        }
        //-----------------------------------------------------------------------------------------
        public static string CleanTempApplicationData(string xmlParams)
        {
            XElement xmlParameters = GetParametersNode(xmlParams, out string connectInfo, out bool localServer);
            XElement xmlParamNode = GetParamNode(xmlParameters, "CleanTempApplicationData");
            if (xmlParamNode == null)
            {
                return GetResultXml(connectInfo, ConnectInfoOpEnum.Ignore, ReturnStatusEnum.ParameterError, "", null);
            }
            string path;
            try
            {
                // Path is required; a missing element yields ParameterError before the driver is
                // called.
                path = xmlParamNode.Element("Path").Value;
            }
            catch
            {
                return GetResultXml(connectInfo, ConnectInfoOpEnum.Ignore, ReturnStatusEnum.ParameterError, "", null);
            }
            string message;
            string dialogResult;
            // The result reports Ok whenever Path was present, together with the driver's text
            // outputs.
            BRANELIAAdm_Bureau.AdminDriver.CleanTempApplicationData(out dialogResult, out message, path);
            return GetResultXml(connectInfo, ConnectInfoOpEnum.Ignore, ReturnStatusEnum.Ok, dialogResult, message, null);
        }
        //-----------------------------------------------------------------------------------------
        public static string GetApplicationInfo(string xmlParams)
        {
            // Parsing serves only to echo connectInfo back; the name and short name are fixed
            // strings returned for any input.
            XElement xmlParameters = GetParametersNode(xmlParams, out string connectInfo, out bool localServer);
            //Galbemex Administration (ShortName = Admin)
            XElement xmlResult = new XElement("GetApplicationInfo",
                                                 new XElement("Name", "Galbemex Administration"),
                                                 new XElement("ShortName", "Admin"));
            return GetResultXml(connectInfo, ConnectInfoOpEnum.Ignore, ReturnStatusEnum.Ok, "", xmlResult);
        }
        //-----------------------------------------------------------------------------------------
        public static string GetSieFile(string xmlParams)
        {
            string message = "";
            string dialogResult = "";
            XElement xmlParameters = GetParametersNode(xmlParams, out string connectInfo, out bool localServer);
            XElement xmlParamNode = GetParamNode(xmlParameters, "GetSieFile");
            string appDataPath = GetApplicationDataDirectory(xmlParameters);
            int type = -1; //Required
            // Date is optional: a missing or empty Date element leaves the current local date and
            // time.
            DateTime fileDate = DateTime.Now;
            string filePath;
            if (xmlParamNode == null)
            {
                return GetResultXml(connectInfo, ConnectInfoOpEnum.Ignore, ReturnStatusEnum.ParameterError, "", null);
            }
            try
            {
                // Type must parse as an integer and FilePath must exist; either failing, or a
                // non-empty Date that DateTime.Parse rejects, gives ParameterError.
                type = int.Parse(xmlParamNode.Element("Type").Value);
                XElement xmlFileDate = xmlParamNode.Element("Date");
                if (xmlFileDate != null)
                {
                    string strFileDate = xmlFileDate.Value;
                    if (strFileDate.Length > 0)
                    {
                        fileDate = DateTime.Parse(strFileDate);
                    }
                }
                filePath = xmlParamNode.Element("FilePath").Value;
            }
            catch
            {
                return GetResultXml(connectInfo, ConnectInfoOpEnum.Ignore, ReturnStatusEnum.ParameterError, "", null);
            }
            int ret = BRANELIAAdm_Bureau.AdminDriver.GetSieFile(out message, out dialogResult, connectInfo, appDataPath, type, fileDate, filePath, localServer ? 2 : 1);
            return GetResultXml(connectInfo, ConnectInfoOpEnum.Ignore, (ReturnStatusEnum)ret, message, dialogResult, null);
        }
        //-----------------------------------------------------------------------------------------
        public static string GetCompanySystemInfo(string xmlParams)
        {
            string message;
            string dialogResult;
            XElement xmlParameters = GetParametersNode(xmlParams, out string connectInfo, out bool localServer);
            string appDataPath = GetApplicationDataDirectory(xmlParameters);
            string databaseName = "";
            XElement xmlCompanySystemInfo;
            // There is no node check, so the driver gets whatever connectInfo and directory were
            // found, possibly empty, and the database name it reports is wrapped in DatabaseName
            // whatever ret is.
            int ret = BRANELIAAdm_Bureau.AdminDriver.GetCompanySystemInfo(out dialogResult, out message, out databaseName, connectInfo, appDataPath, localServer ? 2 : 1);
            xmlCompanySystemInfo = new XElement("GetCompanySystemInfo");
            xmlCompanySystemInfo.Add(new XElement("DatabaseName", databaseName));
            return GetResultXml(connectInfo, ConnectInfoOpEnum.Ignore, (ReturnStatusEnum)ret, "", xmlCompanySystemInfo);
        }
        //-----------------------------------------------------------------------------------------
        public static void Uninitialize()
        {
        }
        //-----------------------------------------------------------------------------------------
        #endregion

        #region Private result functions
        //-----------------------------------------------------------------------------------------
        private static string GetNotImplementedResultXml(string connectInfo)
        {
            // Shorthand for a NotImplemented status with Ignore, no error text and an empty
            // Result.
            return GetResultXml(connectInfo, ConnectInfoOpEnum.Ignore, ReturnStatusEnum.NotImplemented, "", null);
        }
        //-----------------------------------------------------------------------------------------
        private static string GetResultXml(string connectInfo, ConnectInfoOpEnum connectInfoOp, ReturnStatusEnum returnStatus, string errorText, string logMessage, XElement result)
        {
            // Builds the one response shape all entry points return: RootNode holding Status
            // (ConnectInfo, ConnectInfoOp, ReturnStatus, ErrorText, LogMessage, enums as integers)
            // followed by a Result element that is empty when result is null.
            try
            {
                // Without a ConnectInfo value there is nothing to save or delete, so the op is
                // forced to Ignore; e.g. an Ok RestoreCompanyBackup with an empty value yields
                // ConnectInfoOp 0.
                if (string.IsNullOrEmpty(connectInfo)) { connectInfoOp = ConnectInfoOpEnum.Ignore; }
                XDocument xd = new XDocument(new XDeclaration("1.0", "utf-8", "yes"),
                new XElement("RootNode",
                    new XElement("Status",
                            new XElement("ConnectInfo", connectInfo),
                            new XElement("ConnectInfoOp", (int)connectInfoOp),
                            new XElement("ReturnStatus", (int)returnStatus),
                            new XElement("ErrorText", errorText),
                            new XElement("LogMessage", logMessage)),
                            new XElement("Result", result)));
                // XDocument.ToString leaves out the XML declaration, so the returned text starts
                // at RootNode.
                return xd.ToString();
            }
            catch (Exception)
            {
                // Used when building or serializing the document throws, such as for a character
                // XML cannot represent: a fixed status of 11 with empty ConnectInfo, Ignore and no
                // Result element.
                return "<RootNode> <Status> <ConnectInfo></ConnectInfo> <ConnectInfoOp>0</ConnectInfoOp> <ReturnStatus>11</ReturnStatus> <ErrorText></ErrorText> <LogMessage></LogMessage> </Status> </RootNode>";
            }
        }
        //-----------------------------------------------------------------------------------------
        private static string GetResultXml(string connectInfo, ConnectInfoOpEnum connectInfoOp, ReturnStatusEnum returnStatus, string errorText, XElement result)
        {
            // Same output with an empty LogMessage, for calls that have no driver message to
            // report.
            return GetResultXml(connectInfo, connectInfoOp, returnStatus, errorText, "", result);
        }
        //-----------------------------------------------------------------------------------------
        #endregion
    }
}
