// A stand-in for Microsoft SQL Server used by the product: one client connection's session — the T-SQL
// interpreter (statements, control flow, variables, procedures, transactions, errors) over SQLite.
using System.Collections.Concurrent;
using Microsoft.Data.Sqlite;
using Microsoft.SqlServer.TransactSql.ScriptDom;

namespace SqlServerStandIn;

sealed class Var { public SqlT Type; public object Value; }
sealed class Frame { public Dictionary<string, Var> Vars = new(StringComparer.OrdinalIgnoreCase); public object ScopeIdentity; public string Proc; }
sealed class ReturnSignal : Exception { public int Value; }
sealed class LoopSignal : Exception { } // BREAK
/// <summary>An argument of a procedure call; Back receives an OUTPUT value.</summary>
sealed class Arg { public string Name; public object Value; public bool Output; public Action<object> Back; }

sealed class Session : IDisposable
{
	public readonly Server Server; public readonly int Spid;
	public SqliteConnection Db; public string CurDb, LoginDb;
	public long RowCount; public int TranCount; public bool NoCount;
	public Frame Frame = new(); public Reply R;
	long tranId;
	readonly Dictionary<string, string> attached = new(StringComparer.OrdinalIgnoreCase);
	static readonly ConcurrentDictionary<string, TSqlFragment> parsed = new();

	public Session(Server server, int spid)
	{
		Server = server; Spid = spid;
		Db = new SqliteConnection("Data Source=" + server.PathOf("master") + ";Default Timeout=60;Pooling=False");
		Db.Open(); Values.Register(Db, this);
		Sql("PRAGMA busy_timeout=60000");
	}
	public void Dispose() { try { if (TranCount > 0) Sql("ROLLBACK"); } catch { } Db.Dispose(); }

	#region Databases and catalog

	static string Q(string id) => "\"" + id.Replace("\"", "\"\"") + "\"";

	/// <summary>The SQLite schema of a database (attached on first use).</summary>
	public string Schema(string db)
	{
		if (db.Equals("master", StringComparison.OrdinalIgnoreCase)) return "main";
		if (attached.TryGetValue(db, out var s)) return s;
		if (DbId(db) == null) throw new SqlError(911, $"Database '{db}' does not exist. Make sure that the name is entered correctly.");
		// SQL Server can use another database inside a transaction. This stub can attach a
		// database file only while no transaction is open, so it raises an error instead.
		if (TranCount > 0) throw new SqlError(3930, $"Database '{db}' cannot be opened inside this transaction of the stand-in; open it before the transaction begins.");
		if (attached.Count >= 8 && attached.Keys.FirstOrDefault(k => !k.Equals(CurDb, StringComparison.OrdinalIgnoreCase) && !k.Equals(LoginDb, StringComparison.OrdinalIgnoreCase)) is string old)
		{ Sql($"DETACH DATABASE {attached[old]}"); attached.Remove(old); } // SQLite attaches at most 10 files
		s = Q(db.ToLowerInvariant());
		Sql($"ATTACH DATABASE {Translator.Lit(Server.PathOf(db))} AS {s}");
		return attached[db] = s;
	}

	public void Use(string db) { Schema(db); CurDb = (string)Scalar("SELECT name FROM main.__databases WHERE name = @n COLLATE TSQL", ("@n", db)); }

	public object DbId(string name) => name == null ? null : Scalar("SELECT database_id FROM main.__databases WHERE name = @n COLLATE TSQL", ("@n", name));

	/// <summary>OBJECT_ID: a table or procedure of a database given by a one-, two- or three-part name.</summary>
	public object ObjectId(string name, string type, bool mayAttach = true)
	{
		if (name == null) return null;
		var parts = name.Split('.').Select(p => p.Trim().Trim('[', ']')).ToArray();
		string db = parts.Length >= 3 ? parts[^3] : CurDb, obj = parts[^1];
		if (obj.StartsWith('#') || DbId(db) == null) return null;
		string q = "SELECT object_id FROM {0}__objects WHERE name = @n COLLATE TSQL" + (type != null ? " AND type = @t" : "");
		if (db.Equals("master", StringComparison.OrdinalIgnoreCase) || attached.ContainsKey(db) || (TranCount == 0 && mayAttach))
			return Scalar(string.Format(q, Schema(db) + "."), ("@n", obj), ("@t", type?.Trim() ?? ""));
		using var c = new SqliteConnection("Data Source=" + Server.PathOf(db) + ";Mode=ReadOnly;Pooling=False");
		c.Open(); Values.Register(c, null);
		using var cmd = c.CreateCommand();
		cmd.CommandText = string.Format(q, "");
		cmd.Parameters.AddWithValue("@n", obj); cmd.Parameters.AddWithValue("@t", type?.Trim() ?? "");
		return cmd.ExecuteScalar();
	}

	public sealed record Col(string Name, SqlT Type, bool Ident, string Dflt, bool Nullable);
	/// <summary>The columns of a table, or null when there is no such table.</summary>
	public List<Col> TableCols(string sch, string table)
	{
		var id = Scalar($"SELECT object_id FROM {sch}.__objects WHERE name = @n COLLATE TSQL AND type = 'U'", ("@n", table));
		if (id == null) return null;
		var list = new List<Col>();
		using var cmd = Cmd($"SELECT name, type, is_identity, dflt, is_nullable FROM {sch}.__cols WHERE object_id = @i ORDER BY column_id", null, ("@i", id));
		using var r = cmd.ExecuteReader();
		while (r.Read()) list.Add(new Col(r.GetString(0), SqlT.Parse(r.GetString(1)), r.GetInt64(2) != 0, r.IsDBNull(3) ? null : r.GetString(3), r.GetInt64(4) != 0));
		return list;
	}

	public SqlT VarType(string name) => Frame.Vars.TryGetValue(name, out var v) ? v.Type : throw new SqlError(137, $"Must declare the scalar variable \"{name}\".");

	#endregion

	#region SQLite helpers

	SqliteCommand Cmd(string sql, Translator tr, params (string, object)[] ps)
	{
		var cmd = Db.CreateCommand(); cmd.CommandText = sql; cmd.CommandTimeout = 60;
		if (tr != null) foreach (var v in tr.Vars) cmd.Parameters.AddWithValue("@" + v.TrimStart('@').ToLowerInvariant(), Values.ToDb(Frame.Vars[v].Value));
		foreach (var (n, v) in ps) cmd.Parameters.AddWithValue(n, v ?? DBNull.Value);
		return cmd;
	}
	int Sql(string sql, Translator tr = null, params (string, object)[] ps) { using var c = Cmd(sql, tr, ps); return c.ExecuteNonQuery(); }
	object Scalar(string sql, params (string, object)[] ps) { using var c = Cmd(sql, null, ps); var v = c.ExecuteScalar(); return v is DBNull ? null : v; }
	List<object[]> Rows(string sql, Translator tr)
	{
		using var c = Cmd(sql, tr); using var r = c.ExecuteReader(); var rows = new List<object[]>();
		while (r.Read()) { var a = new object[r.FieldCount]; r.GetValues(a); for (int i = 0; i < a.Length; i++) if (a[i] is DBNull) a[i] = null; rows.Add(a); }
		return rows;
	}

	static SqlError Map(SqliteException ex)
	{
		if (SqlError.Last != null && ex.Message.Contains(SqlError.Last.Message)) return SqlError.Last;
		string m = ex.Message; int i = m.IndexOf(": '"); string d = i >= 0 ? m[(i + 3)..].TrimEnd('.', '\'') : m;
		if (d.StartsWith("UNIQUE constraint failed")) return new SqlError(2627, $"Violation of PRIMARY KEY or UNIQUE KEY constraint. Cannot insert duplicate key ({d[25..]}).", 14, statementOnly: true);
		if (d.StartsWith("NOT NULL constraint failed")) return new SqlError(515, $"Cannot insert the value NULL into column '{d[(d.LastIndexOf('.') + 1)..]}'; column does not allow nulls.", statementOnly: true);
		if (d.StartsWith("no such column")) return new SqlError(207, $"Invalid column name '{d[(d.LastIndexOf(' ') + 1)..]}'.");
		if (d.StartsWith("no such table")) return new SqlError(208, $"Invalid object name '{d[(d.LastIndexOf(' ') + 1)..]}'.");
		return new SqlError(50000, "SQLite: " + d);
	}

	#endregion

	#region Batches, RPC, transactions (entry points of the wire protocol)

	static TSqlFragment Parse(string text)
	{
		if (parsed.TryGetValue(text, out var f)) return f;
		var p = new TSql160Parser(true);
		f = p.Parse(new StringReader(text), out var errors);
		if (errors.Count > 0) throw new SqlError(102, errors[0].Message, 15) { Line = errors[0].Line };
		if (parsed.Count > 2000) parsed.Clear();
		return parsed[text] = f;
	}
	static string Text(TSqlFragment f) => string.Concat(Enumerable.Range(f.FirstTokenIndex, f.LastTokenIndex - f.FirstTokenIndex + 1).Select(i => f.ScriptTokenStream[i].Text));

	/// <summary>Runs a SQL batch from the client.</summary>
	public void Batch(string text)
	{
		try { RunScript(text); }
		catch (SqlError e) { Send(e); }
		catch (ReturnSignal) { }
		R.Done(0, 0);
	}

	void RunScript(string text)
	{
		var script = (TSqlScript)Parse(text);
		foreach (var b in script.Batches) RunList(b.Statements);
	}

	public void Send(SqlError e)
	{
		if (e.Class > 10) Console.Error.WriteLine($"[{Spid}] error {e.Number} in {CurDb}{(e.Proc != null ? "." + e.Proc : "")} line {e.Line}: {e.Message}");
		R.Message(e.Number, e.Class, e.State, e.Message, Server.Name, e.Proc ?? "", e.Line == 0 ? 1 : e.Line);
	}

	/// <summary>Runs an RPC: a stored procedure or sp_executesql; sends RETURNSTATUS, RETURNVALUEs, DONEPROC.</summary>
	public void Rpc(string name, List<(string Name, object Value, bool Output, SqlT Type)> ps)
	{
		var outs = new List<(int Ord, string Name, SqlT Type, object Value)>();
		var args = new List<Arg>();
		for (int i = 0; i < ps.Count; i++)
		{
			var (n, v, o, t) = ps[i]; int ord = i;
			var a = new Arg { Name = string.IsNullOrEmpty(n) ? null : n, Value = v, Output = o };
			if (o) { outs.Add((ord, n, t, v)); int k = outs.Count - 1; a.Back = x => outs[k] = (ord, n, t, x); }
			args.Add(a);
		}
		int status = 0;
		bool inProc = R.InProc; R.InProc = true;
		try
		{
			if (name.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase)) ExecuteSql(args);
			else status = CallProc(SchemaName(name), args);
		}
		catch (SqlError e) { Send(e); status = -6; }
		catch (ReturnSignal) { }
		finally { R.InProc = inProc; }
		R.ReturnStatus(status);
		foreach (var (ord, n, t, v) in outs) R.ReturnValue(ord, n, t, Values.Convert(v, t));
		R.Done(0, 0, 0xFE);
	}

	static SchemaObjectName SchemaName(string name)
	{
		var parts = name.Split('.').Select(p => p.Trim().Trim('[', ']')).ToList();
		var s = new SchemaObjectName();
		foreach (var p in parts) s.Identifiers.Add(new Identifier { Value = p });
		return s;
	}

	/// <summary>sp_executesql: statement, parameter declarations, then the parameters.</summary>
	void ExecuteSql(List<Arg> args)
	{
		var sa = args.FirstOrDefault(a => "@statement".Equals(a.Name, StringComparison.OrdinalIgnoreCase)) ?? args[0];
		var pa = args.FirstOrDefault(a => "@params".Equals(a.Name, StringComparison.OrdinalIgnoreCase)) ?? (args.Count > 1 && args[1].Name == null ? args[1] : null);
		string stmt = Values.ToStr(sa.Value), decl = pa != null ? Values.ToStr(pa.Value) : "";
		var saved = Frame; var f = new Frame();
		var named = args.Where(a => a != sa && a != pa).ToList();
		if (!string.IsNullOrWhiteSpace(decl))
		{
			var proc = (CreateProcedureStatement)((TSqlScript)Parse("CREATE PROCEDURE __p " + decl + " AS RETURN")).Batches[0].Statements[0];
			int pos = 0;
			foreach (var p in proc.Parameters)
			{
				var t = Translator.Type(p.DataType);
				var a = named.FirstOrDefault(x => string.Equals(x.Name, p.VariableName.Value, StringComparison.OrdinalIgnoreCase)) ?? (pos < named.Count && named[pos].Name == null ? named[pos] : null);
				pos++;
				f.Vars[p.VariableName.Value] = new Var { Type = t, Value = a != null ? Values.Convert(a.Value, t) : null };
			}
		}
		Frame = f; bool noCount = NoCount;
		try { try { RunScript(stmt); } catch (ReturnSignal) { } }
		finally
		{
			Frame = saved; NoCount = noCount;
			foreach (var a in named.Where(a => a.Output && a.Name != null && f.Vars.ContainsKey(a.Name))) a.Back(f.Vars[a.Name].Value);
		}
	}

	public void Begin()
	{
		if (TranCount++ == 0) { Sql("BEGIN"); R.EnvChangeBytes(8, BitConverter.GetBytes(++tranId), Array.Empty<byte>()); }
	}
	public void Commit()
	{
		if (TranCount == 0) throw new SqlError(3902, "The COMMIT TRANSACTION request has no corresponding BEGIN TRANSACTION.");
		if (--TranCount == 0) { Sql("COMMIT"); R.EnvChangeBytes(9, Array.Empty<byte>(), BitConverter.GetBytes(tranId)); }
	}
	public void Rollback()
	{
		// ROLLBACK with no open transaction returns quietly in this stub. SQL Server raises error
		// 3903 instead.
		if (TranCount == 0) return;
		TranCount = 0; Sql("ROLLBACK"); R.EnvChangeBytes(10, Array.Empty<byte>(), BitConverter.GetBytes(tranId));
	}

	/// <summary>The reset asked by a pooled connection: back to the login database, no transaction.</summary>
	public void Reset()
	{
		if (TranCount > 0) { TranCount = 0; Sql("ROLLBACK"); }
		CurDb = LoginDb; NoCount = false; Frame = new Frame();
	}

	#endregion

	#region Statements

	void RunList(IList<TSqlStatement> list) { foreach (var st in list) Run(st); }

	void Run(TSqlStatement st)
	{
		try
		{
			try { Exec(st); }
			catch (SqliteException ex) { throw Map(ex); }
		}
		catch (SqlError e)
		{
			if (e.Line == 0) e.Line = st.StartLine;
			e.Proc ??= Frame.Proc;
			if (e.StatementOnly) { Send(e); return; }
			throw;
		}
	}

	void Done(long count) => R.Done((ushort)(NoCount ? 0x01 : 0x11), count);

	void Exec(TSqlStatement st)
	{
		switch (st)
		{
			case PredicateSetStatement ps: // SET NOCOUNT
				// Only NOCOUNT takes effect here. Every other SET option is accepted and ignored,
				// while SQL Server applies it to the session.
				if ((ps.Options & SetOptions.NoCount) != 0) NoCount = ps.IsOn;
				return;
			case UseStatement u: Use(u.DatabaseName.Value); R.EnvChange(1, CurDb, ""); return;
			case CreateDatabaseStatement cd: CreateDatabase(cd.DatabaseName.Value); return;
			case DeclareVariableStatement d:
				foreach (var v in d.Declarations)
				{
					var t = Translator.Type(v.DataType);
					Frame.Vars[v.VariableName.Value] = new Var { Type = t, Value = v.Value != null ? Values.Convert(Eval(v.Value, out _), t) : null };
				}
				return;
			case SetVariableStatement sv:
				{
					var v = Frame.Vars.TryGetValue(sv.Variable.Name, out var x) ? x : throw new SqlError(137, $"Must declare the scalar variable \"{sv.Variable.Name}\".");
					v.Value = Values.Convert(Eval(sv.Expression, out _), v.Type);
					return;
				}
			case SelectStatement s: Select(s); return;
			case InsertStatement i: Insert(i.InsertSpecification); return;
			case UpdateStatement u: Update(u.UpdateSpecification); return;
			case DeleteStatement d: Delete(d.DeleteSpecification); return;
			case IfStatement i:
				if (Cond(i.Predicate)) Run(i.ThenStatement); else if (i.ElseStatement != null) Run(i.ElseStatement);
				return;
			case WhileStatement w:
				while (Cond(w.Predicate))
				{
					try { Run(w.Statement); }
					catch (LoopSignal) { break; }
				}
				return;
			case BreakStatement: throw new LoopSignal();
			case BeginEndBlockStatement b: RunList(b.StatementList.Statements); return;
			case ReturnStatement r: throw new ReturnSignal { Value = r.Expression != null ? Convert.ToInt32(Values.Convert(Eval(r.Expression, out _), SqlT.Int) ?? 0L) : 0 };
			case ProcedureStatementBody p: SaveProc(p); return;
			case DropProcedureStatement dp:
				foreach (var o in dp.Objects) DropObject(o, "P");
				return;
			case DropTableStatement dt:
				foreach (var o in dt.Objects) DropObject(o, "U");
				return;
			case CreateTableStatement ct: CreateTable(ct); return;
			case ExecuteStatement ex: Execute(ex.ExecuteSpecification); return;
			case RaiseErrorStatement re: // RAISERROR(N'message', severity, state): an error of the statement
				// The message is sent as written. Only three arguments are read and no %d or %s
				// substitution is done, while SQL Server formats the message with the further
				// arguments.
				throw new SqlError(50000, Values.ToStr(Eval(re.FirstParameter, out _)), Convert.ToByte(Eval(re.SecondParameter, out _)), Convert.ToByte(Eval(re.ThirdParameter, out _)), statementOnly: true) { Line = re.StartLine };
		}
		throw new SqlError(102, $"The stand-in does not run this statement: {st.GetType().Name}.");
	}

	/// <summary>Value of an expression (literals and variables directly, the rest through SQLite).</summary>
	object Eval(ScalarExpression e, out SqlT t)
	{
		switch (e)
		{
			case VariableReference v: { t = VarType(v.Name); return Frame.Vars[v.Name].Value; }
			case NullLiteral: t = null; return null;
			case StringLiteral s: t = new SqlT(s.IsNational ? "nvarchar" : "varchar", s.Value.Length); return s.Value;
			case IntegerLiteral i: t = SqlT.Int; return long.Parse(i.Value);
		}
		var tr = new Translator(this);
		var (sql, type) = tr.Expr(e);
		using var c = Cmd("SELECT " + sql, tr);
		var v2 = c.ExecuteScalar();
		t = type;
		v2 = v2 is DBNull ? null : v2;
		return type != null ? Values.Convert(v2, type) : v2;
	}

	bool Cond(BooleanExpression b)
	{
		var tr = new Translator(this);
		using var c = Cmd("SELECT CASE WHEN " + tr.Bool(b) + " THEN 1 ELSE 0 END", tr);
		return Convert.ToInt64(c.ExecuteScalar()) == 1;
	}

	void Select(SelectStatement s)
	{
		var tr = new Translator(this);
		var qs = s.QueryExpression as QuerySpecification;
		if (qs != null && qs.SelectElements.Any(e => e is SelectSetVariable))
		{
			var rows = Rows(tr.Query(qs, out var cols), tr);
			var sets = qs.SelectElements.Cast<SelectSetVariable>().ToList();
			foreach (var row in rows)
				for (int i = 0; i < sets.Count; i++)
				{
					var v = Frame.Vars.TryGetValue(sets[i].Variable.Name, out var x) ? x : throw new SqlError(137, $"Must declare the scalar variable \"{sets[i].Variable.Name}\".");
					v.Value = Values.Convert(cols[i].Type != null ? Values.Convert(row[i], cols[i].Type) : row[i], v.Type);
				}
			RowCount = rows.Count;
			return;
		}
		var rs = Rows(tr.Query(s.QueryExpression, out var cs), tr);
		SendRows(cs, rs);
		RowCount = rs.Count;
		Done(rs.Count);
	}

	void SendRows(List<(string Name, SqlT Type)> cols, List<object[]> rows)
	{
		for (int i = 0; i < cols.Count; i++)
			if (cols[i].Type == null) cols[i] = (cols[i].Name, Values.Guess(rows.Select(r => r[i]).FirstOrDefault(v => v != null) ?? 0L));
		R.Columns(cols);
		foreach (var row in rows) R.Row(cols, row.Select((v, i) => Values.Convert(v, cols[i].Type)).ToArray());
	}

	(string Sch, string Name, List<Col> Cols) Target(TableReference t)
	{
		if (t is not NamedTableReference n) throw new SqlError(102, "The stand-in changes named tables only.");
		string sch = Schema(n.SchemaObject.DatabaseIdentifier?.Value ?? CurDb), name = n.SchemaObject.BaseIdentifier.Value;
		var cols = TableCols(sch, name) ?? throw new SqlError(208, $"Invalid object name '{name}'.");
		return (sch, name, cols);
	}

	static string Conv(Col c, string sql) => c.Type.IsInteger && c.Type.Name != "bit" || (c.Type.IsString && c.Type.Size < 0) ? sql : $"__conv('{c.Type}', {sql}, 1)";

	void Insert(InsertSpecification spec)
	{
		var (sch, name, cols) = Target(spec.Target);
		var tr = new Translator(this);
		var names = spec.Columns.Count > 0 ? spec.Columns.Select(c => c.MultiPartIdentifier.Identifiers[^1].Value).ToList() : cols.Where(c => !c.Ident).Select(c => c.Name).ToList();
		var targets = names.Select(n => cols.FirstOrDefault(c => c.Name.Equals(n, StringComparison.OrdinalIgnoreCase)) ?? throw new SqlError(207, $"Invalid column name '{n}'.")).ToList();
		if (targets.Any(c => c.Ident)) throw new SqlError(544, $"Cannot insert explicit value for identity column in table '{name}' when IDENTITY_INSERT is set to OFF.");
		var dflt = cols.Where(c => c.Dflt != null && !targets.Contains(c)).ToList();
		string colSql = string.Join(", ", targets.Concat(dflt).Select(c => Q(c.Name)));
		string sql;
		switch (spec.InsertSource)
		{
			case ValuesInsertSource vs:
				sql = $"INSERT INTO {sch}.{Q(name)} ({colSql}) VALUES " + string.Join(", ", vs.RowValues.Select(r =>
				{
					// A row with too few values and a row with too many both get error 110 here.
					// SQL Server gives 110 only when values outnumber columns, and 109 when
					// columns outnumber values.
					if (r.ColumnValues.Count != targets.Count) throw new SqlError(110, "There are fewer columns in the INSERT statement than values specified in the VALUES clause.");
					return "(" + string.Join(", ", r.ColumnValues.Select((v, i) => Conv(targets[i], tr.Expr(v).Sql)).Concat(dflt.Select(c => c.Dflt))) + ")";
				}));
				break;
			default:
				{
					string q = tr.Query(((SelectInsertSource)spec.InsertSource).Select, out _);
					sql = $"INSERT INTO {sch}.{Q(name)} ({colSql}) SELECT *{string.Concat(dflt.Select(c => ", " + c.Dflt))} FROM ({q})";
					break;
				}
		}
		RowCount = Sql(sql, tr);
		if (RowCount > 0 && cols.Any(c => c.Ident)) Frame.ScopeIdentity = (decimal)(long)Scalar("SELECT last_insert_rowid()");
		Done(RowCount);
	}

	void Update(UpdateSpecification spec)
	{
		var (sch, name, cols) = Target(spec.Target);
		var tr = new Translator(this);
		string alias = ((NamedTableReference)spec.Target).SchemaObject.BaseIdentifier.Value;
		tr.PushTable(alias, cols.Select(c => (c.Name, c.Type)).ToList());
		var sets = new List<string>();
		foreach (AssignmentSetClause a in spec.SetClauses) // SET column = value
		{
			string cn = a.Column.MultiPartIdentifier.Identifiers[^1].Value;
			var col = cols.FirstOrDefault(c => c.Name.Equals(cn, StringComparison.OrdinalIgnoreCase)) ?? throw new SqlError(207, $"Invalid column name '{cn}'.");
			sets.Add(Q(col.Name) + " = " + Conv(col, tr.Expr(a.NewValue).Sql));
		}
		string sql = $"UPDATE {sch}.{Q(name)} AS {Q(alias)} SET {string.Join(", ", sets)}" + (spec.WhereClause != null ? " WHERE " + tr.Bool(spec.WhereClause.SearchCondition) : "");
		tr.Pop();
		RowCount = Sql(sql, tr);
		Done(RowCount);
	}

	void Delete(DeleteSpecification spec)
	{
		var (sch, name, cols) = Target(spec.Target);
		var tr = new Translator(this);
		string alias = ((NamedTableReference)spec.Target).SchemaObject.BaseIdentifier.Value;
		tr.PushTable(alias, cols.Select(c => (c.Name, c.Type)).ToList());
		string sql = $"DELETE FROM {sch}.{Q(name)} AS {Q(alias)}" + (spec.WhereClause != null ? " WHERE " + tr.Bool(spec.WhereClause.SearchCondition) : "");
		tr.Pop();
		RowCount = Sql(sql, tr);
		Done(RowCount);
	}

	#endregion

	#region Objects: databases, tables, procedures

	void CreateDatabase(string name)
	{
		if (TranCount > 0) throw new SqlError(226, "CREATE DATABASE statement not allowed within multi-statement transaction.");
		if (DbId(name) != null) throw new SqlError(1801, $"Database '{name}' already exists. Choose a different database name.");
		var path = Server.PathOf(name);
		if (File.Exists(path)) File.Delete(path);
		Catalog.Create(path, false);
		Sql("INSERT INTO main.__databases(name, create_date) VALUES (@n, __now())", null, ("@n", name));
	}

	void CreateTable(CreateTableStatement ct)
	{
		var n = ct.SchemaObjectName; string name = n.BaseIdentifier.Value;
		string sch = Schema(n.DatabaseIdentifier?.Value ?? CurDb);
		if (Scalar($"SELECT 1 FROM {sch}.__objects WHERE name = @n COLLATE TSQL", ("@n", name)) != null) throw new SqlError(2714, $"There is already an object named '{name}' in the database.");
		var def = ct.Definition; var tr = new Translator(this);
		// PRIMARY KEY of a column or of the table; an IDENTITY column is the table's primary key.
		var pk = def.ColumnDefinitions.Where(c => c.Constraints.OfType<UniqueConstraintDefinition>().Any()).Select(c => c.ColumnIdentifier.Value)
			.Concat(def.TableConstraints.OfType<UniqueConstraintDefinition>().SelectMany(k => k.Columns.Select(x => x.Column.MultiPartIdentifier.Identifiers[^1].Value))).ToList();
		var ident = def.ColumnDefinitions.FirstOrDefault(c => c.IdentityOptions != null);
		var parts = new List<string>(); var meta = new List<(string, string, int, int, string)>();
		foreach (var c in def.ColumnDefinitions)
		{
			var t = Translator.Type(c.DataType); string cn = c.ColumnIdentifier.Value;
			bool isPk = pk.Any(p => p.Equals(cn, StringComparison.OrdinalIgnoreCase));
			bool notNull = c.Constraints.OfType<NullableConstraintDefinition>().Any(x => !x.Nullable) || isPk || c == ident;
			string dflt = c.DefaultConstraint != null ? "(" + tr.Expr(c.DefaultConstraint.Expression).Sql + ")" : null;
			if (dflt != null) dflt = Conv(new Col(cn, t, false, null, true), dflt);
			parts.Add(Q(cn) + " " + (c == ident ? "INTEGER PRIMARY KEY AUTOINCREMENT" : t.Size < 0 ? t.Name : t.ToString()) + (notNull && c != ident ? " NOT NULL" : "") + (t.IsString ? " COLLATE TSQL" : ""));
			meta.Add((cn, t.ToString(), c == ident ? 1 : 0, notNull ? 0 : 1, dflt));
		}
		// pk also collects UNIQUE constraints, so here they all merge into one composite PRIMARY
		// KEY. SQL Server keeps each PRIMARY KEY and UNIQUE constraint separate.
		if (pk.Count > 0 && ident == null) parts.Add("PRIMARY KEY (" + string.Join(", ", pk.Select(Q)) + ")");
		Sql($"CREATE TABLE {sch}.{Q(name)} ({string.Join(", ", parts)})");
		var id = AddObject(sch, name, "U", null);
		int ord = 1;
		foreach (var (cn, t, isId, nul, dflt) in meta)
			Sql($"INSERT INTO {sch}.__cols VALUES (@o, @c, @n, @t, @i, @u, @d)", null, ("@o", id), ("@c", ord++), ("@n", cn), ("@t", t), ("@i", isId), ("@u", nul), ("@d", dflt));
	}

	long AddObject(string sch, string name, string type, string body)
	{
		Sql($"INSERT INTO {sch}.__objects(name, type, body, create_date) VALUES (@n, @t, @b, __now())", null, ("@n", name), ("@t", type), ("@b", body));
		return (long)Scalar("SELECT last_insert_rowid()");
	}

	void DropObject(SchemaObjectName n, string type)
	{
		string sch = Schema(n.DatabaseIdentifier?.Value ?? CurDb), name = n.BaseIdentifier.Value;
		var id = Scalar($"SELECT object_id FROM {sch}.__objects WHERE name = @n COLLATE TSQL AND type = @t", ("@n", name), ("@t", type));
		if (id == null) throw new SqlError(3701, $"Cannot drop the {(type == "U" ? "table" : "procedure")} '{name}', because it does not exist or you do not have permission.");
		if (type == "U") { Sql($"DROP TABLE {sch}.{Q(name)}"); Sql($"DELETE FROM {sch}.__cols WHERE object_id = @o", null, ("@o", id)); }
		Sql($"DELETE FROM {sch}.__objects WHERE object_id = @o", null, ("@o", id));
	}

	void SaveProc(ProcedureStatementBody p)
	{
		var n = p.ProcedureReference.Name; string name = n.BaseIdentifier.Value;
		string sch = Schema(n.DatabaseIdentifier?.Value ?? CurDb);
		var id = Scalar($"SELECT object_id FROM {sch}.__objects WHERE name = @n COLLATE TSQL", ("@n", name));
		if (p is CreateProcedureStatement && id != null) throw new SqlError(2714, $"There is already an object named '{name}' in the database.");
		// In this stub, ALTER PROCEDURE on a name that does not exist creates the procedure. SQL
		// Server raises error 208 instead.
		if (id != null) Sql($"UPDATE {sch}.__objects SET body = @b WHERE object_id = @o", null, ("@b", Text(p)), ("@o", id));
		else AddObject(sch, name, "P", Text(p));
	}

	/// <summary>EXEC of a procedure (with arguments and OUTPUT) or of sp_executesql.</summary>
	void Execute(ExecuteSpecification spec)
	{
		var pr = (ExecutableProcedureReference)spec.ExecutableEntity;
		var name = pr.ProcedureReference.ProcedureReference.Name;
		var args = pr.Parameters.Select(p => new Arg
		{
			Name = p.Variable?.Name,
			Value = Eval(p.ParameterValue, out _),
			Output = p.IsOutput,
			Back = p.IsOutput && p.ParameterValue is VariableReference vr ? v => Frame.Vars[vr.Name].Value = Values.Convert(v, Frame.Vars[vr.Name].Type) : null,
		}).ToList();
		bool inProc = R.InProc; R.InProc = true;
		try
		{
			if (name.BaseIdentifier.Value.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase)) ExecuteSql(args);
			else CallProc(name, args);
		}
		finally { R.InProc = inProc; }
	}

	int CallProc(SchemaObjectName name, List<Arg> args)
	{
		string db = name.DatabaseIdentifier?.Value ?? CurDb, pname = name.BaseIdentifier.Value;
		string sch = Schema(db);
		var body = (string)Scalar($"SELECT body FROM {sch}.__objects WHERE name = @n COLLATE TSQL AND type = 'P'", ("@n", pname))
			?? throw new SqlError(2812, $"Could not find stored procedure '{pname}'.");
		var proc = (ProcedureStatementBody)((TSqlScript)Parse(body)).Batches[0].Statements[0];
		var f = new Frame { Proc = pname };
		int pos = 0; var outs = new List<(Arg, string)>();
		foreach (var a in args.Where(a => a.Name != null))
			if (!proc.Parameters.Any(p => p.VariableName.Value.Equals(a.Name, StringComparison.OrdinalIgnoreCase))) throw new SqlError(8145, $"{a.Name} is not a parameter for procedure {pname}.");
		// Positional arguments beyond the declared parameters are ignored here. SQL Server rejects
		// the call with error 8144.
		foreach (var p in proc.Parameters)
		{
			var t = Translator.Type(p.DataType); string pn = p.VariableName.Value;
			var a = args.FirstOrDefault(x => pn.Equals(x.Name, StringComparison.OrdinalIgnoreCase)) ?? (pos < args.Count && args[pos].Name == null ? args[pos] : null);
			pos++;
			object v;
			if (a != null) v = a.Value;
			else if (p.Value != null) v = Eval(p.Value, out _);
			else throw new SqlError(201, $"Procedure or function '{pname}' expects parameter '{pn}', which was not supplied.") { Proc = pname };
			f.Vars[pn] = new Var { Type = t, Value = Values.Convert(v, t) };
			// An OUTPUT argument given for a parameter not declared OUTPUT is passed in and never
			// written back here. SQL Server rejects such a call with error 8162.
			if (a != null && a.Output && p.Modifier == ParameterModifier.Output && a.Back != null) outs.Add((a, pn));
		}
		var saved = Frame; string savedDb = CurDb; int status = 0; bool noCount = NoCount; // SET NOCOUNT ends with the procedure
		Frame = f; CurDb = (string)Scalar("SELECT name FROM main.__databases WHERE name = @n COLLATE TSQL", ("@n", db)) ?? db;
		try { RunList(proc.StatementList?.Statements ?? new List<TSqlStatement>()); }
		catch (ReturnSignal r) { status = r.Value; }
		finally { Frame = saved; CurDb = savedDb; NoCount = noCount; }
		foreach (var (a, pn) in outs) a.Back(f.Vars[pn].Value);
		return status;
	}

	#endregion
}
