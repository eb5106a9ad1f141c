/*
 * Parses command-line arguments to either print usage text, repair databases or run an install
 * against a SQL Server instance on the local machine. Main reads an optional leading /repair or /r
 * flag, which shifts the positions of the instance and common database arguments by one. When no
 * common database name is given, GetCommonDBName probes for known program files to choose one. A
 * group name from WindowsPerm is obtained before the arguments are checked and is passed only to
 * the install path.
 */
using System;
using System.IO;
using PeldeRa;
using ValneRio;

namespace SQLInst
{
    class Program
    {
        /// <summary>
        /// Checks the assembly's folder before the current directory, and within each folder tests
        /// the three executables in a fixed order. If spcsadm.exe and spcsfkt.exe are in the same
        /// folder, SPCSADM_COMMON wins; if none are found, it also falls back to SPCSADM_COMMON.
        /// </summary>
        private static string GetCommonDBName()
        {
            string [] lPaths =
            {
                Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location),
                Directory.GetCurrentDirectory(),
            };
            foreach (string lPath in lPaths)
            {
                if (File.Exists(Path.Combine(lPath, "spcsadm.exe")))
                {
                    return "SPCSADM_COMMON";
                }
                if (File.Exists(Path.Combine(lPath, "spcsfkt.exe")))
                {
                    return "SPCSFKT_COMMON";
                }
                if (File.Exists(Path.Combine(lPath, "spcsfor.exe")))
                {
                    return "SPCSFOR_COMMON";
                }
            }
            return "SPCSADM_COMMON";
            
        }
        static void Main(string[] args)
        {
            // Only the first argument is lowercased for flag matching; later arguments keep their
            // case. With no arguments lArg1 is empty, so neither help nor repair is selected.
            string lArg1 = args.Length >= 1 ? args[0].ToLower () : "";
            // Help is recognised only in the first position, and any arguments after it are
            // ignored.
            if (lArg1 == "/help" || lArg1 == "/h" || lArg1 == "/?")
            {
                Console.WriteLine ("SQLInst.exe [/help] [/repair] [dbinstance] [commondb]");
                Console.WriteLine ("");
                Console.WriteLine ("/help - help for commandline parameters (/h and /? does the same)");
                Console.WriteLine ("\tMust appear first and following start parameters will be ignored.");
                Console.WriteLine ("");
                Console.WriteLine ("/repair - repaires the databeses (/r does the same)");
                Console.WriteLine ("\tMust appear first and following start parameters, if given, has to be in correct order.");
                Console.WriteLine ("");
                Console.WriteLine ("[dbinstance] - database instancename (default (local)\\Galbemex)");
                Console.WriteLine ("\tThis parameter has to be after /repair or first if no /repair has been given.");
                Console.WriteLine ("\tThis tool only supports running on the same server as Microsoft SQL Server is installed on.");
                Console.WriteLine ("\tSo server name (local) is the only server name supported");
                Console.WriteLine ("\tExample:");
                Console.WriteLine ("\t\t(local)\\MyInstance");
                Console.WriteLine ("");
                Console.WriteLine ("[commondb] - name of common database for the product, only necessary if run outside products program folder");
                Console.WriteLine ("\tThis parameter has to be after [dbinstance].");
                Console.WriteLine ("\tCan be one of:");
                Console.WriteLine ("\t\tSPCSADM_COMMON - common database for Galbemex Administration");
                Console.WriteLine ("\t\tSPCSFKT_COMMON - commpn database for Galbemex Fakturering");
                Console.WriteLine ("\t\tSPCSFOR_COMMON - common database for Galbemex Förening");
                Console.WriteLine ("\tDefaultvalues:");
                Console.WriteLine ("\t\tIf run from program folder it will default to that products common database name.");
                Console.WriteLine ("\t\tIf run stand alone it will default to SPCSADM_COMMON.");
                return;
            }
            string lGroup = null;
            WindowsPerm lWindowsPerm = new WindowsPerm();
            // This runs before the instance prefix check, so it also happens when the instance is
            // then rejected.
            lWindowsPerm.SetupDefaultGroup(out lGroup);
            bool lRepairFlag = lArg1 == "/repair" || lArg1 == "/r";
            // For args "/r (local)\X DB" the instance is args[1] and the common database is
            // args[2]; without the flag they are args[0] and args[1].
            int lOffset = lRepairFlag ? 1 : 0;
            DbInstall lInstall = new DbInstall();
            // A given instance is used as typed, only its prefix is checked below.
            string lInstance = args.Length >= lOffset + 1 ? args[lOffset] : @"(local)\GALBEMEX";
            // An explicit name is passed on without being checked against the three known names.
            string lCommonDbName = args.Length >= lOffset + 2 ? args[lOffset + 1] : GetCommonDBName();
            // The prefix check ignores case, and the default instance passes it. An unknown flag
            // such as /x is taken as the instance and rejected here.
            if (!lInstance.ToLower().StartsWith(@"(local)\"))
            {
                Console.WriteLine("Illegal [databaseinstance]. Must be on (local)\\");
                Console.WriteLine("Run SQLInst.exe /help for instructions.");
                return;
            }
            if (lRepairFlag)
                lInstall.ConnectRepairAllDB(lInstance, lCommonDbName);
            else
                lInstall.ConnectInstall(lInstance, lCommonDbName, lGroup);
        }
    }
}
