// A stand-in for Microsoft SQL Server used by the product: the catalog. Each database is a SQLite file
// holding its tables, plus __objects (tables, procedures with their text) and __cols (T-SQL column types);
// master.sqlite also lists the databases. The sys.* views the scripts read are built from those.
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

	static readonly SqlT Name = new("nvarchar", 128), Small = new("smallint"), Tiny = new("tinyint"), Ch2 = new("char", 2), Desc = new("nvarchar", 60);

	/// <summary>SQL (a parenthesised SELECT) of a catalog view, filling its columns.</summary>
	public static string View(Session s, string db, string view, List<(string Name, SqlT Type)> cols)
	{
		string sch = s.Schema(db ?? s.CurDb);
		const string typeDesc = "CASE o.type WHEN 'U' THEN 'USER_TABLE' WHEN 'P' THEN 'SQL_STORED_PROCEDURE' WHEN 'V' THEN 'VIEW' WHEN 'FN' THEN 'SQL_SCALAR_FUNCTION' ELSE o.type END";
		string objects = $"SELECT o.object_id, o.name, 1 AS schema_id, 0 AS parent_object_id, o.type, {typeDesc} AS type_desc, o.create_date, o.create_date AS modify_date, 0 AS is_ms_shipped FROM {sch}.__objects o";
		(string sql, (string, SqlT)[] c) v = view switch
		{
			"sys.objects" or "sys.all_objects" => (objects, new[] { ("object_id", SqlT.Int), ("name", Name), ("schema_id", SqlT.Int), ("parent_object_id", SqlT.Int), ("type", Ch2), ("type_desc", Desc), ("create_date", SqlT.DateTime), ("modify_date", SqlT.DateTime), ("is_ms_shipped", SqlT.Bit) }),
			"sys.tables" or "sys.procedures" or "sys.views" => (objects + " WHERE o.type = '" + (view == "sys.tables" ? "U" : view == "sys.views" ? "V" : "P") + "'",
				new[] { ("object_id", SqlT.Int), ("name", Name), ("schema_id", SqlT.Int), ("parent_object_id", SqlT.Int), ("type", Ch2), ("type_desc", Desc), ("create_date", SqlT.DateTime), ("modify_date", SqlT.DateTime), ("is_ms_shipped", SqlT.Bit) }),
			"sys.columns" or "sys.all_columns" => ($"SELECT object_id, name, column_id, is_nullable, is_identity, type AS type_name FROM {sch}.__cols",
				new[] { ("object_id", SqlT.Int), ("name", Name), ("column_id", SqlT.Int), ("is_nullable", SqlT.Bit), ("is_identity", SqlT.Bit), ("type_name", Name) }),
			"sys.schemas" => ("SELECT 1 AS schema_id, 'dbo' AS name", new[] { ("schema_id", SqlT.Int), ("name", Name) }),
			"sys.databases" => ("SELECT database_id, name, create_date, 0 AS state, 'ONLINE' AS state_desc, 0 AS is_read_only FROM main.__databases",
				new[] { ("database_id", SqlT.Int), ("name", Name), ("create_date", SqlT.DateTime), ("state", Tiny), ("state_desc", Desc), ("is_read_only", SqlT.Bit) }),
			"information_schema.tables" => ($"SELECT {SqlLit(db ?? s.CurDb)} AS TABLE_CATALOG, 'dbo' AS TABLE_SCHEMA, name AS TABLE_NAME, CASE type WHEN 'V' THEN 'VIEW' ELSE 'BASE TABLE' END AS TABLE_TYPE FROM {sch}.__objects WHERE type IN ('U','V')",
				new[] { ("TABLE_CATALOG", Name), ("TABLE_SCHEMA", Name), ("TABLE_NAME", Name), ("TABLE_TYPE", new SqlT("varchar", 10)) }),
			"information_schema.columns" => ($"SELECT {SqlLit(db ?? s.CurDb)} AS TABLE_CATALOG, 'dbo' AS TABLE_SCHEMA, o.name AS TABLE_NAME, c.name AS COLUMN_NAME, c.column_id AS ORDINAL_POSITION, CASE c.is_nullable WHEN 1 THEN 'YES' ELSE 'NO' END AS IS_NULLABLE, c.type AS DATA_TYPE FROM {sch}.__cols c JOIN {sch}.__objects o ON o.object_id = c.object_id",
				new[] { ("TABLE_CATALOG", Name), ("TABLE_SCHEMA", Name), ("TABLE_NAME", Name), ("COLUMN_NAME", Name), ("ORDINAL_POSITION", SqlT.Int), ("IS_NULLABLE", new SqlT("varchar", 3)), ("DATA_TYPE", Name) }),
			"information_schema.routines" => ($"SELECT {SqlLit(db ?? s.CurDb)} AS ROUTINE_CATALOG, 'dbo' AS ROUTINE_SCHEMA, name AS ROUTINE_NAME, CASE type WHEN 'P' THEN 'PROCEDURE' ELSE 'FUNCTION' END AS ROUTINE_TYPE FROM {sch}.__objects WHERE type IN ('P','FN')",
				new[] { ("ROUTINE_CATALOG", Name), ("ROUTINE_SCHEMA", Name), ("ROUTINE_NAME", Name), ("ROUTINE_TYPE", new SqlT("varchar", 20)) }),
			_ => throw new SqlError(208, $"Invalid object name '{view}'."),
		};
		cols.AddRange(v.c);
		return "(" + v.sql + ")";
	}
	static string SqlLit(string s) => "'" + s.Replace("'", "''") + "'";
}
