// Stand-in for SQL Server: one client connection. It answers PRELOGIN (no encryption) and LOGIN7,
// then runs SQL batches, RPC calls (sp_executesql, sp_prepexec/sp_execute, stored procedures by name)
// and transaction requests on its own PostgreSQL connection, and returns the results as TDS tokens.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Npgsql;

namespace SqlServerStandIn
{
    sealed class Session : ICatalog
    {
        readonly TcpClient client;
        readonly TdsStream io;
        readonly Options opt;
        NpgsqlConnection pg;
        string database;
        bool nocount, fmtonly, inTran;
        long tranId, lastRowCount;
        int nextHandle = 1;
        readonly Dictionary<int, string> prepared = new Dictionary<int, string>();
        readonly Dictionary<string, Dictionary<string, char>> columns = new Dictionary<string, Dictionary<string, char>>();

        public Session(TcpClient c, Options o)
        {
            client = c; opt = o;
            io = new TdsStream(c.GetStream());
        }

        // Requests are read on their own thread, so that an ATTENTION (cancel, command timeout) can stop the
        // PostgreSQL command that is running; the messages are then handled in order on the session thread.
        readonly System.Collections.Concurrent.BlockingCollection<TdsMessage> inbox = new System.Collections.Concurrent.BlockingCollection<TdsMessage>();
        volatile NpgsqlCommand running;
        volatile bool cancelled;

        void ReadLoop()
        {
            try
            {
                while (true)
                {
                    var m = io.Read();
                    if (m == null) break;
                    if (m.Type == Pkt.Attention)
                    {
                        cancelled = true;
                        if (opt.Verbose) Program.Log("attention: cancelling " + (running != null ? "the running command" : "nothing"));
                        try { running?.Cancel(); } catch (Exception ex) { Program.Log("cancel: " + ex.Message); }
                    }
                    inbox.Add(m);
                }
            }
            catch (Exception) { }
            finally
            {
                inbox.CompleteAdding();
                try { running?.Cancel(); } catch { }   // the client has gone: stop its query
            }
        }

        NpgsqlDataReader Execute(NpgsqlCommand cmd, CommandBehavior behavior = CommandBehavior.Default)
        {
            if (cancelled) throw new TdsError(3617, "The statement was cancelled (attention).");
            running = cmd;
            return cmd.ExecuteReader(behavior);
        }

        public void Run()
        {
            try
            {
                new Thread(ReadLoop) { IsBackground = true }.Start();
                foreach (var m in inbox.GetConsumingEnumerable())
                {
                    // On a reset-connection request, only an open transaction is rolled back
                    // (unless bit 0x10 asks to keep it), and NOCOUNT and FMTONLY are cleared. SQL
                    // Server's reset also restores other session state, such as SET options and
                    // temporary tables.
                    if (pg != null && (m.Status & 0x08) != 0) ResetConnection((m.Status & 0x10) != 0);
                    switch (m.Type)
                    {
                        case Pkt.PreLogin: PreLogin(); break;
                        case Pkt.Login7: if (!Login(m.Data)) return; break;
                        case Pkt.SqlBatch: Batch(m.Data); break;
                        case Pkt.Rpc: Rpc(m.Data); break;
                        case Pkt.TransMgr: TransMgr(m.Data); break;
                        case Pkt.Attention:
                            { cancelled = false; var w = new TokenWriter(); w.Done(TokenWriter.TokDone, TokenWriter.DoneAttn, 0, 0); Send(w); break; }
                        default:
                            { var w = new TokenWriter(); Error(w, 50000, "Stand-in: TDS packet type " + m.Type + " is not supported."); w.Done(TokenWriter.TokDone, TokenWriter.DoneError, 0, 0); Send(w); break; }
                    }
                }
            }
            catch (Exception ex) when (ex is IOException || ex is SocketException || ex is ObjectDisposedException) { }
            catch (Exception ex) { Program.Log("session ended: " + ex); }
            finally
            {
                try { pg?.Dispose(); } catch { }
                client.Dispose();
            }
        }

        void Send(TokenWriter w) => io.Write(Pkt.Reply, w.ToArray());

        // ------------------------------------------------------------------ login

        void PreLogin()
        {
            // options: VERSION, ENCRYPTION (NOT_SUP), INSTOPT, THREADID, MARS
            var opts = new (byte id, byte[] data)[]
            {
                (0, new byte[] { 13, 0, 0x0F, 0xA0, 0, 0 }),
                (1, new byte[] { 2 }),
                (2, new byte[] { 0 }),
                (3, new byte[] { 0, 0, 0, 0 }),
                (4, new byte[] { 0 }),
            };
            // The client's PRELOGIN payload is never read, and the same fixed option list is
            // returned every time. A client that demands encryption therefore cannot go on, unlike
            // SQL Server, which can negotiate TLS.
            var ms = new MemoryStream();
            int off = opts.Length * 5 + 1;
            foreach (var o in opts)
            {
                ms.WriteByte(o.id); ms.WriteByte((byte)(off >> 8)); ms.WriteByte((byte)off);
                ms.WriteByte(0); ms.WriteByte((byte)o.data.Length); off += o.data.Length;
            }
            ms.WriteByte(0xFF);
            foreach (var o in opts) ms.Write(o.data, 0, o.data.Length);
            io.Write(Pkt.Reply, ms.ToArray());
        }

        bool Login(byte[] d)
        {
            int packetSize = BitConverter.ToInt32(d, 8);
            string Field(int at) { int o = BitConverter.ToUInt16(d, at), n = BitConverter.ToUInt16(d, at + 2); return Encoding.Unicode.GetString(d, o, n * 2); }
            // Only the user name and the catalog are read from LOGIN7. The password is never
            // checked, and the login succeeds whenever PostgreSQL opens with the --pg credentials.
            // SQL Server, by contrast, authenticates the login itself.
            string user = Field(40), catalog = Field(68);
            var w = new TokenWriter();
            var csb = new NpgsqlConnectionStringBuilder(opt.PgConnectionString);
            if (!string.IsNullOrEmpty(catalog)) csb.Database = catalog.ToLowerInvariant();
            if (csb.Database == null) csb.Database = "postgres";
            csb.CommandTimeout = 0; csb.Enlist = false;
            try
            {
                Builtins.EnsureInstalled(csb.ConnectionString);
                pg = new NpgsqlConnection(csb.ConnectionString);
                pg.Open();
            }
            catch (Exception ex)
            {
                Program.Log("login to database '" + csb.Database + "' failed: " + ex.Message);
                Error(w, 4060, "Cannot open database \"" + catalog + "\" requested by the login. The login failed. (" + ex.Message + ")");
                w.Done(TokenWriter.TokDone, TokenWriter.DoneError, 0, 0);
                Send(w);
                return false;
            }
            database = string.IsNullOrEmpty(catalog) ? csb.Database : catalog;
            if (packetSize >= 512 && packetSize <= 32767) io.PacketSize = packetSize;
            w.EnvChange(1, database, "master");
            w.Message(false, 5701, 2, 0, "Changed database context to '" + database + "'.", "STANDIN", "", 1);
            w.EnvChangeBytes(7, Collations.Default, null);
            w.EnvChange(2, "us_english", "");
            w.LoginAck("Microsoft SQL Server");
            w.EnvChange(4, io.PacketSize.ToString(CultureInfo.InvariantCulture), "4096");
            w.Done(TokenWriter.TokDone, 0, 0, 0);
            Send(w);
            if (opt.Verbose) Program.Log("login " + user + " -> " + csb.Database);
            return true;
        }

        void ResetConnection(bool keepTran)
        {
            if (inTran && !keepTran) { TryPg("ROLLBACK"); inTran = false; }
            nocount = false; fmtonly = false;
        }

        // ------------------------------------------------------------------ requests

        void Batch(byte[] d)
        {
            var r = new TdsReader(d);
            r.SkipAllHeaders();
            string sql = Encoding.Unicode.GetString(d, r.Pos, d.Length - r.Pos);
            var w = new TokenWriter();
            RunBatch(w, sql, null, false);
            w.Done(TokenWriter.TokDone, 0, 0, 0);
            Send(w);
        }

        void Rpc(byte[] d)
        {
            var r = new TdsReader(d);
            r.SkipAllHeaders();
            var w = new TokenWriter();
            try
            {
                while (!r.Eof)
                {
                    int procId = -1; string procName = null;
                    int nl = r.U16();
                    if (nl == 0xFFFF) procId = r.U16(); else procName = r.Ucs2(nl);
                    r.U16(); // option flags
                    var ps = new List<RpcParam>();
                    while (!r.Eof)
                    {
                        byte b = r.Peek();
                        if (b == 0xFF || b == 0x80 || b == 0xFE) { r.U8(); break; }
                        var p = new RpcParam();
                        p.Name = r.BVarChar().TrimStart('@');
                        p.Output = (r.U8() & 1) != 0;
                        p.Type = r.ReadTypeInfo();
                        p.Value = r.ReadValue(p.Type);
                        ps.Add(p);
                    }
                    RunRpc(w, procId, procName, ps);
                }
            }
            catch (Exception ex)
            {
                Program.Log("RPC request failed: " + ex);
                Error(w, 8009, "Stand-in: " + ex.Message);
                w.Done(TokenWriter.TokDoneProc, TokenWriter.DoneError, 0, 0);
            }
            Send(w);
        }

        void RunRpc(TokenWriter w, int procId, string procName, List<RpcParam> ps)
        {
            string pn = procName?.ToLowerInvariant();
            if (pn != null)
            {
                int dot = pn.LastIndexOf('.'); if (dot >= 0) pn = pn.Substring(dot + 1);
                pn = pn.Trim('[', ']');
                if (pn == "sp_executesql") procId = 10; else if (pn == "sp_prepexec") procId = 13;
                else if (pn == "sp_execute") procId = 12; else if (pn == "sp_prepare") procId = 11; else if (pn == "sp_unprepare") procId = 15;
            }
            switch (procId)
            {
                case 10: // sp_executesql @stmt, @params, values...
                    RunBatch(w, ps.Count > 0 ? ps[0].Value as string ?? "" : "", Values(ps.Skip(2)), true);
                    w.ReturnStatus(0);
                    break;
                case 11: // sp_prepare @handle OUTPUT, @params, @stmt, @options
                    {
                        int h = nextHandle++; prepared[h] = ps.Count > 2 ? ps[2].Value as string ?? "" : "";
                        w.ReturnStatus(0);
                        w.ReturnValue(0, ps[0].Name, new Col { Kind = Kind.Int }, h);
                        break;
                    }
                case 13: // sp_prepexec @handle OUTPUT, @params, @stmt, values...
                    {
                        int h = nextHandle++; string stmt = ps.Count > 2 ? ps[2].Value as string ?? "" : "";
                        prepared[h] = stmt;
                        RunBatch(w, stmt, Values(ps.Skip(3)), true);
                        w.ReturnStatus(0);
                        w.ReturnValue(0, ps[0].Name, new Col { Kind = Kind.Int }, h);
                        break;
                    }
                case 12: // sp_execute @handle, values...
                    {
                        int h = Convert.ToInt32(ps[0].Value);
                        if (!prepared.TryGetValue(h, out var stmt)) { Error(w, 8179, "Could not find prepared statement with handle " + h + "."); break; }
                        RunBatch(w, stmt, Values(ps.Skip(1)), true);
                        w.ReturnStatus(0);
                        break;
                    }
                case 15: prepared.Remove(Convert.ToInt32(ps[0].Value)); w.ReturnStatus(0); break;
                case -1: // a stored procedure by name
                    {
                        var args = ps.Select(p => new ExecArg { Name = p.Name, Sql = Emit(TSql.Literal(p.Value)), Value = p.Value, Output = p.Output }).ToList();
                        var outs = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
                        bool ok = RunProc(w, procName, args, outs, true);
                        w.ReturnStatus(ok ? 0 : -6);
                        for (int i = 0; i < ps.Count; i++)
                            if (ps[i].Output)
                                w.ReturnValue(i, ps[i].Name, ColOf(ps[i].Type), Coerce(outs.TryGetValue(ps[i].Name, out var v) ? v : ps[i].Value, ColOf(ps[i].Type)));
                        break;
                    }
                default:
                    Error(w, 2812, "Stand-in: system procedure id " + procId + " is not supported.");
                    break;
            }
            w.Done(TokenWriter.TokDoneProc, 0, 0, 0);
        }

        static string Emit(Tok t) => t.K == TK.Str ? TSql.QuoteStr(t.T) : t.T;

        static Dictionary<string, object> Values(IEnumerable<RpcParam> ps)
        {
            var d = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            foreach (var p in ps) d[p.Name.ToLowerInvariant()] = p.Value;
            return d;
        }

        void TransMgr(byte[] d)
        {
            var r = new TdsReader(d);
            r.SkipAllHeaders();
            int type = r.U16();
            var w = new TokenWriter();
            try
            {
                switch (type)
                {
                    case 5: // begin
                        {
                            byte iso = r.U8(); r.BVarChar();
                            BeginTran(w, iso);
                            break;
                        }
                    case 7: // commit [and begin]
                    case 8: // rollback [to savepoint] [and begin]
                        {
                            string name = r.Eof ? "" : r.BVarChar();
                            byte flags = r.Eof ? (byte)0 : r.U8();
                            if (type == 8 && name.Length > 0 && inTran)
                            {
                                Pg("ROLLBACK TO SAVEPOINT " + TSql.QuoteIdent(name));
                            }
                            else
                            {
                                if (inTran) Pg(type == 7 ? "COMMIT" : "ROLLBACK");
                                inTran = false;
                                w.EnvChangeBytes((byte)(type == 7 ? 9 : 10), null, BitConverter.GetBytes(tranId));
                                if ((flags & 1) != 0) { byte iso = r.U8(); r.BVarChar(); BeginTran(w, iso); }
                            }
                            break;
                        }
                    case 9: // save
                        Pg("SAVEPOINT " + TSql.QuoteIdent(r.BVarChar()));
                        break;
                    default:
                        Error(w, 50000, "Stand-in: transaction request " + type + " is not supported.");
                        break;
                }
                w.Done(TokenWriter.TokDone, 0, 0, 0);
            }
            catch (Exception ex)
            {
                Error(w, ErrorNumber(ex), ex is PostgresException pe ? pe.MessageText : ex.Message);
                w.Done(TokenWriter.TokDone, TokenWriter.DoneError, 0, 0);
            }
            Send(w);
        }

        void BeginTran(TokenWriter w, byte iso)
        {
            // SNAPSHOT (5) runs as PostgreSQL REPEATABLE READ. READ COMMITTED (2) and any unknown
            // value add no clause, so they get the database's default level.
            string level = iso switch { 1 => " ISOLATION LEVEL READ UNCOMMITTED", 3 => " ISOLATION LEVEL REPEATABLE READ", 4 => " ISOLATION LEVEL SERIALIZABLE", 5 => " ISOLATION LEVEL REPEATABLE READ", _ => "" };
            // Beginning a transaction while one is open commits the open one first. SQL Server
            // instead keeps the outer transaction open.
            if (inTran) Pg("COMMIT");
            Pg("BEGIN" + level);
            inTran = true;
            tranId++;
            w.EnvChangeBytes(8, BitConverter.GetBytes(tranId), null);
        }

        // ------------------------------------------------------------------ execution

        void Pg(string sql)
        {
            using var cmd = new NpgsqlCommand(sql, pg);
            cmd.ExecuteNonQuery();
        }

        void TryPg(string sql) { try { Pg(sql); } catch (Exception ex) { Program.Log(sql + ": " + ex.Message); } }

        /// <summary>Runs a T-SQL batch. Returns false when a statement failed (the error is already written).</summary>
        bool RunBatch(TokenWriter w, string sql, IDictionary<string, object> prms, bool inProc)
        {
            byte done = inProc ? TokenWriter.TokDoneInProc : TokenWriter.TokDone;
            IEnumerator<Stmt> it;
            try { it = TSql.Rewrite(sql, prms, this, () => lastRowCount).GetEnumerator(); }
            catch (Exception ex) { return Fail(w, done, ex, sql); }
            while (true)
            {
                Stmt st;
                try { if (!it.MoveNext()) break; st = it.Current; }
                catch (Exception ex) { return Fail(w, done, ex, sql); }
                if (opt.Verbose) Program.Log("T-SQL: " + st.Original + "\n   pg: " + (st.Sql ?? st.Kind + " " + st.ProcName));
                if (cancelled || !RunStmt(w, st, done)) return false;
            }
            return true;
        }

        bool Fail(TokenWriter w, byte done, Exception ex, string sql)
        {
            Program.Log("error: " + (ex is PostgresException pe ? pe.MessageText : ex.ToString()) + "\n   in: " + sql);
            Error(w, ErrorNumber(ex), ex is PostgresException pe2 ? pe2.MessageText : "Stand-in: " + ex.Message);
            w.Done(done, TokenWriter.DoneError | TokenWriter.DoneMore, 0, 0);
            return false;
        }

        bool RunStmt(TokenWriter w, Stmt st, byte done)
        {
            switch (st.Kind)
            {
                case StmtKind.NoCount: nocount = st.Flag; return true;
                case StmtKind.FmtOnly: fmtonly = st.Flag; return true;
                case StmtKind.Begin:
                    // BEGIN TRANSACTION inside an open transaction does nothing, and a single
                    // COMMIT or ROLLBACK ends it. SQL Server counts nested BEGINs in @@TRANCOUNT
                    // and commits only when that count falls to zero.
                    if (!inTran) { Pg("BEGIN"); inTran = true; }
                    w.Done(done, TokenWriter.DoneMore, 0xD4, 0); return true;
                case StmtKind.Commit:
                    if (inTran) { Pg("COMMIT"); inTran = false; }
                    w.Done(done, TokenWriter.DoneMore, 0xD5, 0); return true;
                case StmtKind.Rollback:
                    if (inTran) { Pg("ROLLBACK"); inTran = false; }
                    w.Done(done, TokenWriter.DoneMore, 0xD5, 0); return true;
                case StmtKind.ExecDynamic:
                    return RunBatch(w, st.Sql, null, done != TokenWriter.TokDone);
                case StmtKind.Exec:
                    {
                        bool ok = RunProc(w, st.ProcName, st.Args, null, false);
                        if (ok) w.Done(done, TokenWriter.DoneMore, 0xE0, 0);
                        return ok;
                    }
            }
            // plain SQL
            if (fmtonly && !st.IsSelect) return true;
            try
            {
                // Inside a transaction, each statement is wrapped in savepoint tds_stmt, so a
                // failure rolls back only that statement. Without it, PostgreSQL would reject
                // every later statement until a rollback, whereas SQL Server usually keeps the
                // transaction usable after a statement error.
                if (inTran) Pg("SAVEPOINT tds_stmt");
                bool results = false; int affected;
                using (var cmd = new NpgsqlCommand(st.Sql, pg))
                using (var r = Execute(cmd, fmtonly ? CommandBehavior.SchemaOnly : CommandBehavior.Default))
                {
                    do
                    {
                        if (r.FieldCount > 0) { SendResult(w, r, st.Names, done); results = true; }
                    } while (r.NextResult());
                    affected = r.RecordsAffected;
                }
                if (inTran) Pg("RELEASE SAVEPOINT tds_stmt");
                if (!results)
                {
                    bool count = !nocount && st.CurCmd != 0 && affected >= 0;
                    w.Done(done, TokenWriter.DoneMore | (count ? TokenWriter.DoneCount : 0), st.CurCmd, Math.Max(affected, 0));
                    lastRowCount = Math.Max(affected, 0);
                }
                return true;
            }
            catch (Exception ex)
            {
                if (inTran) TryPg("ROLLBACK TO SAVEPOINT tds_stmt");
                Program.Log("error: " + (ex is PostgresException pe ? pe.MessageText : ex.ToString()) + "\n   T-SQL: " + st.Original + "\n   pg:    " + st.Sql);
                Error(w, ErrorNumber(ex), ex is PostgresException pe2 ? pe2.MessageText : "Stand-in: " + ex.Message);
                w.Done(done, TokenWriter.DoneError | TokenWriter.DoneMore, st.CurCmd, 0);
                return false;
            }
        }

        /// <summary>Reads one result set whole, then writes COLMETADATA, ROWs and DONE.</summary>
        void SendResult(TokenWriter w, NpgsqlDataReader r, Dictionary<string, string> names, byte done)
        {
            int n = r.FieldCount;
            var cols = new List<Col>();
            for (int i = 0; i < n; i++)
                cols.Add(new Col { Name = ClientName(r.GetName(i), names), Kind = KindOf(r.GetDataTypeName(i)) });
            var rows = new List<object[]>();
            while (r.Read())
            {
                var v = new object[n];
                for (int i = 0; i < n; i++)
                {
                    if (r.IsDBNull(i)) continue;
                    try { v[i] = r.GetValue(i); }
                    catch (Exception ex) { v[i] = null; Program.Log("column " + r.GetName(i) + ": " + ex.Message); }
                }
                rows.Add(v);
            }
            // A decimal column's scale is taken from the values actually returned, not from the
            // column's declared type as SQL Server reports it. The scale is the largest among the
            // values, cut so that integer digits plus scale fit in 38. For example, 12.5 and 3.125
            // give scale 3, and a column that is all null gives scale 0.
            for (int i = 0; i < n; i++)
            {
                if (cols[i].Kind != Kind.Decimal) continue;
                int scale = 0, intDigits = 1;
                foreach (var row in rows)
                    if (row[i] is decimal dv)
                    {
                        scale = Math.Max(scale, (decimal.GetBits(dv)[3] >> 16) & 0xFF);
                        intDigits = Math.Max(intDigits, decimal.Truncate(Math.Abs(dv)).ToString(CultureInfo.InvariantCulture).Length);
                    }
                cols[i].Scale = (byte)Math.Min(scale, Math.Max(0, 38 - intDigits));
            }
            w.ColMetadata(cols);
            foreach (var row in rows) w.Row(cols, row);
            w.Done(done, TokenWriter.DoneMore | (nocount ? 0 : TokenWriter.DoneCount), 0xC1, rows.Count);
            lastRowCount = rows.Count;
        }

        string ClientName(string pgName, Dictionary<string, string> names)
        {
            if (pgName == "?column?") return "";
            string low = pgName.ToLowerInvariant();
            if (names != null && names.TryGetValue(low, out var s)) return s;
            if (Program.GlobalNames.TryGetValue(low, out s)) return s;
            return pgName;
        }

        static Kind KindOf(string pgType)
        {
            pgType = System.Text.RegularExpressions.Regex.Replace(pgType, @"\([^)]*\)", "");   // timestamp(3) without time zone, numeric(10,2)
            switch (pgType)
            {
                case "bit": return Kind.Bit;
                case "tsql_text": case "text": case "character varying": case "character": return Kind.NVarChar;
                case "integer": return Kind.Int;
                case "bigint": return Kind.BigInt;
                case "smallint": return Kind.SmallInt;
                case "boolean": return Kind.Bit;
                case "real": return Kind.Real;
                case "double precision": return Kind.Float;
                case "numeric": return Kind.Decimal;
                case "money": return Kind.Money;
                // PostgreSQL date columns are reported as datetime, and any type not listed falls
                // to nvarchar. A client may therefore see column types that SQL Server would not
                // give for the same table.
                case "timestamp without time zone": case "timestamp with time zone": case "date": return Kind.DateTime;
                case "time without time zone": return Kind.Time;
                case "uuid": return Kind.Guid;
                case "bytea": return Kind.VarBinary;
                default: return Kind.NVarChar;
            }
        }

        static Col ColOf(TypeInfo t)
        {
            switch (t.Type)
            {
                case 0x26: case 0x30: case 0x34: case 0x38: case 0x7F:
                    {
                        int len = t.Type == 0x26 ? t.MaxLen : t.Type == 0x30 ? 1 : t.Type == 0x34 ? 2 : t.Type == 0x38 ? 4 : 8;
                        return new Col { Kind = len == 1 ? Kind.TinyInt : len == 2 ? Kind.SmallInt : len == 4 ? Kind.Int : Kind.BigInt };
                    }
                case 0x68: case 0x32: return new Col { Kind = Kind.Bit };
                case 0x6D: return new Col { Kind = t.MaxLen == 4 ? Kind.Real : Kind.Float };
                case 0x3B: return new Col { Kind = Kind.Real };
                case 0x3E: return new Col { Kind = Kind.Float };
                case 0x6A: case 0x6C: return new Col { Kind = Kind.Decimal, Precision = 38, Scale = t.Scale };
                case 0x6E: case 0x3C: case 0x7A: return new Col { Kind = Kind.Money };
                case 0x6F: case 0x3D: case 0x3A: case 0x2A: case 0x28: return new Col { Kind = Kind.DateTime };
                case 0x29: return new Col { Kind = Kind.Time };
                case 0x24: return new Col { Kind = Kind.Guid };
                case 0xA5: case 0xAD: case 0x22: return new Col { Kind = Kind.VarBinary };
                case 0xA7: case 0xAF: case 0x23: return new Col { Kind = Kind.VarChar };
                default: return new Col { Kind = Kind.NVarChar };
            }
        }

        static object Coerce(object v, Col c)
        {
            if (v == null || v is DBNull) return null;
            try
            {
                switch (c.Kind)
                {
                    case Kind.TinyInt: return Convert.ToByte(v, CultureInfo.InvariantCulture);
                    case Kind.SmallInt: return Convert.ToInt16(v, CultureInfo.InvariantCulture);
                    case Kind.Int: return Convert.ToInt32(v, CultureInfo.InvariantCulture);
                    case Kind.BigInt: return Convert.ToInt64(v, CultureInfo.InvariantCulture);
                    case Kind.Bit: return v is string s ? s == "1" || s.Equals("true", StringComparison.OrdinalIgnoreCase) : Convert.ToBoolean(v, CultureInfo.InvariantCulture);
                    case Kind.Real: case Kind.Float: return Convert.ToDouble(v, CultureInfo.InvariantCulture);
                    case Kind.Decimal: case Kind.Money: return Convert.ToDecimal(v, CultureInfo.InvariantCulture);
                    case Kind.DateTime: return v is DateTime ? v : Convert.ToDateTime(v, CultureInfo.InvariantCulture);
                    case Kind.Guid: return v is Guid ? v : Guid.Parse(v.ToString());
                    case Kind.VarBinary: return v as byte[] ?? Encoding.UTF8.GetBytes(v.ToString());
                    default: return TokenWriter.TextOf(v);
                }
            }
            catch { return null; }
        }

        // ------------------------------------------------------------------ stored procedures

        sealed class Routine
        {
            public char Kind;          // f function, p procedure
            public bool RetSet;
            public string RetType;
            public string[] ArgNames, ArgModes, ArgTypes;
            public int NArgs, NDefaults;
        }

        /// <summary>
        /// The routine is found by lower-cased name in the current search-path schemas. When
        /// overloads exist, the one with the most arguments wins, whereas SQL Server allows only
        /// one procedure per name.
        /// </summary>
        Routine FindRoutine(string name)
        {
            const string q = @"select p.prokind::text, p.proretset, p.prorettype::regtype::text,
       coalesce(p.proargnames, '{}'::text[]), coalesce(p.proargmodes::text[], '{}'::text[]),
       coalesce((select array_agg(format_type(x, null) order by o) from unnest(coalesce(p.proallargtypes, p.proargtypes::oid[])) with ordinality u(x, o)), '{}'::text[]),
       p.pronargs::int, p.pronargdefaults::int
  from pg_proc p join pg_namespace n on n.oid = p.pronamespace
 where p.proname = lower(@n) and n.nspname = any(current_schemas(false)) and p.prokind in ('f', 'p')
 order by p.pronargs desc limit 1";
            using var cmd = new NpgsqlCommand(q, pg);
            cmd.Parameters.AddWithValue("n", name);
            using var r = cmd.ExecuteReader();
            if (!r.Read()) return null;
            return new Routine
            {
                Kind = r.GetString(0)[0], RetSet = r.GetBoolean(1), RetType = r.GetString(2),
                ArgNames = r.GetFieldValue<string[]>(3), ArgModes = r.GetFieldValue<string[]>(4), ArgTypes = r.GetFieldValue<string[]>(5),
                NArgs = r.GetInt32(6), NDefaults = r.GetInt32(7),
            };
        }

        /// <summary>Runs a procedure call: a pg function (SELECT * FROM f(..)) or procedure (CALL p(..)).
        /// refcursor results become result sets; other OUT/INOUT values go to outs (by parameter name).</summary>
        bool RunProc(TokenWriter w, string name, List<ExecArg> args, Dictionary<string, object> outs, bool inProc)
        {
            byte done = TokenWriter.TokDoneInProc;
            string sql = null;
            bool ownTran = false;
            try
            {
                string bare = name; int dot = bare.LastIndexOf('.'); if (dot >= 0) bare = bare.Substring(dot + 1);
                bare = bare.Trim('[', ']');
                var rt = FindRoutine(bare);
                if (rt == null) throw new TdsError(2812, "Could not find stored procedure '" + name + "'.");
                // the arguments the call takes
                var idx = new List<int>();
                int total = rt.ArgTypes.Length;
                for (int i = 0; i < total; i++)
                {
                    string mode = rt.ArgModes.Length > 0 ? rt.ArgModes[i] : "i";
                    if (mode == "i" || mode == "b" || mode == "v" || (rt.Kind == 'p' && mode == "o")) idx.Add(i);
                }
                var vals = new string[idx.Count];
                int pos = 0;
                foreach (var a in args)
                {
                    int k;
                    if (a.Name == null) k = pos++;
                    else
                    {
                        k = idx.FindIndex(i => i < rt.ArgNames.Length && string.Equals(rt.ArgNames[i], a.Name, StringComparison.OrdinalIgnoreCase));
                        if (k < 0) throw new TdsError(8145, "@" + a.Name + " is not a parameter for procedure " + bare + ".");
                    }
                    if (k >= vals.Length) throw new TdsError(8144, "Procedure or function " + bare + " has too many arguments specified.");
                    vals[k] = a.Sql;
                    // an argument declared tsql_text takes T-SQL text (e.g. a query to page through): hand it on rewritten
                    if (rt.ArgTypes[idx[k]] == "tsql_text" && a.Value is string tsql)
                        vals[k] = TSql.QuoteStr(string.Join("; ", TSql.Rewrite(tsql, null, this).Where(x => x.Kind == StmtKind.Sql).Select(x => x.Sql)));
                }
                // first input argument that has a default (defaults belong to the last input arguments)
                int inputs = idx.Count(i => rt.ArgModes.Length == 0 || rt.ArgModes[i] != "o");
                int firstDefault = inputs - rt.NDefaults;
                bool named = idx.All(i => i < rt.ArgNames.Length && rt.ArgNames[i].Length > 0);
                var parts = new List<string>();
                for (int k = 0; k < idx.Count; k++)
                {
                    bool hasDefault = k >= firstDefault && (rt.ArgModes.Length == 0 || rt.ArgModes[idx[k]] != "o");
                    if (vals[k] == null && hasDefault) { if (named) continue; else break; }
                    string v = vals[k] ?? "NULL";
                    parts.Add(named ? TSql.QuoteIdent(rt.ArgNames[idx[k]]) + " => " + v : v);
                }
                string call = TSql.QuoteIdent(bare) + "(" + string.Join(", ", parts) + ")";
                sql = rt.Kind == 'p' ? "CALL " + call : "SELECT * FROM " + call;
                if (opt.Verbose) Program.Log("   call: " + sql);
                if (!inTran) { Pg("BEGIN"); ownTran = true; } else Pg("SAVEPOINT tds_stmt");

                var cursorNames = new List<string>();
                bool outsOnly = outs != null && outs.Count == 0 && !rt.RetSet && rt.ArgModes.Any(m => m == "o" || m == "b") && args.Any(a => a.Output);
                var outNames = new HashSet<string>(args.Where(a => a.Output && a.Name != null).Select(a => a.Name), StringComparer.OrdinalIgnoreCase);
                using (var cmd = new NpgsqlCommand(sql, pg))
                using (var r = Execute(cmd))
                {
                    if (r.FieldCount > 0)
                    {
                        bool allCursors = Enumerable.Range(0, r.FieldCount).All(i => r.GetDataTypeName(i) == "refcursor");
                        if (rt.Kind == 'p' || allCursors || (outsOnly && Enumerable.Range(0, r.FieldCount).Any(i => outNames.Contains(r.GetName(i)))))
                        {
                            while (r.Read())
                                for (int i = 0; i < r.FieldCount; i++)
                                {
                                    if (r.GetDataTypeName(i) == "refcursor") { if (!r.IsDBNull(i)) cursorNames.Add(r.GetString(i)); }
                                    else if (outs != null) outs[r.GetName(i)] = r.IsDBNull(i) ? null : r.GetValue(i);
                                }
                        }
                        else if (rt.RetType != "void") SendResult(w, r, null, done);
                    }
                }
                foreach (var c in cursorNames)
                {
                    using var cmd = new NpgsqlCommand("FETCH ALL FROM \"" + c.Replace("\"", "\"\"") + "\"", pg);
                    using var r = Execute(cmd);
                    if (r.FieldCount > 0) SendResult(w, r, null, done);
                }
                if (ownTran) Pg("COMMIT"); else Pg("RELEASE SAVEPOINT tds_stmt");
                return true;
            }
            catch (Exception ex)
            {
                if (ownTran) TryPg("ROLLBACK"); else if (inTran && sql != null) TryPg("ROLLBACK TO SAVEPOINT tds_stmt");
                Program.Log("error: " + (ex is PostgresException pe ? pe.MessageText : ex.Message) + "\n   EXEC " + name + (sql != null ? "\n   pg: " + sql : ""));
                Error(w, ErrorNumber(ex), ex is PostgresException pe2 ? pe2.MessageText : ex.Message);
                w.Done(done, TokenWriter.DoneError | TokenWriter.DoneMore, 0, 0);
                return false;
            }
        }

        // ------------------------------------------------------------------ catalog and errors

        public char? ColumnCategory(string table, string column)
        {
            if (!columns.TryGetValue(table, out var cols))
            {
                cols = new Dictionary<string, char>();
                try
                {
                    using var cmd = new NpgsqlCommand(@"select a.attname::text, case when t.typname in ('int2','int4','int8') then 'N'
       when t.typcategory = 'D' and t.typname <> 'time' then 'D' when t.typcategory = 'B' then 'B' else 'S' end
  from pg_attribute a join pg_type t on t.oid = a.atttypid
 where a.attrelid = to_regclass(quote_ident(@t)) and a.attnum > 0 and not a.attisdropped", pg);
                    cmd.Parameters.AddWithValue("t", table);
                    using var r = cmd.ExecuteReader();
                    while (r.Read()) cols[r.GetString(0)] = r.GetString(1)[0];
                }
                catch (Exception ex) { Program.Log("catalog " + table + ": " + ex.Message); }
                columns[table] = cols;
            }
            return cols.TryGetValue(column, out var c) ? c : (char?)null;
        }

        sealed class TdsError : Exception
        {
            public readonly int Number;
            public TdsError(int n, string m) : base(m) { Number = n; }
        }

        /// <summary>
        /// Only the SQLSTATEs listed below map to SQL Server error numbers. Every other failure,
        /// PostgreSQL or not, is reported as 50000, so a client that branches on specific numbers
        /// sees 50000 for those cases.
        /// </summary>
        static int ErrorNumber(Exception ex)
        {
            if (ex is TdsError te) return te.Number;
            if (ex is PostgresException pe)
                switch (pe.SqlState)
                {
                    case "23505": return 2627;   // unique key
                    case "23503": return 547;    // foreign key
                    case "23502": return 515;    // not null
                    case "42P01": return 208;    // invalid object name
                    case "42703": return 207;    // invalid column name
                    case "42601": return 102;    // syntax
                    case "42883": return 195;    // not a recognized function
                    case "22P02": return 245;    // conversion failed
                    case "22012": return 8134;   // divide by zero
                    case "57014": return 3617;   // cancelled
                    case "40P01": return 1205;   // deadlock
                }
            return 50000;
        }

        void Error(TokenWriter w, int number, string message)
        {
            // Every error goes out with state 1 and severity 16, whatever failed. SQL Server
            // varies both by error.
            w.Message(true, number, 1, 16, message, "STANDIN", "", 1);
        }
    }
}
