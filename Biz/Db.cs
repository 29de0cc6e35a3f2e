namespace Elbenor.Biz
{
	using System;
	using System.Configuration;
	using System.Data;
	using System.IO;
	using Mono.Data.Sqlite;

	/// <summary>
	/// Opens the site's SQLite database (appSettings ConnectionString) and finds the site's files.
	/// Values go in as parameters @p0, @p1, ... in the order given.
	/// </summary>
	internal class Db
	{
		private Db()
		{}

		/// <summary>
		/// A path in the site's folder, the application's base directory
		/// </summary>
		internal static string MapPath(string url)
		{
			return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, url);
		}

		internal static DataTable Query(string sql, params object[] values)
		{
			DataTable table = new DataTable();
			using(SqliteCommand cmd = Command(sql, values))
			using(cmd.Connection)
				new SqliteDataAdapter(cmd).Fill(table);

			return table;
		}

		internal static object Scalar(string sql, params object[] values)
		{
			using(SqliteCommand cmd = Command(sql, values))
			using(cmd.Connection)
				return cmd.ExecuteScalar();
		}

		private static SqliteCommand Command(string sql, object[] values)
		{
			SqliteConnection conn = new SqliteConnection(ConfigurationManager.AppSettings["ConnectionString"]);
			conn.Open();

			SqliteCommand cmd = new SqliteCommand(sql, conn);
			for(int i = 0; i < values.Length; i++)
				cmd.Parameters.AddWithValue("@p" + i.ToString(), values[i]);

			return cmd;
		}
	}
}
