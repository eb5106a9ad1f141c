/*
 * Models one SQL Server database permission as a type, a state and an optional schema, table and
 * column, and converts it between catalog rows and T-SQL. GetPermissions reads
 * sys.database_permissions for one principal and passes each row's short type and state codes
 * through the private constructor, which maps them to enums. Save and Revoke both build their
 * statement with SQLCmdText and run it on the caller's open connection. SQLCmdText spells the
 * enums with TypeText and StateText. Equals and GetHashCode let permissions be compared by value,
 * for example in sets or lookups.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace PeldeRa
{
	public class DbPermission
	{
		/// <summary>
		/// Permission kinds. UNKNOWN is what TypeFromText returns for a code it does not match. Any
		/// member without a case in TypeText, UNKNOWN included, makes TypeText throw, so such a
		/// permission cannot be saved or revoked.
		/// </summary>
		public enum Type
		{
			UNKNOWN,
			ALTER,
			ALTER_ANY_ASSEMBLY,
			ALTER_ANY_ASYMMETRIC_KEY,
			ALTER_ANY_APPLICATION_ROLE,
			ALTER_ANY_CERTIFIKATE,
			ALTER_ANY_DATASPACE,
			ALTER_ANY_DATABASE_EVENT_NOTIFICATION,
			ALTER_ANY_FULLTEXT_CATALOG,
			ALTER_ANY_MESSAGE_TYPE,
			ALTER_ANY_ROLE,
			ALTER_ANY_ROUTE,
			ALTER_ANY_REMOTE_SERVICE_BINDING,
			ALTER_ANY_CONTRACT,
			ALTER_ANY_SYMMETRIC_KEY,
			ALTER_ANY_SCHEMA,
			ALTER_ANY_SERVICE,
			ALTER_ANY_DATABASE_DDL_TRIGGER,
			ALTER_ANY_USER,
			AUTHENTICATE,
			BACKUP_DATABASE,
			BACKUP_LOG,
			CONTROL,
			CONNECT,
			CONNECT_REPLICATION,
			CHECKPOINT,
			CREATE_AGGREGATE,
			CREATE_ASYMMETRIC_KEY,
			CREATE_ASSEMBLY,
			CREATE_CERTIFICATE,
			CREATE_DATABASE,
			CREATE_DEFAULT,
			CREATE_DDL_EVENT_NOTIFICATION,
			CREATE_FUNCTION,
			CREATE_FULLTEXT_CATALOG,
			CREATE_MESSAGE_TYPE,
			CREATE_PROCEDURE,
			CREATE_QUEUE,
			CREATE_ROLE,
			CREATE_ROUTE,
			CREATE_RULE,
			CREATE_REMOTE_SERVICE_BINDING,
			CREATE_CONTRACT,
			CREATE_SYMMETRIC_KEY,
			CREATE_SCHEMA,
			CREATE_SYNONYM,
			CREATE_SEQUENCE,
			CREATE_SERVICE,
			CREATE_TABLE,
			CREATE_TYPE,
			CREATE_VIEW,
			CREATE_XML_SCHEMA_COLLECTION,
			DELETE,
			EXECUTE,
			IMPERSONATE,
			INSERT,
			RECEIVE,
			REFERENCES,
			SELECT,
			SEND,
			SHOWPLAN,
			SUBSCRIBE_QUERY_NOTIFICATIONS,
			TAKE_OWNERSHIP,
			UPDATE,
			VIEW_DEFINITION,
			VIEW_CHANGE_TRACKING,
			VIEW_DATABASE_STATE
		}

		/// <summary>
		/// UNKNOWN comes from an unmatched state code and makes StateText throw. WITH_GRANT is a
		/// grant that also carries the grant option.
		/// </summary>
		public enum State
		{
			UNKNOWN,
			DENY,
			GRANT,
			REVOKE,
			WITH_GRANT
		}

		/// <summary>
		/// An empty schema, table or column means no target at that level. SQLCmdText tests Length
		/// on each, and GetHashCode calls ToUpper on the schema, so none of these may be null.
		/// </summary>
		private string m_Schema;
		private string m_Table;
		private string m_Column;
		private Type m_Type;
		private State m_State;

		public string Schema {
			get { return m_Schema; }
		}

		/// <summary>
		/// Spells the type the way GRANT, DENY and REVOKE statements expect it, with spaces in
		/// place of the enum's underscores.
		/// </summary>
		public string TypeText
		{
			get
			{
				switch (m_Type) {
					case Type.ALTER:
						return "ALTER";
					case Type.ALTER_ANY_ASYMMETRIC_KEY:
						return "ALTER ANY ASYMMETRIC KEY";
					case Type.ALTER_ANY_APPLICATION_ROLE:
						return "ALTER ANY APPLICATION ROLE";
					case Type.ALTER_ANY_ASSEMBLY:
						return "ALTER ANY ASSEMBLY";
					case Type.ALTER_ANY_CERTIFIKATE:
						return "ALTER ANY CERTIFICATE";
					case Type.ALTER_ANY_DATASPACE:
						return "ALTER ANY DATASPACE";
					case Type.ALTER_ANY_DATABASE_EVENT_NOTIFICATION:
						return "ALTER ANY DATABASE EVENT NOTIFICATION";
					case Type.ALTER_ANY_FULLTEXT_CATALOG:
						return "ALTER ANY FULLTEXT CATALOG";
					case Type.ALTER_ANY_MESSAGE_TYPE:
						return "ALTER ANY MESSAGE TYPE";
					case Type.ALTER_ANY_ROLE:
						return "ALTER ANY ROLE";
					case Type.ALTER_ANY_ROUTE:
						return "ALTER ANY ROUTE";
					case Type.ALTER_ANY_REMOTE_SERVICE_BINDING:
						return "ALTER ANY REMOTE SERVICE BINDING";
					case Type.ALTER_ANY_CONTRACT:
						return "ALTER ANY CONTRACT";
					case Type.ALTER_ANY_SYMMETRIC_KEY:
						return "ALTER ANY SYMMETRIC KEY";
					case Type.ALTER_ANY_SCHEMA:
						return "ALTER ANY SCHEMA";
					case Type.ALTER_ANY_SERVICE:
						return "ALTER ANY SERVICE";
					case Type.ALTER_ANY_DATABASE_DDL_TRIGGER:
						return "ALTER ANY DATABASE DDL TRIGGER";
					case Type.ALTER_ANY_USER:
						return "ALTER ANY USER";
					case Type.AUTHENTICATE:
						return "AUTHENTICATE";
					case Type.BACKUP_DATABASE:
						return "BACKUP DATABASE";
					case Type.BACKUP_LOG:
						return "BACKUP LOG";
					case Type.CONTROL:
						return "CONTROL";
					case Type.CONNECT:
						return "CONNECT";
					case Type.CONNECT_REPLICATION:
						return "CONNECT REPLICATION";
					case Type.CHECKPOINT:
						return "CHECKPOINT";
					case Type.CREATE_AGGREGATE:
						return "CREATE AGGREGATE";
					case Type.CREATE_ASYMMETRIC_KEY:
						return "CREATE ASYMMETRIC KEY";
					case Type.CREATE_ASSEMBLY:
						return "CREATE ASSEMBLY";
					case Type.CREATE_CERTIFICATE:
						return "CREATE CERTIFICATE";
					case Type.CREATE_DATABASE:
						return "CREATE DATABASE";
					case Type.CREATE_DEFAULT:
						return "CREATE DEFAULT";
					case Type.CREATE_DDL_EVENT_NOTIFICATION:
						return "CREATE DATABASE DDL EVENT NOTIFICATION";
					case Type.CREATE_FUNCTION:
						return "CREATE FUNCTION";
					case Type.CREATE_FULLTEXT_CATALOG:
						return "CREATE FULLTEXT CATALOG";
					case Type.CREATE_MESSAGE_TYPE:
						return "CREATE MESSAGE TYPE";
					case Type.CREATE_PROCEDURE:
						return "CREATE PROCEDURE";
					case Type.CREATE_QUEUE:
						return "CREATE QUEUE";
					case Type.CREATE_ROLE:
						return "CREATE ROLE";
					case Type.CREATE_ROUTE:
						return "CREATE ROUTE";
					case Type.CREATE_RULE:
						return "CREATE RULE";
					case Type.CREATE_REMOTE_SERVICE_BINDING:
						return "CREATE REMOTE SERVICE BINDING";
					case Type.CREATE_CONTRACT:
						return "CREATE CONTRACT";
					case Type.CREATE_SYMMETRIC_KEY:
						return "CREATE SYMMETRIC KEY";
					case Type.CREATE_SCHEMA:
						return "CREATE SCHEMA";
					case Type.CREATE_SYNONYM:
						return "CREATE SYNONYM";
					case Type.CREATE_SEQUENCE:
						return "CREATE SEQUENCE";
					case Type.CREATE_SERVICE:
						return "CREATE SERVICE";
					case Type.CREATE_TABLE:
						return "CREATE TABLE";
					case Type.CREATE_TYPE:
						return "CREATE TYPE";
					case Type.CREATE_VIEW:
						return "CREATE VIEW";
					case Type.CREATE_XML_SCHEMA_COLLECTION:
						return "CREATE XML SCHEMA COLLECTION";
					case Type.DELETE:
						return "DELETE";
					case Type.EXECUTE:
						return "EXECUTE";
					case Type.IMPERSONATE:
						return "IMPERSONATE";
					case Type.INSERT:
						return "INSERT";
					case Type.RECEIVE:
						return "RECEIVE";
					case Type.REFERENCES:
						return "REFERENCES";
					case Type.SELECT:
						return "SELECT";
					case Type.SEND:
						return "SEND";
					case Type.SHOWPLAN:
						return "SHOWPLAN";
					case Type.SUBSCRIBE_QUERY_NOTIFICATIONS:
						return "SUBSCRIBE QUERY NOTIFICATIONS";
					case Type.TAKE_OWNERSHIP:
						return "TAKE OWNERSHIP";
					case Type.UPDATE:
						return "UPDATE";
					case Type.VIEW_DEFINITION:
						return "VIEW DEFINITION";
					case Type.VIEW_CHANGE_TRACKING:
						return "VIEW CHANGE TRACKING";
					case Type.VIEW_DATABASE_STATE:
						return "VIEW DATABASE STATE";
				}
				// Reached by UNKNOWN and by any enum member that has no case above.
				throw new InvalidOperationException("Unsupported permission type.");
			}
		}

		/// <summary>
		/// Gives the statement verb for the stored state. SQLCmdText ignores it when revoking.
		/// </summary>
		public string StateText
		{
			get
			{
				switch ( m_State )
				{
					case State.DENY:
						return "DENY";
					case State.GRANT:
						return "GRANT";
					case State.REVOKE:
						return "REVOKE";
					// WITH_GRANT still uses the GRANT verb. SQLCmdText appends the WITH GRANT
					// OPTION clause separately.
					case State.WITH_GRANT:
						return "GRANT";
				}
				throw new InvalidOperationException("Unsupported permission state.");
			}
		}

		// Constructor.
		public DbPermission(Type tp, State st, string schema = "", string table = "", string column = "")
		{
			// The default arguments are empty strings rather than null, so a database-level
			// permission needs only a type and a state.
			m_Schema = schema;
			m_Table = table;
			m_Column = column;

			m_Type = tp;
			m_State = st;
		}

		// Private constructor.
		private DbPermission(string tp, string st, string schema, string table, string column)
		{
			// Used only for catalog rows. A code that does not match leaves UNKNOWN here instead
			// of throwing, so reading never fails on a new code; the failure shows up only when
			// the permission is turned into SQL.
			m_Schema = schema;
			m_Table = table;
			m_Column = column;
			m_Type = TypeFromText(tp);
			m_State = StateFromText(st);
		}

		// Text to enum
		private Type TypeFromText( string text )
		{
			// Trim and ToUpper normalise the code before matching. The catalog type column is
			// fixed-width char(4), so a two-letter code arrives padded, for example "SL  ", which
			// trims to "SL" and maps to SELECT.
			switch (text.Trim().ToUpper())
			{
				case "AL":
					return Type.ALTER;
				case "ALAK":
					return Type.ALTER_ANY_ASYMMETRIC_KEY;
				case "ALAR":
					return Type.ALTER_ANY_APPLICATION_ROLE;
				case "ALAS":
					return Type.ALTER_ANY_ASSEMBLY;
				case "ALCF":
					return Type.ALTER_ANY_CERTIFIKATE;
				case "ALDS":
					return Type.ALTER_ANY_DATASPACE;
				case "ALED":
					return Type.ALTER_ANY_DATABASE_EVENT_NOTIFICATION;
				case "ALFT":
					return Type.ALTER_ANY_FULLTEXT_CATALOG;
				case "ALMT":
					return Type.ALTER_ANY_MESSAGE_TYPE;
				case "ALRL":
					return Type.ALTER_ANY_ROLE;
				case "ALRT":
					return Type.ALTER_ANY_ROUTE;
				case "ALSB":
					return Type.ALTER_ANY_REMOTE_SERVICE_BINDING;
				case "ALSC":
					return Type.ALTER_ANY_CONTRACT;
				case "ALSK":
					return Type.ALTER_ANY_SYMMETRIC_KEY;
				case "ALSM":
					return Type.ALTER_ANY_SCHEMA;
				case "ALSV":
					return Type.ALTER_ANY_SERVICE;
				case "ALTG":
					return Type.ALTER_ANY_DATABASE_DDL_TRIGGER;
				case "ALUS":
					return Type.ALTER_ANY_USER;
				case "AUTH":
					return Type.AUTHENTICATE;
				case "BADB":
					return Type.BACKUP_DATABASE;
				case "BALO":
					return Type.BACKUP_LOG;
				case "CL":
					return Type.CONTROL;
				case "CO":
					return Type.CONNECT;
				case "CORP":
					return Type.CONNECT_REPLICATION;
				case "CP":
					return Type.CHECKPOINT;
				case "CRAG":
					return Type.CREATE_AGGREGATE;
				case "CRAK":
					return Type.CREATE_ASYMMETRIC_KEY;
				case "CRAS":
					return Type.CREATE_ASSEMBLY;
				case "CRCF":
					return Type.CREATE_CERTIFICATE;
				case "CRDB":
					return Type.CREATE_DATABASE;
				case "CRDF":
					return Type.CREATE_DEFAULT;
				case "CRED":
					return Type.CREATE_DDL_EVENT_NOTIFICATION;
				case "CRFN":
					return Type.CREATE_FUNCTION;
				case "CRFT":
					return Type.CREATE_FULLTEXT_CATALOG;
				case "CRMT":
					return Type.CREATE_MESSAGE_TYPE;
				case "CRPR":
					return Type.CREATE_PROCEDURE;
				case "CRQU":
					return Type.CREATE_QUEUE;
				case "CRRL":
					return Type.CREATE_ROLE;
				case "CRRT":
					return Type.CREATE_ROUTE;
				case "CRRU":
					return Type.CREATE_RULE;
				case "CRSB":
					return Type.CREATE_REMOTE_SERVICE_BINDING;
				case "CRSC":
					return Type.CREATE_CONTRACT;
				case "CRSK":
					return Type.CREATE_SYMMETRIC_KEY;
				case "CRSM":
					return Type.CREATE_SCHEMA;
				case "CRSN":
					return Type.CREATE_SYNONYM;
				case "CRSO":
					return Type.CREATE_SEQUENCE;
				case "CRSV":
					return Type.CREATE_SERVICE;
				case "CRTB":
					return Type.CREATE_TABLE;
				case "CRTY":
					return Type.CREATE_TYPE;
				case "CRVW":
					return Type.CREATE_VIEW;
				case "CRXS":
					return Type.CREATE_XML_SCHEMA_COLLECTION;
				case "DL":
					return Type.DELETE;
				case "EX":
					return Type.EXECUTE;
				case "IM":
					return Type.IMPERSONATE;
				case "IN":
					return Type.INSERT;
				case "RC":
					return Type.RECEIVE;
				case "RF":
					return Type.REFERENCES;
				case "SL":
					return Type.SELECT;
				case "SN":
					return Type.SEND;
				case "SPLN":
					return Type.SHOWPLAN;
				case "SUQN":
					return Type.SUBSCRIBE_QUERY_NOTIFICATIONS;
				case "TO":
					return Type.TAKE_OWNERSHIP;
				case "UP":
					return Type.UPDATE;
				case "VW":
					return Type.VIEW_DEFINITION;
				case "VWCT":
					return Type.VIEW_CHANGE_TRACKING;
				case "VWDS":
					return Type.VIEW_DATABASE_STATE;
			}
			// Unmatched codes fall through to UNKNOWN rather than raising an error.
			return Type.UNKNOWN;
		}

		// Text to enum
		private State StateFromText(string text)
		{
			// The catalog state is a single letter and is matched after the same trimming and
			// upper-casing.
			switch (text.Trim().ToUpper())
			{
				case "D":
					return State.DENY;
				case "R":
					return State.REVOKE;
				case "G":
					return State.GRANT;
				case "W":
					return State.WITH_GRANT;
			}
			return State.UNKNOWN;
		}

		// Save permission to database
		public void Save(SqlConnection conn, string principalName)
		{
			// Runs the statement for the stored state, which is GRANT, DENY or GRANT ... WITH
			// GRANT OPTION. The connection must already be open, because it is used as is.
			using (SqlCommand cmd = new SqlCommand(SQLCmdText(principalName, false), conn))
			{
				cmd.ExecuteNonQuery();
			}
		}

		// Revoke permission (and do not grant grant option any longer)
		public void Revoke(SqlConnection conn, string principalName)
		{
			// Builds the same statement as Save, except that the verb is REVOKE and no WITH GRANT
			// OPTION suffix is added. The target and the principal are unchanged.
			using (SqlCommand cmd = new SqlCommand(SQLCmdText(principalName, true), conn))
			{
				cmd.ExecuteNonQuery();
			}
		}

		// Escape a name for use inside square brackets
		private static string QuoteName(string name)
		{
			// Doubles each closing bracket so the name cannot end the bracketed identifier early.
			// For example, "a]b" becomes "a]]b" and is written as [a]]b].
			return name.Replace("]", "]]");
		}

		// Build SQL command text
		// (Note: sys.fn_builtin_permissions(DEFAULT) will tell you what
		// permissions can be used inside security related SQL commands below)
		private string SQLCmdText(string principalName, bool revoke)
		{
			// The verb comes first, then the permission text. For example, SELECT with GRANT
			// starts "GRANT SELECT ".
			string q = (revoke ? "REVOKE" : this.StateText) + " " + this.TypeText + " ";
			// A schema with no table gives a schema-level target. This adds an extra space after
			// the type, which the server ignores.
			if (m_Schema.Length > 0 && m_Table.Length == 0)
			{
				q += " ON SCHEMA ::[" + QuoteName(m_Schema) + "] ";
			}
			else if (m_Schema.Length > 0)
			{ // { [Schema].[Table] | Schema.Table |[Table] }
				// A schema and a table give an object target written as [schema].[table]. A table
				// given without a schema gets no ON clause.
				q += "ON [" + QuoteName(m_Schema) + "].";
				q += "[" + QuoteName(m_Table) + "] ";
				if (m_Column.Length > 0)
				{ // { [Column] | ( column [ ,...n ] ) }
					// A single column is added in parentheses. For example, schema "dbo", table
					// "Orders" and column "Id" give "ON [dbo].[Orders] ([Id]) ".
					q += "([" + QuoteName(m_Column) + "]) ";
				}
			}
			// With an empty schema no ON clause is added, so the permission is database-level, as
			// in "GRANT CONNECT TO [app];".
			q += "TO [" + QuoteName(principalName) + "]";
			// Only WITH_GRANT adds this suffix, and only when granting; REVOKE takes no such
			// clause.
			if (this.m_State == State.WITH_GRANT && !revoke)
			{ // does not apply to DENY
				q += " WITH GRANT OPTION";
			}
			// Full example: SELECT, WITH_GRANT, schema "dbo", table "T" and principal "u" give
			// "GRANT SELECT ON [dbo].[T] TO [u] WITH GRANT OPTION;".
			q += ";"; // SQL statement terminator
			return q;
		}

        // Overload Equals
        public override bool Equals(object obj)
        {
			// A non-DbPermission argument fails the cast, and a null argument fails when y's
			// fields are read. In both cases the exception is caught and the result is false.
			try
			{
				DbPermission y = (DbPermission)obj;
				// Type and state must match exactly. Schema and table are compared ignoring case.
				// The column is compared case-sensitively.
				return m_Type == y.m_Type
					&& m_State == y.m_State
					&& string.Compare(m_Schema, y.m_Schema, true) == 0
					&& string.Compare(m_Table, y.m_Table, true) == 0
					&& string.Compare(m_Column, y.m_Column) == 0;
			}
			catch
			{
				// Reached for null or for another runtime type.
				return false;
			}
		}

		// Overload GetHashCode
		public override int GetHashCode()
		{
			// Combines only type, state and the upper-cased schema, so schema names that differ
			// only in case hash the same, matching Equals. Permissions that differ only by table
			// or column share a hash and are told apart by Equals.
			return m_Type.GetHashCode()
				^ m_State.GetHashCode()
				^ m_Schema.ToUpper().GetHashCode();
		}

		// Get permissions for a roll or user
		public static DbPermission[] GetPermissions(SqlConnection conn, string principalName)
		{
			// Collects one DbPermission per catalog row for the principal. If the principal has no
			// permissions, or does not exist, the result is an empty array.
			List<DbPermission> list = new List<DbPermission>();

			// The joins resolve each row's target. Class 1 rows get their object and its schema,
			// class 3 rows get the schema, and a non-zero minor_id adds the column. ISNULL turns a
			// missing name into an empty string, so database-level rows come back with all three
			// names empty.
			using (SqlCommand cmd = new SqlCommand("SELECT " +
				"P.class, " +
				"ISNULL(S.name, '') as [schema], " +
				"ISNULL(O.name, '') as [table], " +
				"ISNULL(C.name, '') as [column], " +
				"P.type, " +
				"P.state " +
				"FROM sys.database_permissions AS P " +
				"JOIN sys.database_principals AS R on R.principal_id = P.grantee_principal_id " +
				
				// Permissions on tables (class = 1)
				"LEFT JOIN sys.objects AS O ON P.class = 1 AND P.major_id = O.object_id " +

				// Permissions on schemas (class = 3) or table (class = 1)
				"LEFT JOIN sys.schemas AS S ON (P.class = 3 AND P.major_id = S.schema_id) OR (P.class = 1 AND O.schema_id = S.schema_id) " +

				// Permissions on columns (class = 1 and non-zero minor_id)
				"LEFT JOIN sys.columns AS C ON P.class = 1 AND P.minor_id <> 0 AND P.major_id = C.object_id AND P.minor_id = C.column_id " +

				"WHERE " +
				"r.name = @p;", conn))
				{
					// The principal name is bound to @p rather than placed in the SQL text.
					WeltaNor.AddWithValue(cmd.Parameters, "@p", principalName);
					using (SqlDataReader reader = cmd.ExecuteReader())
					{
						while (reader.Read())
						{
							// The class is read to keep the column order, but it is not passed on.
							// Whether a row is database, schema, object or column level is carried
							// only by which names are empty.
							byte cls = reader.GetByte(0);
							string sch = reader.GetString(1);
							string tbl = reader.GetString(2);
							string col = reader.GetString(3);
							// Type and state are read as raw catalog codes. The private
							// constructor decodes them.
							string tp = reader.GetString(4);
							string st = reader.GetString(5);
							// Names keep the case stored in the catalog. SQLCmdText quotes them
							// again whenever the permission is reapplied.
							list.Add(new DbPermission(tp, st, sch, tbl, col));
						}
					}
				}

			// Rows are returned in the order the server produced them, because the query has no
			// ORDER BY.
			return list.ToArray();
		}
	}
}
