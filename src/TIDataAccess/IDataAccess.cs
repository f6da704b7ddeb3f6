using System;
using System.Data;

namespace Dorvitec.TIDataAccess
{
	/// <summary>
	/// The caller's connection to its database; the filter controls read it through these calls.
	/// </summary>
	public interface IDataAccess
	{
		/// <summary>
		/// Runs the query and returns the first column of its first row.
		/// </summary>
		object ExecuteScalar(string sql);

		/// <summary>
		/// Runs the query and returns all of its rows.
		/// </summary>
		DataTable ExecuteDataTable(string sql);
	}
}
