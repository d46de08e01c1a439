// A stand-in for Microsoft SQL Server used by the product: T-SQL value conversions and the built-in
// functions, registered on each SQLite connection so that translated queries behave as in T-SQL.
using System.Globalization;
using Microsoft.Data.Sqlite;

namespace SqlServerStandIn;

/// <summary>An error that SqlClient raises as SqlException (number, class, state).</summary>
sealed class SqlError : Exception
{
	public readonly int Number; public readonly byte Class, State; public bool StatementOnly; public int Line; public string Proc;
	/// <summary>The last error made on this thread (SQLite reports errors of its functions by message only).</summary>
	[ThreadStatic] public static SqlError Last;
	public SqlError(int number, string message, byte cls = 16, byte state = 1, bool statementOnly = false) : base(message) { Number = number; Class = cls; State = state; StatementOnly = statementOnly; Last = this; }
}

static class Values
{
	static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
	public const string DateFormat = "yyyy-MM-dd HH:mm:ss.fff";

	/// <summary>Converts a value to the CLR form of a T-SQL type (T-SQL implicit/explicit conversion). assign: errors on truncation.</summary>
	public static object Convert(object v, SqlT t, bool assign = false)
	{
		if (v == null || v is DBNull) return null;
		try
		{
			switch (t.Name)
			{
				case "bit": return v is string s0 ? (s0.Trim().ToLowerInvariant() is "true" ? true : s0.Trim().ToLowerInvariant() is "false" ? false : ToDec(v) != 0) : ToDec(v) != 0;
				case "int": case "bigint": case "smallint": case "tinyint":
					{
						decimal d = v is string s ? decimal.Parse(s.Trim(), NumberStyles.Float, Inv) : ToDec(v);
						if (v is string s2 && s2.Contains('.')) throw new SqlError(245, $"Conversion failed when converting the varchar value '{s2}' to data type {t.Name}.");
						long l = (long)decimal.Truncate(d);
						long max = t.Name switch { "int" => int.MaxValue, "smallint" => short.MaxValue, "tinyint" => 255, _ => long.MaxValue };
						long min = t.Name switch { "int" => int.MinValue, "smallint" => short.MinValue, "tinyint" => 0, _ => long.MinValue };
						if (l > max || l < min) throw new SqlError(8115, $"Arithmetic overflow error converting expression to data type {t.Name}.");
						return l;
					}
				case "decimal":
					{
						decimal d = v is string s ? decimal.Parse(s.Trim(), NumberStyles.Float, Inv) : ToDec(v);
						// Only the scale is applied here, so a value too large for the declared
						// precision is returned as it is, whereas SQL Server raises arithmetic
						// overflow error 8115.
						return Math.Round(d, t.Scale, MidpointRounding.AwayFromZero);
					}
				case "float": return v is string s1 ? double.Parse(s1.Trim(), NumberStyles.Float, Inv) : v is DateTime dt1 ? (dt1 - new DateTime(1900, 1, 1)).TotalDays : System.Convert.ToDouble(v is bool b1 ? (b1 ? 1 : 0) : v, Inv);
				case "datetime": case "date":
					{
						DateTime d = v switch
						{
							DateTime x => x,
							string s => ParseDate(s),
							_ => new DateTime(1900, 1, 1).AddDays(System.Convert.ToDouble(v, Inv)),
						};
						if (t.Name == "date") return d.Date;
						// This keeps whole milliseconds, whereas SQL Server's datetime rounds to
						// steps of .000, .003 or .007 seconds: 12:00:00.001 stays .001 here but
						// becomes .000 in SQL Server.
						return new DateTime(d.Ticks - d.Ticks % 10000); // milliseconds
					}
				default:
					{
						string s = ToStr(v);
						if (t.Name is "char" or "nchar" && t.Size > 0 && s.Length < t.Size) s = s.PadRight(t.Size);
						if (t.Size > 0 && s.Length > t.Size)
						{
							if (assign) throw new SqlError(8152, "String or binary data would be truncated.", statementOnly: true);
							s = s[..t.Size];
						}
						return s;
					}
			}
		}
		catch (SqlError) { throw; }
		catch (Exception)
		{
			string src = v is string ? "varchar" : v is DateTime ? "datetime" : "numeric";
			throw new SqlError(src == "varchar" ? 245 : 529, src == "varchar" ? $"Conversion failed when converting the varchar value '{v}' to data type {t.Name}." : $"Explicit conversion from data type {src} to {t.Name} is not allowed.");
		}
	}
	static decimal ToDec(object v) => v switch { bool b => b ? 1 : 0, double d => (decimal)d, DateTime dt => (decimal)(dt - new DateTime(1900, 1, 1)).TotalDays, _ => System.Convert.ToDecimal(v, Inv) };

	public static DateTime ParseDate(string s)
	{
		s = s.Trim();
		string[] f = { DateFormat, "yyyy-MM-dd HH:mm:ss", "yyyy-MM-dd HH:mm", "yyyy-MM-dd", "yyyyMMdd", "yyyyMMdd HH:mm:ss", "yyyy-MM-ddTHH:mm:ss", "yyyy-MM-ddTHH:mm:ss.fff", "yyyy-MM-dd HH:mm:ss.fffffff", "dd.MM.yyyy", "dd.MM.yyyy HH:mm:ss" };
		if (DateTime.TryParseExact(s, f, Inv, DateTimeStyles.None, out var d)) return d;
		return DateTime.Parse(s, Inv);
	}

	/// <summary>The text of a value as T-SQL converts it to (n)varchar.</summary>
	public static string ToStr(object v) => v switch
	{
		string s => s,
		bool b => b ? "1" : "0",
		long or int or short or byte => System.Convert.ToString(v, Inv),
		decimal d => d.ToString(Inv),
		double d => d.ToString("0.##############", Inv),
		DateTime d => d.ToString("MMM dd yyyy  h:mmtt", Inv).Replace(" 0", "  "),
		_ => System.Convert.ToString(v, Inv),
	};

	/// <summary>The SQLite storage form of a value (parameters and stored data).</summary>
	public static object ToDb(object v) => v switch
	{
		null => DBNull.Value,
		bool b => b ? 1L : 0L,
		DateTime d => d.ToString(DateFormat, Inv),
		decimal d => d == decimal.Truncate(d) && Math.Abs(d) < long.MaxValue ? (object)(long)d : (double)d,
		_ => v,
	};

	/// <summary>The T-SQL type guessed from a stored value when nothing else tells it.</summary>
	public static SqlT Guess(object v) => v switch
	{
		long l => l is >= int.MinValue and <= int.MaxValue ? SqlT.Int : SqlT.BigInt,
		double => SqlT.Float,
		_ => SqlT.NVarMax,
	};

	static int Cmp(string a, string b) => string.Compare(a?.TrimEnd(' '), b?.TrimEnd(' '), StringComparison.OrdinalIgnoreCase);

	static DateTime D(object v) => (DateTime)Convert(v, SqlT.DateTime);
	static string P(string part) => part.ToLowerInvariant();

	/// <summary>Registers the collation and the T-SQL built-ins on a connection.</summary>
	public static void Register(SqliteConnection c, Session s)
	{
		c.CreateCollation("TSQL", Cmp);
		c.CreateFunction("__conv", (string type, object v, long assign) => ToDb(Convert(v, SqlT.Parse(type), assign == 1)), isDeterministic: true);
		c.CreateFunction("__now", () => DateTime.Now.ToString(DateFormat, Inv));
		c.CreateFunction("__len", (object v) => v == null ? null : (object)(long)ToStr(v).TrimEnd(' ').Length, isDeterministic: true);
		c.CreateFunction("__charindex", (string f, string v) => f == null || v == null ? null : (object)(long)(v.IndexOf(f, StringComparison.OrdinalIgnoreCase) + 1), isDeterministic: true);
		c.CreateFunction("__nz", (object v) => v is long l && l == 0 || v is double d && d == 0 ? throw new SqlError(8134, "Divide by zero error encountered.") : v, isDeterministic: true);
		c.CreateFunction("__nchar", (object n) => n == null ? null : ((char)System.Convert.ToInt32(n)).ToString(), isDeterministic: true);
		c.CreateFunction("__unicode", (string v) => string.IsNullOrEmpty(v) ? null : (object)(long)v[0], isDeterministic: true);
		c.CreateFunction("__dateadd", (string part, long n, object d) =>
		{
			if (d == null) return null; var x = D(d);
			// Only day and minute are accepted. SQL Server's DATEADD also takes year, month, hour,
			// second and the other date parts, which give error 155 in this stub.
			x = P(part) switch { "day" => x.AddDays(n), "minute" => x.AddMinutes(n), _ => throw new SqlError(155, $"'{part}' is not a recognized dateadd option.") };
			return x.ToString(DateFormat, Inv);
		}, isDeterministic: true);
		c.CreateFunction("__datediff", (string part, object a, object b) =>
		{
			if (a == null || b == null) return null; var x = D(a); var y = D(b);
			// Only day is accepted here, unlike SQL Server's DATEDIFF, which counts boundaries for
			// every date part.
			return (object)(P(part) switch
			{
				"day" => (long)(y.Date - x.Date).TotalDays,
				_ => throw new SqlError(155, $"'{part}' is not a recognized datediff option."),
			});
		}, isDeterministic: true);
		c.CreateFunction("__datepart", (string part, object d) =>
		{
			if (d == null) return null; var x = D(d);
			// Year, second and the other date parts that SQL Server's DATEPART returns give error
			// 155 in this stub.
			return (object)(long)(P(part) switch { "month" => x.Month, "day" => x.Day, "hour" => x.Hour, "minute" => x.Minute, _ => throw new SqlError(155, $"'{part}' is not a recognized datepart option.") });
		}, isDeterministic: true);
		c.CreateFunction("__object_id", (string name) => s.ObjectId(name, null, false));
		c.CreateFunction("__db_id", (string name) => s.DbId(name));
	}
}
