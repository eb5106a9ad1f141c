/*
 * Maintains one fixed SQL Server instance in two ways: directly through SMO, and through entry
 * points in separately loaded DLLs. Its tasks are restoring backup files found under a folder
 * named in the registry, repairing databases selected by name, connecting, and configuring the
 * instance's login mode, orphaned databases, compatibility level and browser service. Three of the
 * public methods first check the instance with MiscUtilities.VerifySqlService and then take a
 * Server object from MiscUtilities.GetSQLServer. The repair and connect methods instead build a
 * "(local)\instance" server string and pass it in an argument array to a DLL entry point chosen by
 * name. Failures are logged and caught inside each method except where a step sits outside its try
 * blocks, so callers learn of them only from return values, logs or the shared issue list in
 * GlobalState.
 */
using System;
using System.IO;

using Microsoft.SqlServer.Management.Smo;

using TeldaLin.Assist.Client.Utilities;
using TeldaLin.Assist.Client.Utilities.CommonIssues;
using TeldaLin.Assist.Client.Utilities.Misc;
using TeldaLin.Assist.Core;

using Status = TeldaLin.Assist.Client.Utilities.Status;
using StatusTypes = TeldaLin.Assist.Client.Utilities.StatusTypes;

namespace Addon.Administration
{
	public static class DatabaseHelper
	{
		/// <summary>
		/// Single source of the instance name, used both for the service checks and for the
		/// "(local)\name" server strings handed to the DLL entry points.
		/// </summary>
		private static string GetInstanceName()
		{
			return "GALBEMEX";
		}

		/// <summary>
		/// Returns true only if nothing threw and every backup found was restored; when no file
		/// matches, the loop never runs and the result is still true.
		/// </summary>
		public static bool RestoreOvnBolDatabases()
		{
			bool restoreSuccess = true;
			// Stays empty when the App Paths key is missing; Directory.EnumerateFiles then throws
			// ArgumentException on the empty path, and the catch below turns that into a false
			// result.
			string pathToOvnBol = string.Empty;

			try
			{
				// verify that the instance is there (maybe never was) or that it is running correctly
				if (!MiscUtilities.VerifySqlService(GetInstanceName()))
				{
					Logger.LogError("Error: Galbemex database instance missing or could not be started.");
					return false;
				}

				///////////////////////////////////////////////////////////////////////////////
				// Database stuff
				///////////////////////////////////////////////////////////////////////////////
				Microsoft.SqlServer.Management.Smo.Server server = MiscUtilities.GetSQLServer();

				var productExecFileName = CommonTaskFunctions.GetProductExeFileName;
				var registryPath = @"Microsoft\Windows\CurrentVersion\App Paths\" + productExecFileName;
				// The subkey path is relative to the key this helper returns; both keys are
				// disposed when the block ends.
				using (var hklm = SystemUtility.GetLocalMachineSoftwareKey32())
				using (var AppPath = hklm.OpenSubKey(registryPath))
				{
					// A missing key does not return here; only a present key without a
					// DefaultCompanyPath value returns false directly.
					if (AppPath != null)
					{
						var company_path = AppPath.GetValue("DefaultCompanyPath");
						if (company_path == null)
						{
							Logger.LogError("RestoreOvnBolDatabases: Failed to retrieve path to ovnbol backups from registry.");
							return false;
						}

						pathToOvnBol = company_path.ToString();
					}
				}

				// pick the right search pattern for our variant
				var searchPattern = string.Empty;
				// The match on the executable name is exact and case-sensitive; a name outside
				// these three cases leaves the pattern empty.
				switch (productExecFileName)
				{
					case "BraneliaAdm.Exe":
						searchPattern = @"*Ovnbol*.bak";
						break;
					case "BraneliaFor.Exe":
						searchPattern = @"*Idrfor*.bak";
						break;
					case "BraneliaFkt.Exe":
						searchPattern = @"*Övningsbolaget*.bak";
						break;
				}

				// search subfolders
				foreach (var path in Directory.EnumerateFiles(pathToOvnBol, searchPattern, SearchOption.AllDirectories))
				{
					// The loop stops at the first failed restore; databases restored before it
					// stay restored, and files after it, in whatever order the enumeration yields
					// them, are not tried.
					if (!SqlServerUtility.RestoreDatabase(server, path))
					{
						restoreSuccess = false;
						break;
					}

					Logger.LogInfo("RestoreOvnbolDatabases: Restored database {0}", path);
				}
			}
			catch (Exception ex)
			{
				// Also catches exceptions from the service check, the registry access and the
				// directory enumeration, not only from restores.
				Logger.LogError("RestoreOvnbolDatabases: Failed to restore Ovnbol databases - Exception: {0}", ex.ToString());
				restoreSuccess = false;
			}

			return restoreSuccess;
		}

		/// <summary>
		/// Repairs each database whose name contains prefix as an ordinal, case-sensitive
		/// substring; for example, prefix "ABC" matches both "ABC" and "X_ABC_2". RepairDatabase
		/// catches and logs its own exceptions, so one failing database does not stop the loop.
		/// </summary>
		public static void RepairOvnbolDatabases(string prefix, string pathToDll)
		{
			try
			{
				// verify that the instance is there (maybe never was) or that it is running correctly
				if (!MiscUtilities.VerifySqlService(GetInstanceName()))
				{
					Logger.LogError("Error: Galbemex database instance missing or could not be started.");
					return;
				}

				Microsoft.SqlServer.Management.Smo.Server server = MiscUtilities.GetSQLServer();
				for (var i = 0; i < server.Databases.Count; i++)
				{
					if (server.Databases[i].Name.Contains(prefix))
					{
						RepairDatabase(pathToDll, server.Databases[i].Name);
					}
				}
			}
			catch (Exception ex)
			{
				// Reached when the service check, the server object or the database collection
				// throws, or when prefix is null, because Contains rejects null.
				Logger.LogError("RepairOvnbolDatabases: Failed to repair Ovnbol databases - Exception: {0}", ex.ToString());
			}
		}

		/// <summary>
		/// Runs two reflection calls in a fixed order: first SetupDefaultGroup on the named type in
		/// the assembly at pathToValneRioDll, then ConnectInstall in pathToDll. Any failure,
		/// including a missing type or method, is only logged, and the caller receives no result.
		/// </summary>
		public static void ConnectToDatabase(string pathToDll, string dbCommon, string pathToValneRioDll)
		{
			Logger.Log("Calling ValneRio");
			try
			{
				System.Reflection.Assembly s = System.Reflection.Assembly.LoadFrom(pathToValneRioDll);
				// GetTypes loads every type up front and throws ReflectionTypeLoadException if any
				// of them cannot load, so a broken dependency fails here before anything is
				// invoked.
				s.GetTypes();
				Type t = s.GetType("ValneRio.WindowsPerm");
				System.Reflection.MethodInfo info = t.GetMethod("SetupDefaultGroup");
				if (info == null)
				{
					throw new Exception("ConnectToDatabase: SetupDefaultGroup method does not exists.");
				}

				// Needs a public parameterless constructor; otherwise CreateInstance throws and
				// the catch logs it.
				object o = Activator.CreateInstance(t);
				object[] paramArr = { String.Empty };
				info.Invoke(o, paramArr);

				object[] obj = new object[3];
				string servername = string.Format(@"(local)\{0}", GetInstanceName());
				obj[0] = servername;
				obj[1] = dbCommon;
				// Reading paramArr after Invoke picks up any value the method wrote back through a
				// ref or out parameter; without one, this is still the empty string.
				obj[2] = paramArr.GetValue(0);

				// The arguments are positional: server string, database name, then the value from
				// the first call.
				SqlServerUtility.ConnectToDatabaseFromAdmForFaw(pathToDll, "ConnectInstall", obj);
			}
			catch (Exception ex)
			{
				Logger.LogError("ConnectToDatabase: {0}", ex.ToString());
			}
		}

		/// <summary>
		/// Hands the whole repair to the "ConnectRepairAllDB" entry point with only the server
		/// string and dbCommon; it does no service check and no database enumeration of its own.
		/// </summary>
		public static void RepairDatabases(string pathToDll, string dbCommon)
		{
			try
			{
				object[] obj = new object[2];

				string servername = string.Format(@"(local)\{0}", GetInstanceName());
				obj[0] = servername;
				obj[1] = dbCommon;

				SqlServerUtility.RepairDatabasesForAdmForFaw(pathToDll, "ConnectRepairAllDB", obj);
			}
			catch (Exception ex)
			{
				Logger.LogError("RepairDatabases: {0}", ex.ToString());
			}
		}

		/// <summary>
		/// Repairs one database through "ConnectRepairDB" with the server string, the name and a
		/// fixed false. Because it logs rather than rethrows, loops that call it keep going.
		/// </summary>
		public static void RepairDatabase(string pathToDll, string databaseName)
		{
			try
			{
				object[] obj = new object[3];
				string servername = string.Format(@"(local)\{0}", GetInstanceName());
				obj[0] = servername;
				obj[1] = databaseName;
				obj[2] = false;

				SqlServerUtility.RepairDatabasesForAdmForFaw(pathToDll, "ConnectRepairDB", obj);
			}
			catch (Exception ex)
			{
				Logger.LogError("RepairDatabase: {0}", ex.ToString());
			}
		}

		/// <summary>
		/// Runs in order: login mode, reattach, compatibility level, SQL Browser. Returns Failed if
		/// the instance check or the restart after a login-mode change fails. Otherwise it returns
		/// Completed when no step changed the status, or else the status Status.UpdateStatus
		/// produced.
		/// </summary>
		public static StatusTypes ConfigureDatabaseInstance()
		{
			StatusTypes status = StatusTypes.Running;

			Logger.LogInfo("ConfigureInstance: Starting");

			// verify that the instance is there (maybe never was) or that it is running correctly
			if (!MiscUtilities.VerifySqlService(GetInstanceName()))
			{
				Logger.LogError("Error: Galbemex database instance missing or could not be started.");
				return StatusTypes.Failed;
			}

			///////////////////////////////////////////////////////////////////////////////
			// Database stuff
			///////////////////////////////////////////////////////////////////////////////
			Microsoft.SqlServer.Management.Smo.Server server = MiscUtilities.GetSQLServer();

			///////////////////////////////////////////////////////////////////////////////
			// Altering SQL Server Login Mode to Mixed
			///////////////////////////////////////////////////////////////////////////////
			try
			{
				Logger.LogInfo("ConfigureDatabaseInstance: Current SQL Server login mode: {0}",
					server.Settings.LoginMode.ToString());

				// change login to mixed for sa login later on:
				if (server.Settings.LoginMode != ServerLoginMode.Mixed)
				{
					ServerLoginMode oldServerLoginMode = server.Settings.LoginMode;
					server.Settings.LoginMode = ServerLoginMode.Mixed;
					server.Alter();

					Logger.LogInfo("ConfigureInstance: Changed SQL Server login mode from {0} to {1} in instance {2}",
						oldServerLoginMode.ToString(), ServerLoginMode.Mixed.ToString(), GetInstanceName());

					if (!SqlServerUtility.RestartInstance(GetInstanceName()))
					{
						Logger.LogError("ConfigureInstance: Failed to restart instance {0} after changing the login mode.",
							GetInstanceName());

						// and then add an issue to the list so that users can see what went wrong
						GlobalState.Instance.Results.Issues.Add(
							CommonIssueFactory.CreateIssue(CommonIssueType.UnknownError, 1));

						// Only this failure and the failed instance check stop the method; none of
						// the later steps run.
						return StatusTypes.Failed;
					}
				}
			}
			catch (Exception ex)
			{
				// An exception here becomes a warning in the log and leaves status as it is, so
				// configuration continues with the current login mode.
				Logger.LogWarning("ConfigureInstance: Exception altering the SQL Server login to Mixed in instance {0}. (this is not a severe error) \n{1}",
					GetInstanceName(), ex.ToString());
			}

			///////////////////////////////////////////////////////////////////////////////
			// ReAttaching orphaned databases
			///////////////////////////////////////////////////////////////////////////////
			try
			{
				// A false result and an exception both add a ReattachDbFailure issue and downgrade
				// the status, but with issue numbers 1 and 2, so the two cases can be told apart.
				if (!SqlServerUtility.ReattachDatabases(server,
					null,
					String.Empty,
					"sa"))
				{
					GlobalState.Instance.Results.Issues.Add(
						CommonIssueFactory.CreateIssue(CommonIssueType.ReattachDbFailure, 1));
					Logger.LogWarning("Reattach databases probably didnt work as expected");

					status = Status.UpdateStatus(status, StatusTypes.Warning);
				}
			}
			catch (Exception ex)
			{
				Logger.LogWarning("Exception while reattaching orphaned databases in instance {0}.\n{1}",
					GetInstanceName(), ex.ToString());

				GlobalState.Instance.Results.Issues.Add(
					CommonIssueFactory.CreateIssue(CommonIssueType.ReattachDbFailure, 2));
				status = Status.UpdateStatus(status, StatusTypes.Warning);
			}

			///////////////////////////////////////////////////////////////////////////////
			// Setting the compatibility level
			///////////////////////////////////////////////////////////////////////////////
			if (!SqlServerUtility.SetDataBaseCompatibilityLevel(server))
			{
				// This step has no try, so an exception from SetDataBaseCompatibilityLevel leaves
				// the method and reaches the caller.
				Logger.LogError("Error while setting compatibility level in databases.");

				// and then add an issue to the list so that users can see what went wrong
				GlobalState.Instance.Results.Issues.Add(CommonIssueFactory.CreateIssue(CommonIssueType.UnknownError, 3));
				status = Status.UpdateStatus(status, StatusTypes.Warning);
			}
			///////////////////////////////////////////////////////////////////////////////
			// Starting the SQL Browser Service
			// (Probably never needed, but should be done anyway)
			///////////////////////////////////////////////////////////////////////////////
			var result = SqlServerUtility.StartSQLBrowser();
			// Only AlreadyRunning and UnableToStart add issues; Success, like any value not
			// listed, adds nothing, and no case changes status.
			switch (result)
			{
				case SqlServerUtility.SqlBrowserResult.AlreadyRunning:
					Logger.Log("SQL Browser successfully started.");

					GlobalState.Instance.Results.Issues.Add(CommonIssueFactory.CreateIssue(CommonIssueType.SqlBrowserStarted, 2));
					break;
				case SqlServerUtility.SqlBrowserResult.UnableToStart:
					Logger.LogWarning("Unable to start the SQL Browser service.");

					GlobalState.Instance.Results.Issues.Add(
						CommonIssueFactory.CreateIssue(CommonIssueType.SqlBrowserWarning, 1));
					break;
				case SqlServerUtility.SqlBrowserResult.Success:
					break;
			}

			///////////////////////////////////////////////////////////////////////////////
			// Everything went OK: a status still Running becomes Completed
			///////////////////////////////////////////////////////////////////////////////
			if (status == StatusTypes.Running)
			{
				// A status that UpdateStatus changed is returned without this promotion.
				status = StatusTypes.Completed;
			}

			return status;
		}
	}
}
