// A stand-in for Microsoft SQL Server used by the product (through Mono's System.Data.SqlClient):
// the TDS 7.4 wire format — packets, type descriptions and values, and the tokens a server sends.
using System.Numerics;
using System.Text;

namespace SqlServerStandIn;

/// <summary>A T-SQL type: name, length (-1 = MAX), precision and scale.</summary>
sealed record SqlT(string Name, int Size = 0, byte Prec = 0, byte Scale = 0)
{
	public static readonly SqlT Int = new("int"), BigInt = new("bigint"), Bit = new("bit"), Float = new("float"), DateTime = new("datetime"),
		NVarMax = new("nvarchar", -1), VarBinMax = new("varbinary", -1), Guid = new("uniqueidentifier"), Ident = new("decimal", 0, 38, 0);
	public bool IsString => Name is "varchar" or "nvarchar" or "char" or "nchar" or "text" or "ntext" or "xml" or "sysname";
	public bool IsUnicode => Name is "nvarchar" or "nchar" or "ntext" or "xml" or "sysname";
	public bool IsInteger => Name is "int" or "bigint" or "smallint" or "tinyint" or "bit";
	public bool IsExact => IsInteger || Name is "decimal" or "numeric" or "money" or "smallmoney";
	public bool IsDateLike => Name is "datetime" or "smalldatetime" or "date" or "time" or "datetime2" or "datetimeoffset";
	/// <summary>Numeric precedence of T-SQL (higher wins in arithmetic).</summary>
	public int Rank => Name switch { "datetime" or "smalldatetime" or "datetime2" or "date" => 9, "float" or "real" => 8, "decimal" or "numeric" or "money" or "smallmoney" => 7, "bigint" => 6, "int" => 5, "smallint" => 4, "tinyint" => 3, "bit" => 2, _ => 0 };

	/// <summary>Parses "nvarchar(128)", "decimal(18,2)", "varchar(max)".</summary>
	public static SqlT Parse(string s)
	{
		s = s.Trim().ToLowerInvariant();
		int p = s.IndexOf('(');
		if (p < 0) return Norm(s, s is "varchar" or "char" or "nvarchar" or "nchar" or "varbinary" or "binary" ? 1 : 0, 0, 0);
		string name = s[..p].Trim(); var args = s[(p + 1)..s.LastIndexOf(')')].Split(',');
		int a0 = args[0].Trim() == "max" ? -1 : int.Parse(args[0]);
		int a1 = args.Length > 1 ? int.Parse(args[1]) : 0;
		return name is "decimal" or "numeric" ? Norm(name, 0, a0, a1) : name is "time" or "datetime2" ? Norm(name, 0, 0, a0) : Norm(name, a0, 0, 0);
	}
	static SqlT Norm(string n, int size, int prec, int scale) => n switch
	{
		"decimal" or "numeric" => new SqlT("decimal", 0, (byte)(prec == 0 ? 18 : prec), (byte)scale),
		"money" => new SqlT("decimal", 0, 19, 4),
		"smallmoney" => new SqlT("decimal", 0, 10, 4),
		"real" => Float,
		"sysname" => new SqlT("nvarchar", 128),
		"integer" => Int,
		"time" or "datetime2" => new SqlT(n, 0, 0, (byte)(scale == 0 && prec == 0 ? 7 : scale)),
		"text" => new SqlT("varchar", -1),
		"ntext" => new SqlT("nvarchar", -1),
		"image" => VarBinMax,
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
			pk[0] = type; pk[1] = (byte)(o + n >= data.Length ? 1 : 0); pk[2] = (byte)((n + 8) >> 8); pk[3] = (byte)(n + 8); pk[6] = id++;
			Array.Copy(data, o, pk, 8, n); s.Write(pk); o += n;
		} while (o < data.Length);
		s.Flush();
	}

	#region Reading values sent by the client (RPC parameters)

	/// <summary>Reads a TYPE_INFO; Plp marks a MAX type.</summary>
	public static SqlT ReadType(BinaryReader r, out byte tds, out bool plp)
	{
		tds = r.ReadByte(); plp = false;
		switch (tds)
		{
			case 0x30: return new SqlT("tinyint"); case 0x34: return new SqlT("smallint"); case 0x38: return SqlT.Int; case 0x7F: return SqlT.BigInt;
			case 0x32: return SqlT.Bit; case 0x3E: return SqlT.Float; case 0x3B: return SqlT.Float; case 0x3D: return SqlT.DateTime;
			case 0x3A: return new SqlT("smalldatetime"); case 0x3C: return new SqlT("decimal", 0, 19, 4); case 0x7A: return new SqlT("decimal", 0, 10, 4);
			case 0x26: { int l = r.ReadByte(); return l switch { 1 => new SqlT("tinyint"), 2 => new SqlT("smallint"), 8 => SqlT.BigInt, _ => SqlT.Int }; }
			case 0x68: r.ReadByte(); return SqlT.Bit;
			case 0x6D: r.ReadByte(); return SqlT.Float;
			case 0x6F: return r.ReadByte() == 4 ? new SqlT("smalldatetime") : SqlT.DateTime;
			case 0x6E: r.ReadByte(); return new SqlT("decimal", 0, 19, 4);
			case 0x24: r.ReadByte(); return SqlT.Guid;
			case 0x6A: case 0x6C: { r.ReadByte(); byte p = r.ReadByte(), sc = r.ReadByte(); return new SqlT("decimal", 0, p, sc); }
			case 0x28: return new SqlT("date");
			case 0x29: return new SqlT("time", 0, 0, r.ReadByte());
			case 0x2A: return new SqlT("datetime2", 0, 0, r.ReadByte());
			case 0x2B: return new SqlT("datetimeoffset", 0, 0, r.ReadByte());
			case 0xA7: case 0xAF: case 0xE7: case 0xEF:
				{
					int ml = r.ReadUInt16(); r.ReadBytes(5); plp = ml == 0xFFFF;
					bool uni = tds >= 0xE7; string n = (tds == 0xAF || tds == 0xEF) ? (uni ? "nchar" : "char") : (uni ? "nvarchar" : "varchar");
					return new SqlT(n, plp ? -1 : uni ? ml / 2 : ml);
				}
			case 0xA5: case 0xAD: { int ml = r.ReadUInt16(); plp = ml == 0xFFFF; return new SqlT(tds == 0xA5 ? "varbinary" : "binary", plp ? -1 : ml); }
			case 0x23: case 0x63: case 0x22:
				r.ReadInt32(); if (tds != 0x22) r.ReadBytes(5);
				return tds == 0x23 ? new SqlT("varchar", -1) : tds == 0x63 ? new SqlT("nvarchar", -1) : SqlT.VarBinMax;
			case 0xF1:
				if (r.ReadByte() != 0) { ReadBStr(r); ReadBStr(r); r.ReadBytes(r.ReadUInt16() * 2); }
				plp = true; return new SqlT("xml", -1);
			default: throw new NotSupportedException($"TDS type 0x{tds:X2}");
		}
	}

	/// <summary>Reads a value of the type read by ReadType, as a CLR value (null for NULL).</summary>
	public static object ReadValue(BinaryReader r, SqlT t, byte tds, bool plp)
	{
		int len;
		switch (tds)
		{
			case 0x30: return (long)r.ReadByte(); case 0x34: return (long)r.ReadInt16(); case 0x38: return (long)r.ReadInt32(); case 0x7F: return r.ReadInt64();
			case 0x32: return r.ReadByte() != 0; case 0x3E: return r.ReadDouble(); case 0x3B: return (double)r.ReadSingle();
			case 0x3D: return DecodeDateTime(r.ReadBytes(8)); case 0x3A: { int d = r.ReadUInt16(); int m = r.ReadUInt16(); return new DateTime(1900, 1, 1).AddDays(d).AddMinutes(m); }
			case 0x3C: return DecodeMoney(r.ReadBytes(8)); case 0x7A: return r.ReadInt32() / 10000m;
		}
		if (plp)
		{
			ulong total = r.ReadUInt64();
			if (total == ulong.MaxValue) return null;
			var ms = new MemoryStream();
			for (int c; (c = r.ReadInt32()) != 0;) ms.Write(r.ReadBytes(c));
			return Bytes(ms.ToArray(), t, tds);
		}
		switch (tds)
		{
			case 0xA7: case 0xAF: case 0xE7: case 0xEF: case 0xA5: case 0xAD:
				len = r.ReadUInt16(); return len == 0xFFFF ? null : Bytes(r.ReadBytes(len), t, tds);
			case 0x23: case 0x63: case 0x22:
				{
					int tp = r.ReadByte(); if (tp == 0) return null;
					r.ReadBytes(tp + 8); len = r.ReadInt32(); return Bytes(r.ReadBytes(len), t, tds);
				}
		}
		len = r.ReadByte();
		if (len == 0) return null;
		var b = r.ReadBytes(len);
		switch (tds)
		{
			case 0x26: return len switch { 1 => (long)b[0], 2 => (long)BitConverter.ToInt16(b), 4 => (long)BitConverter.ToInt32(b), _ => BitConverter.ToInt64(b) };
			case 0x68: return b[0] != 0;
			case 0x6D: return len == 4 ? BitConverter.ToSingle(b) : BitConverter.ToDouble(b);
			case 0x6F: return len == 4 ? new DateTime(1900, 1, 1).AddDays(BitConverter.ToUInt16(b)).AddMinutes(BitConverter.ToUInt16(b, 2)) : DecodeDateTime(b);
			case 0x6E: return len == 4 ? BitConverter.ToInt32(b) / 10000m : DecodeMoney(b);
			case 0x24: return new Guid(b);
			case 0x6A: case 0x6C:
				{
					var mag = new BigInteger(b.AsSpan(1), isUnsigned: true);
					decimal v = (decimal)mag / Pow10(t.Scale);
					return b[0] == 1 ? v : -v;
				}
			case 0x28: return new DateTime(1, 1, 1).AddDays(b[0] | b[1] << 8 | b[2] << 16);
			case 0x29: return DecodeTime(b, t.Scale);
			case 0x2A: case 0x2B:
				{
					int tl = len - 3 - (tds == 0x2B ? 2 : 0);
					var tm = DecodeTime(b[..tl], t.Scale);
					return new DateTime(1, 1, 1).AddDays(b[tl] | b[tl + 1] << 8 | b[tl + 2] << 16) + tm;
				}
		}
		throw new NotSupportedException($"TDS value 0x{tds:X2}");
	}
	static object Bytes(byte[] b, SqlT t, byte tds)
	{
		if (t.Name is "varbinary" or "binary") return b;
		if (t.Name == "xml") { var s = Encoding.Unicode.GetString(b); return s.Length > 0 && s[0] == '\uFEFF' ? s[1..] : s; }
		return t.IsUnicode ? Encoding.Unicode.GetString(b) : Ansi.GetString(b);
	}
	static decimal Pow10(int n) { decimal d = 1; while (n-- > 0) d *= 10; return d; }
	static DateTime DecodeDateTime(byte[] b) => new DateTime(1900, 1, 1).AddDays(BitConverter.ToInt32(b)).AddTicks((long)Math.Round(BitConverter.ToUInt32(b, 4) * 100000m / 3m));
	static decimal DecodeMoney(byte[] b) => ((long)BitConverter.ToInt32(b) << 32 | BitConverter.ToUInt32(b, 4)) / 10000m;
	static TimeSpan DecodeTime(byte[] b, int scale)
	{
		long v = 0; for (int i = b.Length - 1; i >= 0; i--) v = v << 8 | b[i];
		for (int i = scale; i < 7; i++) v *= 10;
		return new TimeSpan(v);
	}
	public static string ReadBStr(BinaryReader r) => Encoding.Unicode.GetString(r.ReadBytes(r.ReadByte() * 2));
	public static string ReadUsStr(BinaryReader r) => Encoding.Unicode.GetString(r.ReadBytes(r.ReadUInt16() * 2));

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
			case "decimal": w.Write((byte)0x6A); w.Write((byte)17); w.Write(t.Prec); w.Write(t.Scale); break;
			case "datetime": case "smalldatetime": w.Write((byte)0x6F); w.Write((byte)8); break;
			case "date": w.Write((byte)0x28); break;
			case "time": w.Write((byte)0x29); w.Write(t.Scale); break;
			case "datetime2": case "datetimeoffset": w.Write((byte)0x2A); w.Write(t.Scale); break;
			case "uniqueidentifier": w.Write((byte)0x24); w.Write((byte)16); break;
			case "varbinary": case "binary": w.Write((byte)0xA5); w.Write((ushort)(t.Size < 0 || t.Size > 8000 ? 0xFFFF : t.Size)); break;
			case "xml": w.Write((byte)0xF1); w.Write((byte)0); break;
			default:
				bool uni = t.IsUnicode; int max = uni ? 4000 : 8000;
				w.Write((byte)(uni ? 0xE7 : 0xA7)); w.Write((ushort)(t.Size < 0 || t.Size > max ? 0xFFFF : uni ? t.Size * 2 : t.Size)); w.Write(Collation); break;
		}
	}
	static bool IsPlp(SqlT t) => t.Name == "xml" || ((t.IsString || t.Name is "varbinary" or "binary") && (t.Size < 0 || t.Size > (t.IsUnicode ? 4000 : 8000)));

	/// <summary>Writes a value (already converted to the type by Values.Convert) in the format of WriteType.</summary>
	public static void WriteValue(BinaryWriter w, SqlT t, object v)
	{
		if (IsPlp(t))
		{
			if (v == null) { w.Write(ulong.MaxValue); return; }
			var b = v is byte[] bb ? bb : t.IsUnicode ? Encoding.Unicode.GetBytes((string)v) : Ansi.GetBytes((string)v);
			w.Write((ulong)b.Length); if (b.Length > 0) { w.Write(b.Length); w.Write(b); } w.Write(0); return;
		}
		if (t.IsString || t.Name is "varbinary" or "binary")
		{
			if (v == null) { w.Write((ushort)0xFFFF); return; }
			var b = v is byte[] bb ? bb : t.IsUnicode ? Encoding.Unicode.GetBytes((string)v) : Ansi.GetBytes((string)v);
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
			case "datetime": case "smalldatetime":
				{
					var d = (DateTime)v; var day = d.Date;
					w.Write((byte)8); w.Write((int)(day - new DateTime(1900, 1, 1)).TotalDays);
					w.Write((uint)Math.Round((d - day).Ticks * 3m / 100000m)); break;
				}
			case "date": w.Write((byte)3); WriteDays(w, (DateTime)v); break;
			case "time": { var b = TimeBytes((TimeSpan)v, t.Scale); w.Write((byte)b.Length); w.Write(b); break; }
			case "datetime2": case "datetimeoffset":
				{ var d = (DateTime)v; var b = TimeBytes(d.TimeOfDay, t.Scale); w.Write((byte)(b.Length + 3)); w.Write(b); WriteDays(w, d); break; }
			case "uniqueidentifier": w.Write((byte)16); w.Write(((Guid)v).ToByteArray()); break;
			default: throw new NotSupportedException(t.Name);
		}
	}
	static void WriteDays(BinaryWriter w, DateTime d) { int n = (int)(d.Date - DateTime.MinValue).TotalDays; w.Write((byte)n); w.Write((byte)(n >> 8)); w.Write((byte)(n >> 16)); }
	static byte[] TimeBytes(TimeSpan ts, int scale)
	{
		long v = ts.Ticks; for (int i = scale; i < 7; i++) v /= 10;
		var b = BitConverter.GetBytes(v); return b[..(scale <= 2 ? 3 : scale <= 4 ? 4 : 5)];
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
		W.Write(token != 0 ? token : InProc ? (byte)0xFF : (byte)0xFD); W.Write(status); W.Write((ushort)0xC1); W.Write(count);
	}
	public void ReturnStatus(int v) { W.Write((byte)0x79); W.Write(v); }
	public void ReturnValue(int ordinal, string name, SqlT t, object v)
	{
		W.Write((byte)0xAC); W.Write((ushort)ordinal); Tds.WriteBStr(W, name); W.Write((byte)1); W.Write(0); W.Write((ushort)0x0009);
		Tds.WriteType(W, t); Tds.WriteValue(W, t, v);
	}
}
