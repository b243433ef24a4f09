// SQL Server stand-in for EmployeeCheckIn. SQL Server can't be had where this project is built
// and tested, so this small server listens on 127.0.0.1, speaks TDS 7.4 (no TLS, any login) to
// System.Data.SqlClient (Mono's and the NuGet package's), and runs each statement on SQLite
// through Microsoft.Data.Sqlite after rewriting the T-SQL forms this project sends (TSql.cs).
// Usage: SqlServer [--port 1433] --db <sqlite file> [--schema <T-SQL script>]
// The schema script runs (through the same rewrites) only when the database file is new.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Microsoft.Data.Sqlite;
using SQLitePCL;

namespace SqlServerStandIn
{
    enum Kind { Int, DateTime, NVarChar, VarBin }

    /// <summary>TYPE_INFO of a parameter or bulk column: type byte and length.</summary>
    record struct TI(byte Type, int Len);

    static class Program
    {
        public static string ConnStr;
        static int spids = 50;

        static int Main(string[] args)
        {
            int port = 1433; string db = "stand-in.sqlite", schema = null;
            for (int i = 0; i < args.Length; i++)
                switch (args[i])
                {
                    case "--port": port = int.Parse(args[++i], CultureInfo.InvariantCulture); break;
                    case "--db": db = args[++i]; break;
                    case "--schema": schema = args[++i]; break;
                    default: Console.Error.WriteLine("usage: SqlServer [--port N] --db <sqlite file> [--schema <T-SQL script>]"); return 2;
                }
            bool isNew = !File.Exists(db) || new FileInfo(db).Length == 0;
            ConnStr = new SqliteConnectionStringBuilder { DataSource = Path.GetFullPath(db), DefaultTimeout = 30, Pooling = false }.ToString();
            using (var c = Open())
            {
                using (var cmd = c.CreateCommand()) { cmd.CommandText = "PRAGMA journal_mode=WAL"; cmd.ExecuteNonQuery(); }
                if (isNew && schema != null) RunSchema(c, File.ReadAllText(schema));
            }
            var listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Console.WriteLine($"SQL Server stand-in listening on 127.0.0.1:{port}, database {Path.GetFullPath(db)}");
            while (true)
            {
                var client = listener.AcceptTcpClient();
                int spid = Interlocked.Increment(ref spids);
                new Thread(() => new Session(client, spid).Run()) { IsBackground = true }.Start();
            }
        }

        public static SqliteConnection Open()
        {
            var c = new SqliteConnection(ConnStr); c.Open(); TSql.Register(c); return c;
        }

        static void RunSchema(SqliteConnection c, string script)
        {
            using (var b = c.CreateCommand()) { b.CommandText = "BEGIN"; b.ExecuteNonQuery(); }
            foreach (var st in TSql.Split(TSql.Lex(script)))
            {
                string sql = TSql.Rewrite(st, "1");
                using var cmd = c.CreateCommand(); cmd.CommandText = sql;
                try { cmd.ExecuteNonQuery(); }
                catch (Exception e) { throw new Exception($"{e.Message} in: {sql}"); }
            }
            using (var b = c.CreateCommand()) { b.CommandText = "COMMIT"; b.ExecuteNonQuery(); }
        }
    }

    sealed class Session
    {
        static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };   // SQL_Latin1_General_CP1_CI_AS
        static readonly DateTime Epoch1900 = new DateTime(1900, 1, 1);
        const ushort More = 0x01, Err = 0x02, Count = 0x10, Attn = 0x20;

        readonly TcpClient client; readonly int spid;
        NetworkStream ns; SqliteConnection db;
        readonly MemoryStream o = new MemoryStream(); BinaryWriter w;
        int packetSize = 4096; byte packetId; bool fmtOnly; string bulkTable;

        public Session(TcpClient c, int spid) { client = c; this.spid = spid; w = new BinaryWriter(o, Encoding.Unicode); }

        bool InTx => raw.sqlite3_get_autocommit(db.Handle) == 0;

        public void Run()
        {
            try
            {
                ns = client.GetStream(); client.NoDelay = true;
                db = Program.Open();
                while (true)
                {
                    var (type, status, m) = ReadMessage();
                    if (m == null) break;
                    // A reset-connection request only rolls back an open transaction and clears
                    // FMTONLY and pending bulk state; other session settings are not restored, as
                    // SQL Server would restore them.
                    if ((status & 0x18) != 0) { if ((status & 0x08) != 0 && InTx) Sql("ROLLBACK"); fmtOnly = false; bulkTable = null; }   // reset connection
                    switch (type)
                    {
                        case 0x12: PreLogin(); break;
                        case 0x10: Login(m); break;
                        case 0x01: Batch(m); break;
                        case 0x03: Rpc(m); break;
                        case 0x07: BulkLoad(m); break;
                        // An attention message is only answered with a DONE carrying the attention
                        // flag. Each request runs to completion before the next read, so nothing
                        // is cancelled, whereas SQL Server stops the running request.
                        case 0x06: Done(0xFD, Attn, 0, 0); break;
                        default: Error(new TSqlError(50000, $"TDS message type 0x{type:X2} is not supported by the stand-in.")); Done(0xFD, Err, 0, 0); break;
                    }
                    Send();
                }
            }
            catch (Exception e) when (e is IOException || e is EndOfStreamException || e is SocketException) { }
            catch (Exception e) { Console.Error.WriteLine($"session {spid}: {e}"); }
            finally { db?.Dispose(); client.Dispose(); }
        }

        // ---- packets ----
        (byte, byte, byte[]) ReadMessage()
        {
            var ms = new MemoryStream(); byte type = 0, status = 0; bool first = true;
            while (true)
            {
                var h = ReadExact(8, first); if (h == null) return (0, 0, null);
                if (first) { type = h[0]; status = h[1]; first = false; }
                int len = h[2] << 8 | h[3];
                ms.Write(ReadExact(len - 8, false));
                if ((h[1] & 1) != 0) return (type, status, ms.ToArray());
            }
        }

        byte[] ReadExact(int n, bool eofOk)
        {
            var b = new byte[n];
            for (int got = 0; got < n;)
            {
                int r = ns.Read(b, got, n - got);
                if (r == 0) { if (eofOk && got == 0) return null; throw new EndOfStreamException(); }
                got += r;
            }
            return b;
        }

        void Send(byte type = 0x04)
        {
            if (o.Length == 0) return;
            var data = o.ToArray(); o.SetLength(0);
            int max = packetSize - 8, off = 0;
            do
            {
                int n = Math.Min(max, data.Length - off);
                var h = new byte[] { type, (byte)(off + n >= data.Length ? 1 : 0), (byte)((n + 8) >> 8), (byte)(n + 8), (byte)(spid >> 8), (byte)spid, ++packetId, 0 };
                ns.Write(h); ns.Write(data, off, n); off += n;
            } while (off < data.Length);
        }

        // ---- tokens ----
        void BVar(string s) { w.Write((byte)s.Length); w.Write(Encoding.Unicode.GetBytes(s)); }
        void UsVar(string s) { w.Write((ushort)s.Length); w.Write(Encoding.Unicode.GetBytes(s)); }
        void Done(byte tok, ushort status, ushort cmd, long count) { w.Write(tok); w.Write(status); w.Write(cmd); w.Write(count); }

        void EnvChange(byte type, byte[] nv, byte[] ov)
        {
            w.Write((byte)0xE3); w.Write((ushort)(1 + nv.Length + ov.Length)); w.Write(type); w.Write(nv); w.Write(ov);
        }
        static byte[] BV(string s) => new[] { (byte)s.Length }.Concat(Encoding.Unicode.GetBytes(s)).ToArray();
        static byte[] BB(byte[] b) => new[] { (byte)b.Length }.Concat(b).ToArray();

        void Error(Exception e)
        {
            int num = e is TSqlError t ? t.Number : 50000; string msg = e.Message;
            if (e is SqliteException se)
            {
                msg = se.Message.StartsWith("SQLite Error") ? se.Message.Substring(se.Message.IndexOf(':') + 1).Trim().TrimEnd('.').Trim('\'') : se.Message;
                if (msg.Contains("tsql_datetime_")) msg = "Conversion failed when converting date and/or time from character string.";
                num = msg.StartsWith("Conversion failed") ? 241 : se.SqliteErrorCode == 19 ? 2627 : msg.Contains("no such table") ? 208 : msg.Contains("no such column") ? 207 : msg.Contains("syntax error") ? 102 : 50000;
            }
            const string server = "SqlServerStandIn";
            w.Write((byte)0xAA); w.Write((ushort)(4 + 1 + 1 + 2 + msg.Length * 2 + 1 + server.Length * 2 + 1 + 4));
            // Every error goes out with state 1, severity 16 and no procedure name, whatever its
            // cause; SQL Server varies these per error.
            w.Write(num); w.Write((byte)1); w.Write((byte)16); UsVar(msg); BVar(server); BVar(""); w.Write(1);
        }

        // ---- login ----
        void PreLogin()
        {
            // Encryption is always answered as not supported, so clients never get TLS here, while
            // SQL Server can negotiate encryption during pre-login.
            byte[] data = { 0x0C, 0x00, 0x07, 0xD0, 0, 0, /*encryption: not supported*/ 0x02, /*instopt*/ 0, /*threadid*/ 0, 0, 0, 0, /*mars*/ 0 };
            (byte tok, int off, int len)[] opts = { (0, 0, 6), (1, 6, 1), (2, 7, 1), (3, 8, 4), (4, 12, 1) };
            int hdr = opts.Length * 5 + 1;
            foreach (var (tok, off, len) in opts) { w.Write(tok); w.Write((byte)((hdr + off) >> 8)); w.Write((byte)(hdr + off)); w.Write((byte)0); w.Write((byte)len); }
            w.Write((byte)0xFF); w.Write(data);
        }

        /// <summary>
        /// Only the packet size and the database name are read from the login. The user name and
        /// password are never checked, so any login succeeds, unlike SQL Server, which
        /// authenticates it.
        /// </summary>
        void Login(byte[] m)
        {
            int ps = BitConverter.ToInt32(m, 8);
            int dbOff = BitConverter.ToUInt16(m, 68), dbLen = BitConverter.ToUInt16(m, 70);
            // With no database name in the login, the session reports DB_Personal, where SQL
            // Server would use the login's default database.
            string dbName = dbLen > 0 ? Encoding.Unicode.GetString(m, dbOff, dbLen * 2) : "DB_Personal";
            int newSize = ps >= 512 && ps <= 32767 ? ps : 4096;
            EnvChange(1, BV(dbName), BV("master"));
            EnvChange(7, BB(Collation), new byte[] { 0 });
            EnvChange(4, BV(newSize.ToString(CultureInfo.InvariantCulture)), BV(packetSize.ToString(CultureInfo.InvariantCulture)));
            const string prog = "Microsoft SQL Server";
            w.Write((byte)0xAD); w.Write((ushort)(1 + 4 + 1 + prog.Length * 2 + 4));
            w.Write((byte)1); w.Write(new byte[] { 0x74, 0x00, 0x00, 0x04 }); BVar(prog); w.Write(new byte[] { 12, 0, 0x07, 0xD0 });
            Done(0xFD, 0, 0, 0);
            Send(); packetSize = newSize;
        }

        // ---- requests ----
        static int SkipAllHeaders(byte[] m) => m.Length >= 4 && BitConverter.ToInt32(m, 0) is int n && n >= 4 && n <= m.Length ? n : 0;

        void Batch(byte[] m)
        {
            int p = SkipAllHeaders(m);
            Run(Encoding.Unicode.GetString(m, p, m.Length - p), new Dictionary<string, object>(), false, false);
        }

        void Rpc(byte[] m)
        {
            int p = SkipAllHeaders(m);
            while (p < m.Length)
            {
                int nameLen = BitConverter.ToUInt16(m, p); p += 2;
                string proc;
                if (nameLen == 0xFFFF) { int id = BitConverter.ToUInt16(m, p); p += 2; proc = id == 10 ? "sp_executesql" : "#" + id; }
                else { proc = Encoding.Unicode.GetString(m, p, nameLen * 2); p += nameLen * 2; }
                p += 2;   // option flags
                var args = new List<(string, object)>();
                while (p < m.Length && m[p] != 0xFF && m[p] != 0x80)
                {
                    string name = Encoding.Unicode.GetString(m, p + 1, m[p] * 2).ToLowerInvariant(); p += 1 + m[p] * 2;
                    p++;   // status flags
                    var ti = ReadTypeInfo(m, ref p);
                    args.Add((name, ReadValue(ti, m, ref p)));
                }
                bool last = p >= m.Length; if (!last) p++;
                // Only sp_executesql runs; any other procedure name gets error 2812, whereas SQL
                // Server executes the named stored procedure.
                if (!proc.EndsWith("sp_executesql", StringComparison.OrdinalIgnoreCase) || args.Count == 0 || args[0].Item2 is not string stmt)
                {
                    Error(new TSqlError(2812, $"Could not find stored procedure '{proc}'.")); Done(0xFE, (ushort)(Err | (last ? 0 : More)), 0, 0);
                    continue;
                }
                var prms = new Dictionary<string, object>();
                // Arguments from index 2 on become the statement's parameters. The declaration
                // string at index 1 is skipped, so declared parameter types are not applied as SQL
                // Server's sp_executesql applies them.
                for (int i = 2; i < args.Count; i++) prms[args[i].Item1] = ToSqlite(args[i].Item2);
                Run(stmt, prms, true, !last);
            }
        }

        void Sql(string sql) { using var c = db.CreateCommand(); c.CommandText = sql; c.ExecuteNonQuery(); }

        /// <summary>Runs a batch or sp_executesql statement text: one DONE (or DONEINPROC) per statement, RETURNSTATUS and DONEPROC for RPC.</summary>
        void Run(string text, Dictionary<string, object> prms, bool rpc, bool moreRpc)
        {
            List<List<Tok>> stmts;
            try { stmts = TSql.Split(TSql.Lex(text)); }
            catch (Exception e) { Error(new TSqlError(102, "Incorrect syntax: " + e.Message)); stmts = null; }
            bool failed = stmts == null;
            for (int i = 0; !failed && i < stmts.Count; i++)
            {
                long mark = o.Length;
                try
                {
                    var (st, cmd, n) = Exec(stmts[i], prms);
                    bool lastStmt = i == stmts.Count - 1;
                    Done(rpc ? (byte)0xFF : (byte)0xFD, (ushort)(st | (rpc || !lastStmt ? More : 0)), cmd, n);
                }
                catch (Exception e) { o.SetLength(mark); Error(e); failed = true; }
            }
            if (rpc) { if (!failed) { w.Write((byte)0x79); w.Write(0); } Done(0xFE, (ushort)((failed ? Err : 0) | (moreRpc ? More : 0)), 0, 0); }
            else if (failed || stmts.Count == 0) Done(0xFD, failed ? Err : (ushort)0, 0, 0);
        }

        (ushort, ushort, long) Exec(List<Tok> s, Dictionary<string, object> prms)
        {
            string u0 = s[0].U, u1 = s.Count > 1 ? s[1].U : "";
            switch (u0)
            {
                // SET statements other than FMTONLY are accepted and ignored, while SQL Server
                // applies each option to the session.
                case "SET": if (u1 == "FMTONLY") fmtOnly = s.Count > 2 && s[2].Is("ON"); return (0, 0, 0);
                case "EXEC": case "EXECUTE": return ExecProc(s);
                case "INSERT" when u1 == "BULK":
                    bulkTable = s.Skip(2).TakeWhile(t => !t.Is("(")).Where(t => t.K != K.Op).Last().Name;
                    return (0, 0, 0);
            }
            string sql = TSql.Rewrite(s, InTx ? "1" : "0");
            using var cmd = db.CreateCommand(); cmd.CommandText = sql;
            foreach (var kv in prms) cmd.Parameters.AddWithValue(kv.Key, kv.Value ?? DBNull.Value);
            using var r = cmd.ExecuteReader();
            if (r.FieldCount == 0)
            {
                ushort verb = u0 switch { "INSERT" => 0xC3, "DELETE" => 0xC4, "UPDATE" => 0xC5, _ => 0 };
                return verb == 0 ? ((ushort)0, (ushort)0, 0L) : (Count, verb, Math.Max(0, r.RecordsAffected));
            }
            var decl = DeclTypes(sql, r.FieldCount);
            var names = Enumerable.Range(0, r.FieldCount).Select(r.GetName).ToArray();
            var rows = new List<object[]>();
            while (!fmtOnly && r.Read()) { var a = new object[r.FieldCount]; r.GetValues(a); rows.Add(a); }
            Result(names, decl, rows);
            return (Count, 0xC1, rows.Count);
        }

        string[] DeclTypes(string sql, int n)
        {
            var r = new string[n];
            if (raw.sqlite3_prepare_v2(db.Handle, sql, out sqlite3_stmt st) != 0) { st?.Dispose(); return r; }
            using (st) for (int i = 0; i < n; i++) r[i] = raw.sqlite3_column_decltype(st, i).utf8_to_string();
            return r;
        }

        /// <summary>exec ..sp_tablecollations_100 N'.[T]', which SqlBulkCopy sends: per column its id, name, collation bytes and name.</summary>
        (ushort, ushort, long) ExecProc(List<Tok> s)
        {
            var nameToks = s.Skip(1).TakeWhile(t => t.K != K.Str).Where(t => t.K == K.Word || t.K == K.QId).ToList();
            string proc = nameToks.Count > 0 ? nameToks.Last().Name : "";
            var arg = s.FirstOrDefault(t => t.K == K.Str);
            // EXEC works only for sp_tablecollations procedures; any other name throws 2812
            // instead of running a stored procedure.
            if (!proc.StartsWith("sp_tablecollations", StringComparison.OrdinalIgnoreCase) || arg == null)
                throw new TSqlError(2812, $"Could not find stored procedure '{proc}'.");
            string table = TSql.Unq(arg.T); table = table.Substring(table.LastIndexOf('.') + 1).Trim('[', ']', '"');
            var rows = new List<object[]>();
            using (var cmd = db.CreateCommand())
            {
                cmd.CommandText = "SELECT cid, name, type FROM pragma_table_info($t)"; cmd.Parameters.AddWithValue("$t", table);
                using var r = cmd.ExecuteReader();
                while (r.Read())
                {
                    bool text = Pick(r.GetString(2), new List<object>()) == Kind.NVarChar;
                    rows.Add(new object[] { r.GetInt64(0) + 1, r.GetString(1), text ? Collation : null, text ? "SQL_Latin1_General_CP1_CI_AS" : null });
                }
            }
            if (rows.Count == 0) throw new TSqlError(208, $"Invalid object name '{table}'.");
            Result(new[] { "colid", "name", "tds_collation_100", "collation_name" }, new[] { "int", "nvarchar", "varbinary", "nvarchar" }, rows);
            return (Count, 0xC1, rows.Count);
        }

        // ---- results ----
        static Kind? FromDecl(string decl)
        {
            if (decl == null) return null;
            string d = decl.Trim('[', ']', ' ').ToLowerInvariant(), b = new string(d.TakeWhile(char.IsLetterOrDigit).ToArray());
            switch (b)
            {
                case "int": case "integer": return Kind.Int;
                case "datetime": return Kind.DateTime;
                case "varbinary": return Kind.VarBin;
                default: return Kind.NVarChar;
            }
        }

        /// <summary>The column's type: from its declared type where SQLite tells it, else from its values.</summary>
        static Kind Pick(string decl, List<object> vals)
        {
            var k = FromDecl(decl);
            if (k == null)
                k = vals.Count == 0 ? Kind.NVarChar
                  : vals.All(v => v is long) ? Kind.Int
                  : vals.All(v => v is string s && TSql.LooksStored(s)) ? Kind.DateTime
                  : vals.All(v => v is byte[]) ? Kind.VarBin : Kind.NVarChar;
            if (k != Kind.NVarChar && vals.Any(v => Conv(k.Value, v) == null)) k = vals.All(v => v is byte[]) ? Kind.VarBin : Kind.NVarChar;
            return k.Value;
        }

        /// <summary>A SQLite value as the TDS type wants it, or null when it can't be one.</summary>
        static object Conv(Kind k, object v)
        {
            var inv = CultureInfo.InvariantCulture;
            switch (k)
            {
                case Kind.Int:
                    if (v is long l && l >= int.MinValue && l <= int.MaxValue) return l;
                    return v is string s && int.TryParse(s.Trim(), NumberStyles.Integer, inv, out var i) ? (long)i : null;
                case Kind.DateTime:
                    return v is string t && TSql.ParseDT(t) is DateTime d && d.Year >= 1753 ? d : null;
                case Kind.VarBin: return v as byte[];
                default: return v is string str ? str : v is double dbl ? dbl.ToString("R", inv) : v is byte[] by ? "0x" + Convert.ToHexString(by) : Convert.ToString(v, inv);
            }
        }

        void Result(string[] names, string[] decl, List<object[]> rows)
        {
            var kinds = new Kind[names.Length];
            for (int i = 0; i < kinds.Length; i++) kinds[i] = Pick(decl[i], rows.Select(r => r[i]).Where(v => v != null && v is not DBNull).ToList());
            w.Write((byte)0x81); w.Write((ushort)kinds.Length);
            for (int i = 0; i < kinds.Length; i++)
            {
                w.Write(0u); w.Write((ushort)0x0009);   // nullable, updatable unknown
                switch (kinds[i])
                {
                    case Kind.Int: w.Write((byte)0x26); w.Write((byte)4); break;
                    case Kind.DateTime: w.Write((byte)0x6F); w.Write((byte)8); break;
                    // Every text column is announced as nvarchar with an 8000-byte limit and one
                    // fixed collation, rather than the declared length and collation that SQL
                    // Server reports.
                    case Kind.NVarChar: w.Write((byte)0xE7); w.Write((ushort)8000); w.Write(Collation); break;
                    case Kind.VarBin: w.Write((byte)0xA5); w.Write((ushort)8000); break;
                }
                BVar(names[i].Length > 128 ? names[i].Substring(0, 128) : names[i]);
            }
            foreach (var r in rows)
            {
                w.Write((byte)0xD1);
                for (int i = 0; i < kinds.Length; i++) Value(kinds[i], r[i] == null || r[i] is DBNull ? null : Conv(kinds[i], r[i]));
            }
        }

        void Value(Kind k, object v)
        {
            if (v == null)
            {
                if (k == Kind.NVarChar || k == Kind.VarBin) w.Write((ushort)0xFFFF); else w.Write((byte)0);
                return;
            }
            switch (k)
            {
                case Kind.Int: w.Write((byte)4); w.Write((int)(long)v); break;
                case Kind.DateTime:
                    {
                        var d = (DateTime)v; int days = (d.Date - Epoch1900).Days; long t = (long)Math.Round(d.TimeOfDay.Ticks / 10000.0 * 0.3);
                        if (t >= 25920000) { days++; t = 0; }
                        w.Write((byte)8); w.Write(days); w.Write((uint)t);
                        break;
                    }
                default:
                    {
                        var b = v as byte[] ?? Encoding.Unicode.GetBytes((string)v);
                        w.Write((ushort)b.Length); w.Write(b);
                        break;
                    }
            }
        }

        // ---- parameters and bulk rows: intn, datetimen and nvarchar, the types the callers send ----
        static TI ReadTypeInfo(byte[] m, ref int p)
        {
            byte t = m[p++];
            switch (t)
            {
                case 0x26: case 0x6F: return new TI(t, m[p++]);
                case 0xE7: { int l = BitConverter.ToUInt16(m, p); p += 2 + 5; return new TI(t, l); }
                // Only intn, datetimen and nvarchar parameters and bulk columns are read; any
                // other type gets error 8009, though SQL Server accepts the other TDS types.
                default: throw new TSqlError(8009, $"Data type 0x{t:X2} is not supported by the stand-in.");
            }
        }

        static object ReadValue(TI ti, byte[] m, ref int p)
        {
            int n;
            if (ti.Type == 0xE7) { n = BitConverter.ToUInt16(m, p); p += 2; if (n == 0xFFFF) return null; }
            else { n = m[p++]; if (n == 0) return null; }
            var b = new byte[n]; Array.Copy(m, p, b, 0, n); p += n;
            switch (ti.Type)
            {
                case 0xE7: return Encoding.Unicode.GetString(b);
                case 0x6F: return Epoch1900.AddDays(BitConverter.ToInt32(b, 0)).AddMilliseconds(Math.Round(BitConverter.ToUInt32(b, 4) / 0.3));
                default:   // whole numbers
                    long v = 0; for (int i = b.Length - 1; i >= 0; i--) v = v << 8 | b[i];
                    return b.Length switch { 1 => (long)b[0], 2 => (long)(short)v, 4 => (long)(int)v, _ => v };
            }
        }

        /// <summary>A TDS value as SQLite stores it: dates as yyyy-MM-dd HH:mm:ss text.</summary>
        static object ToSqlite(object v) => v switch
        {
            DateTime d => TSql.Fmt(d),
            string s => TSql.DateText(s) ?? s,
            _ => v,
        };

        /// <summary>The bulk-load message after "insert bulk T (...)": COLMETADATA, ROWs, DONE; each row becomes an INSERT.</summary>
        void BulkLoad(byte[] m)
        {
            int p = 0; long n = 0; bool began = false;
            var cols = new List<(TI ti, string name)>(); SqliteCommand cmd = null;
            try
            {
                if (bulkTable == null) throw new TSqlError(4022, "Bulk load data was expected but not sent: no insert bulk came first.");
                while (p < m.Length)
                {
                    byte tok = m[p++];
                    if (tok == 0x81)
                    {
                        int cnt = BitConverter.ToUInt16(m, p); p += 2;
                        for (int i = 0; i < cnt && cnt != 0xFFFF; i++)
                        {
                            p += 6;   // user type, flags
                            var ti = ReadTypeInfo(m, ref p);
                            string name = Encoding.Unicode.GetString(m, p + 1, m[p] * 2); p += 1 + m[p] * 2;
                            cols.Add((ti, name));
                        }
                        if (!InTx) { Sql("BEGIN"); began = true; }
                        cmd = db.CreateCommand();
                        cmd.CommandText = $"INSERT INTO [{bulkTable}] ({string.Join(", ", cols.Select(c => "[" + c.name + "]"))}) VALUES ({string.Join(", ", cols.Select((c, i) => "@p" + i))})";
                        for (int i = 0; i < cols.Count; i++) cmd.Parameters.Add(new SqliteParameter("@p" + i, DBNull.Value));
                    }
                    else if (tok == 0xD1 && cmd != null)
                    {
                        for (int i = 0; i < cols.Count; i++) cmd.Parameters[i].Value = ToSqlite(ReadValue(cols[i].ti, m, ref p)) ?? DBNull.Value;
                        cmd.ExecuteNonQuery(); n++;
                    }
                    else if (tok == 0xFD) break;
                    else throw new TSqlError(4815, $"Unexpected token 0x{tok:X2} in bulk-load data.");
                }
                if (began) Sql("COMMIT");
                Done(0xFD, Count, 0xC3, n);
            }
            catch (Exception e)
            {
                if (began && InTx) Sql("ROLLBACK");
                Error(e); Done(0xFD, Err, 0, 0);
            }
            finally { cmd?.Dispose(); bulkTable = null; }
        }
    }
}
