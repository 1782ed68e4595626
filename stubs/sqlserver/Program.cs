// Stand-in for SQL Server: a small console program that listens for TDS (the SQL Server wire protocol)
// on 127.0.0.1:1433 and hands every statement to PostgreSQL through Npgsql. Nothing is answered from
// canned data. Usage:
//   dotnet SqlServerStandIn.dll --pg "Host=127.0.0.1;Port=5433;Username=postgres;Database=lanviren"
//                               [--port 1433] [--host 127.0.0.1] [--names db/] [--verbose]
// --pg       Npgsql connection string; the client's Initial Catalog replaces its Database.
// --names    .sql files (or folders of them) whose identifiers give result columns their spelling
//            (PostgreSQL folds unquoted names to lower case; the T-SQL of each query is used first).
// --verbose  log every statement and its PostgreSQL form to stderr (errors are always logged).
// --rewrite  no server: read T-SQL batches from stdin (one a line) and print their PostgreSQL form.
// --install  no server: install the T-SQL built-ins (Builtins.sql) into the --pg database and exit.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Npgsql;

namespace SqlServerStandIn
{
    sealed class Options
    {
        public string Host = "127.0.0.1";
        public int Port = 1433;
        public string PgConnectionString = "Host=127.0.0.1;Port=5432;Username=postgres";
        public List<string> Names = new List<string>();
        public bool Verbose;
    }

    static class Program
    {
        public static Dictionary<string, string> GlobalNames = new Dictionary<string, string>();
        static readonly object logLock = new object();

        public static void Log(string s)
        {
            lock (logLock) Console.Error.WriteLine(DateTime.Now.ToString("HH:mm:ss.fff") + " " + s);
        }

        static int Main(string[] args)
        {
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
            var o = new Options();
            for (int i = 0; i < args.Length; i++)
            {
                string a = args[i];
                string Next() => i + 1 < args.Length ? args[++i] : throw new ArgumentException(a + " needs a value");
                switch (a)
                {
                    case "--port": o.Port = int.Parse(Next()); break;
                    case "--host": o.Host = Next(); break;
                    case "--pg": o.PgConnectionString = Next(); break;
                    case "--names": o.Names.Add(Next()); break;
                    case "--verbose": o.Verbose = true; break;
                    case "--rewrite": return RewriteOnly();
                    case "--install": o.Port = -1; break;
                    default:
                        Console.Error.WriteLine("usage: SqlServerStandIn --pg <npgsql connection string> [--port 1433] [--host 127.0.0.1] [--names <dir or .sql>] [--verbose] | --install | --rewrite");
                        return 2;
                }
            }
            foreach (var n in o.Names) LoadNames(n);
            try { Builtins.EnsureInstalled(o.PgConnectionString); }
            catch (Exception ex) { Log("cannot prepare PostgreSQL (" + o.PgConnectionString + "): " + ex.Message); return 1; }
            if (o.Port < 0) return 0;

            var listener = new TcpListener(IPAddress.Parse(o.Host), o.Port);
            listener.Start();
            Log("SQL Server stand-in listening on " + o.Host + ":" + o.Port + " -> PostgreSQL " + o.PgConnectionString);
            while (true)
            {
                var c = listener.AcceptTcpClient();
                c.NoDelay = true;
                var s = new Session(c, o);
                new Thread(s.Run) { IsBackground = true }.Start();
            }
        }

        static int RewriteOnly()
        {
            string line;
            while ((line = Console.In.ReadLine()) != null)
            {
                if (line.Trim().Length == 0) continue;
                try
                {
                    foreach (var st in TSql.Rewrite(line, null, null))
                        Console.WriteLine(st.Kind == StmtKind.Sql ? st.Sql : st.Kind + " " + st.ProcName + " " + string.Join(", ", st.Args?.Select(a => (a.Name != null ? a.Name + " => " : "") + a.Sql) ?? new string[0]));
                }
                catch (Exception ex) { Console.WriteLine("-- rewrite failed: " + ex.Message); }
                Console.WriteLine("--");
            }
            return 0;
        }

        static void LoadNames(string path)
        {
            var files = Directory.Exists(path) ? Directory.GetFiles(path, "*.sql", SearchOption.AllDirectories) : new[] { path };
            var re = new Regex(@"\[([^\]]+)\]|""([^""]+)""|([A-Za-z_][A-Za-z0-9_$#]*)");
            foreach (var f in files)
            {
                if (!File.Exists(f)) continue;
                foreach (Match m in re.Matches(File.ReadAllText(f)))
                {
                    string name = m.Groups[1].Success ? m.Groups[1].Value : m.Groups[2].Success ? m.Groups[2].Value : m.Groups[3].Value;
                    string low = name.ToLowerInvariant();
                    if (name != low && !GlobalNames.ContainsKey(low)) GlobalNames[low] = name;
                }
            }
            Log("column spellings: " + GlobalNames.Count + " names from " + path);
        }
    }

    /// <summary>Installs the T-SQL built-ins (Builtins.sql) once into each PostgreSQL database that is used.</summary>
    static class Builtins
    {
        static readonly HashSet<string> done = new HashSet<string>();
        static string script;

        public static void EnsureInstalled(string connectionString)
        {
            var csb = new NpgsqlConnectionStringBuilder(connectionString);
            string key = (csb.Host + ":" + csb.Port + "/" + csb.Database).ToLowerInvariant();
            lock (done)
            {
                if (done.Contains(key)) return;
                if (script == null)
                    using (var s = typeof(Builtins).Assembly.GetManifestResourceStream("Builtins.sql"))
                    using (var r = new StreamReader(s)) script = r.ReadToEnd();
                using var c = new NpgsqlConnection(connectionString);
                c.Open();
                using (var cmd = new NpgsqlCommand(script, c)) cmd.ExecuteNonQuery();
                done.Add(key);
                Program.Log("T-SQL built-ins installed in " + key);
            }
        }
    }
}
