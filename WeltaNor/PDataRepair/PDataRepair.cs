using System.Data.SqlClient;

namespace PDataRepair
{
	/// <summary>
	/// Runs after DbInstall.Install on the same open connection, whose caller ignores its errors.
	/// It brings the permission data of the company databases already on the server in line with
	/// the freshly installed common database: every database that ListDB finds is repaired as an
	/// ordinary one. The common database itself was repaired by Install.
	/// </summary>
	public static class PDataRepair
	{
		public static void Repair(SqlConnection conn)
		{
			new PeldeRa.DbInstall().RepairAllDB(conn, "");
		}
	}
}
