// T-SQL side of the SQL Server stand-in (see Program.cs): a lexer, a statement splitter, the
// rewrites from the T-SQL forms this project sends to SQLite, and the functions they call.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

namespace SqlServerStandIn
{
    enum K { Word, Str, QId, Num, Op }

    sealed class Tok
    {
        public K K; public string T; public bool Sp;
        public Tok(K k, string t, bool sp = true) { K = k; T = t; Sp = sp; }
        public string U => K == K.Word ? T.ToUpperInvariant() : T;
        // the name an identifier stands for: [x] and "x" unquoted
        public string Name => K == K.QId ? T.Substring(1, T.Length - 2).Replace(T[0] == '[' ? "]]" : "\"\"", T[0] == '[' ? "]" : "\"") : T;
        public bool Is(string w) => (K == K.Word || K == K.Op) && string.Equals(T, w, StringComparison.OrdinalIgnoreCase);
        public override string ToString() => T;
    }

    /// <summary>A T-SQL error to send to the client as an ERROR token.</summary>
    sealed class TSqlError : Exception { public int Number; public TSqlError(int n, string m) : base(m) { Number = n; } }

    static class TSql
    {
        static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

        // ---- lexing and splitting ----
        public static List<Tok> Lex(string s)
        {
            var r = new List<Tok>(); int i = 0, n = s.Length; bool sp = false;
            while (i < n)
            {
                char c = s[i];
                if (char.IsWhiteSpace(c)) { sp = true; i++; continue; }
                if (c == '-' && i + 1 < n && s[i + 1] == '-') { while (i < n && s[i] != '\n') i++; sp = true; continue; }
                if (c == '/' && i + 1 < n && s[i + 1] == '*') { int e = s.IndexOf("*/", i + 2, StringComparison.Ordinal); i = e < 0 ? n : e + 2; sp = true; continue; }
                if ((c == 'N' || c == 'n') && i + 1 < n && s[i + 1] == '\'') { i++; c = '\''; }   // N'...' is just '...'
                int st = i; K k;
                if (c == '\'' || c == '[' || c == '"')
                {
                    char q = c == '[' ? ']' : c; i++;
                    while (i < n && !(s[i] == q && !(i + 1 < n && s[i + 1] == q))) i += s[i] == q ? 2 : 1;
                    i = Math.Min(i + 1, n); k = c == '\'' ? K.Str : K.QId;
                }
                else if (char.IsLetter(c) || c == '_' || c == '@' || c == '#')
                { while (i < n && (char.IsLetterOrDigit(s[i]) || s[i] == '_' || s[i] == '@' || s[i] == '#' || s[i] == '$')) i++; k = K.Word; }
                else if (char.IsDigit(c) || (c == '.' && i + 1 < n && char.IsDigit(s[i + 1])))
                { while (i < n && (char.IsLetterOrDigit(s[i]) || s[i] == '.')) i++; k = K.Num; }
                else { i += i + 1 < n && "<>!|".IndexOf(c) >= 0 && "=>|".IndexOf(s[i + 1]) >= 0 ? 2 : 1; k = K.Op; }
                string t = s.Substring(st, i - st);
                if (k == K.Word && t[0] == '@' && !t.StartsWith("@@")) t = t.ToLowerInvariant();   // T-SQL names ignore case
                r.Add(new Tok(k, t, sp)); sp = false;
            }
            return r;
        }

        public static string Join(IEnumerable<Tok> ts)
        {
            var b = new StringBuilder(); Tok prev = null;
            foreach (var t in ts)
            {
                bool glue = prev != null && (prev.K == K.Word || prev.K == K.Num) && (t.K == K.Word || t.K == K.Num);
                if (prev != null && (t.Sp || glue)) b.Append(' ');
                b.Append(t.T); prev = t;
            }
            return b.ToString();
        }

        /// <summary>Splits a batch into statements at ';', GO, and where a new statement's keyword starts one (T-SQL needs no ';').</summary>
        public static List<List<Tok>> Split(List<Tok> toks)
        {
            var all = new List<List<Tok>>(); var cur = new List<Tok>(); int d = 0;
            void Flush() { if (cur.Count > 0) all.Add(cur); cur = new List<Tok>(); }
            foreach (var t in toks)
            {
                if (t.Is("(")) d++; else if (t.Is(")")) d--;
                if (d == 0 && (t.Is(";") || t.Is("GO"))) { Flush(); continue; }
                if (d == 0 && t.K == K.Word && cur.Count > 0 && Starts(t.U, cur[0].U, cur[cur.Count - 1].U)) Flush();
                cur.Add(t);
            }
            Flush();
            return all;
        }

        static bool Starts(string u, string first, string prev)
        {
            switch (u)
            {
                case "CREATE": case "INSERT": case "ALTER": case "USE": case "DECLARE": case "EXEC": case "EXECUTE":
                case "PRINT": case "TRUNCATE": case "COMMIT": case "ROLLBACK": case "BEGIN": return true;
                case "DROP": return first != "ALTER";
                case "DELETE": case "UPDATE": return prev != "ON" && first != "CREATE" && first != "ALTER";
                case "SELECT": return first != "INSERT" && first != "CREATE" && first != "WITH" && prev != "UNION" && prev != "ALL" && prev != "EXCEPT" && prev != "INTERSECT" && prev != "AS";
                case "SET": return first != "UPDATE";
                default: return false;
            }
        }

        // ---- rewriting ----
        static Tok S(string v) => new Tok(K.Str, "'" + v.Replace("'", "''") + "'");
        static Tok W(string v) => new Tok(K.Word, v);
        static Tok O(string v) => new Tok(K.Op, v);
        public static string Unq(string lit) => lit.Substring(1, lit.Length - 2).Replace("''", "'");

        static int Close(List<Tok> s, int open)
        {
            for (int j = open, d = 0; j < s.Count; j++)
                if (s[j].Is("(")) d++; else if (s[j].Is(")") && --d == 0) return j;
            return s.Count - 1;
        }

        static List<int> Commas(List<Tok> s, int open, int close)
        {
            var r = new List<int>();
            for (int j = open + 1, d = 0; j < close; j++)
                if (s[j].Is("(")) d++; else if (s[j].Is(")")) d--; else if (d == 0 && s[j].Is(",")) r.Add(j);
            return r;
        }

        /// <summary>Turns one T-SQL statement into SQLite SQL.</summary>
        public static string Rewrite(List<Tok> s, string trancount)
        {
            s = s.Select(t => new Tok(t.K, t.T, t.Sp)).ToList();
            if (s[0].Is("DELETE") && s.Count > 1 && !s[1].Is("FROM")) s.Insert(1, W("FROM"));
            if (s[0].Is("INSERT") && s.Count > 1 && !s[1].Is("INTO")) s.Insert(1, W("INTO"));
            for (int i = 0; i < s.Count; i++)
            {
                var t = s[i]; bool call = i + 1 < s.Count && s[i + 1].Is("(");
                if ((t.K == K.Word || t.K == K.QId) && t.Name.Equals("dbo", StringComparison.OrdinalIgnoreCase) && i + 1 < s.Count && s[i + 1].Is("."))
                { s.RemoveRange(i, 2); if (i < s.Count) s[i].Sp |= t.Sp; i--; continue; }
                if (t.K == K.Str) { var d = DateText(Unq(t.T)); if (d != null) s[i] = new Tok(K.Str, "'" + d + "'", t.Sp); continue; }
                if (t.Is("+") && ((i > 0 && s[i - 1].K == K.Str) || (i + 1 < s.Count && s[i + 1].K == K.Str))) { s[i] = new Tok(K.Op, "||", t.Sp); continue; }
                if (t.K != K.Word) continue;
                switch (t.U)
                {
                    case "ISNULL" when call: t.T = "ifnull"; break;
                    case "GETDATE" when call: case "SYSDATETIME" when call: case "GETUTCDATE" when call:
                        t.T = t.U == "GETUTCDATE" ? "(datetime('now'))" : "(datetime('now','localtime'))";
                        if (i + 2 < s.Count && s[i + 2].Is(")")) s.RemoveRange(i + 1, 2);
                        break;
                    case "CURRENT_TIMESTAMP": t.T = "(datetime('now','localtime'))"; break;
                    case "SCOPE_IDENTITY" when call: t.T = "last_insert_rowid"; break;
                    case "@@IDENTITY": t.T = "last_insert_rowid()"; break;
                    case "@@ROWCOUNT": t.T = "changes()"; break;
                    case "@@TRANCOUNT": t.T = trancount; break;
                    case "CONVERT" when call:
                        {
                            int c = Close(s, i + 1); var cm = Commas(s, i + 1, c); if (cm.Count == 0) break;
                            string ty = string.Concat(s.GetRange(i + 2, cm[0] - i - 2).Select(x => x.Name)).ToLowerInvariant();
                            s.RemoveRange(i + 2, cm[0] - i - 2); s.Insert(i + 2, S(ty)); t.T = "tsql_convert";
                            break;
                        }
                    case "CAST" when call:
                        {
                            int c = Close(s, i + 1), a = -1;
                            for (int j = i + 2, d = 0; j < c; j++) if (s[j].Is("(")) d++; else if (s[j].Is(")")) d--; else if (d == 0 && s[j].Is("AS")) a = j;
                            if (a < 0 || !Regex.IsMatch(s[a + 1].Name, "^(date|datetime|smalldatetime|datetime2)$", RegexOptions.IgnoreCase)) break;
                            s.RemoveRange(a, c - a); s.InsertRange(i + 2, new[] { S("datetime"), O(",") }); t.T = "tsql_convert";
                            break;
                        }
                    case "DATEADD" when call: case "DATEDIFF" when call: case "DATEPART" when call:
                        if (i + 2 < s.Count && s[i + 2].K != K.Str) s[i + 2] = S(s[i + 2].Name.ToLowerInvariant());
                        t.T = "tsql_" + t.T.ToLowerInvariant();
                        break;
                    case "TOP" when i > 0 && (s[i - 1].Is("SELECT") || s[i - 1].Is("DISTINCT") || s[i - 1].Is("ALL")) && i + 1 < s.Count:
                        {
                            List<Tok> n;
                            if (s[i + 1].Is("(")) { int c = Close(s, i + 1); n = s.GetRange(i + 2, c - i - 2); s.RemoveRange(i, c - i + 1); }
                            else { n = new List<Tok> { s[i + 1] }; s.RemoveRange(i, 2); }
                            int e = i;
                            for (int d = 0; e < s.Count; e++) { if (s[e].Is("(")) d++; else if (s[e].Is(")")) { if (d == 0) break; d--; } }
                            s.InsertRange(e, new[] { W("LIMIT"), O("(") }.Concat(n).Append(O(")")));
                            i--;
                            break;
                        }
                }
            }
            if (s.Count > 1 && s[0].Is("CREATE") && s[1].Is("TABLE")) CreateTable(s);
            // ORDER BY name: SQL Server takes the select-list column of that name, where SQLite finds the name
            // ambiguous across joined tables; qualify it as the select list does (T.[name] with no alias)
            int ob = s.FindIndex(x => x.Is("ORDER"));
            for (int j = ob + 2; ob > 0 && j < s.Count; j++)
            {
                if (s[j].K is not (K.Word or K.QId) || s[j - 1].Is(".") || (j + 1 < s.Count && s[j + 1].Is("."))) continue;
                int q = s.FindIndex(2, ob - 2, x => x.K is K.Word or K.QId && x.Name.Equals(s[j].Name, StringComparison.OrdinalIgnoreCase));
                if (q > 1 && s[q - 1].Is(".") && (s[q + 1].Is(",") || s[q + 1].Is("FROM")))
                { s.InsertRange(j, new[] { new Tok(s[q - 2].K, s[q - 2].T, s[j].Sp), O(".") }); s[j + 2].Sp = false; s[j + 1].Sp = false; j += 2; }
            }
            return Join(s);
        }

        /// <summary>CREATE TABLE: IDENTITY columns become INTEGER PRIMARY KEY AUTOINCREMENT, text columns COLLATE NOCASE, SQL Server storage clauses go.</summary>
        static void CreateTable(List<Tok> s)
        {
            int o = s.FindIndex(x => x.Is("(")); if (o < 0) return;
            int c = Close(s, o);
            s.RemoveRange(c + 1, s.Count - c - 1);                      // ON [PRIMARY] TEXTIMAGE_ON ...
            var parts = new List<List<Tok>>(); int st = o + 1;
            foreach (int x in Commas(s, o, c).Append(c)) { parts.Add(s.GetRange(st, x - st)); st = x + 1; }
            string ident = null; var outp = new List<Tok>();
            foreach (var p0 in parts)
            {
                var p = p0.ToList(); if (p.Count == 0) continue;
                for (int j = 0; j < p.Count; j++)
                {
                    if (p[j].Is("CLUSTERED") || p[j].Is("NONCLUSTERED") || p[j].Is("ROWGUIDCOL") || p[j].Is("SPARSE")) p.RemoveAt(j--);
                    else if (p[j].Is("WITH") && j + 1 < p.Count && p[j + 1].Is("(")) { p.RemoveRange(j, Close(p, j + 1) - j + 1); j--; }
                    else if (p[j].Is("ON") && j + 1 < p.Count && p[j + 1].Name.Equals("PRIMARY", StringComparison.OrdinalIgnoreCase)) { p.RemoveRange(j, 2); j--; }
                }
                string u = p[0].U;
                if (u == "CONSTRAINT" || u == "PRIMARY" || u == "UNIQUE" || u == "FOREIGN" || u == "CHECK")
                {
                    var names = p.Where(x => x.K == K.QId || x.K == K.Word).Select(x => x.Name).ToList();
                    int pk = names.FindIndex(x => x.Equals("PRIMARY", StringComparison.OrdinalIgnoreCase));
                    if (ident != null && pk >= 0 && names.Skip(pk + 2).Where(x => !Regex.IsMatch(x, "^(ASC|DESC)$", RegexOptions.IgnoreCase)).SequenceEqual(new[] { ident })) continue;
                    if (outp.Count > 0) outp.Add(O(",")); outp.AddRange(p); continue;
                }
                if (p.Count > 1 && p[1].K == K.QId) p[1] = W(p[1].Name);   // [int] -> int, so decltype names the type
                string ty = p.Count > 1 ? p[1].U : "";
                if (p.Count > 3 && p[2].Is("(") && p[3].Is("max")) p.RemoveRange(2, Close(p, 2) - 1);
                int id = p.FindIndex(x => x.Is("IDENTITY"));
                if (id >= 0)
                {
                    p.RemoveRange(id, (id + 1 < p.Count && p[id + 1].Is("(") ? Close(p, id + 1) : id) - id + 1);
                    int pk = p.FindIndex(x => x.Is("PRIMARY"));
                    if (pk >= 0) p.RemoveRange(pk, pk + 2 < p.Count && (p[pk + 2].Is("ASC") || p[pk + 2].Is("DESC")) ? 3 : 2);
                    if (p.Count > 2 && p[2].Is("(")) p.RemoveRange(2, Close(p, 2) - 1);
                    p[1] = W("INTEGER"); p.InsertRange(2, new[] { W("PRIMARY"), W("KEY"), W("AUTOINCREMENT") });
                    ident = p[0].Name;
                }
                int co = p.FindIndex(x => x.Is("COLLATE")); if (co >= 0) p.RemoveRange(co, Math.Min(2, p.Count - co));
                if (ty.Contains("CHAR") || ty.Contains("TEXT")) p.AddRange(new[] { W("COLLATE"), W("NOCASE") });
                if (ty is "DATETIME" or "DATE" or "SMALLDATETIME" or "DATETIME2")   // only dates in the stored form, as SQL Server takes only dates
                    p.AddRange(Lex($"CONSTRAINT [tsql_datetime_{p[0].Name}] CHECK ({p[0].T} IS NULL OR {p[0].T} GLOB '[0-9][0-9][0-9][0-9]-[0-9][0-9]-[0-9][0-9] [0-9][0-9]:[0-9][0-9]:[0-9][0-9]')"));
                if (outp.Count > 0) outp.Add(O(",")); outp.AddRange(p);
            }
            s.RemoveRange(o + 1, c - o - 1); s.InsertRange(o + 1, outp);
        }

        // ---- dates ----
        static readonly Regex IsoRx = new(@"^\s*\d{4}-\d{1,2}-\d{1,2}([ T]\d{1,2}:\d{2}(:\d{2}(\.\d{1,7})?)?)?\s*$");
        static readonly Regex MonRx = new(@"^\s*(\d{1,2}\s+[A-Za-z]{3,9}\.?,?\s+\d{4}|[A-Za-z]{3,9}\.?\s+\d{1,2},?\s+\d{4})(\s+\d{1,2}:\d{2}(:\d{2})?(\s*[AaPp][Mm])?)?\s*$");
        static readonly Regex SlashRx = new(@"^\s*\d{1,2}/\d{1,2}/\d{4}(\s+\d{1,2}:\d{2}(:\d{2}(\.\d{1,3})?)?(\s*[AaPp][Mm])?)?\s*$");
        static readonly Regex TimeRx = new(@"^\s*\d{1,2}:\d{2}(:\d{2}(\.\d{1,3})?)?\s*$");
        static readonly Regex StoredRx = new(@"^\d{4}-\d{2}-\d{2} \d{2}:\d{2}:\d{2}(\.\d{1,3})?$");

        /// <summary>Reads a date written yyyy-MM-dd[ HH:mm[:ss[.fff]]] or with an English month name; loose (CONVERT to datetime) also takes MM/dd/yyyy, yyyyMMdd and a time alone, as SQL Server's us_english does.</summary>
        public static DateTime? ParseDT(string s, bool loose = false)
        {
            if (s == null) return null;
            const DateTimeStyles st = DateTimeStyles.AllowWhiteSpaces | DateTimeStyles.NoCurrentDateDefault;
            if ((IsoRx.IsMatch(s) || MonRx.IsMatch(s) || (loose && (SlashRx.IsMatch(s) || TimeRx.IsMatch(s)))) && DateTime.TryParse(s, Inv, st, out var d))
                return d.Year == 1 && d.Month == 1 && d.Day == 1 ? new DateTime(1900, 1, 1) + d.TimeOfDay : d;
            if (loose && Regex.IsMatch(s, @"^\s*\d{8}\s*$") && DateTime.TryParseExact(s.Trim(), "yyyyMMdd", Inv, DateTimeStyles.None, out d)) return d;
            return null;
        }

        public static string Fmt(DateTime d) => d.ToString("yyyy-MM-dd HH:mm:ss", Inv);   // whole seconds, as the design stores them
        /// <summary>The stored form of a text value that is a date, else null.</summary>
        public static string DateText(string s) => s.Length < 8 || s.Length > 40 ? null : ParseDT(s) is DateTime d ? Fmt(d) : null;
        public static bool LooksStored(string s) => StoredRx.IsMatch(s);

        // ---- functions the rewrites call ----
        public static void Register(SqliteConnection c)
        {
            c.CreateFunction("tsql_convert", (object[] a) => Convert(a), true);
            c.CreateFunction("tsql_dateadd", (object[] a) => DateAdd(a), true);
            c.CreateFunction("tsql_datediff", (object[] a) => DateDiff(a), true);
            c.CreateFunction("tsql_datepart", (object[] a) => DatePart(a), true);
            c.CreateFunction("year", (object[] a) => DatePart(new[] { "year", a[0] }), true);
            c.CreateFunction("month", (object[] a) => DatePart(new[] { "month", a[0] }), true);
            c.CreateFunction("day", (object[] a) => DatePart(new[] { "day", a[0] }), true);
            c.CreateFunction("len", (object[] a) => a[0] is null or DBNull ? null : (object)(long)System.Convert.ToString(a[0], Inv).TrimEnd(' ').Length, true);
        }

        static bool Null(object v) => v is null || v is DBNull;

        static DateTime Dt(object v)
        {
            if (v is string s) return ParseDT(s, true) ?? throw new TSqlError(241, "Conversion failed when converting date and/or time from character string.");
            if (v is long || v is double) return new DateTime(1900, 1, 1).AddDays(System.Convert.ToDouble(v, Inv));
            throw new TSqlError(529, "Explicit conversion to datetime is not allowed.");
        }

        static object Convert(object[] a)
        {
            string ty = (string)a[0]; object v = a[1];
            int style = a.Length > 2 && !Null(a[2]) ? System.Convert.ToInt32(a[2], Inv) : 0;
            if (Null(v)) return null;
            var m = Regex.Match(ty, @"^([a-z0-9_]+)(?:\((\w+))?"); string bt = m.Groups[1].Value, len = m.Groups[2].Value;
            if (bt.Contains("char") || bt.Contains("text"))
            {
                int n = len == "" ? 30 : len == "max" ? int.MaxValue : int.Parse(len, Inv);
                string f = style switch
                {
                    1 => "MM/dd/yy", 101 => "MM/dd/yyyy", 3 => "dd/MM/yy", 103 => "dd/MM/yyyy", 104 => "dd.MM.yyyy", 111 => "yyyy/MM/dd",
                    112 => "yyyyMMdd", 8 or 24 or 108 => "HH:mm:ss", 20 or 120 => "yyyy-MM-dd HH:mm:ss", 21 or 121 => "yyyy-MM-dd HH:mm:ss.fff",
                    23 => "yyyy-MM-dd", 126 => "yyyy-MM-ddTHH:mm:ss.fff", _ => null
                };
                string r = f != null && v is string s && ParseDT(s, true) is DateTime d ? d.ToString(f, Inv)
                         : v is double x ? x.ToString("R", Inv) : v is byte[] b ? Encoding.UTF8.GetString(b) : System.Convert.ToString(v, Inv);
                return r.Length > n ? r.Substring(0, n) : r;
            }
            if (bt.StartsWith("date") || bt == "smalldatetime") { var d = Dt(v); return Fmt(bt == "date" ? d.Date : d); }
            if (bt.EndsWith("int") || bt == "bit")
            {
                if (v is string s && !long.TryParse(s.Trim(), NumberStyles.Integer, Inv, out _))
                    throw new TSqlError(245, $"Conversion failed when converting the varchar value '{s}' to data type {bt}.");
                long r = v is string s2 ? long.Parse(s2.Trim(), Inv) : (long)Math.Truncate(System.Convert.ToDouble(v, Inv));
                return bt == "bit" ? (r != 0 ? 1L : 0L) : r;
            }
            if (bt is "float" or "real" or "decimal" or "numeric" or "money" or "smallmoney")
            {
                if (v is string s && !double.TryParse(s.Trim(), NumberStyles.Float, Inv, out _))
                    throw new TSqlError(8114, $"Error converting data type varchar to {bt}.");
                return System.Convert.ToDouble(v is string s3 ? s3.Trim() : v, Inv);
            }
            return v;
        }

        static DateTime Add(string part, long n, DateTime d) => part switch
        {
            "year" or "yy" or "yyyy" => d.AddYears((int)n),
            "quarter" or "qq" or "q" => d.AddMonths((int)n * 3),
            "month" or "mm" or "m" => d.AddMonths((int)n),
            "week" or "wk" or "ww" => d.AddDays(n * 7),
            "hour" or "hh" => d.AddHours(n),
            "minute" or "mi" or "n" => d.AddMinutes(n),
            "second" or "ss" or "s" => d.AddSeconds(n),
            "millisecond" or "ms" => d.AddMilliseconds(n),
            _ => d.AddDays(n),   // day, dd, d, dayofyear, dy, y, weekday, dw
        };

        static object DateAdd(object[] a) => Null(a[1]) || Null(a[2]) ? null : Fmt(Add((string)a[0], System.Convert.ToInt64(a[1], Inv), Dt(a[2])));

        static object DateDiff(object[] a)
        {
            if (Null(a[1]) || Null(a[2])) return null;
            DateTime x = Dt(a[1]), y = Dt(a[2]);
            static long T(DateTime d, long unit) => d.Ticks / unit;
            return (string)a[0] switch
            {
                "year" or "yy" or "yyyy" => (long)(y.Year - x.Year),
                "quarter" or "qq" or "q" => (long)((y.Year - x.Year) * 4 + (y.Month - 1) / 3 - (x.Month - 1) / 3),
                "month" or "mm" or "m" => (long)((y.Year - x.Year) * 12 + y.Month - x.Month),
                "week" or "wk" or "ww" => (long)((y.Date.AddDays(-(int)y.DayOfWeek) - x.Date.AddDays(-(int)x.DayOfWeek)).Days / 7),
                "hour" or "hh" => T(y, TimeSpan.TicksPerHour) - T(x, TimeSpan.TicksPerHour),
                "minute" or "mi" or "n" => T(y, TimeSpan.TicksPerMinute) - T(x, TimeSpan.TicksPerMinute),
                "second" or "ss" or "s" => T(y, TimeSpan.TicksPerSecond) - T(x, TimeSpan.TicksPerSecond),
                "millisecond" or "ms" => T(y, TimeSpan.TicksPerMillisecond) - T(x, TimeSpan.TicksPerMillisecond),
                _ => (long)(y.Date - x.Date).Days,
            };
        }

        static object DatePart(object[] a)
        {
            if (Null(a[1])) return null;
            var d = Dt(a[1]);
            return (long)((string)a[0] switch
            {
                "year" or "yy" or "yyyy" => d.Year, "quarter" or "qq" or "q" => (d.Month + 2) / 3, "month" or "mm" or "m" => d.Month,
                "dayofyear" or "dy" or "y" => d.DayOfYear, "weekday" or "dw" => (int)d.DayOfWeek + 1, "hour" or "hh" => d.Hour,
                "minute" or "mi" or "n" => d.Minute, "second" or "ss" or "s" => d.Second, "millisecond" or "ms" => d.Millisecond,
                _ => d.Day,
            });
        }
    }
}
