/*
 * Sets up and repairs SQL Server instances and databases for the application over
 * Windows-authenticated connections. Install enables CLR integration, creates Windows group
 * logins, turns on snapshot isolation for tempdb, creates the common database if it is missing and
 * then passes it to RepairDB. RepairDB brings one database to the expected state: auto close off,
 * snapshot isolation on, owner sa, the two roles with their permission sets, and, for the common
 * database only, TRUSTWORTHY, the procedure schema and a CLR assembly loaded from the running
 * executable. RepairAccessControl then adds or drops database users depending on the PRM access
 * string. Each step writes its outcome to a public InstallResult field that callers read
 * afterwards, and these fields and guestUserGroup are instance state shared across calls, so
 * ConnectInstall sets the guest group before Install reads it.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data.Sql;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;
using System.Security.Principal;

namespace PeldeRa
{
	public class DbInstall
	{
		/// <summary>
		/// Translates a SID to the NTAccount name as it appears on this machine, so the login name
		/// follows the local language of the group. Each get does a new lookup, and Translate
		/// throws if the SID cannot be mapped. The four properties below work the same way.
		/// </summary>
		public string AuthenticatedUsers
		{
			get
			{
				var SID = new SecurityIdentifier("S-1-5-11");
				return SID.Translate(typeof(NTAccount)).ToString();
			}
		}

		public string LocalAdministrators
		{
			get
			{
				var SID = new SecurityIdentifier("S-1-5-32-544");
				return SID.Translate(typeof(NTAccount)).ToString();
			}
		}
		
		public string Everyone
		{
			get
			 {
				var SID = new SecurityIdentifier("S-1-1-0");
				return SID.Translate(typeof(NTAccount)).ToString();
			}
		}
		
		public string Users
		{
			get
			 {
				var SID = new SecurityIdentifier("S-1-5-32-545");
				return SID.Translate(typeof(NTAccount)).ToString();
			}
		}

		public string Interactive
		{
			get 
			{
				var SID = new SecurityIdentifier("S-1-5-4");
				return SID.Translate(typeof(NTAccount)).ToString();
			}
		}

		/// <summary>
		/// The sysops role is created only in the common database. The users role is created in
		/// every database that RepairDB handles.
		/// </summary>
		public const string sysopsRole = "branelia_ftgsysops";
		public const string usersRole = "branelia_ftgusers";

		/// <summary>
		/// Set by ConnectInstall and read by CreateGuestLogin and RepairAccessControl.
		/// RepairAccessControl fills it through FindGuestUserGroup when it is null or empty.
		/// </summary>
		private string guestUserGroup;

		/// <summary>
		/// Opens a Windows-authenticated connection to the server's default database, runs Install
		/// on it and then PDataRepair on the same connection.
		/// </summary>
		public void ConnectInstall(string serverName, string commonDBName, string guestGroup)
		{
			var builder = new SqlConnectionStringBuilder
			{
				DataSource = serverName,
				IntegratedSecurity = true
			};
			
			guestUserGroup = guestGroup;
			// An empty guest group falls back to the translated Authenticated Users name, so
			// CreateGuestLogin always has a group to look for.
			if (guestUserGroup.Length == 0) { guestUserGroup = AuthenticatedUsers; }
			
			using (var conn = new SqlConnection(builder.ConnectionString))
			{
				conn.Open();
				Install(conn, commonDBName);
				// Any exception from the data repair is swallowed, so ConnectInstall reports
				// problems only through the InstallResult fields.
				try
				{
					PDataRepair.PDataRepair.Repair(conn);
				}
				catch
				{
				}
			}
		}

		public void ConnectRepairAllDB(string serverName, string commonDbName)
		{
			var builder = new SqlConnectionStringBuilder
			{
				DataSource = serverName,
				IntegratedSecurity = true
			};
			using (var conn = new SqlConnection(builder.ConnectionString))
			{
				conn.Open();
				RepairAllDB(conn, commonDbName);
			}
		}

		/// <summary>
		/// Repairs each database returned by WeltaNor.ListDB as a regular database, then repairs
		/// the common database with commonDb true when a name is given. The result fields are
		/// overwritten per database and some are set only conditionally, so after the loop a field
		/// can still hold a value from an earlier database.
		/// </summary>
		public void RepairAllDB(SqlConnection conn, string commonDbName)
		{            
            var dbNames = WeltaNor.ListDB(conn, "");
            foreach (var db in dbNames)
            {
                RepairDB(conn, db, false);
            }
    
            if (!String.IsNullOrEmpty(commonDbName))
            {
            	RepairDB(conn, commonDbName, true);
            }
		}
		
		public void ConnectRepairDB(string serverName, string dbName, bool commonDb)
		{
			var builder = new SqlConnectionStringBuilder
			{
				DataSource = serverName,
				IntegratedSecurity = true
			};
			using (var conn = new SqlConnection(builder.ConnectionString))
			{
				conn.Open();
				RepairDB(conn, dbName, commonDb);
			}
		}
		
		/// <summary>
		/// The database must exist in sys.databases: each check casts ExecuteScalar directly, and a
		/// missing row gives null, which makes the cast throw. Results go into the public
		/// InstallResult fields and nothing is returned.
		/// </summary>
		public void RepairDB(SqlConnection conn, string dbName, bool commonDb)
		{
            // Auto close and snapshot isolation are checked and changed before the USE statement,
            // because ALTER DATABASE names its target and does not depend on the current database.
            using (var cmdCheckAutoClose = new SqlCommand("SELECT is_auto_close_on FROM sys.databases WHERE name = @db;", conn))
            {
            	WeltaNor.AddWithValue(cmdCheckAutoClose.Parameters, "@db", dbName);
            	if ((bool)cmdCheckAutoClose.ExecuteScalar())
            	{
            		AutoCloseChanged = ChangeAutoCloseState(conn, dbName);
            	}
            }

            using (var cmdCheckSnapshot = new SqlCommand("SELECT snapshot_isolation_state FROM sys.databases WHERE name = @db;", conn))
            {
            	WeltaNor.AddWithValue(cmdCheckSnapshot.Parameters, "@db", dbName);
            	if ((byte)cmdCheckSnapshot.ExecuteScalar() == 0)
            	{
            		SnapshotChanged = ChangeSnapshotState(conn, dbName);
            	}
            }            	
			
            // Remembers the connection's current database, already quoted, so the finally block
            // can switch back even when a step below throws.
            string changeBackDb;
            using (var cmdCheckSnapshot = new SqlCommand("SELECT DB_NAME();", conn))
            {
            	changeBackDb = WeltaNor.QuoteName(conn, cmdCheckSnapshot.ExecuteScalar().ToString());
            }
            
			try 
			{                    
            // Every later step (roles, schema, assembly, permissions, users) works on the current
            // database, so this USE has to come first.
            using (var cmdUseDb = new SqlCommand(String.Format("USE {0};", WeltaNor.QuoteName(conn, dbName)), conn))
            {
            	cmdUseDb.ExecuteNonQuery();
            }

            using (var cmdCheckDbOwner = new SqlCommand("SELECT SUSER_SNAME(owner_sid) FROM sys.databases WHERE name = @db", conn))
            {
            	WeltaNor.AddWithValue(cmdCheckDbOwner.Parameters, "@db", dbName);
            	// When the owner is not sa, the existing procedures are dropped through
            	// WeltaNor.DropProcedures before ownership moves to sa. The comparison ignores
            	// case.
            	if (String.Compare("sa", (string)cmdCheckDbOwner.ExecuteScalar(), true) != 0)
				{
					WeltaNor.DropProcedures(conn);
					OwnerChanged = ChangeOwnerToSA(conn, dbName);
				}
            }
			if (commonDb)
			{
				SysopsRoleCreated = CreateRole(conn, sysopsRole);
			}
			UsersRoleCreated = CreateRole(conn, usersRole);
			
			// TRUSTWORTHY is set only for the common database and only when the owner change did
			// not fail, because ChangeTrustworthyState expects the database to be owned by sa. The
			// assembly below is created with EXTERNAL_ACCESS, which SQL Server allows in a
			// database with TRUSTWORTHY on.
			if (commonDb && OwnerChanged != InstallResult.ERROR)
			{
			using (var cmdCheckTrustworthy = new SqlCommand("SELECT is_trustworthy_on FROM sys.databases WHERE name = @db;", conn))
			{
				WeltaNor.AddWithValue(cmdCheckTrustworthy.Parameters, "@db", dbName); 
				if (!(bool)cmdCheckTrustworthy.ExecuteScalar())
				{
					TrustWorthyChanged = ChangeTrustworthyState(conn, dbName);
				}
			}
								
				// The schema must exist before InstallAssembly creates procedures in it. Any
				// exception from the assembly install turns into ERROR instead of aborting the
				// repair.
				ProcedureSchemaAdded = CreateSchema(conn, ProcedureSchema);
				try
				{
					ProceduresUpdated = InstallAssembly(conn);
				}
				catch
				{
					ProceduresUpdated = InstallResult.ERROR;
				}

				var repairSysops = RepairPermissions(conn, sysopsRole, GetDefaultPermissions(commonDb, true));
				// InstallResult is ordered UNCHANGED(0) < FIXED(1) < ERROR(3), so taking the
				// larger value keeps the worse outcome. For example, role creation FIXED with a
				// permission repair ERROR gives ERROR.
				SysopsRoleCreated = repairSysops > SysopsRoleCreated ? repairSysops : SysopsRoleCreated;
			}
			
			// Runs for every database. For a regular database this applies the 14 user
			// permissions, and for the common database it applies 13.
			var repairUsers = RepairPermissions(conn, usersRole, GetDefaultPermissions(commonDb, false));
			UsersRoleCreated = repairUsers > UsersRoleCreated ? repairUsers : UsersRoleCreated;

			string accMethod;
			// Access control runs last, after the roles and their permissions exist. The method
			// name it returns in accMethod is not used here.
			AccessControl = RepairAccessControl(conn, commonDb, out accMethod);
			
			}
			finally 
			{
	            // Switches back to the database recorded before the USE, whether the repair
	            // succeeded or threw.
	            if (changeBackDb.Length > 0)
	            {
		            using (var cmdUseDb = new SqlCommand(String.Format("USE {0};", changeBackDb), conn))
		            {
		            	cmdUseDb.ExecuteNonQuery();
		            }
	            }
			}
		}
		
		/// <summary>
		/// Returns SQL users (type 'S') of the current database whose names start with the database
		/// name and an underscore. For example, in database DB1, user DB1_A qualifies and XY_B does
		/// not.
		/// </summary>
		private List<string> GetOldUsers(SqlConnection conn, bool all)
		{
            string dbName;
            using (var cmd = new SqlCommand("SELECT DB_NAME();", conn))
            {
            	dbName = (string)cmd.ExecuteScalar();
            }

            var lst = new List<string>();
            using (var cmd = new SqlCommand("SELECT name FROM .sys.database_principals WHERE type = 'S';", conn))
            using (var rd = cmd.ExecuteReader())
            {
            	while (rd.Read())
            	{
            		var name = rd.GetString(0);
            		if (name.StartsWith(dbName + "_"))
            		{
            			lst.Add(name);
            		}
            	}
            }
            // With all true, every prefixed user is returned. Otherwise only users whose full
            // name, prefix included, has no row in MEDARB.ID are returned, which are the ones to
            // remove.
            if(all)
            {
            	return lst;
            }
            var deleteLst = new List<string>();
            foreach (var usr in lst)
            {
            	using (var cmd = new SqlCommand("SELECT CASE WHEN EXISTS(SELECT * FROM MEDARB WHERE ID = @usr) THEN 1 ELSE 0 END;", conn))
            	{
            		WeltaNor.AddWithValue(cmd.Parameters, "@usr", usr);
            		if ((int)cmd.ExecuteScalar() == 0)
            		{
            			deleteLst.Add(usr);
            		}
            	}            	
            }
            return deleteLst;
		}
		
		public string FindGuestUserGroup(SqlConnection conn)
		{
			try
			{
				// Picks the most recently created login ending in \BraneliaUsers. If none exists,
				// the result is null. Only a failing query falls back to the Interactive group.
				using (var cmd = new SqlCommand("SELECT TOP 1 name FROM sys.syslogins WHERE name LIKE '%\\BraneliaUsers' ORDER BY createdate DESC;", conn))
				{
					return (string)cmd.ExecuteScalar();
				}
			}
			catch
			{
				return Interactive;
			}
		}
		
		/// <summary>
		/// Reads ACCESS_STR through ExecuteScalar, so only the first row of PRM counts, and
		/// GarverenAccessEncoder decides from it whether access control is on.
		/// </summary>
		public bool HasAccessControl(SqlConnection conn)
		{
			using (var cmd = new SqlCommand("SELECT ACCESS_STR FROM [PRM];", conn))
			{
				return GarverenAccessEncoder.AccessControlEnabled((string)cmd.ExecuteScalar());
			}
		}
		
		/// <summary>
		/// First makes sure the roles exist, then, depending on the PRM access string, either makes
		/// sure the guest group is a database user or removes the guest, old and bureau users.
		/// accMethod returns "SPCSOFF" or "SPCSON" for a regular database and "" for the common
		/// database.
		/// </summary>
		public InstallResult RepairAccessControl(SqlConnection conn, bool commonDb, out string accMethod )
		{
			accMethod = "";
			// Default permissions are written here only when CreateRole has just created the role.
			// A role that already exists keeps whatever permissions it has.
			if (commonDb && CreateRole(conn, sysopsRole) == InstallResult.FIXED)
			{
				RepairPermissions(conn, sysopsRole, GetDefaultPermissions(commonDb, true));
			}
			
			if (CreateRole(conn, usersRole) == InstallResult.FIXED)
			{
				RepairPermissions(conn, usersRole, GetDefaultPermissions(commonDb, false));
			}
			
			
			// The common database never reads PRM, so for it hasAccCtrl is always false and it
			// always takes the first branch.
			bool hasAccCtrl = !commonDb && HasAccessControl(conn);
			bool tempBureauUser = false;
			
			if (!hasAccCtrl)
			{
				if (!commonDb) { accMethod = "SPCSOFF"; }
				InstallResult result = InstallResult.UNCHANGED;
				if (!commonDb)
				{
					try 
					{
						// Drops all prefixed SQL users and notes whether the bureau user was among
						// them. Any failure ends the loop silently, and the result stays FIXED if
						// at least one user was dropped before that.
						foreach (var usr in GetOldUsers(conn, true))
						{
							tempBureauUser = tempBureauUser || (String.Compare(usr, WeltaNor.BureauUserName(), true) == 0);
		            		WeltaNor.DropUser(conn, usr);
		            		result = InstallResult.FIXED;
						}
					} 
					catch
					{
					}
				}
				
				if (String.IsNullOrEmpty(guestUserGroup))
				{
					guestUserGroup = FindGuestUserGroup(conn);
				}
				
            	using (var cmdCheckUser = new SqlCommand("SELECT CASE WHEN EXISTS(SELECT * FROM .sys.database_principals WHERE name = @usr) THEN 1 ELSE 0 END;", conn))
            	{
            		WeltaNor.AddWithValue(cmdCheckUser.Parameters, "@usr", guestUserGroup);
            		try 
            		{
	            		if ((int)cmdCheckUser.ExecuteScalar() == 0)
	            		{
	            			// When the guest group is not yet a database user, it is created with
	            			// usersRole in the common database or db_owner otherwise. The bureau
	            			// name is passed only when the bureau user was just dropped from a
	            			// regular database.
	            			WeltaNor.CreateUser(conn, guestUserGroup, tempBureauUser && !commonDb ? WeltaNor.BureauUserName() : "", commonDb ? new string[] { usersRole } : new string[] { "db_owner" } );
	            			return InstallResult.FIXED;
	            		}
	            		
	            		return result;
	            	}
	            	catch
	            	{
	            		return result;
	            	}
            	}
			}

			// Reached only for a regular database with access control on. Here the guest group
			// user, old users with no MEDARB row and the bureau user are dropped if they exist.
			accMethod = "SPCSON";
			var guestUsr = new List<string>();
			if (String.IsNullOrEmpty(guestUserGroup)) 
			{
				guestUserGroup = FindGuestUserGroup(conn);
			}
			guestUsr.Add(guestUserGroup);
			guestUsr.AddRange(GetOldUsers(conn, false));
			guestUsr.Add(WeltaNor.BureauUserName());
			var result2 = InstallResult.UNCHANGED;
			foreach (var usr in guestUsr)
			{
				using (var cmdCheckUser = new SqlCommand("SELECT CASE WHEN EXISTS(SELECT * FROM .sys.database_principals WHERE name = @usr) THEN 1 ELSE 0 END;", conn))
            	{
            		WeltaNor.AddWithValue(cmdCheckUser.Parameters, "@usr", usr);
            		try 
            		{
	            		// A failed check or drop returns at once with the result so far, which
	            		// also skips the recreation step below.
	            		if ((int)cmdCheckUser.ExecuteScalar() != 0)
	            		{
		            		tempBureauUser = tempBureauUser || (String.Compare(usr, WeltaNor.BureauUserName(), true) == 0);
		            		WeltaNor.DropUser(conn, usr);
		            		result2 = InstallResult.FIXED;
	            		}
	            	}
	            	catch
	            	{
	            		return result2;
	            	}
	            }
            }
            // In this branch commonDb is always false, so the guest group user is recreated as
            // db_owner, with the bureau name passed, whenever the bureau user was dropped.
            // Failures are ignored.
            if (tempBureauUser && !commonDb)
            {
            	try 
            	{
        			WeltaNor.CreateUser(conn, guestUserGroup, WeltaNor.BureauUserName(), new string[] { "db_owner" });
            	}
            	catch
            	{
            	}
            }
			return result2;
		}
		
		
		/// <summary>
		/// Returns FIXED only when the role was missing and has now been created, and UNCHANGED
		/// when it already existed. Errors are not caught and propagate to the caller.
		/// </summary>
		private static InstallResult CreateRole(SqlConnection conn, string role)
		{
    		using (var cmdCheckRole = new SqlCommand("SELECT CASE WHEN EXISTS(SELECT * FROM sys.database_principals WHERE type='R' AND name=@role) THEN 1 ELSE 0 END;", conn))
    		{
    			WeltaNor.AddWithValue(cmdCheckRole.Parameters, "@role", role);
    			if ((int)cmdCheckRole.ExecuteScalar() == 0)
    			{
		    		using (var cmdCreateRole = new SqlCommand(String.Format("CREATE ROLE {0};", WeltaNor.QuoteName(conn, role)), conn))
		    		{
		    			cmdCreateRole.ExecuteNonQuery();
		    			return InstallResult.FIXED;
		    		}
    			}
    		}
			return InstallResult.UNCHANGED;
		}

		/// <summary>
		/// The numeric order is used to keep the worse outcome when two results are merged.
		/// CHANGE_ON is not assigned anywhere in this class.
		/// </summary>
		public enum InstallResult: int
		{
			UNCHANGED,
			FIXED,
			CHANGE_ON,
			ERROR
		}
		
		/// <summary>
		/// Outcome of each step. Every field starts as UNCHANGED and is written by Install,
		/// RepairDB or the Connect methods, and nothing in this class resets them between calls.
		/// </summary>
		public InstallResult EnabledClr = InstallResult.UNCHANGED;
		public InstallResult AdminLoginCreated = InstallResult.UNCHANGED;
		public InstallResult GuestLoginCreated = InstallResult.UNCHANGED;
		public InstallResult DbCreated = InstallResult.UNCHANGED;
		public InstallResult AutoCloseChanged = InstallResult.UNCHANGED;
		public InstallResult SnapshotChanged = InstallResult.UNCHANGED;
		public InstallResult SnapshotChangedTempDb = InstallResult.UNCHANGED;
		public InstallResult OwnerChanged = InstallResult.UNCHANGED;
		public InstallResult TrustWorthyChanged = InstallResult.UNCHANGED;
		public InstallResult GuestAccessEnabled = InstallResult.UNCHANGED;
		public InstallResult ProcedureSchemaAdded = InstallResult.UNCHANGED;
		public InstallResult ProceduresUpdated = InstallResult.UNCHANGED;
		public InstallResult SysopsRoleCreated = InstallResult.UNCHANGED;
		public InstallResult UsersRoleCreated = InstallResult.UNCHANGED;
		
		
		public InstallResult AccessControl = InstallResult.UNCHANGED;
		
		/// <summary>
		/// Stops right away when CLR cannot be enabled. Otherwise it creates the admin and guest
		/// logins, fixes tempdb snapshot isolation, creates the common database if needed and
		/// repairs it.
		/// </summary>
		public	void Install(SqlConnection conn, string commonDBName)
		{
			if (!EnableClr(conn))
			{
				return;
			}
			AdminLoginCreated = CreateAdminLogin(conn);
			// Reads guestUserGroup, so that field must already be set, as ConnectInstall does.
			GuestLoginCreated = CreateGuestLogin(conn);
			
    		using (var cmdCheckTempSnapShot = new SqlCommand("SELECT snapshot_isolation_state FROM sys.databases WHERE name = 'tempdb';", conn))
    		{
    			if ((byte)cmdCheckTempSnapShot.ExecuteScalar() == 0)
    			{
    				SnapshotChangedTempDb = ChangeSnapshotState(conn, "tempdb");
    			}
    		}

    		using (var cmdCheckIfDbExistsCreateIfNecessary = new SqlCommand("SELECT CASE WHEN EXISTS (SELECT * FROM sys.databases WHERE NAME = @db) THEN 1 ELSE 0 END;", conn))
    		{
    			WeltaNor.AddWithValue(cmdCheckIfDbExistsCreateIfNecessary.Parameters, "@db", commonDBName);
    			if ((int)cmdCheckIfDbExistsCreateIfNecessary.ExecuteScalar() == 0)
    			{
    				DbCreated = CreateCommonDB(conn, commonDBName);
    			}
    		}
    		
   			// Also runs when the database already existed, because DbCreated then keeps its
   			// earlier value, which starts as UNCHANGED.
   			if (DbCreated != InstallResult.ERROR)
   			{
   				RepairDB(conn, commonDBName, true);
   			}
		}
		
		/// <summary>
		/// sp_configure returns config_value (configured) and run_value (in effect). Only a
		/// configured value of 0 triggers a change, and the method returns false only when a change
		/// was attempted and failed with something other than InvalidOperationException.
		/// </summary>
		private bool EnableClr(SqlConnection conn)
		{
    		using (var cmdCheckClr = new SqlCommand("sp_configure 'clr enabled';", conn))
    		using (var rd = cmdCheckClr.ExecuteReader())
    		{
    			if (rd.Read())
    			{
    				if (rd.GetInt32(rd.GetOrdinal("config_value")) == 0)
    				{
    					EnabledClr = InstallResult.FIXED;
    					int runVal = rd.GetInt32(rd.GetOrdinal("run_value"));
    					// The reader has to be closed before another command runs on the same
    					// connection, so run_value is read first.
    					rd.Close();
    					try
    					{    						
							using (SqlCommand cmdEnableClr = new SqlCommand("sp_configure 'clr enabled', 1;", conn))
							{
								cmdEnableClr.ExecuteNonQuery();
							}
							// RECONFIGURE runs only when the running value was 0. If the option
							// was already running, only the configured value is set.
							if (runVal == 0)
							{
								using (SqlCommand cmdReconfigureWO = new SqlCommand("RECONFIGURE WITH OVERRIDE;", conn))
								{
									cmdReconfigureWO.ExecuteNonQuery();
								}
							}                                        
    					}
    					catch (InvalidOperationException err)
    					{
                                       // An InvalidOperationException is only printed, and
                                       // EnabledClr stays FIXED, so Install continues.
                                       System.Console.WriteLine(err.Message);
    					}
    					catch 
    					{
    						EnabledClr = InstallResult.ERROR;
    					}
    				}
    			}
    		}
    		return EnabledClr != InstallResult.ERROR;
		}

		/// <summary>
		/// Picks the statement by the major version parsed from ServerVersion. For example,
		/// "11.00.x" gives 11 and uses ALTER SERVER ROLE, while "10.50.x" gives 10 and uses
		/// sp_addsrvrolemember.
		/// </summary>
		private void AddToServerRole(SqlConnection conn, string userName, string roleName)
		{
          // ok to use SERVER ROLE command for SQL 2012 or later
          if (int.Parse(conn.ServerVersion.Split('.')[0]) > 10)
          {
            string sqlUserName = WeltaNor.QuoteName(conn, userName);
            string sqlRoleName = WeltaNor.QuoteName(conn, roleName);

            using (SqlCommand cmdAddSvrRole = new SqlCommand(String.Format("ALTER SERVER ROLE {0} ADD MEMBER {1};", sqlRoleName, sqlUserName), conn))
            {
              cmdAddSvrRole.ExecuteNonQuery();
            }
          }
          else
          {
            using (var cmd = new SqlCommand("sp_addsrvrolemember @usr, @role", conn))
            {
              WeltaNor.AddWithValue(cmd.Parameters, "@usr", userName);
              WeltaNor.AddWithValue(cmd.Parameters, "@role", roleName);
              cmd.ExecuteNonQuery();
            }
          }
		}
		
		/// <summary>
		/// Looks for a Windows group login (type 'G') with the translated local administrators name
		/// and creates it with the serveradmin role when it is missing. Only failures during
		/// creation map to ERROR, and a failing existence check throws.
		/// </summary>
		private InstallResult CreateAdminLogin(SqlConnection conn)
		{
    		using (var cmdCheckIfAdminLoginExist = new SqlCommand("SELECT CASE WHEN EXISTS(SELECT * FROM master.sys.server_principals WHERE name = @usr AND type = 'G') THEN 1 ELSE 0 END;", conn))
    		{
    			WeltaNor.AddWithValue(cmdCheckIfAdminLoginExist.Parameters, "@usr", LocalAdministrators);
    			if ((int)cmdCheckIfAdminLoginExist.ExecuteScalar() == 0)
    			{
    				try 
    				{
    					CreateWindowsLogin(conn, LocalAdministrators, new string[] { "serveradmin" });
    					return InstallResult.FIXED;
    				}
    				catch
    				{
    					return InstallResult.ERROR;
    				}
    			}
    		}
			return InstallResult.UNCHANGED;
		}
		
		/// <summary>
		/// Same pattern as CreateAdminLogin for guestUserGroup, but with the dbcreator server role.
		/// </summary>
		private InstallResult CreateGuestLogin(SqlConnection conn)
		{
    		using (var cmdCheckIfGuestLoginExist = new SqlCommand("SELECT CASE WHEN EXISTS(SELECT * FROM master.sys.server_principals WHERE name = @usr AND type = 'G') THEN 1 ELSE 0 END;", conn))
    		{
    			WeltaNor.AddWithValue(cmdCheckIfGuestLoginExist.Parameters, "@usr", guestUserGroup);
    			if ((int)cmdCheckIfGuestLoginExist.ExecuteScalar() == 0)
    			{
    				try 
    				{
    					CreateWindowsLogin(conn, guestUserGroup, new string[] { "dbcreator" });
    					return InstallResult.FIXED;
    				}
    				catch
    				{
    					return InstallResult.ERROR;
    				}
    			}
    		}
			return InstallResult.UNCHANGED;
		}
		
		/// <summary>
		/// Creates the login first and then adds it to each server role. If a role assignment
		/// throws, the login stays created and the exception reaches the caller.
		/// </summary>
		private void CreateWindowsLogin(SqlConnection conn, string username, string[] roles)
		{
			string sqlWinUserName = WeltaNor.QuoteName(conn, username);
			using (var cmd = new SqlCommand(String.Format("CREATE LOGIN {0} FROM WINDOWS;", sqlWinUserName), conn))
			{
				cmd.ExecuteNonQuery();
			}
			foreach (var role in roles)
			{
				AddToServerRole(conn, username, role);
			}
		}

		
		/// <summary>
		/// Also used for tempdb and regular databases despite the parameter name. A failure returns
		/// ERROR instead of throwing.
		/// </summary>
		private InstallResult ChangeSnapshotState(SqlConnection conn, string commonDBName)
		{
			string sqlDbName = WeltaNor.QuoteName(conn, commonDBName);
			using (var cmdSnapshotIsolationOn = new SqlCommand(String.Format("ALTER DATABASE {0} SET ALLOW_SNAPSHOT_ISOLATION ON;", sqlDbName), conn))
			{
				try
				{
					cmdSnapshotIsolationOn.ExecuteNonQuery();
				}
				catch
				{
					return InstallResult.ERROR;
				}
			}
			return InstallResult.FIXED;
		}
		
		/// <summary>
		/// Turns AUTO_CLOSE off. A failure returns ERROR instead of throwing.
		/// </summary>
		private InstallResult ChangeAutoCloseState(SqlConnection conn, string commonDBName)
		{
			string sqlDbName = WeltaNor.QuoteName(conn, commonDBName);
			using (var cmdAutoCloseOff = new SqlCommand(String.Format("ALTER DATABASE {0} SET AUTO_CLOSE OFF;", sqlDbName), conn))
			{
				try
				{
					cmdAutoCloseOff.ExecuteNonQuery();
				}
				catch
				{
					return InstallResult.ERROR;
				}
			}
			return InstallResult.FIXED;
		}
		
		
		/// <summary>
		/// RepairDB reads the ERROR result of this method to decide whether TRUSTWORTHY may be set.
		/// </summary>
		public InstallResult ChangeOwnerToSA(SqlConnection conn, string dbName)
		{	
			string sqlDbName = WeltaNor.QuoteName(conn, dbName);
			using (var cmdChangeDbOwner = new SqlCommand(String.Format("ALTER AUTHORIZATION ON DATABASE::{0} TO sa;", sqlDbName), conn))
			{
				try 
				{
					cmdChangeDbOwner.ExecuteNonQuery();
				}
				catch 
				{
					return InstallResult.ERROR;
				}
			}
			return InstallResult.FIXED;
		}

		
		private InstallResult ChangeTrustworthyState(SqlConnection conn, string dbName)
		{
			//Note! It assumes that the database is already owned by sa
			string sqlDbName = WeltaNor.QuoteName(conn, dbName);
			using (var cmdSetTrust = new SqlCommand(String.Format("ALTER DATABASE {0} SET TRUSTWORTHY ON;", sqlDbName), conn))
			{
				try 
				{
					cmdSetTrust.ExecuteNonQuery();
				}
				catch 
				{
					return InstallResult.ERROR;
				}
			}
			return InstallResult.FIXED;
		}
		
		/// <summary>
		/// Creates the database with a fixed collation. A failure returns ERROR, and Install then
		/// skips RepairDB.
		/// </summary>
		private InstallResult CreateCommonDB(SqlConnection conn, string commonDBName)
		{
			string sqlDbName = WeltaNor.QuoteName(conn, commonDBName);
			using (var cmdCreateDatabase = new SqlCommand(String.Format("CREATE DATABASE {0} COLLATE SQL_SwedishStd_Pref_Cp1_CI_AS;", sqlDbName), conn))
			{
                try 
                {
	                cmdCreateDatabase.ExecuteNonQuery();
	            }
	            catch
	            {
	            	return InstallResult.ERROR;
	            }
	        }
	        return InstallResult.FIXED;
		}
		
		/// <summary>
		/// Returns UNCHANGED when the schema exists, FIXED when it was created owned by dbo, and
		/// ERROR when creation fails. An error in the existence check propagates.
		/// </summary>
		private InstallResult CreateSchema(SqlConnection conn, string schemaName)
		{
			using (var cmdCheckSchema = new SqlCommand("SELECT CASE WHEN EXISTS(SELECT * FROM sys.schemas WHERE name = @sch) THEN 1 ELSE 0 END;", conn))
			{
				WeltaNor.AddWithValue(cmdCheckSchema.Parameters, "@sch", schemaName);
				if ((int)cmdCheckSchema.ExecuteScalar() == 0)
				{
					try
					{
						using (var cmdCreateSchema = new SqlCommand(String.Format("CREATE SCHEMA {0} AUTHORIZATION dbo;", WeltaNor.QuoteName(conn, schemaName)), conn))
						{
							cmdCreateSchema.ExecuteNonQuery();
							return InstallResult.FIXED;
						}
					}
					catch
					{
						return InstallResult.ERROR;
					}
				}
				return InstallResult.UNCHANGED;
				
			}
		}

		/// <summary>
		/// The assembly name is used both as the assembly and as the class part of EXTERNAL NAME,
		/// so the CLR methods are bound as WeltaNor.WeltaNor.&lt;name&gt;.
		/// </summary>
		private const string AssemblyName = "WeltaNor";
		private const string ProcedureSchema = "garveren";
		
		/// <summary>
		/// name is both the procedure name and the CLR method name, and param is the T-SQL
		/// parameter list. exec_owner adds WITH EXECUTE AS OWNER, and only_sa leaves out the GRANT
		/// EXECUTE to public.
		/// </summary>
		struct asmProc {
		  public string name;
		  public string param;
		  public bool exec_owner;
      public bool only_sa;
		}
		
		/// <summary>
		/// CheckAssembly compares the installed procedures against these 12 entries. Two of them
		/// (BraneliaPwdAdm, BraneliaUsrLst) are not granted to public.
		/// </summary>
		private asmProc[] AsmProcedures = new asmProc[]{
  		new asmProc(){name = "BraneliaAuth", param="@commonDb nvarchar(128), @db nvarchar(128), @u nvarchar(128), @p nvarchar(max)", exec_owner=true, only_sa=false},
  		new asmProc(){name = "BraneliaDropUser", param="@commonDb nvarchar(128), @db nvarchar(128), @u nvarchar(15)", exec_owner=true, only_sa=false},
  		new asmProc(){name = "BraneliaGetAcc", param="@db nvarchar(128)", exec_owner=false, only_sa=false},
  		new asmProc(){name = "BraneliaSetAcc", param="@db nvarchar(128)", exec_owner=true, only_sa=false},
  		new asmProc(){name = "BraneliaXbck", param="@db nvarchar(128), @btype nvarchar(128)", exec_owner=true, only_sa=false},
  		new asmProc(){name = "BraneliaPwd", param="@commonDb nvarchar(128), @db nvarchar(128), @u nvarchar(15), @p nvarchar(max), @au nvarchar(15), @ap nvarchar(max)", exec_owner=true, only_sa=false},
  		new asmProc(){name = "BraneliaList", param="@types nvarchar(128)", exec_owner=true, only_sa=false},
  		new asmProc(){name = "BraneliaXbckLst", param="@db nvarchar(128)", exec_owner=false, only_sa=false},
  		new asmProc(){name = "BraneliaXbckInst", param="@bkName nvarchar(255), @db nvarchar(128)", exec_owner=false, only_sa=false},
  		new asmProc(){name = "BraneliaPwdAdm", param="@db nvarchar(128), @u nvarchar(15), @p nvarchar(max)", exec_owner=false, only_sa=true},
  		new asmProc(){name = "BraneliaUsrLst", param="@db nvarchar(128)", exec_owner=false, only_sa=true},
  		new asmProc(){name = "BraneliaBureauAcc", param="@db nvarchar(128)", exec_owner=false, only_sa=false},
  	};
  	
		/// <summary>
		/// Returns UNCHANGED when the installed assembly and procedures match. Otherwise
		/// CheckAssembly has already dropped any old copy, and the assembly and all procedures are
		/// created again. Errors are not caught here, and RepairDB maps them to ERROR.
		/// </summary>
		private InstallResult InstallAssembly(SqlConnection conn)
		{
			// The assembly loaded into SQL Server is the file of the running executable, so its
			// hash changes whenever that file changes.
			var asmBytes = File.ReadAllBytes(Assembly.GetExecutingAssembly().Location);
			
			if (CheckAssembly(conn, asmBytes))
			{
				return InstallResult.UNCHANGED;
			}
			
			using (var cmdAddAssembly = new SqlCommand(String.Format("CREATE ASSEMBLY {0} FROM @asm WITH PERMISSION_SET = EXTERNAL_ACCESS;", AssemblyName), conn))
			{
				WeltaNor.AddWithValue(cmdAddAssembly.Parameters, "@asm", asmBytes);
				cmdAddAssembly.ExecuteNonQuery();
			}

			foreach (var asmP in AsmProcedures)
			{
				// For example, BraneliaGetAcc gives "CREATE PROCEDURE garveren.BraneliaGetAcc @db
				// nvarchar(128) AS EXTERNAL NAME
				// WeltaNor.WeltaNor.BraneliaGetAcc;". A true exec_owner adds " WITH
				// EXECUTE AS OWNER".
				using (var cmdAddProcedure = new SqlCommand(String.Format("CREATE PROCEDURE {0}.{1} {2}{3} AS EXTERNAL NAME {4}.{4}.{5};", 
					ProcedureSchema, asmP.name, asmP.param, asmP.exec_owner ? " WITH EXECUTE AS OWNER" : "", AssemblyName, asmP.name), conn))
				{
					cmdAddProcedure.ExecuteNonQuery();

            // Procedures marked only_sa get no public grant and stay callable by those with higher
            // rights only.
            if (!asmP.only_sa)
            {
              using (var cmdGrantExec = new SqlCommand(String.Format("GRANT EXECUTE ON {0}.{1} TO public;", ProcedureSchema, asmP.name), conn))
              {
                cmdGrantExec.ExecuteNonQuery();
              }
            }
				}
			}
			return InstallResult.FIXED;
		}
		
		/// <summary>
		/// Returns true only when an assembly with this name exists, its MD5 hash matches the local
		/// bytes and every listed procedure exists with the expected EXECUTE AS setting. A mismatch
		/// or a read error drops all procedures bound to the assembly and the assembly itself
		/// before returning false.
		/// </summary>
		private bool CheckAssembly(SqlConnection conn, byte[]asmBytes)
		{
			var asmOk = true;

			using (var cmdCheckAssembly = new SqlCommand("SELECT A.assembly_id, sys.fn_repl_hash_binary(F.content) FROM sys.assemblies AS A JOIN sys.assembly_files AS F on A.assembly_id = F.assembly_id WHERE A.name = @asm;", conn))
			{
				try
				{
					WeltaNor.AddWithValue(cmdCheckAssembly.Parameters, "@asm", AssemblyName);
					using (var rd = cmdCheckAssembly.ExecuteReader())
					{
						if (rd.Read())
						{
							// The assembly id is read but not used. Only the first row is
							// considered.
							rd.GetInt32(0);
							var asmDbHashStr = GarverenAccessEncoder.Bin2STR(rd.GetSqlBinary(1).Value);
							using (var md5 = MD5.Create())
							{
							  // Both hashes are turned into strings by Bin2STR and compared
							  // ignoring case, so only a difference in content counts as a
							  // mismatch.
							  if (String.Compare(GarverenAccessEncoder.Bin2STR(md5.ComputeHash(asmBytes)), asmDbHashStr, true) != 0)
							  {
							  asmOk = false;
							  }
							}
						}
						else
						{
							// When no assembly exists there is nothing to drop, so the method
							// returns without running the drop steps.
							return false;
						}
					}
				}
				catch
				{
					// Any error while reading the hash is treated as a mismatch, which leads to
					// dropping and reinstalling.
					asmOk = false;
				}
			}
			
			if (asmOk)
			{
				foreach (var asmP in AsmProcedures)
				{
					using (var cmdCheckSPass = new SqlCommand("SELECT M.execute_as_principal_id FROM sys.assembly_modules AS M JOIN sys.assemblies AS A on A.assembly_id = M.assembly_id WHERE A.name = @asm AND M.assembly_method = @proc;", conn))
					{
						WeltaNor.AddWithValue(cmdCheckSPass.Parameters, "@asm", AssemblyName);
						WeltaNor.AddWithValue(cmdCheckSPass.Parameters, "@proc", asmP.name);
						using (var rd = cmdCheckSPass.ExecuteReader())
						{
							// Verify that procedure exists and has correct trust flag set
							if (!rd.Read() || !((asmP.exec_owner && rd.GetInt32(0) == -2) || (!asmP.exec_owner && rd.IsDBNull(0))))
							{
								asmOk = false;
							}
							if (!asmOk) break;
						}
					}
				}
				if (asmOk)
					return true;
			}
			
			// All modules bound to the assembly are listed and dropped, including ones not in
			// AsmProcedures, because DROP ASSEMBLY fails while procedures still reference it.
			var drop = new List<string>();
			using (var cmdUpAssembly = new SqlCommand("SELECT M.assembly_method, M.execute_as_principal_id FROM sys.assembly_modules AS M JOIN sys.assemblies AS A on A.assembly_id = M.assembly_id WHERE A.name = @asm;", conn))
			{
				WeltaNor.AddWithValue(cmdUpAssembly.Parameters, "@asm", AssemblyName);
				using (var rd = cmdUpAssembly.ExecuteReader())
				{
					while (rd.Read())
					{
						drop.Add(rd.GetString(0));
					}
				}
			}
			foreach (var sp in drop)
			{
				using (var cmdDropProcedure = new SqlCommand(String.Format("DROP PROCEDURE {0}.{1};", ProcedureSchema, WeltaNor.QuoteName(conn, sp)), conn))
				{
					cmdDropProcedure.ExecuteNonQuery();
				}
			}
			using (var cmdDropAssembly = new SqlCommand(String.Format("DROP ASSEMBLY {0};", AssemblyName), conn))
			{
				cmdDropAssembly.ExecuteNonQuery();
			}
			return false;
		}
		
		
	    /// <summary>
	    /// Builds the target permission set for a role. The common database with sysops gives 9+4+3
	    /// = 16 entries, the common database with users gives 9+4 = 13, a regular database with
	    /// users gives 9+5 = 14, and a regular database with sysops gives an empty array.
	    /// </summary>
	    private DbPermission[] GetDefaultPermissions(bool commonDb, bool sysopPerm)
	    {
	    	var allowAccess = new List<DbPermission>();
	    	// The shared block: DENY on assembly, trigger, procedure and function changes, and
	    	// GRANT on view and data access scoped with "dbo".
	    	if (commonDb || !sysopPerm)
	    	{
	    		allowAccess.Add(new DbPermission(DbPermission.Type.ALTER_ANY_ASSEMBLY,              DbPermission.State.DENY,   "", "", ""));
		        allowAccess.Add(new DbPermission(DbPermission.Type.ALTER_ANY_DATABASE_DDL_TRIGGER, DbPermission.State.DENY,   "", "", ""));
		        allowAccess.Add(new DbPermission(DbPermission.Type.CREATE_PROCEDURE,               DbPermission.State.DENY,   "", "", ""));
		        allowAccess.Add(new DbPermission(DbPermission.Type.CREATE_FUNCTION,                DbPermission.State.DENY,   "", "", ""));
		        allowAccess.Add(new DbPermission(DbPermission.Type.VIEW_DEFINITION,                DbPermission.State.GRANT,  "dbo", "", ""));
		        allowAccess.Add(new DbPermission(DbPermission.Type.SELECT,                         DbPermission.State.GRANT,  "dbo", "", ""));
		        allowAccess.Add(new DbPermission(DbPermission.Type.UPDATE,                         DbPermission.State.GRANT,  "dbo", "", ""));
		        allowAccess.Add(new DbPermission(DbPermission.Type.INSERT,                         DbPermission.State.GRANT,  "dbo", "", ""));
		        allowAccess.Add(new DbPermission(DbPermission.Type.DELETE,                         DbPermission.State.GRANT,  "dbo", "", ""));
	    	}
	    	if (commonDb)
	    	{
	        	allowAccess.Add(new DbPermission(DbPermission.Type.CREATE_TABLE,                   DbPermission.State.GRANT,  "", "", ""));
	        	allowAccess.Add(new DbPermission(DbPermission.Type.CREATE_VIEW,                    DbPermission.State.GRANT,  "", "", ""));
	        	allowAccess.Add(new DbPermission(DbPermission.Type.REFERENCES,                     DbPermission.State.GRANT,  "dbo", "", ""));
		        allowAccess.Add(new DbPermission(DbPermission.Type.ALTER,                          DbPermission.State.GRANT,  "dbo", "", ""));
		        if (sysopPerm)
		        {
	    			allowAccess.Add(new DbPermission(DbPermission.Type.EXECUTE,                    DbPermission.State.GRANT,  ProcedureSchema, "", ""));
		        	allowAccess.Add(new DbPermission(DbPermission.Type.ALTER_ANY_USER,             DbPermission.State.GRANT,  "", "", ""));
			        allowAccess.Add(new DbPermission(DbPermission.Type.ALTER_ANY_ROLE,             DbPermission.State.DENY,  "", "", ""));
		        }
			}
	    	else if (!sysopPerm)
	    	{
		        // A regular database's users role is denied changes to the PRM.ACCESS_STR entry
		        // and to PRM and MEDARB rows.
		        allowAccess.Add(new DbPermission(DbPermission.Type.UPDATE,                         DbPermission.State.DENY,   "dbo", "PRM", "ACCESS_STR"));
		        allowAccess.Add(new DbPermission(DbPermission.Type.DELETE,                         DbPermission.State.DENY,   "dbo", "PRM", ""));
		        allowAccess.Add(new DbPermission(DbPermission.Type.UPDATE,                         DbPermission.State.DENY,   "dbo", "MEDARB", ""));
		        allowAccess.Add(new DbPermission(DbPermission.Type.DELETE,                         DbPermission.State.DENY,   "dbo", "MEDARB", ""));
		        allowAccess.Add(new DbPermission(DbPermission.Type.INSERT,                         DbPermission.State.DENY,   "dbo", "MEDARB", ""));
				
	    	}
	    	return allowAccess.ToArray();
	    }
	    
	    /// <summary>
	    /// Compares the principal's current permissions with the target set and rewrites them only
	    /// when they differ. It returns UNCHANGED, FIXED or ERROR, and errors from reading the
	    /// current permissions propagate.
	    /// </summary>
	    private InstallResult RepairPermissions(SqlConnection conn, string principalName, DbPermission[] perm)
	    {
	    	bool fixIt = false;

	    	DbPermission[] pCur = DbPermission.GetPermissions(conn, principalName);
	    	
	    	// With equal lengths and every target entry found by Equals, the sets are treated as
	    	// equal. For example, 13 current against 13 target with one entry different still
	    	// triggers a full rewrite.
	    	if (pCur.Length != perm.Length)
	    	{
	    		fixIt = true;
	    	}
	    	if (!fixIt)
	    	{
	    		foreach (var p in perm)
	    		{
	    			if (!Array.Exists<DbPermission>(pCur, x => p.Equals(x)))
	    			{
				    	fixIt = true;
				    	break;
	    			}
	    		}
	    	}
	    	if (fixIt)
	    	{
	    		try 
	    		{
		    		// Every current permission is revoked before the targets are saved, so no
		    		// extra grants remain. A failure midway returns ERROR and can leave the role
		    		// with only part of its permissions.
		    		foreach (var p in pCur)
		    		{
		    		  p.Revoke(conn, principalName);
		    		}
		    		foreach (var p in perm) 
		    		{
		    		  p.Save(conn, principalName);
		    		}
		    		return InstallResult.FIXED;
		    	} 
		    	catch (Exception)
		    	{
		    		return InstallResult.ERROR;
		    	}
	    	}
	    	return InstallResult.UNCHANGED;
	    }
	}
}
