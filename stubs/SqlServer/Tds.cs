// A stand-in for Microsoft SQL Server used by the product (through Mono's System.Data.SqlClient):
// the TDS 7.4 wire format — packets, type descriptions and values, and the tokens a server sends.
using System.Numerics;
using System.Text;

namespace SqlServerStandIn;

/// <summary>A T-SQL type: name, length (-1 = MAX), precision and scale.</summary>
sealed record SqlT(string Name, int Size = 0, byte Prec = 0, byte Scale = 0)
{
	public static readonly SqlT Int = new("int"), BigInt = new("bigint"), Bit = new("bit"), Float = new("float"), DateTime = new("datetime"),
		NVarMax = new("nvarchar", -1), Ident = new("decimal", 0, 38, 0);
	public bool IsString => Name is "varchar" or "nvarchar" or "char" or "nchar" or "xml";
	public bool IsUnicode => Name is "nvarchar" or "nchar" or "xml";
	public bool IsInteger => Name is "int" or "bigint" or "smallint" or "tinyint" or "bit";
	/// <summary>Numeric precedence of T-SQL (higher wins in arithmetic).</summary>
	public int Rank => Name switch { "datetime" or "date" => 9, "float" => 8, "decimal" => 7, "bigint" => 6, "int" => 5, "smallint" => 4, "tinyint" => 3, "bit" => 2, _ => 0 };

	/// <summary>Parses "nvarchar(128)", "decimal(18,2)", "varchar(max)".</summary>
	public static SqlT Parse(string s)
	{
		s = s.Trim().ToLowerInvariant();
		int p = s.IndexOf('(');
		// A char, varchar, nchar or nvarchar written with no length gets length 1 here in every
		// context, CAST and CONVERT included, whereas SQL Server uses 30 in CAST and CONVERT.
		if (p < 0) return Norm(s, s is "varchar" or "char" or "nvarchar" or "nchar" ? 1 : 0, 0, 0);
		string name = s[..p].Trim(); var args = s[(p + 1)..s.LastIndexOf(')')].Split(',');
		int a0 = args[0].Trim() == "max" ? -1 : int.Parse(args[0]);
		int a1 = args.Length > 1 ? int.Parse(args[1]) : 0;
		return name is "decimal" or "numeric" ? Norm(name, 0, a0, a1) : Norm(name, a0, 0, 0);
	}
	static SqlT Norm(string n, int size, int prec, int scale) => n switch
	{
		"decimal" or "numeric" => new SqlT("decimal", 0, (byte)(prec == 0 ? 18 : prec), (byte)scale),
		_ => new SqlT(n, size),
	};
	public override string ToString() => Name is "decimal" ? $"decimal({Prec},{Scale})" : Size != 0 ? $"{Name}({(Size < 0 ? "max" : Size)})" : Name;
}

/// <summary>Reads and writes TDS packets and the values inside them.</summary>
static class Tds
{
	public static Encoding Ansi;
	// Polish_CI_AS: LCID 0x415, case-insensitive; code page 1250.
	public static readonly byte[] Collation = { 0x15, 0x04, 0xD0, 0x00, 0x00 };

	/// <summary>Reads one message (all packets up to end-of-message); returns its type or -1 at end of stream.</summary>
	public static int ReadMessage(Stream s, out byte[] payload, out byte status)
	{
		var ms = new MemoryStream(); int type = -1; status = 0; var hdr = new byte[8];
		while (true)
		{
			if (!ReadFull(s, hdr, 8)) { payload = null; return -1; }
			if (type < 0) { type = hdr[0]; status = hdr[1]; }
			int len = (hdr[2] << 8) | hdr[3];
			var body = new byte[len - 8];
			if (!ReadFull(s, body, body.Length)) { payload = null; return -1; }
			ms.Write(body);
			if ((hdr[1] & 1) != 0) break;
		}
		payload = ms.ToArray(); return type;
	}
	static bool ReadFull(Stream s, byte[] b, int n)
	{
		int o = 0;
		while (o < n) { int r = s.Read(b, o, n - o); if (r <= 0) return false; o += r; }
		return true;
	}
	public static void WriteMessage(Stream s, byte type, byte[] data, int packetSize)
	{
		int max = packetSize - 8, o = 0; byte id = 1;
		do
		{
			int n = Math.Min(max, data.Length - o);
			var pk = new byte[n + 8];
			// Bytes 4 and 5 of each packet header stay zero here, where SQL Server fills them with
			// the session's SPID.
			pk[0] = type; pk[1] = (byte)(o + n >= data.Length ? 1 : 0); pk[2] = (byte)((n + 8) >> 8); pk[3] = (byte)(n + 8); pk[6] = id++;
			Array.Copy(data, o, pk, 8, n); s.Write(pk); o += n;
		} while (o < data.Length);
		s.Flush();
	}

	#region Reading values sent by the client (RPC parameters)

	/// <summary>Reads a TYPE_INFO of the types SqlClient sends for the product's parameters; Plp marks a MAX type.</summary>
	public static SqlT ReadType(BinaryReader r, out byte tds, out bool plp)
	{
		tds = r.ReadByte(); plp = false;
		switch (tds)
		{
			case 0x26: { int l = r.ReadByte(); return l switch { 1 => new SqlT("tinyint"), 2 => new SqlT("smallint"), 8 => SqlT.BigInt, _ => SqlT.Int }; }
			case 0x68: r.ReadByte(); return SqlT.Bit;
			case 0x6F: r.ReadByte(); return SqlT.DateTime;
			case 0x6A: case 0x6C: { r.ReadByte(); byte p = r.ReadByte(), sc = r.ReadByte(); return new SqlT("decimal", 0, p, sc); }
			case 0xA7: case 0xE7:
				{
					int ml = r.ReadUInt16(); r.ReadBytes(5); plp = ml == 0xFFFF;
					bool uni = tds == 0xE7;
					return new SqlT(uni ? "nvarchar" : "varchar", plp ? -1 : uni ? ml / 2 : ml);
				}
			case 0xF1:
				if (r.ReadByte() != 0) { ReadBStr(r); ReadBStr(r); r.ReadBytes(r.ReadUInt16() * 2); }
				plp = true; return new SqlT("xml", -1);
			// A type byte not listed above throws NotSupportedException here, where SQL Server
			// accepts every TDS parameter type.
			default: throw new NotSupportedException($"TDS type 0x{tds:X2}");
		}
	}

	/// <summary>Reads a value of the type read by ReadType, as a CLR value (null for NULL).</summary>
	public static object ReadValue(BinaryReader r, SqlT t, byte tds, bool plp)
	{
		if (plp)
		{
			ulong total = r.ReadUInt64();
			if (total == ulong.MaxValue) return null;
			var ms = new MemoryStream();
			for (int c; (c = r.ReadInt32()) != 0;) ms.Write(r.ReadBytes(c));
			return Text(ms.ToArray(), t);
		}
		int len;
		if (tds is 0xA7 or 0xE7) { len = r.ReadUInt16(); return len == 0xFFFF ? null : Text(r.ReadBytes(len), t); }
		len = r.ReadByte();
		if (len == 0) return null;
		var b = r.ReadBytes(len);
		switch (tds)
		{
			case 0x26: return len switch { 1 => (long)b[0], 2 => (long)BitConverter.ToInt16(b), 4 => (long)BitConverter.ToInt32(b), _ => BitConverter.ToInt64(b) };
			case 0x68: return b[0] != 0;
			case 0x6F: return new DateTime(1900, 1, 1).AddDays(BitConverter.ToInt32(b)).AddTicks((long)Math.Round(BitConverter.ToUInt32(b, 4) * 100000m / 3m));
			default: // 0x6A, 0x6C
				{
					var mag = new BigInteger(b.AsSpan(1), isUnsigned: true);
					decimal v = (decimal)mag / Pow10(t.Scale);
					return b[0] == 1 ? v : -v;
				}
		}
	}
	static string Text(byte[] b, SqlT t)
	{
		if (t.Name == "xml") { var s = Encoding.Unicode.GetString(b); return s.Length > 0 && s[0] == '\uFEFF' ? s[1..] : s; }
		return t.IsUnicode ? Encoding.Unicode.GetString(b) : Ansi.GetString(b);
	}
	static decimal Pow10(int n) { decimal d = 1; while (n-- > 0) d *= 10; return d; }
	public static string ReadBStr(BinaryReader r) => Encoding.Unicode.GetString(r.ReadBytes(r.ReadByte() * 2));

	#endregion

	#region Writing types and values

	/// <summary>Writes the TYPE_INFO of a T-SQL type.</summary>
	public static void WriteType(BinaryWriter w, SqlT t)
	{
		switch (t.Name)
		{
			case "int": w.Write((byte)0x26); w.Write((byte)4); break;
			case "bigint": w.Write((byte)0x26); w.Write((byte)8); break;
			case "smallint": w.Write((byte)0x26); w.Write((byte)2); break;
			case "tinyint": w.Write((byte)0x26); w.Write((byte)1); break;
			case "bit": w.Write((byte)0x68); w.Write((byte)1); break;
			case "float": w.Write((byte)0x6D); w.Write((byte)8); break;
			// Every decimal is described with length 17 and its value written in 17 bytes whatever
			// its precision, where SQL Server sizes it by precision as 5, 9, 13 or 17 bytes.
			case "decimal": w.Write((byte)0x6A); w.Write((byte)17); w.Write(t.Prec); w.Write(t.Scale); break;
			case "datetime": w.Write((byte)0x6F); w.Write((byte)8); break;
			case "date": w.Write((byte)0x28); break;
			case "xml": w.Write((byte)0xF1); w.Write((byte)0); break;
			default:
				bool uni = t.IsUnicode; int max = uni ? 4000 : 8000;
				w.Write((byte)(uni ? 0xE7 : 0xA7)); w.Write((ushort)(t.Size < 0 || t.Size > max ? 0xFFFF : uni ? t.Size * 2 : t.Size)); w.Write(Collation); break;
		}
	}
	static bool IsPlp(SqlT t) => t.Name == "xml" || (t.IsString && (t.Size < 0 || t.Size > (t.IsUnicode ? 4000 : 8000)));

	/// <summary>Writes a value (already converted to the type by Values.Convert) in the format of WriteType.</summary>
	public static void WriteValue(BinaryWriter w, SqlT t, object v)
	{
		if (IsPlp(t))
		{
			if (v == null) { w.Write(ulong.MaxValue); return; }
			var b = t.IsUnicode ? Encoding.Unicode.GetBytes((string)v) : Ansi.GetBytes((string)v);
			w.Write((ulong)b.Length); if (b.Length > 0) { w.Write(b.Length); w.Write(b); } w.Write(0); return;
		}
		if (t.IsString)
		{
			if (v == null) { w.Write((ushort)0xFFFF); return; }
			var b = t.IsUnicode ? Encoding.Unicode.GetBytes((string)v) : Ansi.GetBytes((string)v);
			w.Write((ushort)b.Length); w.Write(b); return;
		}
		if (v == null) { w.Write((byte)0); return; }
		switch (t.Name)
		{
			case "int": w.Write((byte)4); w.Write(Convert.ToInt32(v)); break;
			case "bigint": w.Write((byte)8); w.Write(Convert.ToInt64(v)); break;
			case "smallint": w.Write((byte)2); w.Write(Convert.ToInt16(v)); break;
			case "tinyint": w.Write((byte)1); w.Write(Convert.ToByte(v)); break;
			case "bit": w.Write((byte)1); w.Write((byte)(Convert.ToBoolean(v) ? 1 : 0)); break;
			case "float": w.Write((byte)8); w.Write(Convert.ToDouble(v)); break;
			case "decimal":
				{
					decimal d = Math.Round((decimal)v, t.Scale);
					var mag = BigInteger.Abs(new BigInteger(d * Pow10(t.Scale)));
					var bytes = new byte[16]; mag.TryWriteBytes(bytes, out _, isUnsigned: true);
					w.Write((byte)17); w.Write((byte)(d < 0 ? 0 : 1)); w.Write(bytes); break;
				}
			case "datetime":
				{
					var d = (DateTime)v; var day = d.Date;
					w.Write((byte)8); w.Write((int)(day - new DateTime(1900, 1, 1)).TotalDays);
					w.Write((uint)Math.Round((d - day).Ticks * 3m / 100000m)); break;
				}
			case "date": { int n = (int)(((DateTime)v).Date - DateTime.MinValue).TotalDays; w.Write((byte)3); w.Write((byte)n); w.Write((byte)(n >> 8)); w.Write((byte)(n >> 16)); break; }
			default: throw new NotSupportedException(t.Name);
		}
	}
	public static void WriteBStr(BinaryWriter w, string s) { s ??= ""; w.Write((byte)s.Length); w.Write(Encoding.Unicode.GetBytes(s)); }
	public static void WriteUsStr(BinaryWriter w, string s) { s ??= ""; w.Write((ushort)s.Length); w.Write(Encoding.Unicode.GetBytes(s)); }

	#endregion
}

/// <summary>The tokens of one reply, sent as one TDS message.</summary>
sealed class Reply
{
	readonly MemoryStream ms = new(); public readonly BinaryWriter W; public bool InProc; public bool Error;
	public Reply() { W = new BinaryWriter(ms, Encoding.Unicode); }
	public byte[] ToArray() => ms.ToArray();

	public void EnvChange(byte type, string nv, string ov)
	{
		var b = new MemoryStream(); var w = new BinaryWriter(b); w.Write(type); Tds.WriteBStr(w, nv); Tds.WriteBStr(w, ov);
		W.Write((byte)0xE3); W.Write((ushort)b.Length); W.Write(b.ToArray());
	}
	public void EnvChangeBytes(byte type, byte[] nv, byte[] ov)
	{
		W.Write((byte)0xE3); W.Write((ushort)(3 + nv.Length + ov.Length)); W.Write(type);
		W.Write((byte)nv.Length); W.Write(nv); W.Write((byte)ov.Length); W.Write(ov);
	}
	/// <summary>ERROR (class ≥ 11) or INFO token.</summary>
	public void Message(int number, byte cls, byte state, string text, string server, string proc, int line)
	{
		var b = new MemoryStream(); var w = new BinaryWriter(b);
		w.Write(number); w.Write(state); w.Write(cls); Tds.WriteUsStr(w, text); Tds.WriteBStr(w, server); Tds.WriteBStr(w, proc); w.Write(line);
		W.Write((byte)(cls > 10 ? 0xAA : 0xAB)); W.Write((ushort)b.Length); W.Write(b.ToArray());
		if (cls > 10) Error = true;
	}
	public void LoginAck(string prog)
	{
		W.Write((byte)0xAD); W.Write((ushort)(1 + 4 + 1 + prog.Length * 2 + 4));
		W.Write((byte)1); W.Write(new byte[] { 0x74, 0, 0, 4 }); Tds.WriteBStr(W, prog); W.Write(new byte[] { 11, 0, 0x0B, 0xB8 });
	}
	public void Columns(IList<(string Name, SqlT Type)> cols)
	{
		W.Write((byte)0x81); W.Write((ushort)cols.Count);
		foreach (var c in cols) { W.Write(0); W.Write((ushort)0x0009); Tds.WriteType(W, c.Type); Tds.WriteBStr(W, c.Name); }
	}
	public void Row(IList<(string Name, SqlT Type)> cols, object[] vals)
	{
		W.Write((byte)0xD1);
		for (int i = 0; i < cols.Count; i++) Tds.WriteValue(W, cols[i].Type, vals[i]);
	}
	/// <summary>DONE / DONEINPROC (inside a procedure) / DONEPROC; status 0x01 more, 0x02 error, 0x10 count.</summary>
	public void Done(ushort status, long count, byte token = 0)
	{
		if (Error) { status |= 0x02; Error = false; }
		// The current-command field is the fixed 0xC1 here for every statement, where SQL Server
		// reports the kind of statement just run.
		W.Write(token != 0 ? token : InProc ? (byte)0xFF : (byte)0xFD); W.Write(status); W.Write((ushort)0xC1); W.Write(count);
	}
	public void ReturnStatus(int v) { W.Write((byte)0x79); W.Write(v); }
	public void ReturnValue(int ordinal, string name, SqlT t, object v)
	{
		W.Write((byte)0xAC); W.Write((ushort)ordinal); Tds.WriteBStr(W, name); W.Write((byte)1); W.Write(0); W.Write((ushort)0x0009);
		Tds.WriteType(W, t); Tds.WriteValue(W, t, v);
	}
}
