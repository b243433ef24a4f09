// T-SQL side of the SQL Server stand-in (see Program.cs): a lexer, a statement splitter, the
// rewrites from the T-SQL forms this project sends to SQLite, and the functions they call. It covers
// what the site, Mono's SqlClient, LINQ to SQL, SqlBulkCopy and App_Data/DB_Personal.sql send: dbo.,
// DELETE without FROM, '+' on strings, ISNULL, GETDATE(), @@TRANCOUNT, TOP n, CONVERT to datetime and
// to varchar with styles 101 and 108, DATEADD(year, ...), ORDER BY a joined name, and CREATE TABLE with
// case-blind text and date-only datetime columns.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

namespace SqlServerStandIn
{
    /// <summary>
    /// Only the year datepart is taken here. SQL Server's DATEADD also takes month, day, hour and
    /// the other dateparts, which throw error 50000 in this class.
    /// </summary>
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
            for (int i = 0; i < s.Count; i++)
            {
                var t = s[i]; bool call = i + 1 < s.Count && s[i + 1].Is("(");
                if ((t.K == K.Word || t.K == K.QId) && t.Name.Equals("dbo", StringComparison.OrdinalIgnoreCase) && i + 1 < s.Count && s[i + 1].Is("."))
                { s.RemoveRange(i, 2); if (i < s.Count) s[i].Sp |= t.Sp; i--; continue; }
                // Any string literal that reads as an ISO date is rewritten to the stored
                // yyyy-MM-dd HH:mm:ss form, even one bound for a text column, where SQL Server
                // keeps the text as written: '2020-1-5' becomes '2020-01-05 00:00:00'.
                if (t.K == K.Str) { var d = DateText(Unq(t.T)); if (d != null) s[i] = new Tok(K.Str, "'" + d + "'", t.Sp); continue; }
                // '+' becomes concatenation only beside a string literal. Between two text columns
                // it stays SQLite's numeric addition, while SQL Server joins the strings.
                if (t.Is("+") && ((i > 0 && s[i - 1].K == K.Str) || (i + 1 < s.Count && s[i + 1].K == K.Str))) { s[i] = new Tok(K.Op, "||", t.Sp); continue; }
                if (t.K != K.Word) continue;
                switch (t.U)
                {
                    case "ISNULL" when call: t.T = "ifnull"; break;
                    case "GETDATE" when call:
                        // SQLite's datetime gives local time in whole seconds, where SQL Server's
                        // GETDATE() keeps milliseconds.
                        t.T = "(datetime('now','localtime'))";
                        if (i + 2 < s.Count && s[i + 2].Is(")")) s.RemoveRange(i + 1, 2);
                        break;
                    case "@@TRANCOUNT": t.T = trancount; break;
                    case "CONVERT" when call:
                        {
                            int c = Close(s, i + 1); var cm = Commas(s, i + 1, c); if (cm.Count == 0) break;
                            string ty = string.Concat(s.GetRange(i + 2, cm[0] - i - 2).Select(x => x.Name)).ToLowerInvariant();
                            s.RemoveRange(i + 2, cm[0] - i - 2); s.Insert(i + 2, S(ty)); t.T = "tsql_convert";
                            break;
                        }
                    case "DATEADD" when call:
                        if (i + 2 < s.Count && s[i + 2].K != K.Str) s[i + 2] = S(s[i + 2].Name.ToLowerInvariant());
                        t.T = "tsql_dateadd";
                        break;
                    case "TOP" when i > 0 && s[i - 1].Is("SELECT") && i + 1 < s.Count:
                        {
                            var n = s[i + 1]; s.RemoveRange(i, 2);
                            int e = i;
                            for (int d = 0; e < s.Count; e++) { if (s[e].Is("(")) d++; else if (s[e].Is(")")) { if (d == 0) break; d--; } }
                            s.InsertRange(e, new[] { W("LIMIT"), n });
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

        /// <summary>CREATE TABLE: text columns compare without case and datetime columns take only dates, as in SQL Server.</summary>
        static void CreateTable(List<Tok> s)
        {
            int o = s.FindIndex(x => x.Is("(")), c = Close(s, o), st = o + 1;
            var outp = new List<Tok>();
            foreach (int x in Commas(s, o, c).Append(c))
            {
                var p = s.GetRange(st, x - st); st = x + 1;
                if (p[1].U.Contains("CHAR")) p.AddRange(new[] { W("COLLATE"), W("NOCASE") });
                if (p[1].U == "DATETIME")
                    p.AddRange(Lex($"CONSTRAINT [tsql_datetime_{p[0].Name}] CHECK ({p[0].T} IS NULL OR {p[0].T} GLOB '[0-9][0-9][0-9][0-9]-[0-9][0-9]-[0-9][0-9] [0-9][0-9]:[0-9][0-9]:[0-9][0-9]')"));
                if (outp.Count > 0) outp.Add(O(",")); outp.AddRange(p);
            }
            s.RemoveRange(o + 1, c - o - 1); s.InsertRange(o + 1, outp);
        }

        // ---- dates ----
        static readonly Regex IsoRx = new(@"^\s*\d{4}-\d{1,2}-\d{1,2}([ T]\d{1,2}:\d{2}(:\d{2}(\.\d{1,7})?)?)?\s*$");
        static readonly Regex SlashRx = new(@"^\s*\d{1,2}/\d{1,2}/\d{4}(\s+\d{1,2}:\d{2}(:\d{2}(\.\d{1,3})?)?(\s*[AaPp][Mm])?)?\s*$");
        static readonly Regex StoredRx = new(@"^\d{4}-\d{2}-\d{2} \d{2}:\d{2}:\d{2}(\.\d{1,3})?$");

        /// <summary>Reads a date written yyyy-MM-dd[ HH:mm[:ss[.fff]]]; loose (CONVERT to datetime) also takes MM/dd/yyyy, as SQL Server's us_english does.</summary>
        public static DateTime? ParseDT(string s, bool loose = false)
        {
            if (s != null && (IsoRx.IsMatch(s) || (loose && SlashRx.IsMatch(s))) && DateTime.TryParse(s, Inv, DateTimeStyles.AllowWhiteSpaces, out var d)) return d;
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
        }

        static bool Null(object v) => v is null || v is DBNull;

        static DateTime Dt(object v) => ParseDT(v as string, true) ?? throw new TSqlError(241, "Conversion failed when converting date and/or time from character string.");

        static object Convert(object[] a)
        {
            string ty = (string)a[0]; object v = a[1];
            int style = a.Length > 2 && !Null(a[2]) ? System.Convert.ToInt32(a[2], Inv) : 0;
            if (Null(v)) return null;
            var m = Regex.Match(ty, @"^([a-z0-9_]+)(?:\((\w+))?"); string bt = m.Groups[1].Value, len = m.Groups[2].Value;
            if (bt.Contains("char"))
            {
                // A char type with no length, such as CONVERT(varchar, x), makes int.Parse throw
                // here, where SQL Server takes a length of 30.
                int n = int.Parse(len, Inv);
                // Only styles 101 and 108 are formatted. Any other style gives the value's plain
                // text, where SQL Server has a layout for each style, such as dd/mm/yyyy for 103.
                string f = style switch { 101 => "MM/dd/yyyy", 108 => "HH:mm:ss", _ => null };
                string r = f != null && v is string s && ParseDT(s, true) is DateTime d ? d.ToString(f, Inv) : System.Convert.ToString(v, Inv);
                return r.Length > n ? r.Substring(0, n) : r;
            }
            if (bt == "datetime") return Fmt(Dt(v));
            // Target types other than the char kinds and datetime return the value unchanged,
            // where SQL Server converts to int, decimal and the rest or raises an error.
            return v;
        }

        static object DateAdd(object[] a)
        {
            if ((string)a[0] != "year") throw new TSqlError(50000, $"DATEADD({a[0]}, ...) is not supported by the stand-in.");
            return Null(a[1]) || Null(a[2]) ? null : Fmt(Dt(a[2]).AddYears(System.Convert.ToInt32(a[1], Inv)));
        }
    }
}
