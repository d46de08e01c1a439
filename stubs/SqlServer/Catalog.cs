// A stand-in for Microsoft SQL Server used by the product: the catalog. Each database is a SQLite file
// holding its tables, plus __objects (tables, procedures with their text) and __cols (T-SQL column types);
// master.sqlite also lists the databases (read through sys.databases).
using Microsoft.Data.Sqlite;

namespace SqlServerStandIn;

static class Catalog
{
	/// <summary>Creates the catalog tables in a new database file.</summary>
	public static void Create(string path, bool master)
	{
		using var c = new SqliteConnection("Data Source=" + path + ";Pooling=False");
		c.Open(); Values.Register(c, null);
		using var cmd = c.CreateCommand();
		cmd.CommandText = "PRAGMA journal_mode=WAL;" +
			"CREATE TABLE IF NOT EXISTS __objects(object_id INTEGER PRIMARY KEY AUTOINCREMENT, name TEXT NOT NULL COLLATE TSQL UNIQUE, type TEXT, body TEXT, create_date TEXT);" +
			"CREATE TABLE IF NOT EXISTS __cols(object_id INT, column_id INT, name TEXT COLLATE TSQL, type TEXT, is_identity INT, is_nullable INT, dflt TEXT);" +
			(master ? "CREATE TABLE IF NOT EXISTS __databases(database_id INTEGER PRIMARY KEY, name TEXT NOT NULL COLLATE TSQL UNIQUE, create_date TEXT);" +
				"INSERT OR IGNORE INTO __databases VALUES (1, 'master', __now());" : "");
		cmd.ExecuteNonQuery();
	}

	/// <summary>SQL (a parenthesised SELECT) of a catalog view, filling its columns: sys.databases, the one the scripts read.</summary>
	public static string View(string view, List<(string Name, SqlT Type)> cols)
	{
		if (view != "sys.databases") throw new SqlError(208, $"Invalid object name '{view}'.");
		cols.AddRange(new[] { ("database_id", SqlT.Int), ("name", new SqlT("nvarchar", 128)) });
		return "(SELECT database_id, name FROM main.__databases)";
	}
}
