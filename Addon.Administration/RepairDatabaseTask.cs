/*
 * Repairs databases for the current product variant. It reads the DLL folder from the registry,
 * picks a variant-specific name prefix and common database name, and calls either the all-database
 * repair or the name-filtered repair in DatabaseHelper. Perform wraps this in status updates and
 * turns an escaping exception into a failure issue.
 */
using System;

using TeldaLin.Assist.Client.Utilities;
using TeldaLin.Assist.Client.Utilities.Misc;
using TeldaLin.Assist.Core;

namespace Addon.Administration
{
	internal class RepairDatabaseTask : AdministrationBaseTask
	{
		public override TaskType TaskType => TaskType.RepairDatabase;

		public static void PerformInstall(AdministrationBaseTask task)
		{
			string pathToDlls = "";
			string unusedPath = "";

			// Only the second output is kept; one local receives the other three.
			task.GetRegistryPaths(ref unusedPath, ref pathToDlls, ref unusedPath, ref unusedPath);
			// Plain concatenation, so the folder value must already end with a path separator.
			var pathToWeltaNor = pathToDlls + "WeltaNor.dll";

			string prefix = string.Empty;
			string dbCommon = string.Empty;

			switch (task.Variant)
			{
				case AdmVariant.Administration:
					prefix = "SPCSADM_COMMON";
					dbCommon = @"BRANELIA_Adm_Ovnbol";
					break;
				case AdmVariant.Fakturering:
					prefix = "SPCSFKT_COMMON";
					dbCommon = @"BRANELIA_Fkt_Övningsbolaget";
					break;
				case AdmVariant.Forening:
					prefix = "SPCSFOR_COMMON";
					dbCommon = @"BRANELIA_For_Idrfor";
					break;
			}

			// check if repair all databses
			if (GlobalState.Instance.SelectedTaskType == TaskType.RepairDatabase)
			{
				Logger.LogInfo("RepairDatabase: Repairing all databases.");
				DatabaseHelper.RepairDatabases(pathToWeltaNor, prefix);
			}
			else
			{
				Logger.LogInfo("RepairOvnbolDatabases: Repairing Ovnbol databases only.");
				DatabaseHelper.RepairOvnbolDatabases(dbCommon, pathToWeltaNor);
			}
		}

		public override void Perform(Logger logger, GlobalState globalState)
		{
			try
			{
				SetStatus("Reparerar databaser", StatusTypes.Pending);
				SetStatus("Reparerar databaser", StatusTypes.Running);
				// make all installation stuff
				PerformInstall(this);
				SetStatus("Reparerar databaser", StatusTypes.Completed);
			}
			catch (Exception ex)
			{
				// Only exceptions that escape PerformInstall reach here; the DatabaseHelper repair
				// methods log and absorb their own.
				Logger.LogError("Exception during install: {0}", ex.ToString());
				SetStatus("Reparerar databaser", StatusTypes.Failed);
				GlobalState.Instance.Results.Issues.Add(
					AdminIssueFactory.CreateIssue(
						AdminIssueFactory.AdminIssueType.UnexplainedError,
						105)
				);
			}
		}
	}
}
