// Stand-in for SQL Server and for the host program's data access: an IDataAccess over an
// in-memory SQLite database made from a SQL script. It rewrites only the T-SQL that Util sends.
using System;
using System.Data;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

using Dorvitec.TIDataAccess;

namespace Dorvitec.Stubs
{
	public class SqliteDataAccess:IDataAccess
	{
		private SqliteConnection connection=new SqliteConnection("Data Source=:memory:");

		public SqliteDataAccess(string script)
		{
			connection.Open();
			Command(script+";CREATE VIEW syscolumns AS SELECT m.name COLLATE NOCASE id,p.name COLLATE NOCASE name FROM sqlite_master m,pragma_table_info(m.name) p WHERE m.type='table'").ExecuteNonQuery();
		}

		private SqliteCommand Command(string sql)
		{
			sql=Regex.Replace(sql,@"WITH\s*\(NOLOCK\)","",RegexOptions.IgnoreCase);
			sql=Regex.Replace(sql,@"\bISNULL\(","IFNULL(",RegexOptions.IgnoreCase);
			sql=Regex.Replace(sql,@"DATEDIFF\(\s*YEAR\s*,\s*(\w+)\s*,\s*GETDATE\(\)\s*\)","(CAST(strftime('%Y','now','localtime') AS INT)-CAST(strftime('%Y',$1) AS INT))",RegexOptions.IgnoreCase);
			sql=Regex.Replace(sql,@"OBJECT_ID\(('[^']*')\)","$1",RegexOptions.IgnoreCase);
			return new SqliteCommand(sql,connection);
		}

		public object ExecuteScalar(string sql)
		{
			object o=Command(sql).ExecuteScalar();
			return o is long?(object)Convert.ToInt32(o):o;
		}

		public DataTable ExecuteDataTable(string sql)
		{
			DataTable dt=new DataTable();
			new SqliteDataAdapter(Command(sql)).Fill(dt);
			return dt;
		}
	}
}
