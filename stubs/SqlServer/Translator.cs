// A stand-in for Microsoft SQL Server used by the product: turns T-SQL expressions and queries (ScriptDom
// AST) into SQLite SQL, with T-SQL variables as parameters, and works out the T-SQL type of each result.
using System.Text;
using Microsoft.SqlServer.TransactSql.ScriptDom;

namespace SqlServerStandIn;

/// <summary>A table (or view) visible in a FROM clause: its alias and its columns with their T-SQL types.</summary>
sealed class Source
{
	public string Alias; public List<(string Name, SqlT Type)> Cols = new();
	public SqlT TypeOf(string col) => Cols.FirstOrDefault(c => string.Equals(c.Name, col, StringComparison.OrdinalIgnoreCase)).Type;
}

sealed class Translator
{
	readonly Session S;
	public readonly HashSet<string> Vars = new(StringComparer.OrdinalIgnoreCase);
	readonly List<List<Source>> scopes = new();
	public Translator(Session s) { S = s; }

	static string Q(string id) => "\"" + id.Replace("\"", "\"\"") + "\"";
	public static string Lit(string s) => "'" + s.Replace("'", "''") + "'";
	public string Var(string name) { Vars.Add(name); return "@" + name.TrimStart('@').ToLowerInvariant(); }

	#region Queries

	/// <summary>Translates a query; cols gets the result columns (name, T-SQL type or null if unknown).</summary>
	public string Query(QueryExpression q, out List<(string Name, SqlT Type)> cols, IList<SelectElement> assignOnly = null)
	{
		switch (q)
		{
			case BinaryQueryExpression b: // UNION
				{
					var l = Query(b.FirstQueryExpression, out cols); var r = Query(b.SecondQueryExpression, out _);
					// Every binary query becomes a plain UNION, which drops duplicate rows, so
					// UNION ALL, EXCEPT and INTERSECT do not keep their SQL Server meaning here.
					return "SELECT * FROM (" + l + ") UNION SELECT * FROM (" + r + ")" + OrderAndLimit(q, null);
				}
		}
		var qs = (QuerySpecification)q;
		scopes.Add(new List<Source>());
		try
		{
			var sb = new StringBuilder("SELECT ");
			if (qs.UniqueRowFilter == UniqueRowFilter.Distinct) sb.Append("DISTINCT ");
			string from = qs.FromClause != null ? " FROM " + string.Join(", ", qs.FromClause.TableReferences.Select(TableRef)) : "";
			cols = new();
			var parts = new List<string>();
			foreach (var el in qs.SelectElements)
			{
				switch (el)
				{
					case SelectScalarExpression se:
						{
							var (sql, t) = Expr(se.Expression);
							string name = se.ColumnName?.Value ?? (se.Expression is ColumnReferenceExpression cr ? cr.MultiPartIdentifier.Identifiers.Last().Value : "");
							parts.Add(sql + " AS " + Q(name.Length > 0 ? name : "c" + parts.Count)); cols.Add((name, t)); break;
						}
					case SelectSetVariable sv: { var (sql, t) = Expr(sv.Expression); parts.Add(sql); cols.Add((sv.Variable.Name, t)); break; }
					case SelectStarExpression:
						foreach (var src in scopes[^1])
							foreach (var c in src.Cols) { parts.Add(Q(src.Alias) + "." + Q(c.Name) + " AS " + Q(c.Name)); cols.Add(c); }
						break;
				}
			}
			sb.Append(parts.Count > 0 ? string.Join(", ", parts) : "NULL").Append(from);
			if (qs.WhereClause != null) sb.Append(" WHERE ").Append(Bool(qs.WhereClause.SearchCondition));
			sb.Append(OrderAndLimit(q, qs.TopRowFilter));
			return sb.ToString();
		}
		finally { scopes.RemoveAt(scopes.Count - 1); }
	}

	string OrderAndLimit(QueryExpression q, TopRowFilter top)
	{
		var sb = new StringBuilder();
		if (q.OrderByClause != null)
			sb.Append(" ORDER BY ").Append(string.Join(", ", q.OrderByClause.OrderByElements.Select(o => Expr(o.Expression).Sql + (o.SortOrder == SortOrder.Descending ? " DESC" : ""))));
		// Only the TOP count is used: PERCENT and WITH TIES are ignored, so TOP 10 PERCENT returns
		// 10 rows here, unlike SQL Server.
		if (top != null) sb.Append(" LIMIT ").Append(Expr(top.Expression).Sql);
		return sb.ToString();
	}

	/// <summary>The columns of a table reference, registered in the current scope, and its SQL.</summary>
	string TableRef(TableReference t)
	{
		switch (t)
		{
			case NamedTableReference n:
				{
					var src = new Source { Alias = n.Alias?.Value ?? n.SchemaObject.BaseIdentifier.Value };
					string sql = Table(n.SchemaObject, src.Cols);
					scopes[^1].Add(src);
					return sql + " AS " + Q(src.Alias);
				}
			case QualifiedJoin j:
				{
					string a = TableRef(j.FirstTableReference), b = TableRef(j.SecondTableReference);
					// Only LEFT OUTER stays an outer join; RIGHT and FULL OUTER joins become inner
					// joins here, while SQL Server keeps their unmatched rows.
					return a + (j.QualifiedJoinType == QualifiedJoinType.LeftOuter ? " LEFT JOIN " : " JOIN ") + b + " ON " + Bool(j.SearchCondition);
				}
			case QueryDerivedTable d:
				{
					scopes.Add(new List<Source>());
					string sql; List<(string, SqlT)> cols;
					try { sql = Query(d.QueryExpression, out cols); } finally { scopes.RemoveAt(scopes.Count - 1); }
					var src = new Source { Alias = d.Alias.Value, Cols = cols };
					scopes[^1].Add(src);
					return "(" + sql + ") AS " + Q(src.Alias);
				}
		}
		// Other table references, such as CROSS JOIN or APPLY, raise error 102 here, though SQL
		// Server accepts them.
		throw new SqlError(102, $"Not supported here: {t.GetType().Name}");
	}

	/// <summary>SQL of a table name (db.schema.name), catalog views included; fills its columns.</summary>
	public string Table(SchemaObjectName n, List<(string Name, SqlT Type)> cols)
	{
		string db = n.DatabaseIdentifier?.Value, schema = n.SchemaIdentifier?.Value, name = n.BaseIdentifier.Value;
		if (schema != null && (schema.Equals("sys", StringComparison.OrdinalIgnoreCase) || schema.Equals("INFORMATION_SCHEMA", StringComparison.OrdinalIgnoreCase)))
			return Catalog.View(schema.ToLowerInvariant() + "." + name.ToLowerInvariant(), cols);
		string sch = S.Schema(db ?? S.CurDb);
		var tc = S.TableCols(sch, name);
		if (tc == null) throw new SqlError(208, $"Invalid object name '{(db != null ? db + "." : "")}{(schema != null ? schema + "." : "")}{name}'.");
		cols.AddRange(tc.Select(c => (c.Name, c.Type)));
		return sch + "." + Q(name);
	}

	#endregion

	#region Expressions

	/// <summary>SQL of a scalar expression and its T-SQL type (null when unknown).</summary>
	public (string Sql, SqlT Type) Expr(ScalarExpression e)
	{
		switch (e)
		{
			case null: return ("NULL", null);
			// An integer literal above the int range is typed bigint here, whereas SQL Server
			// types it as decimal.
			case IntegerLiteral i: return (i.Value, long.TryParse(i.Value, out var l) && l <= int.MaxValue ? SqlT.Int : SqlT.BigInt);
			case NumericLiteral n: return (n.Value, new SqlT("decimal", 0, (byte)Math.Min(38, n.Value.Replace(".", "").Length), (byte)(n.Value.Contains('.') ? n.Value.Length - n.Value.IndexOf('.') - 1 : 0)));
			case StringLiteral s: return (Lit(s.Value), new SqlT(s.IsNational ? "nvarchar" : "varchar", Math.Max(1, s.Value.Length)));
			case NullLiteral: return ("NULL", null);
			case VariableReference v: return (Var(v.Name), S.VarType(v.Name));
			case GlobalVariableExpression g: return Global(g.Name);
			case ParenthesisExpression p: { var (x, t) = Expr(p.Expression); return ("(" + x + ")", t); }
			case BinaryExpression b: return Binary(b);
			case ColumnReferenceExpression c: return Column(c);
			case CastCall c: { var t = Type(c.DataType); return ("__conv('" + t + "', " + Expr(c.Parameter).Sql + ", 0)", t); }
			case ScalarSubquery sq:
				{
					scopes.Add(new List<Source>());
					try { var sql = Query(sq.QueryExpression, out var cols); return ("(" + sql + ")", cols.Count > 0 ? cols[0].Type : null); }
					finally { scopes.RemoveAt(scopes.Count - 1); }
				}
			case NullIfExpression ni: { var a = Expr(ni.FirstExpression); return ("nullif(" + a.Sql + ", " + Expr(ni.SecondExpression).Sql + ")", a.Type); }
			case SearchedCaseExpression sc:
				{
					var sb = new StringBuilder("CASE"); SqlT t = null;
					foreach (var w in sc.WhenClauses) { var r = Expr(w.ThenExpression); t ??= r.Type; sb.Append(" WHEN ").Append(Bool(w.WhenExpression)).Append(" THEN ").Append(r.Sql); }
					if (sc.ElseExpression != null) { var r = Expr(sc.ElseExpression); t ??= r.Type; sb.Append(" ELSE ").Append(r.Sql); }
					return (sb.Append(" END").ToString(), t);
				}
			case SimpleCaseExpression sc:
				{
					var sb = new StringBuilder("CASE ").Append(Expr(sc.InputExpression).Sql); SqlT t = null;
					foreach (var w in sc.WhenClauses) { var r = Expr(w.ThenExpression); t ??= r.Type; sb.Append(" WHEN ").Append(Expr(w.WhenExpression).Sql).Append(" COLLATE TSQL THEN ").Append(r.Sql); }
					if (sc.ElseExpression != null) { var r = Expr(sc.ElseExpression); t ??= r.Type; sb.Append(" ELSE ").Append(r.Sql); }
					return (sb.Append(" END").ToString(), t);
				}
			case FunctionCall f: return Function(f);
		}
		throw new SqlError(102, $"Not supported here: {e.GetType().Name}");
	}

	public static SqlT Type(DataTypeReference d)
	{
		if (d is XmlDataTypeReference) return new SqlT("xml", -1);
		var s = (SqlDataTypeReference)d;
		string name = s.SqlDataTypeOption.ToString().ToLowerInvariant();
		var ps = s.Parameters.Select(p => p is MaxLiteral ? "max" : p.Value).ToList();
		return SqlT.Parse(ps.Count > 0 ? name + "(" + string.Join(",", ps) + ")" : name);
	}

	(string, SqlT) Global(string name) => name.ToUpperInvariant() switch
	{
		"@@ROWCOUNT" => (S.RowCount.ToString(), SqlT.Int),
		"@@SERVERNAME" => (Lit(S.Server.Name), new SqlT("nvarchar", 128)),
		_ => throw new SqlError(137, $"Must declare the scalar variable \"{name}\"."),
	};

	(string, SqlT) Binary(BinaryExpression b)
	{
		var (x, tx) = Expr(b.FirstExpression); var (y, ty) = Expr(b.SecondExpression);
		SqlT t = tx == null ? ty : ty == null ? tx : tx.Rank >= ty.Rank ? tx : ty;
		switch (b.BinaryExpressionType)
		{
			case BinaryExpressionType.Add:
				if ((tx == null || tx.IsString) && (ty == null || ty.IsString) && (tx != null || ty != null))
					return ("(" + x + " || " + y + ")", new SqlT(tx?.IsUnicode == true || ty?.IsUnicode == true ? "nvarchar" : "varchar", tx?.Size < 0 || ty?.Size < 0 ? -1 : (tx?.Size ?? 0) + (ty?.Size ?? 0)));
				return ("(" + x + " + " + y + ")", t);
			case BinaryExpressionType.Subtract: return ("(" + x + " - " + y + ")", t);
			case BinaryExpressionType.Multiply: return ("(" + x + " * " + y + ")", t);
			case BinaryExpressionType.Divide:
				if (t != null && !t.IsInteger) x = "CAST(" + x + " AS REAL)";
				return ("(" + x + " / __nz(" + y + "))", t);
			default: return ("(" + x + " % __nz(" + y + "))", t); // Modulo
		}
	}

	(string, SqlT) Column(ColumnReferenceExpression c)
	{
		if (c.ColumnType == ColumnType.Wildcard) return ("*", null);
		var ids = c.MultiPartIdentifier.Identifiers;
		string col = ids[^1].Value, qual = ids.Count > 1 ? ids[^2].Value : null;
		SqlT t = null;
		for (int i = scopes.Count - 1; i >= 0 && t == null; i--)
			foreach (var src in scopes[i])
				if (qual == null || string.Equals(src.Alias, qual, StringComparison.OrdinalIgnoreCase))
					if ((t = src.TypeOf(col)) != null) break;
		return ((qual != null ? Q(qual) + "." : "") + Q(col), t);
	}

	(string, SqlT) Function(FunctionCall f)
	{
		string n = f.FunctionName.Value.ToUpperInvariant();
		var a = f.Parameters.Select(p => p is IdentifierLiteral ? ("", null) : Expr(p)).ToList(); // the date part is no expression
		string A(int i) => a[i].Sql;
		string Part() => Lit(((IdentifierLiteral)f.Parameters[0]).Value);
		switch (n)
		{
			case "ISNULL": return ("ifnull(" + A(0) + ", " + A(1) + ")", a[0].Type ?? a[1].Type);
			case "MIN": case "MAX": case "REPLACE": return (n.ToLowerInvariant() + "(" + string.Join(", ", a.Select(x => x.Sql)) + ")", a[0].Type);
			case "LEN": return ("__len(" + A(0) + ")", SqlT.Int);
			case "SUBSTRING": return ("substr(" + A(0) + ", " + A(1) + ", " + A(2) + ")", a[0].Type);
			case "CHARINDEX": return ("__charindex(" + A(0) + ", " + A(1) + ")", SqlT.Int);
			case "NCHAR": return ("__nchar(" + A(0) + ")", new SqlT("nchar", 1));
			case "UNICODE": return ("__unicode(" + A(0) + ")", SqlT.Int);
			case "GETDATE": return ("__now()", SqlT.DateTime);
			case "DATEADD": return ("__dateadd(" + Part() + ", " + A(1) + ", " + A(2) + ")", a[2].Type?.Rank == 9 ? a[2].Type : SqlT.DateTime);
			case "DATEDIFF": return ("__datediff(" + Part() + ", " + A(1) + ", " + A(2) + ")", SqlT.Int);
			case "DATEPART": return ("__datepart(" + Part() + ", " + A(1) + ")", SqlT.Int);
			case "MONTH": case "DAY": return ("__datepart('" + n + "', " + A(0) + ")", SqlT.Int);
			case "SCOPE_IDENTITY": return (S.Frame.ScopeIdentity?.ToString() ?? "NULL", SqlT.Ident);
			case "OBJECT_ID" when f.Parameters.All(x => x is StringLiteral): return (S.ObjectId(((StringLiteral)f.Parameters[0]).Value, a.Count > 1 ? ((StringLiteral)f.Parameters[1]).Value : null)?.ToString() ?? "NULL", SqlT.Int);
			case "OBJECT_ID": return ("__object_id(" + A(0) + ")", SqlT.Int);
			case "DB_ID": return ("__db_id(" + A(0) + ")", new SqlT("smallint"));
		}
		throw new SqlError(195, $"'{f.FunctionName.Value}' is not a recognized built-in function name.");
	}

	#endregion

	#region Predicates

	public string Bool(BooleanExpression b)
	{
		switch (b)
		{
			case BooleanComparisonExpression c:
				{
					string op = c.ComparisonType switch
					{
						BooleanComparisonType.Equals => "=", BooleanComparisonType.NotEqualToBrackets => "<>", BooleanComparisonType.GreaterThan => ">",
						BooleanComparisonType.LessThan => "<", BooleanComparisonType.GreaterThanOrEqualTo => ">=", _ => "<=",
					};
					return "(" + Expr(c.FirstExpression).Sql + " " + op + " " + Expr(c.SecondExpression).Sql + " COLLATE TSQL)";
				}
			case BooleanBinaryExpression bb: return "(" + Bool(bb.FirstExpression) + (bb.BinaryExpressionType == BooleanBinaryExpressionType.And ? " AND " : " OR ") + Bool(bb.SecondExpression) + ")";
			case BooleanNotExpression nb: return "(NOT " + Bool(nb.Expression) + ")";
			case BooleanParenthesisExpression p: return "(" + Bool(p.Expression) + ")";
			case BooleanIsNullExpression i: return "(" + Expr(i.Expression).Sql + (i.IsNot ? " IS NOT NULL)" : " IS NULL)");
			case InPredicate ip: // with a subquery
				{
					// An IN with a list of values has a null Subquery, so it throws a
					// NullReferenceException here, while SQL Server accepts such lists.
					string x = Expr(ip.Expression).Sql + " COLLATE TSQL" + (ip.NotDefined ? " NOT IN (" : " IN (");
					scopes.Add(new List<Source>()); try { return "(" + x + Query(ip.Subquery.QueryExpression, out _) + "))"; } finally { scopes.RemoveAt(scopes.Count - 1); }
				}
			case ExistsPredicate ep: { scopes.Add(new List<Source>()); try { return "EXISTS (" + Query(ep.Subquery.QueryExpression, out _) + ")"; } finally { scopes.RemoveAt(scopes.Count - 1); } }
		}
		throw new SqlError(102, $"Not supported here: {b.GetType().Name}");
	}

	#endregion

	/// <summary>Registers a table as the scope of an UPDATE/DELETE without FROM, so that its columns get types.</summary>
	public void PushTable(string alias, List<(string, SqlT)> cols) { scopes.Add(new List<Source> { new Source { Alias = alias, Cols = cols } }); }
	public void Pop() => scopes.RemoveAt(scopes.Count - 1);
}
