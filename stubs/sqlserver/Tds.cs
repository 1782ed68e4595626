// Stand-in for SQL Server: the TDS 7.4 wire protocol as far as System.Data.SqlClient uses it.
// Packets in and out, the tokens a server sends (LOGINACK, ENVCHANGE, COLMETADATA, ROW, DONE, ERROR,
// RETURNSTATUS, RETURNVALUE) and the value encodings of the column and parameter types.
// No SQL Server code or data is here: every statement is run by PostgreSQL (see Session.cs).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace SqlServerStandIn
{
    /// <summary>TDS packet types.</summary>
    static class Pkt
    {
        public const byte SqlBatch = 1, Rpc = 3, Reply = 4, Attention = 6, TransMgr = 14, Login7 = 16, PreLogin = 18;
    }

    /// <summary>A whole TDS message (one or more packets up to end-of-message).</summary>
    sealed class TdsMessage
    {
        public byte Type;
        public byte Status;   // status of the first packet (0x08 = reset connection, 0x10 = reset but keep transaction)
        public byte[] Data;
    }

    /// <summary>Reads and writes TDS packets on a socket stream.</summary>
    sealed class TdsStream
    {
        readonly Stream s;
        public int PacketSize = 4096;
        public TdsStream(Stream s) { this.s = s; }

        void ReadExact(byte[] b, int off, int n)
        {
            while (n > 0)
            {
                int r = s.Read(b, off, n);
                if (r <= 0) throw new EndOfStreamException();
                off += r; n -= r;
            }
        }

        public TdsMessage Read()
        {
            var ms = new MemoryStream();
            var hdr = new byte[8];
            TdsMessage m = null;
            while (true)
            {
                try { ReadExact(hdr, 0, 8); }
                catch (EndOfStreamException) { if (m == null) return null; throw; }
                catch (IOException) { if (m == null) return null; throw; }
                int len = (hdr[2] << 8) | hdr[3];
                if (m == null) m = new TdsMessage { Type = hdr[0], Status = hdr[1] };
                var body = new byte[len - 8];
                ReadExact(body, 0, body.Length);
                ms.Write(body, 0, body.Length);
                if ((hdr[1] & 1) != 0) break;
            }
            m.Data = ms.ToArray();
            return m;
        }

        public void Write(byte type, byte[] data)
        {
            int max = PacketSize - 8, off = 0; byte id = 1;
            do
            {
                int n = Math.Min(max, data.Length - off);
                bool last = off + n >= data.Length;
                var p = new byte[n + 8];
                p[0] = type; p[1] = (byte)(last ? 1 : 0);
                p[2] = (byte)((n + 8) >> 8); p[3] = (byte)(n + 8);
                // Header bytes 4 and 5, the SPID, get the same fixed value on every packet here,
                // while SQL Server puts the session's own id there.
                p[4] = 0; p[5] = 0x33; p[6] = id++; p[7] = 0;
                Buffer.BlockCopy(data, off, p, 8, n);
                s.Write(p, 0, p.Length);
                off += n;
            } while (off < data.Length);
            s.Flush();
        }
    }

    /// <summary>Kinds of column / parameter values the stand-in sends.</summary>
    enum Kind { TinyInt, SmallInt, Int, BigInt, Bit, Real, Float, Decimal, Money, DateTime, Time, Guid, NVarChar, VarChar, VarBinary }

    /// <summary>A column (or return value) description.</summary>
    sealed class Col
    {
        public string Name = "";
        public Kind Kind;
        public byte Precision = 38, Scale;
    }

    /// <summary>Type info of a parameter as the client sent it.</summary>
    sealed class TypeInfo
    {
        public byte Type;
        public int MaxLen;
        public byte Precision, Scale;
        public byte[] Collation;
        public bool Plp;
    }

    /// <summary>An RPC parameter.</summary>
    sealed class RpcParam
    {
        public string Name;       // without the @
        public bool Output;
        public TypeInfo Type;
        public object Value;      // null = SQL NULL
    }

    /// <summary>Collation and code page helpers.</summary>
    static class Collations
    {
        // Chinese_PRC_CI_AS (LCID 0x0804, code page 936): varchar parameters of the client arrive in GBK.
        public static readonly byte[] Default = { 0x04, 0x08, 0xD0, 0x00, 0x00 };

        public static Encoding EncodingOf(byte[] coll)
        {
            int cp = 1252;
            if (coll != null && coll.Length == 5)
            {
                int lcid = coll[0] | (coll[1] << 8) | ((coll[2] & 0x0F) << 16);
                // Here any non-zero sort id gives code page 1252, and only the LCIDs listed below
                // get another code page. SQL Server takes the code page from the collation itself,
                // so text in other code pages decodes differently there.
                if (coll[4] != 0) cp = 1252;             // SQL_* sort orders: Latin-1
                else switch (lcid & 0xFFFF)
                {
                    case 0x0804: case 0x1004: cp = 936; break;
                    case 0x0404: case 0x0C04: case 0x1404: cp = 950; break;
                    case 0x0411: cp = 932; break;
                    case 0x0412: cp = 949; break;
                    case 0x0419: case 0x0422: case 0x0423: cp = 1251; break;
                    default: cp = 1252; break;
                }
            }
            try { return Encoding.GetEncoding(cp); } catch { return Encoding.Latin1; }
        }
    }

    /// <summary>Reads the fields of a client request.</summary>
    sealed class TdsReader
    {
        readonly byte[] b; public int Pos;
        public TdsReader(byte[] data, int pos = 0) { b = data; Pos = pos; }
        public bool Eof => Pos >= b.Length;
        public byte Peek() => b[Pos];
        public byte U8() => b[Pos++];
        public ushort U16() { var v = (ushort)(b[Pos] | (b[Pos + 1] << 8)); Pos += 2; return v; }
        public int I32() { var v = BitConverter.ToInt32(b, Pos); Pos += 4; return v; }
        public uint U32() { var v = BitConverter.ToUInt32(b, Pos); Pos += 4; return v; }
        public long I64() { var v = BitConverter.ToInt64(b, Pos); Pos += 8; return v; }
        public ulong U64() { var v = BitConverter.ToUInt64(b, Pos); Pos += 8; return v; }
        public byte[] Bytes(int n) { var r = new byte[n]; Buffer.BlockCopy(b, Pos, r, 0, n); Pos += n; return r; }
        public string Ucs2(int chars) { var r = Encoding.Unicode.GetString(b, Pos, chars * 2); Pos += chars * 2; return r; }
        public string BVarChar() => Ucs2(U8());
        public string UsVarChar() => Ucs2(U16());

        /// <summary>Skips ALL_HEADERS at the start of a batch, RPC or transaction request.</summary>
        public void SkipAllHeaders()
        {
            // ALL_HEADERS are stepped over unread here, so a client's transaction descriptor has
            // no effect. SQL Server uses the descriptor to tie the request to its transaction.
            if (b.Length - Pos < 4) return;
            int total = BitConverter.ToInt32(b, Pos);
            if (total >= 4 && total <= b.Length - Pos && total < 1024) Pos += total;
        }

        byte[] Plp()
        {
            ulong total = U64();
            if (total == ulong.MaxValue) return null;
            var ms = new MemoryStream();
            while (true)
            {
                uint n = U32();
                if (n == 0) break;
                ms.Write(b, Pos, (int)n); Pos += (int)n;
            }
            return ms.ToArray();
        }

        public TypeInfo ReadTypeInfo()
        {
            var t = new TypeInfo { Type = U8() };
            switch (t.Type)
            {
                case 0x30: case 0x32: case 0x34: case 0x38: case 0x3A: case 0x3B: case 0x3C: case 0x3D: case 0x3E: case 0x7A: case 0x7F:
                case 0x1F: // fixed-length types (and NULLTYPE)
                    break;
                case 0x26: case 0x68: case 0x6D: case 0x6E: case 0x6F: case 0x24: // INTN BITN FLTN MONEYN DATETIMN GUID
                    t.MaxLen = U8(); break;
                case 0x6A: case 0x6C: // DECIMALN NUMERICN
                    t.MaxLen = U8(); t.Precision = U8(); t.Scale = U8(); break;
                case 0x28: break; // DATE
                case 0x29: case 0x2A: case 0x2B: t.Scale = U8(); break; // TIME DATETIME2 DATETIMEOFFSET
                case 0xA5: case 0xAD: // BIGVARBIN BIGBINARY
                    t.MaxLen = U16(); t.Plp = t.MaxLen == 0xFFFF; break;
                case 0xA7: case 0xAF: case 0xE7: case 0xEF: // BIGVARCHR BIGCHAR NVARCHAR NCHAR
                    t.MaxLen = U16(); t.Collation = Bytes(5); t.Plp = t.MaxLen == 0xFFFF; break;
                case 0x23: case 0x63: // TEXT NTEXT
                    t.MaxLen = I32(); t.Collation = Bytes(5); break;
                case 0x22: // IMAGE
                    t.MaxLen = I32(); break;
                case 0xF1: // XML
                    if (U8() != 0) { BVarChar(); BVarChar(); UsVarChar(); }
                    t.Plp = true; break;
                default:
                    // sql_variant, user-defined types and table-valued parameters, among other
                    // types, end in NotSupportedException here, while SQL Server accepts them as
                    // RPC parameters.
                    throw new NotSupportedException("parameter type 0x" + t.Type.ToString("X2") + " is not supported by the stand-in");
            }
            return t;
        }

        static readonly DateTime Base1900 = new DateTime(1900, 1, 1);

        public object ReadValue(TypeInfo t)
        {
            switch (t.Type)
            {
                case 0x1F: return null;
                case 0x30: return U8();
                case 0x32: return U8() != 0;
                case 0x34: return (short)U16();
                case 0x38: return I32();
                case 0x7F: return I64();
                case 0x3B: { var v = BitConverter.ToSingle(b, Pos); Pos += 4; return v; }
                case 0x3E: { var v = BitConverter.ToDouble(b, Pos); Pos += 8; return v; }
                case 0x3C: return Money(8);
                case 0x7A: return Money(4);
                case 0x3D: return DateTimeOf(8);
                case 0x3A: return DateTimeOf(4);
                case 0x26:
                    {
                        int n = U8();
                        switch (n) { case 0: return null; case 1: return U8(); case 2: return (short)U16(); case 4: return I32(); default: return I64(); }
                    }
                case 0x68: { int n = U8(); if (n == 0) return null; return U8() != 0; }
                case 0x6D:
                    {
                        int n = U8(); if (n == 0) return null;
                        if (n == 4) { var v = BitConverter.ToSingle(b, Pos); Pos += 4; return v; }
                        var d = BitConverter.ToDouble(b, Pos); Pos += 8; return d;
                    }
                case 0x6E: { int n = U8(); if (n == 0) return null; return Money(n); }
                case 0x6F: { int n = U8(); if (n == 0) return null; return DateTimeOf(n); }
                case 0x24: { int n = U8(); if (n == 0) return null; return new Guid(Bytes(16)); }
                case 0x6A: case 0x6C:
                    {
                        int n = U8(); if (n == 0) return null;
                        bool pos = U8() == 1;
                        var mag = Bytes(n - 1);
                        var big = new System.Numerics.BigInteger(mag, isUnsigned: true, isBigEndian: false);
                        decimal v = (decimal)big;
                        for (int i = 0; i < t.Scale; i++) v /= 10m;
                        return pos ? v : -v;
                    }
                case 0x28: { int n = U8(); if (n == 0) return null; return new DateTime(1, 1, 1).AddDays(Days3()); }
                case 0x29: { int n = U8(); if (n == 0) return null; return new TimeSpan(ScaledTicks(n, t.Scale)); }
                case 0x2A:
                    {
                        int n = U8(); if (n == 0) return null;
                        long ticks = ScaledTicks(n - 3, t.Scale);
                        return new DateTime(1, 1, 1).AddDays(Days3()).AddTicks(ticks);
                    }
                case 0x2B:
                    {
                        int n = U8(); if (n == 0) return null;
                        long ticks = ScaledTicks(n - 5, t.Scale);
                        var utc = new DateTime(1, 1, 1).AddDays(Days3()).AddTicks(ticks);
                        short off = (short)U16();
                        return new DateTimeOffset(utc.AddMinutes(off), TimeSpan.FromMinutes(off));
                    }
                case 0xA5: case 0xAD:
                    {
                        if (t.Plp) return Plp();
                        int n = U16(); if (n == 0xFFFF) return null; return Bytes(n);
                    }
                case 0xA7: case 0xAF: case 0xE7: case 0xEF:
                    {
                        byte[] raw;
                        if (t.Plp) raw = Plp();
                        else { int n = U16(); raw = n == 0xFFFF ? null : Bytes(n); }
                        if (raw == null) return null;
                        return t.Type == 0xE7 || t.Type == 0xEF ? Encoding.Unicode.GetString(raw) : Collations.EncodingOf(t.Collation).GetString(raw);
                    }
                case 0x23: case 0x63: case 0x22:
                    {
                        int n = I32(); if (n == -1) return null;
                        var raw = Bytes(n);
                        if (t.Type == 0x22) return raw;
                        return t.Type == 0x63 ? Encoding.Unicode.GetString(raw) : Collations.EncodingOf(t.Collation).GetString(raw);
                    }
                case 0xF1:
                    {
                        var raw = Plp(); return raw == null ? null : Encoding.Unicode.GetString(raw);
                    }
            }
            throw new NotSupportedException("parameter type 0x" + t.Type.ToString("X2"));
        }

        decimal Money(int n)
        {
            if (n == 4) return I32() / 10000m;
            long hi = I32(); uint lo = U32();
            return ((hi << 32) | lo) / 10000m;
        }

        DateTime DateTimeOf(int n)
        {
            if (n == 4) { int days = U16(); int mins = U16(); return Base1900.AddDays(days).AddMinutes(mins); }
            int d = I32(); uint ticks = U32();
            return Base1900.AddDays(d).AddMilliseconds(Math.Round(ticks * 10 / 3.0));
        }

        int Days3() { int v = b[Pos] | (b[Pos + 1] << 8) | (b[Pos + 2] << 16); Pos += 3; return v; }

        long ScaledTicks(int n, int scale)
        {
            long v = 0;
            for (int i = 0; i < n; i++) v |= (long)b[Pos + i] << (8 * i);
            Pos += n;
            for (int i = scale; i < 7; i++) v *= 10;
            return v;
        }
    }

    /// <summary>Builds a response token stream.</summary>
    sealed class TokenWriter
    {
        public readonly MemoryStream Ms = new MemoryStream();
        public void U8(byte v) => Ms.WriteByte(v);
        public void U16(int v) { Ms.WriteByte((byte)v); Ms.WriteByte((byte)(v >> 8)); }
        public void I32(int v) => Ms.Write(BitConverter.GetBytes(v), 0, 4);
        public void U32(uint v) => Ms.Write(BitConverter.GetBytes(v), 0, 4);
        public void I64(long v) => Ms.Write(BitConverter.GetBytes(v), 0, 8);
        public void Raw(byte[] v) => Ms.Write(v, 0, v.Length);
        public void BVarChar(string s) { s ??= ""; if (s.Length > 255) s = s.Substring(0, 255); U8((byte)s.Length); Raw(Encoding.Unicode.GetBytes(s)); }
        public void UsVarChar(string s) { s ??= ""; if (s.Length > 65535) s = s.Substring(0, 65535); U16(s.Length); Raw(Encoding.Unicode.GetBytes(s)); }
        public byte[] ToArray() => Ms.ToArray();
        public long Length => Ms.Length;

        // ---- session tokens ----

        public void EnvChange(byte type, string newV, string oldV)
        {
            var t = new TokenWriter(); t.U8(type); t.BVarChar(newV); t.BVarChar(oldV);
            U8(0xE3); U16((int)t.Length); Raw(t.ToArray());
        }

        public void EnvChangeBytes(byte type, byte[] newV, byte[] oldV)
        {
            var t = new TokenWriter(); t.U8(type);
            t.U8((byte)(newV?.Length ?? 0)); if (newV != null) t.Raw(newV);
            t.U8((byte)(oldV?.Length ?? 0)); if (oldV != null) t.Raw(oldV);
            U8(0xE3); U16((int)t.Length); Raw(t.ToArray());
        }

        public void LoginAck(string progName)
        {
            var t = new TokenWriter();
            t.U8(1);                               // SQL_TSQL
            t.Raw(new byte[] { 0x74, 0x00, 0x00, 0x04 }); // TDS 7.4
            t.BVarChar(progName);
            t.Raw(new byte[] { 13, 0, 0x0F, 0xA0 });   // 13.0.4000
            U8(0xAD); U16((int)t.Length); Raw(t.ToArray());
        }

        public void Message(bool error, int number, byte state, byte cls, string text, string server, string proc, int line)
        {
            var t = new TokenWriter();
            t.I32(number); t.U8(state); t.U8(cls); t.UsVarChar(text); t.BVarChar(server); t.BVarChar(proc ?? ""); t.I32(line);
            U8(error ? (byte)0xAA : (byte)0xAB); U16((int)t.Length); Raw(t.ToArray());
        }

        public const int DoneMore = 0x1, DoneError = 0x2, DoneCount = 0x10, DoneAttn = 0x20;
        public const byte TokDone = 0xFD, TokDoneProc = 0xFE, TokDoneInProc = 0xFF;

        public void Done(byte token, int status, ushort curCmd, long rows)
        {
            U8(token); U16(status); U16(curCmd); I64(rows);
        }

        public void ReturnStatus(int v) { U8(0x79); I32(v); }

        // ---- results ----

        public void ColMetadata(IList<Col> cols)
        {
            U8(0x81); U16(cols.Count);
            foreach (var c in cols)
            {
                // Every column is reported with user type 0 and flagged nullable, whatever the
                // source column is; SQL Server sends each column's own flags.
                U32(0);          // user type
                U16(0x0009);     // nullable, updateability unknown
                TypeInfo(c);
                BVarChar(c.Name);
            }
        }

        public void TypeInfo(Col c)
        {
            // Here binary and text columns are always described as max types with the default
            // collation, time always with scale 7 and decimal always with 17 bytes. SQL Server
            // describes each column by its declared type, length, precision and collation.
            switch (c.Kind)
            {
                case Kind.TinyInt: U8(0x26); U8(1); break;
                case Kind.SmallInt: U8(0x26); U8(2); break;
                case Kind.Int: U8(0x26); U8(4); break;
                case Kind.BigInt: U8(0x26); U8(8); break;
                case Kind.Bit: U8(0x68); U8(1); break;
                case Kind.Real: U8(0x6D); U8(4); break;
                case Kind.Float: U8(0x6D); U8(8); break;
                case Kind.Money: U8(0x6E); U8(8); break;
                case Kind.Decimal: U8(0x6C); U8(17); U8(c.Precision); U8(c.Scale); break;
                case Kind.DateTime: U8(0x6F); U8(8); break;
                case Kind.Time: U8(0x29); U8(7); break;
                case Kind.Guid: U8(0x24); U8(16); break;
                case Kind.VarBinary: U8(0xA5); U16(0xFFFF); break;
                case Kind.VarChar: U8(0xA7); U16(0xFFFF); Raw(Collations.Default); break;
                default: U8(0xE7); U16(0xFFFF); Raw(Collations.Default); break; // nvarchar(max)
            }
        }

        static readonly DateTime Base1900 = new DateTime(1900, 1, 1);

        public void Value(Col c, object v)
        {
            bool isNull = v == null || v is DBNull;
            switch (c.Kind)
            {
                case Kind.TinyInt: if (isNull) U8(0); else { U8(1); U8(Convert.ToByte(v)); } break;
                case Kind.SmallInt: if (isNull) U8(0); else { U8(2); U16(Convert.ToInt16(v)); } break;
                case Kind.Int: if (isNull) U8(0); else { U8(4); I32(Convert.ToInt32(v)); } break;
                case Kind.BigInt: if (isNull) U8(0); else { U8(8); I64(Convert.ToInt64(v)); } break;
                case Kind.Bit: if (isNull) U8(0); else { U8(1); U8(Convert.ToBoolean(v) ? (byte)1 : (byte)0); } break;
                case Kind.Real: if (isNull) U8(0); else { U8(4); Raw(BitConverter.GetBytes(Convert.ToSingle(v))); } break;
                case Kind.Float: if (isNull) U8(0); else { U8(8); Raw(BitConverter.GetBytes(Convert.ToDouble(v))); } break;
                case Kind.Money:
                    if (isNull) U8(0);
                    else { long m = (long)Math.Round(Convert.ToDecimal(v) * 10000m); U8(8); I32((int)(m >> 32)); U32((uint)m); }
                    break;
                case Kind.Decimal:
                    if (isNull) { U8(0); break; }
                    {
                        decimal d = Math.Round(Convert.ToDecimal(v), c.Scale);
                        bool neg = d < 0; if (neg) d = -d;
                        for (int i = 0; i < c.Scale; i++) d *= 10m;
                        var big = new System.Numerics.BigInteger(decimal.Truncate(d));
                        var mag = big.ToByteArray(isUnsigned: true, isBigEndian: false);
                        var buf = new byte[16]; Buffer.BlockCopy(mag, 0, buf, 0, Math.Min(16, mag.Length));
                        U8(17); U8(neg ? (byte)0 : (byte)1); Raw(buf);
                    }
                    break;
                case Kind.DateTime:
                    if (isNull) { U8(0); break; }
                    {
                        DateTime dt = ToDateTime(v);
                        int days = (int)Math.Floor((dt.Date - Base1900).TotalDays);
                        long ticks = (long)Math.Round(dt.TimeOfDay.TotalMilliseconds * 0.3);
                        if (ticks >= 25920000) { ticks -= 25920000; days++; }
                        U8(8); I32(days); U32((uint)ticks);
                    }
                    break;
                case Kind.Time:
                    if (isNull) { U8(0); break; }
                    {
                        long t = v is TimeSpan ts ? ts.Ticks : v is TimeOnly to ? to.Ticks : Convert.ToDateTime(v).TimeOfDay.Ticks;
                        U8(5); for (int i = 0; i < 5; i++) U8((byte)(t >> (8 * i)));
                    }
                    break;
                case Kind.Guid:
                    if (isNull) U8(0); else { U8(16); Raw((v is Guid g ? g : Guid.Parse(v.ToString())).ToByteArray()); }
                    break;
                case Kind.VarBinary:
                    Plp(isNull ? null : v as byte[] ?? Encoding.UTF8.GetBytes(v.ToString()));
                    break;
                case Kind.VarChar:
                    Plp(isNull ? null : Collations.EncodingOf(Collations.Default).GetBytes(TextOf(v)));
                    break;
                default:
                    Plp(isNull ? null : Encoding.Unicode.GetBytes(TextOf(v)));
                    break;
            }
        }

        static DateTime ToDateTime(object v)
        {
            if (v is DateTime dt) return dt.Kind == DateTimeKind.Utc ? dt.ToLocalTime() : dt;
            if (v is DateTimeOffset dto) return dto.LocalDateTime;
            if (v is DateOnly d) return d.ToDateTime(TimeOnly.MinValue);
            return Convert.ToDateTime(v);
        }

        public static string TextOf(object v)
        {
            switch (v)
            {
                case string s: return s;
                case DateTime dt: return dt.ToString("yyyy-MM-dd HH:mm:ss.FFFFFFF", System.Globalization.CultureInfo.InvariantCulture).TrimEnd('.');
                case IFormattable f: return f.ToString(null, System.Globalization.CultureInfo.InvariantCulture);
                case Array a:
                    {
                        var parts = new List<string>();
                        foreach (var x in a) parts.Add(x == null ? "NULL" : TextOf(x));
                        return "{" + string.Join(",", parts) + "}";
                    }
                default: return v.ToString();
            }
        }

        void Plp(byte[] data)
        {
            if (data == null) { I64(-1); return; }
            I64(data.Length);
            if (data.Length > 0) { U32((uint)data.Length); Raw(data); }
            U32(0);
        }

        public void Row(IList<Col> cols, object[] vals)
        {
            U8(0xD1);
            for (int i = 0; i < cols.Count; i++) Value(cols[i], vals[i]);
        }

        public void ReturnValue(int ordinal, string name, Col c, object v)
        {
            U8(0xAC); U16(ordinal); BVarChar("@" + name); U8(1); U32(0); U16(0x0009);
            TypeInfo(c); Value(c, v);
        }
    }
}
