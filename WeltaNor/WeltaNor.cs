/*
 * Implements SQL Server CLR stored procedures that run on the context connection. They
 * authenticate application users against hashed credentials in a per-database MEDARB table, mirror
 * those users as SQL logins, change passwords, switch access control, list databases, and make,
 * list and restore file backups. Procedures that work inside one database record the caller's
 * current database, switch with USE, call the private helpers, then switch back in a finally
 * block; helpers that use unqualified table names depend on that switch. Results go back through
 * SqlContext.Pipe as single rows or streamed result sets, with 0 for success and nonzero for
 * failure. The backup procedures share a log file in the instance backup directory, which
 * PrepareBackup appends to and BackupList reads.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using Microsoft.SqlServer.Server;
using System.Security.Cryptography;
using System.IO;

/// <summary>
/// Holds no fields; all state lives in the server session's current database and in the backup log
/// file.
/// </summary>
public class WeltaNor
{
    /// <summary>
    /// Supplies the locale id given to every parameter built by AddWithValue and to every NVarChar
    /// result column, so all string values sent or returned share one LCID.
    /// </summary>
    private static int UseLocale()
    {
        return 1033;
    }
    /// <summary>
    /// Builds a parameter from the value's runtime type and stamps the shared locale on it before
    /// adding it. All parameterised commands in this class go through this method rather than
    /// SqlParameterCollection.AddWithValue.
    /// </summary>
    public static void AddWithValue(SqlParameterCollection param, string name, object p)
    {
        SqlParameter pm = new SqlParameter(name, p);
        pm.LocaleId = UseLocale();
        param.Add(pm);
    }
    /// <summary>
    /// Asks the server to bracket-quote an identifier with QUOTENAME, which costs one round trip
    /// per call. The result is spliced into USE, CREATE, DROP, BACKUP and RESTORE text, where
    /// parameters aren't allowed. QUOTENAME yields NULL for input longer than 128 characters, and
    /// DBNull.ToString() gives an empty string; the finally blocks test for that with
    /// activeDB.Length &gt; 0.
    /// </summary>
    public static string QuoteName(SqlConnection conn, string name)
    {
        using (SqlCommand command = new SqlCommand("SELECT QUOTENAME(@p);", conn))
        {
            AddWithValue(command.Parameters, "@p", name);
            return command.ExecuteScalar().ToString();
        }
    }
    /// <summary>
    /// Replaces every semicolon and single quote with an underscore and cuts the result to 128
    /// characters, so it can sit inside the single-quoted PASSWORD literal of CREATE LOGIN and
    /// ALTER LOGIN. Example: "a'b;c" becomes "a_b_c". The hash in MEDARB is computed from the
    /// unadjusted password, so only the SQL login receives this form.
    /// </summary>
    public static string AdjustPassword(string passwd)
    {
        passwd = passwd.Replace(';', '_');
        passwd = passwd.Replace('\'', '_');
        if (passwd.Length > 128)
        {
            passwd = passwd.Substring(0, 128);
        }
        return passwd;
    }

    /// <summary>
    /// Name of the database user that BraneliaBureauAcc checks for and creates.
    /// </summary>
    public static string BureauUserName()
    {
        return "SPCSBureau";
    }

    /// <summary>
    /// Derives the stored H2 hash from a password and the salt H1. H1 is cut to its first 32
    /// characters, so it must have at least 32, and is split into two 16-character halves. The
    /// halves are wrapped around the trimmed password together with a fixed string and the decimal
    /// length of the three parts. The text ends with a NUL character, is encoded with
    /// Encoding.Default and hashed with SHA-1. Login checks and ChangePassword both depend on this
    /// exact layout, so any change breaks every stored hash.
    /// </summary>
    private static string CalcH2(string strPwd, string strH1)
    {
        string h3 = "HASH_SALT_PLACEHOLDER_0000000000";
        string h1 = strH1.Substring(0, 32);
        // Trimming means that leading or trailing spaces in a password don't change the hash.
        string pwd = strPwd.Trim();
        string lenstring = (h1.Length + h3.Length + pwd.Length).ToString(); //Длина строки l1
        int lenh1_2 = h1.Length / 2;
        int lenh1_1 = h1.Length - lenh1_2;
        int lenh3_2 = h3.Length / 2;
        int lenh3_1 = h3.Length - lenh1_2;
        // With a 32-character h1 and the password "abc", lenstring is the decimal form of 35 plus
        // the fixed string's length. The pieces then run: head of the fixed string, h1[0..16),
        // "abc", lenstring, h1[16..32), the remaining fixed-string text, "\0".
        string str = h3.Substring(0, lenh3_2) + h1.Substring(0, lenh1_2) + pwd + lenstring + h1.Substring(lenh1_2, lenh1_1) + h3.Substring(lenh3_2, lenh3_1) + "\0";
        using (SHA1Managed sha = new SHA1Managed())
        {
            // Under the .NET Framework, Encoding.Default is the server's ANSI code page, so
            // non-ASCII passwords hash according to that code page.
            Byte[] bstr = Encoding.Default.GetBytes(str);
            return GarverenAccessEncoder.Bin2STR(sha.ComputeHash(bstr));
        }
    }

    /// <summary>
    /// Recomputes H2 from the candidate password and the stored H1, then compares it with the
    /// stored H2 ignoring case, so upper- and lower-case renderings of the same digest still match.
    /// </summary>
    private static bool LoginCheck(string strPwd, string strH1, string strH2)
    {
        return (string.Compare(CalcH2(strPwd, strH1), strH2, true) == 0);
    }

    /// <summary>
    /// Reads ACCESS_STR from the PRM table of the current database and lets GarverenAccessEncoder
    /// decide whether access control is on; callers must already have switched to the application
    /// database.
    /// </summary>
    private static bool AccessControlEnabled(SqlConnection conn)
    {
        using (SqlCommand command = new SqlCommand("SELECT ACCESS_STR FROM [PRM];", conn))
        {
            return GarverenAccessEncoder.AccessControlEnabled((string)command.ExecuteScalar());
        }
    }

    /// <summary>
    /// Looks up one MEDARB row by user ID through a three-part name, so the current database
    /// doesn't matter. On a hit it returns the three columns and true; with no row all outputs are
    /// empty strings and the result is false.
    /// </summary>
    private static bool GetAccData(SqlConnection conn, string strDB, string strUser, out string strH1, out string strH2, out string strAcc)
    {
        using (SqlCommand command = new SqlCommand(String.Format("SELECT [H1], [H2], [ACCESS] FROM {0}.[dbo].[MEDARB] WHERE [ID] = @usr;", QuoteName(conn, strDB)), conn))
        {
            AddWithValue(command.Parameters, "@usr", strUser);
            using (SqlDataReader dr = command.ExecuteReader())
            {
                if (dr.Read())
                {
                    strH1 = dr.GetString(0);
                    strH2 = dr.GetString(1);
                    strAcc = dr.GetString(2);
                    return true;
                }
            }
        }

        // Reached only when no row matched; out parameters must still be assigned before
        // returning.
        strH1 = "";
        strH2 = "";
        strAcc = "";

        return false;
    }

    /// <summary>
    /// Creates a database user in the current database for an existing login and adds it to each
    /// given role. An empty user name falls back to the login name, which NewLogin relies on. Role
    /// names are spliced unquoted into ALTER ROLE, so they must already be valid identifiers.
    /// </summary>
    public static void CreateUser(SqlConnection conn, string login_name, string user_name, string[] db_roles)
    {
        if (string.IsNullOrEmpty(user_name))
        {
            user_name = login_name;
        }

        using (SqlCommand command = new SqlCommand(String.Format("CREATE USER {0} FOR LOGIN {1};", QuoteName(conn, user_name), QuoteName(conn, login_name)), conn))
        {
            command.ExecuteNonQuery();
        }

        // int.Parse takes the leading number of the dotted ServerVersion text. ALTER ROLE ... ADD
        // MEMBER is available from major version 11; older servers use sp_addrolemember with
        // parameters instead.
        int majorVersion = int.Parse(conn.ServerVersion.Split('.')[0]);

        if (majorVersion > 10)
        {
            foreach (string db_role in db_roles)
            {
                using (SqlCommand command = new SqlCommand(String.Format("ALTER ROLE {0} ADD MEMBER {1};", db_role, QuoteName(conn, user_name)), conn))
                {
                    command.ExecuteNonQuery();
                }
            }
        }
        else
        {
            foreach (string db_role in db_roles)
            {
                using (SqlCommand command = new SqlCommand(String.Format("sp_addrolemember @role, @usr;"), conn))
                {
                    AddWithValue(command.Parameters, "@role", db_role);
                    AddWithValue(command.Parameters, "@usr", user_name);
                    command.ExecuteNonQuery();
                }
            }
        }
    }

    /// <summary>
    /// Drops the database user with this name from the current database only if it exists, so
    /// first-time and repeated calls don't fail.
    /// </summary>
    public static void DropUser(SqlConnection conn, string login_name)
    {
        using (SqlCommand command = new SqlCommand(String.Format("IF EXISTS(SELECT * FROM sys.database_principals WHERE name = @usr) BEGIN DROP USER {0} END;", QuoteName(conn, login_name)), conn))
        {
            AddWithValue(command.Parameters, "@usr", login_name);
            command.ExecuteNonQuery();
        }
    }

    /// <summary>
    /// Rebuilds the SQL login for an application user. The login is named
    /// "&lt;db&gt;_&lt;user&gt;", for example "Ftg1_U1". Any old login and its users are removed
    /// first. The login is then created with policy and expiry checks off and mapped into both the
    /// common database and the application database. Sysops get the sysops role in the common
    /// database and db_owner in their own; other users get the users role in both. The method
    /// returns true or throws, and it leaves the connection in strDB.
    /// </summary>
    private static bool NewLogin(SqlConnection conn, string strDB, string strCommonDB, string strUser, string strPwd, bool isSysOp)
    {
        strPwd = AdjustPassword(strPwd);
        string login_name = strDB+"_"+strUser;

        // Passing an empty common database skips DropLoginDo's first USE, so its first DropUser
        // runs in whatever database is current. When called through BraneliaAuth, that is the
        // common database.
        DropLoginDo(conn, strDB, "", login_name);

        using (SqlCommand command = new SqlCommand(string.Format("CREATE LOGIN {0} WITH PASSWORD = '{1}', CHECK_POLICY = OFF, CHECK_EXPIRATION = OFF;", QuoteName(conn, login_name), strPwd), conn))
        {
            command.ExecuteNonQuery();
        }
        // A USE changes the database for the rest of the session, so the CreateUser call inside
        // each block runs in the database just selected.
        using (SqlCommand command = new SqlCommand(string.Format("USE {0};", QuoteName(conn, strCommonDB)), conn))
        {
            command.ExecuteNonQuery();
            CreateUser(conn, login_name, "", new string[] { (isSysOp) ? PeldeRa.DbInstall.sysopsRole : PeldeRa.DbInstall.usersRole });
        }
        using (SqlCommand command = new SqlCommand(string.Format("USE {0};", QuoteName(conn, strDB)), conn))
        {
            command.ExecuteNonQuery();
            CreateUser(conn, login_name, "", new string[] { (isSysOp) ? "db_owner" : PeldeRa.DbInstall.usersRole });
        }

        return true;
    }

    /// <summary>
    /// Removes a login and its users in this order: the user in the common database (or in the
    /// current one when strCommonDB is empty), then the user in strDB, then the server login. Each
    /// drop happens only if the object is present. The connection is left in strDB, which callers
    /// undo in their finally blocks.
    /// </summary>
    private static void DropLoginDo(SqlConnection conn, string strDB, string strCommonDB, string login_name)
    {
        if (strCommonDB.Length > 0)
        {
            using (SqlCommand command = new SqlCommand(string.Format("USE {0};", QuoteName(conn, strCommonDB)), conn))
            {
                command.ExecuteNonQuery();
            }
        }

        DropUser(conn, login_name);

        using (SqlCommand command = new SqlCommand(String.Format("USE {0};", QuoteName(conn, strDB)), conn))
        {
            command.ExecuteNonQuery();
        }

        DropUser(conn, login_name);

        using (SqlCommand command = new SqlCommand(String.Format("IF EXISTS(SELECT * FROM master.sys.server_principals WHERE name = @usr) BEGIN DROP LOGIN {0} END;", QuoteName(conn, login_name)), conn))
        {
            AddWithValue(command.Parameters, "@usr", login_name);
            command.ExecuteNonQuery();
        }
    }

    /// <summary>
    /// Returns 0 when the application database exists, the user has a MEDARB row, the password
    /// hashes to the stored H2 and the SQL login was rebuilt; otherwise it returns 1. Database
    /// errors aren't caught here and propagate to BraneliaAuth.
    /// </summary>
    private static int LoginCheckDo(SqlConnection conn, string strDB, string strCommonDB, string strUser, string strPwd)
    {
        string h1;
        string h2;
        string acc;

        using (SqlCommand command = new SqlCommand("SELECT CASE WHEN EXISTS(SELECT * FROM sys.databases WHERE name = @db) THEN 1 ELSE 0 END;", conn))
        {
            AddWithValue(command.Parameters, "@db", strDB);
            // sys.databases is server-wide, so this existence check works from any current
            // database.
            if ((int)command.ExecuteScalar() == 1)
            {
                if (GetAccData(conn, strDB, strUser, out h1, out h2, out acc))
                {
                    // && short-circuits, so NewLogin runs only after the password check passes; a
                    // wrong password leaves logins unchanged.
                    if ((LoginCheck(strPwd, h1, h2)) && (NewLogin(conn, strDB, strCommonDB, strUser, strPwd, GarverenAccessEncoder.SysopFlag(acc))))
                    {
                        return 0;
                    }
                }
            }
        }

        return 1;
    }

    /// <summary>
    /// Sets a new password for an application user and returns 0 on success or 1 on failure. A
    /// fresh salt H1 comes from SHA-1 over a new GUID plus the user name. H2 is derived by CalcH2,
    /// and both are written to MEDARB in the current database with a UTC timestamp. If a server
    /// login "&lt;db&gt;_&lt;user&gt;" exists, its password is changed too; a missing login is not
    /// an error. An UPDATE that matches no row still counts as success.
    /// </summary>
    private static int ChangePassword(SqlConnection conn, string strDB, string strUser, string strPwd)
    {
        string login_name = strDB + "_" + strUser;
        try
        {
            string h1;
            using (SHA1Managed sha = new SHA1Managed())
            {
                // A new GUID on every call makes the salt differ on each change, even when the
                // password is the same.
                Guid guid = Guid.NewGuid();
                string tmp = guid.ToString() + strUser;
                h1 = GarverenAccessEncoder.Bin2STR(sha.ComputeHash(Encoding.Default.GetBytes(tmp))).ToUpper();
            }

            if (h1.Length == 0) return 1;

            string h2 = CalcH2(strPwd, h1);
            using (SqlCommand command = new SqlCommand("UPDATE [MEDARB] SET [H1] = @h1, [H2] = @h2, [TIMESTAMP] = SYSUTCDATETIME() WHERE ID = @usr;", conn))
            {
                AddWithValue(command.Parameters, "@h1", h1);
                AddWithValue(command.Parameters, "@h2", h2);
                AddWithValue(command.Parameters, "@usr", strUser);
                command.ExecuteNonQuery();
            }
        }
        catch
        {
            return 1;
        }

        // Only the login password is adjusted; MEDARB already holds the hash of the password
        // exactly as given.
        strPwd = AdjustPassword(strPwd);
        using (SqlCommand command = new SqlCommand("SELECT CASE WHEN EXISTS(SELECT * FROM master.sys.server_principals WHERE name = @usr) THEN 1 ELSE 0 END;", conn))
        {
            AddWithValue(command.Parameters, "@usr", login_name);
            // Only an existing login is altered, and the absence of one still returns 0.
            if ((int)command.ExecuteScalar() != 0)
            {
                try
                {
                    using (SqlCommand com = new SqlCommand(string.Format("ALTER LOGIN {0} WITH PASSWORD = '{1}', CHECK_POLICY = OFF, CHECK_EXPIRATION = OFF;", QuoteName(conn, login_name), strPwd), conn))
                    {
                        com.ExecuteNonQuery();
                    }
                }
                catch
                {
                    return 1;
                }
            }
        }

        return 0;
    }

    /// <summary>
    /// Drops every stored procedure, function and trigger in the current database. All names are
    /// read into lists first, because each reader has to be closed before the next command runs on
    /// the same context connection. The drops then run in order: procedures, functions, triggers.
    /// Names come back already quoted as [schema].[name].
    /// </summary>
    public static void DropProcedures(SqlConnection conn)
    {
        List<string> procList = new List<string>();
        List<string> funcList = new List<string>();
        List<string> triggerList = new List<string>();
        using (SqlCommand command = new SqlCommand("SELECT QUOTENAME(ROUTINE_SCHEMA) + '.' + QUOTENAME(ROUTINE_NAME) FROM INFORMATION_SCHEMA.ROUTINES WHERE ROUTINE_TYPE = 'PROCEDURE';", conn))
        {
            using (SqlDataReader dr = command.ExecuteReader())
            {
                while (dr.Read())
                {
                    procList.Add(dr.GetString(0));
                }
            }
        }
        using (SqlCommand command = new SqlCommand("SELECT QUOTENAME(ROUTINE_SCHEMA) + '.' + QUOTENAME(ROUTINE_NAME) FROM INFORMATION_SCHEMA.ROUTINES WHERE ROUTINE_TYPE = 'FUNCTION';", conn))
        {
            using (SqlDataReader dr = command.ExecuteReader())
            {
                while (dr.Read())
                {
                    funcList.Add(dr.GetString(0));
                }
            }
        }
        // Types TR and TA cover T-SQL and CLR triggers; the schema comes from each trigger's
        // parent object through the left joins.
        using (SqlCommand command = new SqlCommand("SELECT QUOTENAME(S.[NAME]) + '.' + QUOTENAME(TR.[NAME]) FROM sys.sysobjects AS TR LEFT JOIN sys.objects AS T ON TR.parent_obj = T.object_id LEFT JOIN sys.schemas AS S ON T.schema_id = S.schema_id WHERE TR.[TYPE] IN ('TR', 'TA');", conn))
        {
            using (SqlDataReader dr = command.ExecuteReader())
            {
                while (dr.Read())
                {
                    triggerList.Add(dr.GetString(0));
                }
            }
        }
        foreach(string s in procList)
        {
            using (SqlCommand command = new SqlCommand("DROP PROCEDURE " + s + ";", conn))
            {
                command.ExecuteNonQuery();
            }
        }
        foreach (string s in funcList)
        {
            using (SqlCommand command = new SqlCommand("DROP FUNCTION " + s + ";", conn))
            {
                command.ExecuteNonQuery();
            }
        }
        foreach (string s in triggerList)
        {
            using (SqlCommand command = new SqlCommand("DROP TRIGGER " + s + ";", conn))
            {
                command.ExecuteNonQuery();
            }
        }
    }


    /// <summary>
    /// Entry point for login checks, with two modes. If the common or application database name is
    /// empty, it returns a session count instead. Otherwise it validates the user and rebuilds the
    /// SQL login through LoginCheckDo, returning one row "res" with 0 for success or 1 for failure.
    /// The caller's database is restored in the finally block.
    /// </summary>
    [Microsoft.SqlServer.Server.SqlProcedure]
    public static void BraneliaAuth(SqlString strCommonDb, SqlString strDB, SqlString strUser, SqlString strPwd)
    {
        using (SqlConnection conn = new SqlConnection("context connection=true"))
        {
            conn.Open();
            string activeDB;

            // Count mode has two forms. With an empty user argument, the password argument is
            // treated as a database name, and sessions connected to that database are counted per
            // host, host process, login and program. Otherwise the user argument is a program
            // name, and sessions from that program in any database are counted per host, host
            // process and login.
            if (String.IsNullOrEmpty(strCommonDb.ToString()) || String.IsNullOrEmpty(strDB.ToString()))
            {
                string pgName = strUser.ToString();
                using (SqlCommand cmd = new SqlCommand("WITH CTE_ AS (SELECT HOSTNAME, HOSTPROCESS, LOGINAME from SYS.SYSPROCESSES " +
                    (String.IsNullOrEmpty(pgName) ? "WHERE DBID = DB_ID(@p) " : "WHERE DBID > 0 AND PROGRAM_NAME = @p ") +
                    (String.IsNullOrEmpty(pgName) ? "GROUP BY HOSTNAME, HOSTPROCESS, LOGINAME, PROGRAM_NAME)" : "GROUP BY HOSTNAME, HOSTPROCESS, LOGINAME) ") +
                    "SELECT COUNT(*) FROM CTE_;", conn))
                {
                    AddWithValue(cmd.Parameters, "@p", String.IsNullOrEmpty(pgName) ? strPwd : pgName);
                    int found = (int)cmd.ExecuteScalar();

                    SqlDataRecord record = new SqlDataRecord(new SqlMetaData[] { new SqlMetaData("res", SqlDbType.Int) });

                    record.SetSqlInt32(0, found);
                    SqlContext.Pipe.Send(record);

                    return;
                }
            }
            
            // The current database is captured already quoted, so the finally block can use it in
            // USE directly; an empty value skips the restore.
            using (SqlCommand command = new SqlCommand("SELECT DB_NAME();", conn))
            {
                activeDB = QuoteName(conn, command.ExecuteScalar().ToString());
            }

            try
            {
                // NewLogin's first DropUser depends on this switch to the common database.
                using (SqlCommand command = new SqlCommand(string.Format("USE {0};", QuoteName(conn, strCommonDb.ToString())), conn))
                {
                    command.ExecuteNonQuery();
                }

                int error = LoginCheckDo(conn, strDB.ToString(), strCommonDb.ToString(), strUser.ToString(), strPwd.ToString());

                SqlDataRecord record = new SqlDataRecord(new SqlMetaData[] { new SqlMetaData("res", SqlDbType.Int) });

                record.SetSqlInt32(0, error);
                SqlContext.Pipe.Send(record);

            }
            finally
            {
                if(activeDB.Length > 0)
                {
                    using (SqlCommand command = new SqlCommand(string.Format("USE {0};", activeDB), conn))
                    {
                        command.ExecuteNonQuery();
                    }
                }
            }
        }
    }

    /// <summary>
    /// Removes the login "&lt;db&gt;_&lt;user&gt;" together with its users in the common and
    /// application databases, then returns the session to its starting database. It sends no result
    /// row.
    /// </summary>
    [Microsoft.SqlServer.Server.SqlProcedure]
    public static void BraneliaDropUser(SqlString strCommonDB, SqlString strDB, SqlString strUser)
    {
        using (SqlConnection conn = new SqlConnection("context connection=true"))
        {
            string login_name = strDB.ToString() + "_" + strUser.ToString();

            conn.Open();
            string activeDB;
            using (SqlCommand command = new SqlCommand("SELECT DB_NAME();", conn))
            {
                activeDB = QuoteName(conn, command.ExecuteScalar().ToString());
            }

            try
            {
                DropLoginDo(conn, strDB.ToString(), strCommonDB.ToString(), login_name);
            }
            finally
            {
                if(activeDB.Length > 0)
                {
                    using (SqlCommand command = new SqlCommand(string.Format("USE {0};", activeDB), conn))
                    {
                        command.ExecuteNonQuery();
                    }
                }
            }
        }
    }

    /// <summary>
    /// Reports whether access control is enabled in the given database as one NVarChar row "mode",
    /// either "SPCSON" or "SPCSOFF", using DbInstall.HasAccessControl after switching to that
    /// database.
    /// </summary>
    [Microsoft.SqlServer.Server.SqlProcedure]
    public static void BraneliaGetAcc(SqlString strDB)
    {
        PeldeRa.DbInstall install = new PeldeRa.DbInstall();
        using (SqlConnection conn = new SqlConnection("context connection=true"))
        {
            // Starts empty because Open and the DB_NAME query sit inside the try block; if either
            // fails, the finally block sees an empty name and skips the USE.
            string activeDB = "";
            try
            {
                conn.Open();

                using (SqlCommand command = new SqlCommand("SELECT DB_NAME();", conn))
                {
                    activeDB = QuoteName(conn, command.ExecuteScalar().ToString());
                }
                using (SqlCommand command = new SqlCommand(string.Format("USE {0};", QuoteName(conn, strDB.ToString())), conn))
                {
                    command.ExecuteNonQuery();
                }

                bool isAccEnabled = install.HasAccessControl(conn);

                SqlDataRecord record = new SqlDataRecord(new SqlMetaData[] { new SqlMetaData("mode", SqlDbType.NVarChar, 128, UseLocale(), SqlCompareOptions.None) });

    	        record.SetString(0, (isAccEnabled)?"SPCSON":"SPCSOFF");
                SqlContext.Pipe.Send(record);
            }
            finally
            {
                if(activeDB.Length > 0)
                {
                    using (SqlCommand command = new SqlCommand(string.Format("USE {0};", activeDB), conn))
                    {
                        command.ExecuteNonQuery();
                    }
                }
            }
        }
    }
	
    /// <summary>
    /// Runs DbInstall.RepairAccessControl on the given database and returns one row with "res" and
    /// "mode". Unless the repair reports ERROR, a database whose owner is not sa (compared ignoring
    /// case) has all its procedures, functions and triggers dropped, and its owner is then changed
    /// to sa.
    /// </summary>
    [Microsoft.SqlServer.Server.SqlProcedure]
    public static void BraneliaSetAcc(SqlString strDB)
    {
        PeldeRa.DbInstall install = new PeldeRa.DbInstall();
        using (SqlConnection conn = new SqlConnection("context connection=true"))
        {
            conn.Open();
			
            string activeDB;
            using (SqlCommand command = new SqlCommand("SELECT DB_NAME();", conn))
            {
                activeDB = QuoteName(conn, command.ExecuteScalar().ToString());
            }

            try
            {
                using (SqlCommand command = new SqlCommand(string.Format("USE {0};", QuoteName(conn, strDB.ToString())), conn))
                {
                    command.ExecuteNonQuery();
                }

                string accEnabled = "";
                var res = install.RepairAccessControl(conn, false, out accEnabled);

                if (res != PeldeRa.DbInstall.InstallResult.ERROR)
                {
                    using (SqlCommand command = new SqlCommand("SELECT SUSER_SNAME(owner_sid) FROM sys.databases WHERE name = @db", conn))
                    {
                        AddWithValue(command.Parameters, "@db", strDB.ToString());
                        if (string.Compare("sa", (string)command.ExecuteScalar(), true) != 0)
                        {
                            // DropProcedures runs in strDB, which is the current database after
                            // the USE above.
                            DropProcedures(conn);
                            install.ChangeOwnerToSA(conn, strDB.ToString());
                        }
                    }
                }
                   
                SqlDataRecord record = new SqlDataRecord(new SqlMetaData[] {
                    new SqlMetaData("res", SqlDbType.Int),
                    new SqlMetaData("mode", SqlDbType.NVarChar, 128, UseLocale(), SqlCompareOptions.None) });

                // Both tests rely on the ordering of InstallResult values. A result at or above
                // CHANGE_ON gives res 1 and an empty mode; a result below it gives res 0 and the
                // mode text returned by RepairAccessControl.
                record.SetSqlInt32(0, (res >= PeldeRa.DbInstall.InstallResult.CHANGE_ON) ? 1 : 0);
                record.SetString(1, (res < PeldeRa.DbInstall.InstallResult.CHANGE_ON) ? accEnabled : "");
                SqlContext.Pipe.Send(record);
            }
            finally
            {
                if(activeDB.Length > 0)
                {
                    using (SqlCommand command = new SqlCommand(string.Format("USE {0};", activeDB), conn))
                    {
                        command.ExecuteNonQuery();
                    }
                }
            }
        }
    }

    /// <summary>
    /// Changes a user's password on behalf of an authenticating user. ret stays 2 when the
    /// authenticating user has no MEDARB row or isn't allowed; otherwise it takes ChangePassword's
    /// 0 or 1.
    /// </summary>
    [Microsoft.SqlServer.Server.SqlProcedure]
    public static void BraneliaPwd(SqlString strCommonDb, SqlString strDB, SqlString strUser, SqlString strPwd, SqlString strAuthUser, SqlString strAuthPwd)
    {
        using (SqlConnection conn = new SqlConnection("context connection=true"))
        {
            conn.Open();
            string activeDB;
            using (SqlCommand command = new SqlCommand("SELECT DB_NAME();", conn))
            {
                activeDB = QuoteName(conn, command.ExecuteScalar().ToString());
            }

            try
            {
                using (SqlCommand command = new SqlCommand(string.Format("USE {0};", QuoteName(conn, strDB.ToString())), conn))
                {
                    command.ExecuteNonQuery();
                }

                int ret;
                string h1;
                string h2;
                string acc;

                ret = 2;
                if (GetAccData(conn, strDB.ToString(), strAuthUser.ToString(), out h1, out h2, out acc))
                {
                    // The change is allowed when access control is off, or when the authenticating
                    // password matches and the authenticating user either is the target user
                    // (names compared ignoring case) or carries the sysop flag. Even with access
                    // control off, the authenticating user must exist in MEDARB, because
                    // GetAccData runs first.
                    if ((!AccessControlEnabled(conn)) || ((LoginCheck(strAuthPwd.ToString(), h1, h2)) && ((string.Compare(strUser.ToString(), strAuthUser.ToString(), true) == 0) || (GarverenAccessEncoder.SysopFlag(acc)))))
                    {
                        ret = ChangePassword(conn, strDB.ToString(), strUser.ToString(), strPwd.ToString());
                    }
                }

                SqlDataRecord record = new SqlDataRecord(new SqlMetaData("res", SqlDbType.Int));

                record.SetSqlInt32(0, ret);
                SqlContext.Pipe.Send(record);
            }
            finally
            {
                if(activeDB.Length > 0)
                {
                    using (SqlCommand command = new SqlCommand(string.Format("USE {0};", activeDB), conn))
                    {
                        command.ExecuteNonQuery();
                    }
                }
            }
        }
    }

    /// <summary>
    /// Changes a user's password with no authentication check and returns ChangePassword's 0 or 1
    /// in a single "res" row.
    /// </summary>
    [Microsoft.SqlServer.Server.SqlProcedure]
    public static void BraneliaPwdAdm(SqlString strDB, SqlString strUser, SqlString strPwd)
    {
        using (SqlConnection conn = new SqlConnection("context connection=true"))
        {
            conn.Open();
            string activeDB;
            using (SqlCommand command = new SqlCommand("SELECT DB_NAME();", conn))
            {
                activeDB = QuoteName(conn, command.ExecuteScalar().ToString());
            }

            try
            {
                using (SqlCommand command = new SqlCommand(string.Format("USE {0};", QuoteName(conn, strDB.ToString())), conn))
                {
                    command.ExecuteNonQuery();
                }

                int ret;

                ret = ChangePassword(conn, strDB.ToString(), strUser.ToString(), strPwd.ToString());

                SqlDataRecord record = new SqlDataRecord(new SqlMetaData("res", SqlDbType.Int));

                record.SetSqlInt32(0, ret);
                SqlContext.Pipe.Send(record);
            }
            finally
            {
                if(activeDB.Length > 0)
                {
                    using (SqlCommand command = new SqlCommand(string.Format("USE {0};", activeDB), conn))
                    {
                        command.ExecuteNonQuery();
                    }
                }
            }
        }
    }

    /// <summary>
    /// Streams every ID from MEDARB in the given database as "usr" rows. It uses a three-part name,
    /// so the current database is never changed.
    /// </summary>
    [Microsoft.SqlServer.Server.SqlProcedure]
    public static void BraneliaUsrLst(SqlString strDB)
    {
        using (SqlConnection conn = new SqlConnection("context connection=true"))
        {
            conn.Open();
            SqlDataRecord users = new SqlDataRecord(new SqlMetaData("usr", SqlDbType.NVarChar, 128, UseLocale(), SqlCompareOptions.None));

            SqlContext.Pipe.SendResultsStart(users);
            try
            {
                using (SqlCommand command = new SqlCommand(String.Format("SELECT [ID] FROM {0}.[dbo].[MEDARB];", QuoteName(conn, strDB.ToString())), conn))
                {
                    using (SqlDataReader dr = command.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            string user = dr.GetString(0);
                            users.SetString(0, user);
                            SqlContext.Pipe.SendResultsRow(users);
                        }
                    }
                }
            }
            finally
            {
                // SendResultsEnd runs even when the query fails, so the result set opened above is
                // always closed.
                SqlContext.Pipe.SendResultsEnd();
            }
        }
    }

    /// <summary>
    /// Reads the instance's BackupDirectory registry value through xp_instance_regread, whose row
    /// holds the value name in column 0 and the data in column 1. Returns an empty string when no
    /// row comes back.
    /// </summary>
    private static string GetBackupDir(SqlConnection conn)
    {
        using (SqlCommand command =
           new SqlCommand("master.dbo.xp_instance_regread  N'HKEY_LOCAL_MACHINE', N'Software\\Microsoft\\MSSQLServer\\MSSQLServer',N'BackupDirectory';", conn))
        {
            using (SqlDataReader dr = command.ExecuteReader())
            {
                if (dr.Read())
                {
                    return dr.GetString(1);
                }
            }
        }
        return "";
    }

    private static string PrepareBackup(SqlConnection conn, string dbName, string strType)
    {
        string file = strType+"_" + dbName + ".BAK";
        string s = GetBackupDir(conn);
        try
        {
            string fp = Path.Combine(s, file);
            if(File.Exists(fp))
            {
                File.Delete(fp);
            }
        }
        catch
        {
            file = strType + "_" + dbName + "_" + DateTime.Now.ToString("_yyyy_MM_dd_Hmm_ss") + ".BAK";
        }

        // The log line is written before the backup runs, so a failed backup still leaves an
        // entry; BraneliaXbckLst skips entries whose file is missing.
        using (StreamWriter w = File.AppendText(Path.Combine(s, "GarverenBackupLog.log")))
        {
            w.WriteLine(dbName + ":" + file);
        }

        return file;
    }

        /// <summary>
        /// Makes a copy-only backup of the given database, which leaves the regular backup sequence
        /// untouched, and returns "res" (0 or 1) with the file name. A bare file name in TO DISK
        /// lands in the instance's default backup directory, the same folder PrepareBackup cleans
        /// and logs to.
        /// </summary>
        [Microsoft.SqlServer.Server.SqlProcedure]
    public static void BraneliaXbck(SqlString strDB, SqlString strType)
    {
        using (SqlConnection conn = new SqlConnection("context connection=true"))
        {
            conn.Open();

            int res = 0;

            string fileName = "";
            try
            {
                string bckDB = QuoteName(conn, strDB.ToString());
                using (SqlCommand command = new SqlCommand(String.Format("BACKUP DATABASE {0} TO DISK = @file WITH COPY_ONLY;", bckDB), conn))
                {

                    fileName = PrepareBackup(conn, strDB.ToString(), strType.ToString());

                    AddWithValue(command.Parameters, "@file", fileName);
                    command.ExecuteNonQuery();
                }
            }
            catch
            {
                // Any failure, including one in PrepareBackup, reports 1; the name may then be
                // empty or hold the chosen file name.
                res = 1;
            }

            SqlDataRecord record = new SqlDataRecord(new SqlMetaData("res", SqlDbType.Int), new SqlMetaData("name", SqlDbType.NVarChar, 255, UseLocale(), SqlCompareOptions.None));

            record.SetSqlInt32(0, res);
            record.SetSqlString(1, fileName);
            SqlContext.Pipe.Send(record);
        }
    }

    /// <summary>
    /// Lists user databases, skipping the four system databases and distribution databases, and
    /// keeps those that contain a PRM table. When ftgTypes is not empty, it keeps only databases
    /// whose PRM.PRG_TYPE occurs in ftgTypes. This is a substring test, so with ftgTypes "AB,CD"
    /// both "CD" and "B" match. The first reader is read fully into dbList before any other command
    /// runs on the connection.
    /// </summary>
    public static List<string> ListDB(SqlConnection conn, string ftgTypes)
    {
        List<string> dbList = new List<string>();

        using (SqlCommand command = new SqlCommand("SELECT name FROM master.sys.databases WHERE is_distributor = 0 AND name NOT IN ('master', 'model', 'tempdb', 'msdb');", conn))
        {
            using (SqlDataReader dr = command.ExecuteReader())
            {
                while (dr.Read())
                {
                    dbList.Add(dr.GetString(0));
                }
            }
        }

        List<string> sList = new List<string>();

        foreach (string db in dbList)
        {
            using (SqlCommand command = new SqlCommand(string.Format("SELECT CASE WHEN EXISTS (SELECT * FROM {0}.sys.tables WHERE name = 'PRM') THEN 1 ELSE 0 END;",
                QuoteName(conn, db)), conn))
            {
                int res = (int)command.ExecuteScalar();

                if (res != 0)
                {
                    sList.Add(db);
                }
            }
        }

        List<string> fList = new List<string>();

        foreach (string db in sList)
        {
            if (ftgTypes.Length == 0)
            {
                fList.Add(db);
            }
            else
            {
                using (SqlCommand command = new SqlCommand(string.Format("SELECT [PRG_TYPE] FROM {0}.[dbo].[PRM];", QuoteName(conn, db)), conn))
                {
                    string ft = (string)command.ExecuteScalar();
                    if (ftgTypes.Contains(ft))
                    {
                        fList.Add(db);
                    }
                }
            }
        }

        return fList;
    }

    /// <summary>
    /// Returns ListDB's result as a one-column "name" result set; an empty filter lists every
    /// database that has a PRM table.
    /// </summary>
    [Microsoft.SqlServer.Server.SqlProcedure]
    public static void BraneliaList(SqlString strFtgTypes)
    {
        using (SqlConnection conn = new SqlConnection("context connection=true"))
        {
            conn.Open();

            List<string> dblist = ListDB(conn, strFtgTypes.ToString());

            SqlDataRecord record = new SqlDataRecord(new SqlMetaData("name", SqlDbType.NVarChar, 128, UseLocale(), SqlCompareOptions.None));

            SqlContext.Pipe.SendResultsStart(record);

            foreach (string db in dblist)
            {
                record.SetString(0, db);
                SqlContext.Pipe.SendResultsRow(record);
            }

            SqlContext.Pipe.SendResultsEnd();
        }

    }

    private static List<string> BackupList(string backupDir, string ftg)
    {
        List<string> logList = new List<string>();

        if (backupDir.Length > 0)
        {
            try
            {
                var lines = File.ReadAllLines(Path.Combine(backupDir, "GarverenBackupLog.log"));
                foreach (string line in lines)
                {
                    string[] xx = line.Split(':');
                    if (xx.Length == 2)
                    {
                        if ((ftg.Length == 0) || (string.Compare(xx[0], ftg, true) == 0))
                        {
                            if (!(logList.Exists(f => f == line)))
                            {
                                logList.Add(line);
                            }
                        }
                    }
                }
            }
            catch
            {
            }
        }

        return logList;
    }

    /// <summary>
    /// Streams one row per logged backup of the given database (of all databases when the argument
    /// is empty) whose file still exists. Each row holds the file name, the file's creation time
    /// and the database name.
    /// </summary>
    [Microsoft.SqlServer.Server.SqlProcedure]
    public static void BraneliaXbckLst(SqlString db)
    {
        SqlDataRecord record = new SqlDataRecord(new SqlMetaData("name", SqlDbType.NVarChar, 255, UseLocale(), SqlCompareOptions.None),
            new SqlMetaData("tm", SqlDbType.DateTime), new SqlMetaData("ftg", SqlDbType.NVarChar, 128, UseLocale(), SqlCompareOptions.None));

        SqlContext.Pipe.SendResultsStart(record);

        using (SqlConnection conn = new SqlConnection("context connection=true"))
        {
            conn.Open();

            string ftg = db.ToString();
            string lp = GetBackupDir(conn);

            foreach(string s in BackupList(lp, ftg))
            {
                string[] xx = s.Split(':');
                // BackupList guarantees exactly two parts, so index 1 is the file name.
                string file = xx[1];
                string str = Path.Combine(lp, file);
                if (File.Exists(str))
                {
                    DateTime tm = File.GetCreationTime(str);
                    record.SetString(0, file);
                    record.SetDateTime(1, tm);
                    record.SetString(2, xx[0]);
                    SqlContext.Pipe.SendResultsRow(record);
                }
            }
        }

        SqlContext.Pipe.SendResultsEnd();
    }

    /// <summary>
    /// Reads the instance's default data and log folders from SERVERPROPERTY. A SELECT without FROM
    /// returns one row, so a call that doesn't throw returns true.
    /// </summary>
    private static bool FindSQLFilePaths(SqlConnection conn, out string mdfPath, out string ldfPath)
    {
        mdfPath = "";
        ldfPath = "";

        using (SqlCommand command = new SqlCommand("SELECT SERVERPROPERTY('InstanceDefaultDataPath'), SERVERPROPERTY('InstanceDefaultLogPath');", conn))
        {
            using (SqlDataReader dr = command.ExecuteReader())
            {
                if (dr.Read())
                {
                    mdfPath = dr.GetString(0);
                    ldfPath = dr.GetString(1);
                    return true;
                }
            }
        }

        return false;
    }

    /// <summary>
    /// Restores a logged backup file into the database named ftgNew and returns 0. It returns 1
    /// when the default file paths can't be read or no log entry names bkFile (ignoring case). It
    /// opens its own context connection, and errors from RESTORE propagate to BraneliaXbckInst.
    /// </summary>
    private static int InstallXBck(string bkFile, string ftgNew)
    {
        using (SqlConnection conn = new SqlConnection("context connection=true"))
        {
            conn.Open();
            string lp = GetBackupDir(conn);

            List<string> boList = BackupList(lp, "");
            string mdfPath, ldfPath;

            if (FindSQLFilePaths(conn, out mdfPath, out ldfPath))
            {
                string selection = boList.Find(f => string.Compare(f.Split(':')[1], bkFile, true) == 0);
                if (!(String.IsNullOrEmpty(selection)))
                {
                    string[] xx = selection.Split(':');
                    string ftgOld = xx[0];
                    string file = xx[1];
                    // Restoring under a new name moves the data and log files into the default
                    // folders as "<new>.MDF" and "<new>_Log.LDF", then renames the logical files.
                    // This assumes the backup's logical names are "<old>" and "<old>_Log".
                    // Example: entry "Ftg1:X_Ftg1.BAK" restored as "Ftg2" gives Ftg2.MDF and
                    // Ftg2_Log.LDF, with logical names Ftg2 and Ftg2_Log. The != test is
                    // case-sensitive.
                    if ((ftgOld.Length > 0) && (ftgOld != ftgNew))
                    {
                        using (SqlCommand command =
                            new SqlCommand(string.Format("RESTORE DATABASE {0} FROM DISK = @file WITH REPLACE, MOVE @mdfsrc TO @mdfdst, MOVE @ldfsrc TO @ldfdst;", QuoteName(conn, ftgNew)), conn))
                        {
                            AddWithValue(command.Parameters, "@file", Path.Combine(lp, file));
                            AddWithValue(command.Parameters, "@mdfsrc", ftgOld);
                            AddWithValue(command.Parameters, "@mdfdst", Path.Combine(mdfPath, ftgNew + ".MDF"));
                            AddWithValue(command.Parameters, "@ldfsrc", ftgOld + "_Log");
                            AddWithValue(command.Parameters, "@ldfdst", Path.Combine(ldfPath, ftgNew + "_Log.LDF"));
                            command.ExecuteNonQuery();
                        }
                        using (SqlCommand command = new SqlCommand(string.Format("ALTER DATABASE {0} MODIFY FILE (NAME = {1}, NEWNAME = {2});",
                            QuoteName(conn, ftgNew), QuoteName(conn, ftgOld), QuoteName(conn, ftgNew)), conn))
                        {
                            command.ExecuteNonQuery();
                        }
                        using (SqlCommand command = new SqlCommand(string.Format("ALTER DATABASE {0} MODIFY FILE (NAME = {1}, NEWNAME = {2});",
                            QuoteName(conn, ftgNew), QuoteName(conn, ftgOld + "_Log"), QuoteName(conn, ftgNew + "_Log")), conn))
                        {
                            command.ExecuteNonQuery();
                        }
                    }
                    else
                    {
                        // Used for the same name, or for an entry with an empty database name:
                        // REPLACE overwrites the existing database and keeps the file locations
                        // recorded in the backup.
                        using (SqlCommand command = new SqlCommand(string.Format("RESTORE DATABASE {0} FROM DISK = @file WITH REPLACE;", QuoteName(conn, ftgNew)), conn))
                        {
                            AddWithValue(command.Parameters, "@file", Path.Combine(lp, file));
                            command.ExecuteNonQuery();
                        }
                    }

                    return 0;
                }
            }
        }
        return 1;
    }

    /// <summary>
    /// Wraps InstallXBck so that any exception is reported as res 1 instead of failing the
    /// procedure call.
    /// </summary>
    [Microsoft.SqlServer.Server.SqlProcedure]
    public static void BraneliaXbckInst(SqlString bkName, SqlString db)
    {
        SqlDataRecord record = new SqlDataRecord(new SqlMetaData("res", SqlDbType.Int));
        try
        {
            int res = InstallXBck(bkName.ToString(), db.ToString());

            record.SetSqlInt32(0, res);
        }
        catch
        {
            record.SetSqlInt32(0, 1);
        }

        SqlContext.Pipe.Send(record);
    }

    /// <summary>
    /// Creates the user named by BureauUserName in the given database, mapped to the login returned
    /// by DbInstall.FindGuestUserGroup and added to db_owner. res is 0 when the user was created,
    /// and 1 when it already exists or anything fails. The inner try starts after the USE, so the
    /// switch back to the caller's database only runs once the switch has succeeded.
    /// </summary>
    [Microsoft.SqlServer.Server.SqlProcedure]
    public static void BraneliaBureauAcc(SqlString strDB)
    {
        SqlDataRecord record = new SqlDataRecord(new SqlMetaData("res", SqlDbType.Int));
        try
        {
            using (SqlConnection conn = new SqlConnection("context connection=true"))
            {
                conn.Open();
                string activeDB;
                using (SqlCommand command = new SqlCommand("SELECT DB_NAME();", conn))
                {
                    activeDB = QuoteName(conn, command.ExecuteScalar().ToString());
                }
                using (SqlCommand command = new SqlCommand(string.Format("USE {0};", QuoteName(conn, strDB.ToString())), conn))
                {
                    command.ExecuteNonQuery();
                }

                try
                {
                    PeldeRa.DbInstall install = new PeldeRa.DbInstall();
                    string guest = install.FindGuestUserGroup(conn);

                    if (String.IsNullOrEmpty(guest))
                    {
                        record.SetSqlInt32(0, 1);
                    }

                    string usr = BureauUserName();
                    // The leading dot leaves the database part of the name empty, so the check
                    // runs against the current database, strDB.
                    using (SqlCommand command = new SqlCommand("SELECT CASE WHEN EXISTS(SELECT * FROM .sys.database_principals WHERE name = @usr) THEN 1 ELSE 0 END;", conn))
                    {
                        AddWithValue(command.Parameters, "@usr", usr);
                        if ((int)command.ExecuteScalar() == 0)
                        {
                            // CreateUser takes the login before the user, so the guest name is the
                            // login and BureauUserName is the new user.
                            CreateUser(conn, guest, usr, new string[] { "db_owner" });
                            record.SetSqlInt32(0, 0);
                        }
                        else
                        {
                            record.SetSqlInt32(0, 1);
                        }
                    }
                }
                finally
                {
                    if(activeDB.Length > 0)
                    {
                        using (SqlCommand command = new SqlCommand(string.Format("USE {0};", activeDB), conn))
                        {
                            command.ExecuteNonQuery();
                        }
                    }
                }
            }
        }
        catch (Exception)
        {
            record.SetSqlInt32(0, 1);
        }

        SqlContext.Pipe.Send(record);
    }
}
