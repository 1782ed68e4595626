// Stand-in for SQL Server: turns the T-SQL forms that the project's SQL uses into PostgreSQL.
// A batch is cut into statements; each statement is tokenised and rewritten token by token:
// [names] and "names" -> lower-case quoted names, N'..' -> '..', dbo. dropped, TOP n -> LIMIT n,
// WITH (NOLOCK) dropped, CONVERT/CAST types mapped, DATEDIFF(day, ..) -> datediff('day', ..),
// @@IDENTITY -> tsql_identity(), COUNT(..) -> COUNT(..)::int, `alias = expr` and `expr 'alias'` in select
// lists -> `expr AS alias`, LIKE -> ILIKE (SQL Server compares case-insensitively), INSERT without INTO,
// DELETE without FROM, UPDATE alias .. FROM table alias, FOR XML PATH('') -> string_agg, alias.col in ORDER BY after
// UNION -> col, '' into int/datetime columns -> 0 / 1900-01-01 (as SQL Server converts them),
// @parameters -> literals. EXEC, SET, BEGIN TRAN/COMMIT/ROLLBACK become statement kinds that Session.cs runs.
// The functions these rewrites call (isnull, getdate, datediff, tsql_str, ...) are in Builtins.sql.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace SqlServerStandIn
{
    enum TK { Space, Word, QIdent, Str, Num, Var, SysVar, Op, LParen, RParen, Comma, Semi, Dot, Raw }

    sealed class Tok
    {
        public TK K;
        public string T;      // text (Word, Op, Num, Raw) or inner value (QIdent, Str, Var, SysVar)
        public Tok(TK k, string t) { K = k; T = t; }
        public bool Is(string word) => K == TK.Word && string.Equals(T, word, StringComparison.OrdinalIgnoreCase);
        public bool IsAny(params string[] words) => K == TK.Word && words.Any(w => string.Equals(T, w, StringComparison.OrdinalIgnoreCase));
        public string Lower => T.ToLowerInvariant();
        public override string ToString() => T;
    }

    enum StmtKind { Sql, Exec, ExecDynamic, Begin, Commit, Rollback, NoOp, NoCount, FmtOnly }

    sealed class ExecArg
    {
        public string Name;     // parameter name without @, or null for a positional argument
        public string Sql;      // value as PostgreSQL text
        public object Value;    // the value itself where it is a plain literal or an RPC parameter
        public bool Output;
    }

    sealed class Stmt
    {
        public StmtKind Kind;
        public string Sql;                  // PostgreSQL text (Sql), or the dynamic batch (ExecDynamic)
        public bool Flag;                   // ON/OFF for NoCount / FmtOnly
        public string ProcName;             // Exec
        public List<ExecArg> Args;          // Exec
        public ushort CurCmd;               // TDS current-command code for the DONE token
        public bool IsSelect;
        public Dictionary<string, string> Names = new Dictionary<string, string>(); // lower-case name -> spelling in the T-SQL
        public string Original;
    }

    /// <summary>Column types of a table, for the '' -> 0 conversion of INSERT/UPDATE values.</summary>
    interface ICatalog
    {
        /// <summary>pg type category of table.column: 'N' numeric, 'D' date/time, 'B' boolean, 'S' string, null unknown.</summary>
        char? ColumnCategory(string table, string column);
    }

    static class TSql
    {
        // ------------------------------------------------------------------ tokenizer

        public static List<Tok> Tokenize(string s)
        {
            var r = new List<Tok>();
            int i = 0, n = s.Length;
            while (i < n)
            {
                char c = s[i];
                if (char.IsWhiteSpace(c))
                {
                    int j = i; while (j < n && char.IsWhiteSpace(s[j])) j++;
                    r.Add(new Tok(TK.Space, s.Substring(i, j - i))); i = j; continue;
                }
                if (c == '-' && i + 1 < n && s[i + 1] == '-')
                {
                    while (i < n && s[i] != '\n') i++;
                    r.Add(new Tok(TK.Space, " ")); continue;
                }
                if (c == '/' && i + 1 < n && s[i + 1] == '*')
                {
                    int depth = 0;
                    while (i < n)
                    {
                        if (s[i] == '/' && i + 1 < n && s[i + 1] == '*') { depth++; i += 2; }
                        else if (s[i] == '*' && i + 1 < n && s[i + 1] == '/') { depth--; i += 2; if (depth == 0) break; }
                        else i++;
                    }
                    r.Add(new Tok(TK.Space, " ")); continue;
                }
                if ((c == 'N' || c == 'n') && i + 1 < n && s[i + 1] == '\'' && (i == 0 || !IsWordChar(s[i - 1]))) { i++; c = '\''; }
                if (c == '\'')
                {
                    var sb = new StringBuilder(); i++;
                    while (i < n)
                    {
                        if (s[i] == '\'') { if (i + 1 < n && s[i + 1] == '\'') { sb.Append('\''); i += 2; continue; } i++; break; }
                        sb.Append(s[i++]);
                    }
                    r.Add(new Tok(TK.Str, sb.ToString())); continue;
                }
                if (c == '[' || c == '"')
                {
                    char close = c == '[' ? ']' : '"';
                    var sb = new StringBuilder(); i++;
                    while (i < n)
                    {
                        if (s[i] == close) { if (i + 1 < n && s[i + 1] == close) { sb.Append(close); i += 2; continue; } i++; break; }
                        sb.Append(s[i++]);
                    }
                    r.Add(new Tok(TK.QIdent, sb.ToString())); continue;
                }
                if (c == '@')
                {
                    bool sys = i + 1 < n && s[i + 1] == '@';
                    int j = i + (sys ? 2 : 1);
                    int st = j;
                    while (j < n && IsWordChar(s[j])) j++;
                    if (j > st) { r.Add(new Tok(sys ? TK.SysVar : TK.Var, s.Substring(st, j - st))); i = j; continue; }
                }
                if (c == '0' && i + 1 < n && (s[i + 1] == 'x' || s[i + 1] == 'X'))
                {
                    int j = i + 2; while (j < n && Uri.IsHexDigit(s[j])) j++;
                    r.Add(new Tok(TK.Raw, "'\\x" + s.Substring(i + 2, j - i - 2) + "'::bytea")); i = j; continue;
                }
                if (char.IsDigit(c) || (c == '.' && i + 1 < n && char.IsDigit(s[i + 1]) && !PrevIsName(r)))
                {
                    int j = i;
                    while (j < n && char.IsDigit(s[j])) j++;
                    if (j < n && s[j] == '.') { j++; while (j < n && char.IsDigit(s[j])) j++; }
                    if (j + 1 < n && (s[j] == 'e' || s[j] == 'E') && (char.IsDigit(s[j + 1]) || ((s[j + 1] == '+' || s[j + 1] == '-') && j + 2 < n && char.IsDigit(s[j + 2]))))
                    { j += 2; while (j < n && char.IsDigit(s[j])) j++; }
                    r.Add(new Tok(TK.Num, s.Substring(i, j - i))); i = j; continue;
                }
                if (IsWordStart(c))
                {
                    int j = i; while (j < n && IsWordChar(s[j])) j++;
                    r.Add(new Tok(TK.Word, s.Substring(i, j - i))); i = j; continue;
                }
                switch (c)
                {
                    case '(': r.Add(new Tok(TK.LParen, "(")); i++; continue;
                    case ')': r.Add(new Tok(TK.RParen, ")")); i++; continue;
                    case ',': r.Add(new Tok(TK.Comma, ",")); i++; continue;
                    case ';': r.Add(new Tok(TK.Semi, ";")); i++; continue;
                    case '.': r.Add(new Tok(TK.Dot, ".")); i++; continue;
                }
                string two = i + 1 < n ? s.Substring(i, 2) : null;
                if (two == "<>" || two == "!=" || two == ">=" || two == "<=" || two == "||" || two == "::")
                { r.Add(new Tok(TK.Op, two)); i += 2; continue; }
                if (two == "!<") { r.Add(new Tok(TK.Op, ">=")); i += 2; continue; }
                if (two == "!>") { r.Add(new Tok(TK.Op, "<=")); i += 2; continue; }
                r.Add(new Tok(TK.Op, c.ToString())); i++;
            }
            return r;
        }

        static bool PrevIsName(List<Tok> r)
        {
            Tok last = r.Count > 0 ? r[r.Count - 1] : null;
            return last != null && (last.K == TK.Word || last.K == TK.QIdent || last.K == TK.RParen);
        }

        static bool IsWordStart(char c) => char.IsLetter(c) || c == '_' || c == '#' || c > 127 && !char.IsWhiteSpace(c) && !IsFullwidthPunct(c);
        static bool IsWordChar(char c) => char.IsLetterOrDigit(c) || c == '_' || c == '#' || c == '$' || c == '@' || c > 127 && !char.IsWhiteSpace(c) && !IsFullwidthPunct(c);
        static bool IsFullwidthPunct(char c) => c == '\uFF08' || c == '\uFF09' || c == '\uFF0C' || c == '\u3000';

        // ------------------------------------------------------------------ output

        static readonly HashSet<string> PgOnlyReserved = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "analyse", "analyze", "array", "asymmetric", "both", "current_role", "deferrable", "do", "freeze",
            "initially", "lateral", "leading", "limit", "localtime", "localtimestamp", "notnull", "placing", "returning",
            "similar", "symmetric", "trailing", "variadic", "verbose", "window", "concurrently",
        };

        public static string QuoteIdent(string name) => "\"" + name.ToLowerInvariant().Replace("\"", "\"\"") + "\"";
        public static string QuoteStr(string s) => "'" + s.Replace("'", "''") + "'";

        static string Emit(List<Tok> toks)
        {
            var sb = new StringBuilder();
            Tok prev = null;
            foreach (var t in toks)
            {
                string text;
                switch (t.K)
                {
                    case TK.QIdent: text = QuoteIdent(t.T); break;
                    case TK.Str: text = QuoteStr(t.T); break;
                    case TK.Var: text = "@" + t.T; break;
                    case TK.SysVar: text = "@@" + t.T; break;
                    case TK.Word: text = PgOnlyReserved.Contains(t.T) ? QuoteIdent(t.T) : t.T; break;
                    default: text = t.T; break;
                }
                if (prev != null && prev.K != TK.Space && t.K != TK.Space && NeedsSpace(prev, t)) sb.Append(' ');
                sb.Append(text);
                prev = t;
            }
            return sb.ToString();
        }

        static bool NeedsSpace(Tok a, Tok b)
        {
            bool aw = a.K == TK.Word || a.K == TK.Num || a.K == TK.Raw || a.K == TK.QIdent || a.K == TK.Str;
            bool bw = b.K == TK.Word || b.K == TK.Num || b.K == TK.Raw || b.K == TK.QIdent || b.K == TK.Str;
            if (aw && bw) return true;
            if (a.K == TK.Op && b.K == TK.Op) return true;   // never glue "-" "-" into a comment
            return false;
        }

        // ------------------------------------------------------------------ statements

        static readonly string[] StmtStart = { "select", "insert", "update", "delete", "exec", "execute", "set", "declare", "if", "begin",
            "commit", "rollback", "truncate", "create", "drop", "alter", "with", "merge", "end" };

        /// <summary>Cuts a batch into statements (at ';' and where a new statement keyword starts at depth 0).</summary>
        public static List<List<Tok>> Split(List<Tok> toks)
        {
            var res = new List<List<Tok>>();
            var cur = new List<Tok>();
            int depth = 0;
            string first = null; bool seenValues = false, seenSet = false, seenMainSelect = false;
            Tok prevSig = null;
            for (int i = 0; i < toks.Count; i++)
            {
                var t = toks[i];
                if (t.K == TK.Space) { cur.Add(t); continue; }
                if (t.K == TK.LParen) depth++;
                if (t.K == TK.RParen) depth--;
                if (depth == 0 && t.K == TK.Semi)
                {
                    Flush(); continue;
                }
                if (depth == 0 && t.K == TK.Word && first != null && StmtStart.Contains(t.Lower) && StartsNew(t, toks, i))
                    Flush();
                if (first == null) first = t.Lower;
                if (depth == 0 && t.Is("values")) seenValues = true;
                if (depth == 0 && t.Is("set")) seenSet = true;
                if (depth == 0 && t.Is("select")) seenMainSelect = true;
                cur.Add(t);
                prevSig = t;
            }
            Flush();
            return res;

            void Flush()
            {
                if (cur.Any(x => x.K != TK.Space)) res.Add(cur);
                cur = new List<Tok>(); first = null; seenValues = seenSet = seenMainSelect = false; prevSig = null; depth = 0;
            }

            bool StartsNew(Tok t, List<Tok> all, int i)
            {
                if (first == "create" || first == "alter") return false;
                string p = prevSig?.K == TK.Word ? prevSig.Lower : prevSig?.T;
                // a keyword used as a name: "as Print", "a.End", "Set," ...
                if (prevSig != null && (p == "as" || prevSig.K == TK.Dot || prevSig.K == TK.Comma || prevSig.K == TK.Op)) return false;
                int nx = NextSig(all, i);
                if (nx >= 0 && (all[nx].K == TK.Dot || all[nx].K == TK.Comma || all[nx].K == TK.Op && all[nx].T == "=" && !t.Is("set"))) return false;
                switch (t.Lower)
                {
                    case "select":
                        if (p == "union" || p == "all" || p == "except" || p == "intersect" || p == "as" || p == "(") return false;
                        if (first == "insert" && !seenValues && !seenMainSelect) return false;
                        if (first == "with" && !seenMainSelect) return false;
                        return true;
                    case "insert": case "update": case "delete":
                        if (p == "for" || p == "on" || p == "then" || p == "of" || p == "instead" || p == "after") return false;
                        if (first == "with" && !seenMainSelect) return false;
                        if (first == "merge") return false;
                        return true;
                    case "set":
                        if (first == "update" && !seenSet) return false;
                        if (first == "merge" || p == "then" || p == "on") return false;
                        return true;
                    case "exec": case "execute":
                        return !(first == "insert" && !seenValues && !seenMainSelect);
                    case "with":
                        {
                            int j = NextSig(all, i);
                            return j >= 0 && all[j].K == TK.Word && !all[j].Is("nolock") && !all[j].Is("ties");
                        }
                    case "end":
                        return p != null && !IsCaseOpen(); // "end" of CASE stays; a block END stands alone
                    case "begin":
                        return true;
                    default:
                        return true;
                }
            }

            bool IsCaseOpen()
            {
                int cases = 0;
                foreach (var x in cur) { if (x.Is("case")) cases++; else if (x.Is("end")) cases--; }
                return cases > 0;
            }
        }

        static int NextSig(List<Tok> t, int i)
        {
            for (int j = i + 1; j < t.Count; j++) if (t[j].K != TK.Space) return j;
            return -1;
        }

        static int PrevSig(List<Tok> t, int i)
        {
            for (int j = i - 1; j >= 0; j--) if (t[j].K != TK.Space) return j;
            return -1;
        }

        /// <summary>Index of the parenthesis that closes the one at i.</summary>
        static int Close(List<Tok> t, int i)
        {
            int d = 0;
            for (int j = i; j < t.Count; j++)
            {
                if (t[j].K == TK.LParen) d++;
                else if (t[j].K == TK.RParen) { d--; if (d == 0) return j; }
            }
            return t.Count - 1;
        }

        // ------------------------------------------------------------------ rewrite

        /// <summary>Rewrites a T-SQL batch into PostgreSQL statements. prms: parameter name (lower case, no @) -> literal SQL.</summary>
        /// <remarks>Lazy: each statement is rewritten when the caller comes to it, so @@ROWCOUNT sees the statement before.</remarks>
        public static IEnumerable<Stmt> Rewrite(string batch, IDictionary<string, object> prms, ICatalog catalog, Func<long> rowCount = null)
        {
            foreach (var st in Split(Tokenize(batch)))
            {
                var s = new Stmt { Original = Emit(st).Trim() };
                CollectNames(st, s.Names);
                for (int i = 0; i < st.Count; i++)
                    if (st[i].K == TK.SysVar && st[i].T.Equals("rowcount", StringComparison.OrdinalIgnoreCase))
                        st[i] = new Tok(TK.Raw, (rowCount?.Invoke() ?? 0).ToString(CultureInfo.InvariantCulture));
                RewriteStmt(st, s, prms, catalog);
                if (s.Kind != StmtKind.NoOp) yield return s;
            }
        }

        static void CollectNames(List<Tok> st, Dictionary<string, string> names)
        {
            foreach (var t in st)
            {
                if (t.K == TK.Word || t.K == TK.QIdent)
                {
                    string low = t.T.ToLowerInvariant();
                    if (!names.ContainsKey(low) || names[low] == low) names[low] = t.T;
                }
            }
            foreach (var t in st)   // 'alias' strings only where no name is spelt so
                if (t.K == TK.Str && t.T.Length < 64 && !names.ContainsKey(t.T.ToLowerInvariant())) names[t.T.ToLowerInvariant()] = t.T;
        }

        static void RewriteStmt(List<Tok> t, Stmt s, IDictionary<string, object> prms, ICatalog catalog)
        {
            int f = NextSig(t, -1);
            var first = t[f];
            string kw = first.K == TK.Word ? first.Lower : "";

            // statement kinds that are not plain SQL
            switch (kw)
            {
                case "set":
                    {
                        int a = NextSig(t, f), b = a >= 0 ? NextSig(t, a) : -1;
                        if (a >= 0 && t[a].K == TK.Word)
                        {
                            string opt = t[a].Lower;
                            bool on = b >= 0 && t[b].Is("on");
                            if (opt == "nocount") { s.Kind = StmtKind.NoCount; s.Flag = on; return; }
                            if (opt == "fmtonly") { s.Kind = StmtKind.FmtOnly; s.Flag = on; return; }
                            s.Kind = StmtKind.NoOp; return;   // SET ANSI_NULLS, TRANSACTION ISOLATION LEVEL, DATEFORMAT ...: no effect here
                        }
                        break;
                    }
                case "begin":
                    {
                        int a = NextSig(t, f);
                        if (a >= 0 && t[a].IsAny("tran", "transaction")) { s.Kind = StmtKind.Begin; return; }
                        if (a < 0) { s.Kind = StmtKind.NoOp; return; }   // BEGIN of a block
                        break;
                    }
                case "end": s.Kind = StmtKind.NoOp; return;
                case "commit": s.Kind = StmtKind.Commit; return;
                case "rollback": s.Kind = StmtKind.Rollback; return;
                // USE does not switch the database here. PRINT sends no message to the client,
                // whereas SQL Server returns the text as an informational message.
                case "use": case "print": s.Kind = StmtKind.NoOp; return;
                case "exec": case "execute":
                    ParseExec(t, f, s, prms, catalog); return;
            }

            // a procedure called by its bare name, as T-SQL allows at the start of a batch: name 'arg', @p = ...
            int a1 = NextSig(t, f);
            if (first.K == TK.Word && !StmtStart.Contains(kw) && a1 >= 0 && (t[a1].K == TK.Str || t[a1].K == TK.Var || t[a1].K == TK.Num))
            {
                ParseExec(t, f - 1, s, prms, catalog); return;
            }

            RewriteTokens(t, prms, catalog, s);
            s.Kind = StmtKind.Sql;
            s.Sql = Emit(t).Trim();
            s.IsSelect = kw == "select" || kw == "with";
            s.CurCmd = kw switch { "select" => 0xC1, "with" => 0xC1, "insert" => 0xC3, "delete" => 0xC4, "update" => 0xC5, _ => 0 };
        }

        static void ParseExec(List<Tok> t, int f, Stmt s, IDictionary<string, object> prms, ICatalog catalog)
        {
            int i = NextSig(t, f);
            if (i < 0) { s.Kind = StmtKind.NoOp; return; }
            if (t[i].K == TK.LParen)
            {
                // EXEC('...' + '...'): dynamic SQL made of literals
                var sb = new StringBuilder();
                // Only the string literals inside EXEC( ... ) are kept, and parameters are not
                // substituted yet at this point. So EXEC(@sql) or 'a' + @x runs without the
                // variable parts, whereas SQL Server concatenates their values into the batch.
                for (int j = i + 1; j < Close(t, i); j++) if (t[j].K == TK.Str) sb.Append(t[j].T);
                s.Kind = StmtKind.ExecDynamic; s.Sql = sb.ToString(); return;
            }
            if (t[i].K == TK.Var) { int eq = NextSig(t, i); if (eq >= 0 && t[eq].T == "=") i = NextSig(t, eq); } // @rc = proc
            // procedure name: a.b.c -> last part
            var name = new StringBuilder();
            int k = i;
            while (k >= 0 && k < t.Count && (t[k].K == TK.Word || t[k].K == TK.QIdent || t[k].K == TK.Dot))
            {
                if (t[k].K == TK.Dot) name.Clear(); else name.Append(t[k].T);
                int nx = k + 1;
                if (nx < t.Count && (t[nx].K == TK.Dot || t[k].K == TK.Dot)) k = nx; else { k = nx; break; }
            }
            s.Kind = StmtKind.Exec; s.ProcName = name.ToString(); s.Args = new List<ExecArg>();
            // arguments: [@name =] value [OUTPUT], ...
            var rest = t.Skip(k).ToList();
            RewriteTokens(rest, prms, catalog, s);
            int depth = 0; var curArg = new List<Tok>();
            foreach (var x in rest.Append(new Tok(TK.Comma, ",")))
            {
                if (x.K == TK.LParen) depth++;
                if (x.K == TK.RParen) depth--;
                if (x.K == TK.Comma && depth == 0)
                {
                    var sig = curArg.Where(y => y.K != TK.Space).ToList();
                    if (sig.Count > 0)
                    {
                        var a = new ExecArg();
                        if (sig.Count >= 2 && sig[0].K == TK.Var && sig[1].T == "=") { a.Name = sig[0].T; sig = sig.Skip(2).ToList(); }
                        if (sig.Count > 0 && sig[sig.Count - 1].IsAny("output", "out")) { a.Output = true; sig.RemoveAt(sig.Count - 1); }
                        if (sig.Count == 1 && sig[0].K == TK.Word && !sig[0].IsAny("null", "default")) sig[0] = new Tok(TK.Str, sig[0].T);
                        if (sig.Count == 1 && sig[0].K == TK.Str) a.Value = sig[0].T;
                        a.Sql = Emit(sig);
                        if (!(sig.Count == 1 && sig[0].Is("default"))) s.Args.Add(a);
                    }
                    curArg.Clear();
                }
                else curArg.Add(x);
            }
        }

        static string LikePattern(string p)
        {
            var sb = new StringBuilder();
            for (int i = 0; i < p.Length; i++)
            {
                char c = p[i];
                if (c == '\\') sb.Append("\\\\");
                else if (c == '[' && i + 2 < p.Length && p[i + 2] == ']' && "%_[".IndexOf(p[i + 1]) >= 0) { sb.Append('\\').Append(p[i + 1]); i += 2; }
                else sb.Append(c);
            }
            return sb.ToString();
        }

        static readonly HashSet<string> Hints = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        { "nolock", "readuncommitted", "readcommitted", "rowlock", "updlock", "holdlock", "readpast", "tablock", "tablockx", "xlock", "nowait", "paglock", "serializable", "repeatableread" };

        static void RewriteTokens(List<Tok> t, IDictionary<string, object> prms, ICatalog catalog, Stmt s)
        {
            // pass 1: single tokens
            for (int i = 0; i < t.Count; i++)
            {
                var x = t[i];
                if (x.K == TK.Var && prms != null && prms.TryGetValue(x.T.ToLowerInvariant(), out var v))
                { t[i] = Literal(v); continue; }
                if (x.K == TK.SysVar)
                {
                    switch (x.T.ToLowerInvariant())
                    {
                        case "identity": t[i] = new Tok(TK.Raw, "tsql_identity()"); break;
                        // @@ERROR is always 0 here, whereas SQL Server gives the error number of
                        // the statement before, so error checks after a statement never see a
                        // failure.
                        case "error": t[i] = new Tok(TK.Raw, "0"); break;
                        // @@VERSION gives PostgreSQL's version() string here, not SQL Server's
                        // version text, so code that parses it will not find SQL Server's wording.
                        case "version": t[i] = new Tok(TK.Raw, "version()"); break;
                        // @@SPID gives the PostgreSQL backend's process id here, which is not the
                        // small SQL Server session id that SQL Server returns.
                        case "spid": t[i] = new Tok(TK.Raw, "pg_backend_pid()"); break;
                        // @@TRANCOUNT is always 0 here, even after BEGIN TRAN, whereas SQL Server
                        // counts the open transactions.
                        case "trancount": t[i] = new Tok(TK.Raw, "0"); break;
                    }
                    continue;
                }
                if (x.K == TK.Word || x.K == TK.QIdent)
                {
                    // dbo.X, [dbo].[X], master.dbo.X, master..X -> X
                    int d1 = NextSig(t, i);
                    if (d1 >= 0 && t[d1].K == TK.Dot && (x.T.Equals("dbo", StringComparison.OrdinalIgnoreCase) || x.T.Equals("master", StringComparison.OrdinalIgnoreCase)))
                    {
                        t.RemoveRange(i, d1 - i + 1); i--; continue;
                    }
                    if (x.K == TK.Word && x.Is("scope_identity")) { t[i] = new Tok(TK.Word, "tsql_identity"); continue; }
                    if (x.K == TK.Word && x.Is("like"))
                    {
                        // LIKE becomes ILIKE for every comparison, so it is case-insensitive
                        // whatever the column's collation. In SQL Server, a case-sensitive
                        // collation makes LIKE case-sensitive.
                        t[i] = new Tok(TK.Word, "ilike");
                        // a literal pattern: T-SQL's [%] [_] [[] classes and its plain backslash -> PostgreSQL's escapes
                        int e = d1 >= 0 ? NextSig(t, d1) : -1;
                        bool escapeClause = e >= 0 && t[e].Is("escape");
                        if (d1 >= 0 && t[d1].K == TK.Str && !escapeClause) t[d1] = new Tok(TK.Str, LikePattern(t[d1].T));
                        continue;
                    }
                    if (x.K == TK.Word && x.Is("isnull") && (d1 < 0 || t[d1].K != TK.LParen)) { t[i] = new Tok(TK.QIdent, x.T); continue; }
                }
                if (x.K == TK.Num && i + 1 < t.Count && t[i + 1].K == TK.Word) t.Insert(i + 1, new Tok(TK.Space, " "));
            }
            // a leading dot left over from "..": master..spt_values
            for (int i = 0; i < t.Count; i++)
                if (t[i].K == TK.Dot && (PrevSig(t, i) < 0 || t[PrevSig(t, i)].K != TK.Word && t[PrevSig(t, i)].K != TK.QIdent && t[PrevSig(t, i)].K != TK.RParen))
                { t.RemoveAt(i); i--; }

            // pass 2: table hints WITH (NOLOCK) / (NOLOCK)
            for (int i = 0; i < t.Count; i++)
            {
                if (t[i].K != TK.LParen) continue;
                int a = NextSig(t, i);
                // The hint is simply removed, so NOLOCK, UPDLOCK, TABLOCK and the like take or
                // skip no locks here as they would in SQL Server.
                if (a < 0 || !(t[a].K == TK.Word && Hints.Contains(t[a].T))) continue;
                int c = Close(t, i);
                int start = i, p = PrevSig(t, i);
                if (p >= 0 && t[p].Is("with")) start = p;
                t.RemoveRange(start, c - start + 1);
                t.Insert(start, new Tok(TK.Space, " "));
            }

            // pass 3: function forms and type names
            for (int i = 0; i < t.Count; i++)
            {
                var x = t[i];
                if (x.K != TK.Word) continue;
                int lp = NextSig(t, i);
                bool call = lp >= 0 && t[lp].K == TK.LParen;
                string w = x.Lower;
                if (call && (w == "datediff" || w == "dateadd" || w == "datepart" || w == "datename"))
                {
                    int u = NextSig(t, lp);
                    if (u >= 0 && (t[u].K == TK.Word || t[u].K == TK.QIdent)) t[u] = new Tok(TK.Str, t[u].T.ToLowerInvariant());
                }
                else if (call && w == "convert") RewriteConvert(t, i, lp);
                else if (call && w == "cast")
                {
                    int c = Close(t, lp);
                    // the type is after the last AS at depth 1
                    int d = 0, asAt = -1;
                    for (int j = lp; j <= c; j++)
                    {
                        if (t[j].K == TK.LParen) d++; else if (t[j].K == TK.RParen) d--;
                        else if (d == 1 && t[j].Is("as")) asAt = j;
                    }
                    if (asAt > 0)
                    {
                        var type = t.GetRange(asAt + 1, c - asAt - 1);
                        string pg = MapType(type);
                        t.RemoveRange(asAt + 1, c - asAt - 1);
                        t.Insert(asAt + 1, new Tok(TK.Raw, pg));
                    }
                }
                else if (call && w == "count")
                {
                    int c = Close(t, lp);
                    int o = NextSig(t, c);
                    if (o >= 0 && t[o].Is("over")) { int p2 = NextSig(t, o); if (p2 >= 0 && t[p2].K == TK.LParen) c = Close(t, p2); }
                    t.Insert(c + 1, new Tok(TK.Raw, "::int"));
                }
                else if (call && w == "newid") t[i] = new Tok(TK.Word, "newid");
            }

            // pass 4: DDL type names (CREATE/ALTER TABLE ... nvarchar(50), datetime ...)
            int f0 = NextSig(t, -1);
            if (f0 >= 0 && t[f0].IsAny("create", "alter", "declare"))
            {
                for (int i = 0; i < t.Count; i++)
                {
                    if (t[i].K != TK.Word || !TypeWords.Contains(t[i].T)) continue;
                    int p = PrevSig(t, i);
                    if (p < 0 || !(t[p].K == TK.Word || t[p].K == TK.QIdent)) continue;   // a type follows a column name
                    int e = i + 1, lp = NextSig(t, i);
                    if (lp >= 0 && t[lp].K == TK.LParen) e = Close(t, lp) + 1;
                    string pg = MapType(t.GetRange(i, e - i));
                    t.RemoveRange(i, e - i); t.Insert(i, new Tok(TK.Raw, pg));
                }
            }

            // pass 5: SELECT lists (TOP, alias forms)
            for (int i = 0; i < t.Count; i++)
                if (t[i].Is("select")) RewriteSelect(t, i);

            // AS 'alias'
            for (int i = 0; i < t.Count; i++)
                if (t[i].K == TK.Str) { int p = PrevSig(t, i); if (p >= 0 && t[p].Is("as")) t[i] = new Tok(TK.QIdent, t[i].T); }

            FixForXmlPath(t);
            FixUnionOrderBy(t);

            // pass 6: INSERT without INTO, DELETE without FROM, UPDATE SET a.b =, '' into numbers and dates
            int f = NextSig(t, -1);
            if (f >= 0 && t[f].Is("insert"))
            {
                int a = NextSig(t, f);
                if (a >= 0 && !t[a].Is("into")) t.Insert(a, new Tok(TK.Raw, "into "));
                FixInsertEmpty(t, catalog);
            }
            else if (f >= 0 && t[f].Is("delete"))
            {
                int a = NextSig(t, f);
                int b = a >= 0 ? NextSig(t, a) : -1;
                if (b >= 0 && t[b].Is("from") && (t[a].K == TK.Word || t[a].K == TK.QIdent)) t.RemoveRange(a, b - a);   // DELETE T FROM T WHERE ..
                else if (a >= 0 && !t[a].Is("from")) t.Insert(a, new Tok(TK.Raw, "from "));
            }
            else if (f >= 0 && t[f].Is("update")) FixUpdate(t, f, catalog);
        }

        static readonly HashSet<string> TypeWords = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        { "nvarchar", "nchar", "ntext", "datetime", "smalldatetime", "datetime2", "tinyint", "money", "smallmoney", "uniqueidentifier", "image", "varbinary", "sysname", "bit" };

        /// <summary>Maps a T-SQL type (tokens such as nvarchar ( 50 )) to a PostgreSQL type.</summary>
        static string MapType(List<Tok> type)
        {
            var sig = type.Where(x => x.K != TK.Space).ToList();
            if (sig.Count == 0) return "";
            string name = sig[0].T.ToLowerInvariant();
            string args = "";
            if (sig.Count > 1 && sig[1].K == TK.LParen) args = string.Concat(sig.Skip(2).TakeWhile(x => x.K != TK.RParen).Select(x => x.T));
            bool max = args.Equals("max", StringComparison.OrdinalIgnoreCase);
            switch (name)
            {
                case "varchar": case "nvarchar": case "sysname":
                    // A varchar, nvarchar or sysname with a length keeps it; one without a length
                    // becomes unbounded varchar. SQL Server takes a length of 1 in declarations
                    // and 30 in CAST/CONVERT.
                    return max ? "text" : args.Length > 0 ? "varchar(" + args + ")" : (name == "sysname" ? "varchar(128)" : "varchar");
                case "char": case "nchar":
                    // char or nchar without a length becomes varchar here, so the value is neither
                    // fixed-length nor blank-padded. SQL Server takes char(1) in declarations and
                    // char(30) in CAST/CONVERT.
                    return max ? "text" : args.Length > 0 ? "char(" + args + ")" : "varchar";
                case "text": case "ntext": case "xml": case "sql_variant": return "text";
                case "datetime": case "smalldatetime": case "datetime2": return "timestamp";
                case "datetimeoffset": return "timestamptz";
                // tinyint becomes smallint, so negative values and values above 255 are accepted
                // here, where SQL Server rejects them.
                case "tinyint": return "smallint";
                // bit becomes int, so any integer is stored as given. SQL Server keeps only 0, 1
                // or NULL and turns any nonzero value into 1.
                case "bit": return "int";
                case "money": case "smallmoney": return "numeric(19,4)";
                case "uniqueidentifier": return "uuid";
                case "image": case "varbinary": case "binary": case "timestamp": case "rowversion": return "bytea";
                case "float": return "double precision";
                case "decimal": case "numeric": return args.Length > 0 ? "numeric(" + args + ")" : "numeric(18,0)";
                default: return string.Concat(sig.Select(x => x.T));
            }
        }

        static bool IsStringType(string name) =>
            name is "varchar" or "nvarchar" or "char" or "nchar" or "text" or "ntext" or "sysname";

        /// <summary>CONVERT(type, expr [, style]) -> tsql_str(expr, style) / CAST(expr AS type).</summary>
        static void RewriteConvert(List<Tok> t, int i, int lp)
        {
            int c = Close(t, lp);
            var parts = SplitArgs(t, lp, c);
            if (parts.Count < 2) return;
            var typeToks = parts[0].Where(x => x.K != TK.Space).ToList();
            if (typeToks.Count == 0) return;
            string tname = typeToks[0].T.ToLowerInvariant();
            string len = typeToks.Count > 2 && typeToks[1].K == TK.LParen ? typeToks[2].T : null;
            var expr = parts[1];
            var repl = new List<Tok>();
            if (IsStringType(tname))
            {
                bool cut = len != null && !len.Equals("max", StringComparison.OrdinalIgnoreCase);
                if (cut) repl.AddRange(Tokenize("left("));
                repl.AddRange(Tokenize("tsql_str("));
                repl.AddRange(expr);
                if (parts.Count > 2) { repl.Add(new Tok(TK.Comma, ",")); repl.AddRange(parts[2]); }
                repl.Add(new Tok(TK.RParen, ")"));
                if (cut) repl.AddRange(Tokenize(", " + len + ")"));
            }
            else
            {
                repl.AddRange(Tokenize("cast("));
                repl.AddRange(expr);
                repl.Add(new Tok(TK.Word, "as"));
                repl.Add(new Tok(TK.Raw, MapType(typeToks)));
                repl.Add(new Tok(TK.RParen, ")"));
            }
            t.RemoveRange(i, c - i + 1);
            t.InsertRange(i, repl);
        }

        /// <summary>Arguments of a call between lp and its closing c, split at depth-1 commas.</summary>
        static List<List<Tok>> SplitArgs(List<Tok> t, int lp, int c)
        {
            var res = new List<List<Tok>>(); var cur = new List<Tok>(); int d = 0;
            for (int j = lp + 1; j < c; j++)
            {
                if (t[j].K == TK.LParen) d++;
                if (t[j].K == TK.RParen) d--;
                if (d == 0 && t[j].K == TK.Comma) { res.Add(cur); cur = new List<Tok>(); continue; }
                cur.Add(t[j]);
            }
            res.Add(cur);
            return res;
        }

        static readonly HashSet<string> ListEnd = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        { "from", "into", "where", "group", "order", "having", "union", "except", "intersect", "for", "option" };

        static readonly HashSet<string> NotAliasBefore = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        { "then", "else", "when", "like", "ilike", "and", "or", "not", "in", "is", "between", "select", "distinct", "case", "escape",
          "all", "any", "some", "exists", "by", "on", "from", "where", "as", "top", "null", "return", "values" };

        /// <summary>SELECT [DISTINCT] TOP n ... -> ... LIMIT n; alias = expr -> expr AS alias; expr 'alias' -> expr AS "alias".</summary>
        static void RewriteSelect(List<Tok> t, int sel)
        {
            int i = NextSig(t, sel);
            if (i < 0) return;
            if (t[i].IsAny("distinct", "all")) i = NextSig(t, i);
            if (i >= 0 && t[i].Is("top"))
            {
                int n = NextSig(t, i), end;
                string count;
                if (n >= 0 && t[n].K == TK.LParen)
                {
                    end = Close(t, n);
                    count = Emit(t.GetRange(n, end - n + 1));
                }
                else { end = n; count = n >= 0 ? (t[n].K == TK.Str ? QuoteStr(t[n].T) : t[n].T) : "1"; }
                bool percent = false;
                int pk = NextSig(t, end);
                // TOP n PERCENT is removed with no LIMIT added. The query returns every row,
                // whereas SQL Server returns only that share of the rows.
                if (pk >= 0 && t[pk].Is("percent")) { percent = true; end = pk; pk = NextSig(t, end); }
                // WITH TIES is dropped along with TOP, so LIMIT n returns exactly n rows. SQL
                // Server also returns the rows that tie with the last one on the ORDER BY.
                if (pk >= 0 && t[pk].Is("with") && NextSig(t, pk) >= 0 && t[NextSig(t, pk)].Is("ties")) end = NextSig(t, pk);
                t.RemoveRange(i, end - i + 1);
                t.Insert(i, new Tok(TK.Space, " "));
                if (!percent)
                {
                    // end of this SELECT: a closing parenthesis of the enclosing level, UNION/EXCEPT/INTERSECT/FOR, or the end
                    int d = 0, at = t.Count;
                    for (int j = sel + 1; j < t.Count; j++)
                    {
                        if (t[j].K == TK.LParen) d++;
                        else if (t[j].K == TK.RParen) { if (d == 0) { at = j; break; } d--; }
                        else if (d == 0 && t[j].IsAny("union", "except", "intersect", "for")) { at = j; break; }
                    }
                    t.Insert(at, new Tok(TK.Raw, " limit " + count + " "));
                }
            }
            // the select list: from here to the first list-ending keyword at this depth
            int start = NextSig(t, sel);
            if (start < 0) return;
            if (t[start].IsAny("distinct", "all")) start = NextSig(t, start);
            if (start < 0) return;
            var items = new List<(int from, int to)>();
            int dd = 0, itemStart = start, stop = t.Count;
            for (int j = start; j < t.Count; j++)
            {
                if (t[j].K == TK.LParen) dd++;
                else if (t[j].K == TK.RParen) { if (dd == 0) { stop = j; break; } dd--; }
                else if (dd == 0 && t[j].K == TK.Comma) { items.Add((itemStart, j - 1)); itemStart = j + 1; }
                else if (dd == 0 && t[j].K == TK.Word && ListEnd.Contains(t[j].T)) { stop = j; break; }
                else if (dd == 0 && t[j].K == TK.Raw && t[j].T.StartsWith(" limit ")) { stop = j; break; }
            }
            items.Add((itemStart, stop - 1));
            // rewrite from the last item backwards so earlier indexes stay valid
            for (int k = items.Count - 1; k >= 0; k--)
            {
                var (a, b) = items[k];
                var sig = new List<int>();
                for (int j = a; j <= b && j < t.Count; j++) if (t[j].K != TK.Space) sig.Add(j);
                if (sig.Count >= 3 && (t[sig[0]].K == TK.Word || t[sig[0]].K == TK.QIdent || t[sig[0]].K == TK.Str) && t[sig[1]].K == TK.Op && t[sig[1]].T == "=")
                {
                    // alias = expr
                    var alias = t[sig[0]];
                    int last = sig[sig.Count - 1];
                    t.Insert(last + 1, new Tok(TK.Raw, " as "));
                    t.Insert(last + 2, new Tok(TK.QIdent, alias.T));
                    t.RemoveRange(sig[0], sig[1] - sig[0] + 1);
                }
                else if (sig.Count >= 2 && t[sig[sig.Count - 1]].K == TK.Str)
                {
                    var p = t[sig[sig.Count - 2]];
                    bool aliasable = p.K == TK.RParen || p.K == TK.Num || p.K == TK.QIdent || p.K == TK.Raw
                        || p.K == TK.Word && !NotAliasBefore.Contains(p.T) || p.Is("end") || p.K == TK.Str && sig.Count == 2;
                    if (aliasable)
                    {
                        int last = sig[sig.Count - 1];
                        t[last] = new Tok(TK.QIdent, t[last].T);
                        t.Insert(last, new Tok(TK.Raw, " as "));
                    }
                }
            }
        }

        static void FixInsertEmpty(List<Tok> t, ICatalog catalog)
        {
            if (catalog == null) return;
            // insert into T ( cols ) values ( vals ) [, ( vals )]
            int i = NextSig(t, NextSig(t, NextSig(t, -1)));   // after INSERT INTO
            if (i < 0) return;
            string table = TableName(t, ref i);
            if (table == null || i < 0 || t[i].K != TK.LParen) return;
            int c = Close(t, i);
            var cols = SplitArgs(t, i, c).Select(p => p.FirstOrDefault(x => x.K != TK.Space)).ToList();
            int v = NextSig(t, c);
            if (v < 0 || !t[v].Is("values")) return;
            int lp = NextSig(t, v);
            while (lp >= 0 && t[lp].K == TK.LParen)
            {
                int rc = Close(t, lp);
                int d = 0, col = 0;
                for (int j = lp + 1; j < rc; j++)
                {
                    if (t[j].K == TK.LParen) d++;
                    else if (t[j].K == TK.RParen) d--;
                    else if (d == 0 && t[j].K == TK.Comma) col++;
                    else if (d == 0 && col < cols.Count && cols[col] != null && t[j].K == TK.Str && t[j].T.Length == 0)
                    {
                        int pv = PrevSig(t, j), nv = NextSig(t, j);
                        if ((t[pv].K == TK.Comma || t[pv].K == TK.LParen) && (t[nv].K == TK.Comma || t[nv].K == TK.RParen))
                            t[j] = EmptyFor(catalog.ColumnCategory(table, cols[col].T.ToLowerInvariant()), t[j]);
                    }
                }
                int nx = NextSig(t, rc);
                if (nx >= 0 && t[nx].K == TK.Comma) lp = NextSig(t, nx); else break;
            }
        }

        // UPDATE alias SET .. FROM table alias [, ..] WHERE ..: PostgreSQL names the table after UPDATE.
        static void FixUpdateAlias(List<Tok> t, int f)
        {
            int a = NextSig(t, f), set = a >= 0 ? NextSig(t, a) : -1;
            if (set < 0 || t[a].K != TK.Word || !t[set].Is("set")) return;
            int d = 0, from = -1;
            for (int j = set + 1; j < t.Count && from < 0; j++)
            {
                if (t[j].K == TK.LParen) d++;
                else if (t[j].K == TK.RParen) d--;
                else if (d == 0 && t[j].Is("where")) return;
                else if (d == 0 && t[j].Is("from")) from = j;
            }
            int tb = from >= 0 ? NextSig(t, from) : -1, i = tb;
            if (TableName(t, ref i) == null || i < 0) return;
            int nameEnd = PrevSig(t, i), alias = t[i].Is("as") ? NextSig(t, i) : i;
            if (alias < 0 || !t[alias].Is(t[a].T)) return;
            int after = NextSig(t, alias);
            var moved = t.GetRange(tb, nameEnd - tb + 1);
            if (after >= 0 && t[after].K == TK.Comma) t.RemoveRange(tb, after - tb + 1);
            else if (after < 0 || t[after].IsAny("where", "option") || t[after].K == TK.Semi) t.RemoveRange(from, alias - from + 1);
            else return;
            moved.Add(new Tok(TK.Space, " "));
            t.InsertRange(a, moved);
        }

        // (SELECT [DISTINCT] expr FROM .. FOR XML PATH('')) concatenates the rows: string_agg.
        static void FixForXmlPath(List<Tok> t)
        {
            for (int i = 0; i < t.Count; i++)
            {
                if (!t[i].Is("for")) continue;
                int x = NextSig(t, i), p = x >= 0 ? NextSig(t, x) : -1, lp = p >= 0 ? NextSig(t, p) : -1;
                if (lp < 0 || !t[x].Is("xml") || !t[p].Is("path") || t[lp].K != TK.LParen) continue;
                int rp = Close(t, lp), open = i, d = 0;
                for (; open >= 0; open--)
                {
                    if (t[open].K == TK.RParen) d++;
                    else if (t[open].K == TK.LParen && d-- == 0) break;
                }
                int sel = NextSig(t, open);
                if (open < 0 || sel < 0 || !t[sel].Is("select")) continue;
                int from = -1, order = -1; d = 0;
                for (int j = sel + 1; j < i; j++)
                {
                    if (t[j].K == TK.LParen) d++;
                    else if (t[j].K == TK.RParen) d--;
                    else if (d == 0 && from < 0 && t[j].Is("from")) from = j;
                    else if (d == 0 && t[j].Is("order")) order = j;
                }
                if (from < 0) continue;
                // The rows are joined by string_agg as they are. SQL Server's FOR XML PATH('')
                // entitizes characters such as & and < and wraps named columns in element tags,
                // which this output does not do.
                int cut = order >= 0 ? order : i;   // from here on: an ORDER BY moves into string_agg, FOR XML PATH('') is dropped
                var tail = new List<Tok> { new Tok(TK.Raw, ", ''"), new Tok(TK.Space, " ") };
                tail.AddRange(t.GetRange(cut, i - cut));
                tail.Add(new Tok(TK.Raw, ") "));
                t.RemoveRange(cut, rp - cut + 1);
                t.InsertRange(from, tail);
                t.Insert(sel + 1, new Tok(TK.Raw, " string_agg("));
            }
        }

        // ORDER BY after a UNION sorts the union's columns: PostgreSQL takes no table alias there (ees.col -> col).
        static void FixUnionOrderBy(List<Tok> t)
        {
            int d = 0; bool union = false;
            for (int i = 0; i < t.Count; i++)
            {
                if (t[i].K == TK.LParen) d++;
                else if (t[i].K == TK.RParen) d--;
                else if (d == 0 && t[i].Is("union")) union = true;
                else if (d == 0 && union && t[i].Is("order"))
                {
                    for (int j = i + 1; j < t.Count; j++)
                    {
                        int dot = NextSig(t, j);
                        if (t[j].K == TK.Word && dot >= 0 && t[dot].K == TK.Dot) t.RemoveRange(j, dot - j + 1);
                    }
                    return;
                }
            }
        }

        static void FixUpdate(List<Tok> t, int f, ICatalog catalog)
        {
            FixUpdateAlias(t, f);
            int i = NextSig(t, f);
            if (i < 0) return;
            string table = TableName(t, ref i);
            if (i >= 0 && t[i].K == TK.Word && !t[i].Is("set")) i = NextSig(t, i);   // UPDATE table alias SET
            if (i < 0 || !t[i].Is("set")) return;
            int d = 0; bool itemStart = true;
            for (int j = i + 1; j < t.Count; j++)
            {
                if (t[j].K == TK.Space) continue;
                if (t[j].K == TK.LParen) d++;
                else if (t[j].K == TK.RParen) d--;
                if (d == 0 && t[j].IsAny("from", "where", "output")) break;
                if (d == 0 && t[j].K == TK.Comma) { itemStart = true; continue; }
                if (itemStart && d == 0)
                {
                    itemStart = false;
                    // a.col = -> col =
                    int dot = NextSig(t, j);
                    if (dot >= 0 && t[dot].K == TK.Dot && (t[j].K == TK.Word || t[j].K == TK.QIdent))
                    {
                        t.RemoveRange(j, dot - j + 1);
                        while (t[j].K == TK.Space) j++;
                    }
                    int eq = NextSig(t, j), val = eq >= 0 ? NextSig(t, eq) : -1;
                    if (catalog != null && table != null && eq >= 0 && t[eq].T == "=" && val >= 0 && t[val].K == TK.Str && t[val].T.Length == 0)
                    {
                        int after = NextSig(t, val);
                        if (after < 0 || t[after].K == TK.Comma || t[after].IsAny("from", "where", "output"))
                            t[val] = EmptyFor(catalog.ColumnCategory(table, t[j].T.ToLowerInvariant()), t[val]);
                    }
                }
            }
        }

        /// <summary>Table name at i (name or schema.name); i moves past it.</summary>
        static string TableName(List<Tok> t, ref int i)
        {
            if (i < 0 || !(t[i].K == TK.Word || t[i].K == TK.QIdent)) return null;
            string name = t[i].T;
            int n = NextSig(t, i);
            while (n >= 0 && t[n].K == TK.Dot) { int m = NextSig(t, n); if (m < 0) break; name = t[m].T; n = NextSig(t, m); }
            i = n;
            return name.ToLowerInvariant();
        }

        // SQL Server converts '' to 0 for numbers and to 1900-01-01 for datetime; PostgreSQL refuses both.
        static Tok EmptyFor(char? cat, Tok orig) => cat switch
        {
            'N' => new Tok(TK.Raw, "0"),
            'D' => new Tok(TK.Str, "1900-01-01"),
            'B' => new Tok(TK.Raw, "false"),
            _ => orig,
        };

        /// <summary>A parameter value as a PostgreSQL literal (untyped strings, so PostgreSQL gives them the column's type).</summary>
        public static Tok Literal(object v)
        {
            switch (v)
            {
                case null: case DBNull _: return new Tok(TK.Raw, "NULL");
                case string s: return new Tok(TK.Str, s);
                // A bool parameter becomes the untyped string '1' or '0', which PostgreSQL then
                // takes as the column's type. It is not a bit value as SQL Server would receive.
                case bool b: return new Tok(TK.Str, b ? "1" : "0");
                case byte or short or int or long or decimal:
                    {
                        string x = Convert.ToString(v, CultureInfo.InvariantCulture);
                        return new Tok(TK.Raw, x.StartsWith("-") ? "(" + x + ")" : x);
                    }
                case double or float:
                    {
                        double d = Convert.ToDouble(v);
                        if (double.IsNaN(d) || double.IsInfinity(d)) return new Tok(TK.Str, d.ToString(CultureInfo.InvariantCulture));
                        string x = d.ToString("R", CultureInfo.InvariantCulture);
                        return new Tok(TK.Raw, x.StartsWith("-") ? "(" + x + ")" : x);
                    }
                case DateTime dt: return new Tok(TK.Str, dt.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture));
                case DateTimeOffset dto: return new Tok(TK.Str, dto.ToString("yyyy-MM-dd HH:mm:ss.fffzzz", CultureInfo.InvariantCulture));
                case TimeSpan ts: return new Tok(TK.Str, ts.ToString("c", CultureInfo.InvariantCulture));
                case Guid g: return new Tok(TK.Str, g.ToString());
                case byte[] bytes: return new Tok(TK.Raw, "'\\x" + Convert.ToHexString(bytes) + "'::bytea");
                default: return new Tok(TK.Str, Convert.ToString(v, CultureInfo.InvariantCulture));
            }
        }
    }
}
