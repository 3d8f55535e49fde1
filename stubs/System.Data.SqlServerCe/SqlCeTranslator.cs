// Stand-in for SQL Server Compact (System.Data.SqlServerCe): this assembly hands the work to
// SQLite through Mono.Data.Sqlite. This file holds every rewrite of SQL CE text into SQLite text.

using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;

namespace System.Data.SqlServerCe
{
    /// <summary>
    /// The result of translating one command text.
    /// </summary>
    internal sealed class SqlCeTranslation
    {
        /// <summary>The SQLite text to run.</summary>
        public string Sql;

        /// <summary>Parameter names used in Sql, as written there, each once.</summary>
        public List<string> ParameterNames = new List<string>();

        /// <summary>Result columns that are max(col) or min(col), by ordinal.</summary>
        public List<SqlCeAggregateSource> AggregateSources = new List<SqlCeAggregateSource>();

        /// <summary>True for CREATE, DROP and ALTER, after which cached column types are stale.</summary>
        public bool ChangesSchema;
    }

    /// <summary>
    /// A result column computed as max(col) or min(col). SQLite gives such a column no declared
    /// type, so the reader takes the declared type of col from one of Tables.
    /// </summary>
    internal sealed class SqlCeAggregateSource
    {
        public int Ordinal;
        public string Column;
        public List<string> Tables = new List<string>();
    }

    /// <summary>
    /// Rewrites the SQL CE dialect used by the program into SQLite. The rules are:
    /// - @@identity becomes last_insert_rowid() (the reader returns it as Int32);
    /// - in CREATE TABLE, "col int identity(s,i) PRIMARY KEY" becomes
    ///   "col integer PRIMARY KEY AUTOINCREMENT", and nvarchar, nchar and ntext columns get
    ///   COLLATE NOCASE, because SQL CE compares strings without regard to case;
    /// - index names, which SQL CE keeps per table, get the table name in front
    ///   (CREATE INDEX idx1 ON stok becomes CREATE INDEX stok_idx1 ON stok;
    ///   DROP INDEX stok.idx1 becomes DROP INDEX stok_idx1);
    /// - SUBSTRING(a,b,c) becomes substr(a,b,c), LEN(a) becomes length(rtrim(a)), and
    ///   PATINDEX('%text%', a) becomes instr(a, 'text') when text has no wildcard.
    /// String literals are never changed.
    /// </summary>
    internal static class SqlCeTranslator
    {
        // A masked literal is written as \u0001 + index + \u0001, so no rule below can match inside it.
        private const char Mark = '\u0001';

        private static readonly Regex Identity = new Regex(
            @"@@identity\b", RegexOptions.IgnoreCase);

        private static readonly Regex CreateTable = new Regex(
            @"^\s*create\s+table\b", RegexOptions.IgnoreCase);

        private static readonly Regex IdentityColumn = new Regex(
            @"\b(?:int|integer|bigint)\s+identity\b(?:\s*\(\s*\d+\s*,\s*\d+\s*\))?((?:\s+not\s+null)?\s+primary\s+key)\b",
            RegexOptions.IgnoreCase);

        private static readonly Regex TextType = new Regex(
            @"\b(?:nvarchar|nchar|ntext)\b(?:\s*\(\s*(?:\d+|max)\s*\))?", RegexOptions.IgnoreCase);

        private static readonly Regex CreateIndex = new Regex(
            @"^(\s*create\s+(?:unique\s+)?index\s+)(\w+)(\s+on\s+)(\w+)", RegexOptions.IgnoreCase);

        private static readonly Regex DropIndex = new Regex(
            @"^(\s*drop\s+index\s+)(\w+)\.(\w+)", RegexOptions.IgnoreCase);

        private static readonly Regex SchemaChange = new Regex(
            @"^\s*(?:create|drop|alter)\b", RegexOptions.IgnoreCase);

        private static readonly Regex Parameter = new Regex(
            @"(?<![\w@])@\w+");

        private static readonly Regex Select = new Regex(
            @"^\s*select\s+(?:distinct\s+)?", RegexOptions.IgnoreCase);

        private static readonly Regex MinMax = new Regex(
            @"^(?:max|min)\s*\(\s*(?:(\w+)\.)?(\w+)\s*\)(?:\s+(?:as\s+)?\w+)?$", RegexOptions.IgnoreCase);

        private static readonly Regex TableInFrom = new Regex(
            @"\b(?:from|join)\s+(\w+)(?:\s+(?:as\s+)?(?!(?:on|where|left|right|inner|outer|cross|join|order|group|having)\b)(\w+))?",
            RegexOptions.IgnoreCase);

        private static readonly Regex PlainPattern = new Regex(@"^%([^%_\[\]]+)%$");

        /// <summary>
        /// Translates one SQL CE command text.
        /// </summary>
        public static SqlCeTranslation Translate(string sqlCe)
        {
            List<string> literals = new List<string>();
            string sql = Mask(sqlCe ?? "", literals);

            sql = Identity.Replace(sql, "last_insert_rowid()");

            if (CreateTable.IsMatch(sql))
            {
                sql = IdentityColumn.Replace(sql, "integer PRIMARY KEY AUTOINCREMENT");
                sql = TextType.Replace(sql, "$0 COLLATE NOCASE");
            }
            sql = CreateIndex.Replace(sql, "$1$4_$2$3$4");
            sql = DropIndex.Replace(sql, "$1$2_$3");

            sql = RewriteCalls(sql, "SUBSTRING", args => "substr(" + string.Join(",", args) + ")");
            sql = RewriteCalls(sql, "LEN", args => "length(rtrim(" + string.Join(",", args) + "))");
            sql = RewriteCalls(sql, "PATINDEX", args => PatIndex(args, literals));

            SqlCeTranslation result = new SqlCeTranslation();
            result.ChangesSchema = SchemaChange.IsMatch(sql);
            result.AggregateSources = FindAggregateSources(sql);
            foreach (Match m in Parameter.Matches(sql))
            {
                if (!result.ParameterNames.Exists(n => string.Equals(n, m.Value, StringComparison.OrdinalIgnoreCase)))
                {
                    result.ParameterNames.Add(m.Value);
                }
            }
            result.Sql = Unmask(sql, literals);
            return result;
        }

        /// <summary>
        /// PATINDEX('%text%', a) is the position of text in a, or 0: that is instr(a, 'text').
        /// Other patterns are left as they are, and SQLite then reports PATINDEX as unknown.
        /// </summary>
        private static string PatIndex(List<string> args, List<string> literals)
        {
            string original = "PATINDEX(" + string.Join(",", args) + ")";
            if (args.Count != 2)
            {
                return original;
            }
            string literal = LiteralAt(args[0].Trim(), literals);
            if (literal == null)
            {
                return original;
            }
            Match m = PlainPattern.Match(literal.Substring(1, literal.Length - 2));
            if (!m.Success)
            {
                return original;
            }
            string text = m.Groups[1].Value;
            // SQL CE matches without regard to case, so letters are compared in lower case.
            if (Regex.IsMatch(text, "[A-Za-z]"))
            {
                return "instr(lower(" + args[1] + "), lower('" + text + "'))";
            }
            return "instr(" + args[1] + ", '" + text + "')";
        }

        /// <summary>
        /// Finds max(col) and min(col) among the result columns of a SELECT, with the tables
        /// that col may come from.
        /// </summary>
        private static List<SqlCeAggregateSource> FindAggregateSources(string sql)
        {
            List<SqlCeAggregateSource> sources = new List<SqlCeAggregateSource>();
            Match select = Select.Match(sql);
            if (!select.Success)
            {
                return sources;
            }
            int end = FindTopLevelFrom(sql, select.Length);
            List<string> items = SplitTopLevel(sql.Substring(select.Length, end - select.Length));

            Dictionary<string, string> aliases = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            List<string> tables = new List<string>();
            foreach (Match t in TableInFrom.Matches(sql.Substring(end)))
            {
                string table = t.Groups[1].Value;
                tables.Add(table);
                aliases[table] = table;
                if (t.Groups[2].Success)
                {
                    aliases[t.Groups[2].Value] = table;
                }
            }

            for (int i = 0; i < items.Count; i++)
            {
                Match m = MinMax.Match(items[i].Trim());
                if (!m.Success)
                {
                    continue;
                }
                SqlCeAggregateSource source = new SqlCeAggregateSource();
                source.Ordinal = i;
                source.Column = m.Groups[2].Value;
                string table;
                if (m.Groups[1].Success && aliases.TryGetValue(m.Groups[1].Value, out table))
                {
                    source.Tables.Add(table);
                }
                else
                {
                    source.Tables.AddRange(tables);
                }
                sources.Add(source);
            }
            return sources;
        }

        /// <summary>
        /// Replaces every call name(...) outside string literals, where make gets the arguments
        /// (already rewritten) and returns the new text.
        /// </summary>
        private static string RewriteCalls(string sql, string name, Func<List<string>, string> make)
        {
            Regex call = new Regex(@"\b" + name + @"\s*\(", RegexOptions.IgnoreCase);
            StringBuilder result = new StringBuilder();
            int position = 0;
            Match m = call.Match(sql, position);
            while (m.Success)
            {
                int close = FindClose(sql, m.Index + m.Length);
                if (close < 0)
                {
                    break;
                }
                string inner = RewriteCalls(sql.Substring(m.Index + m.Length, close - m.Index - m.Length), name, make);
                result.Append(sql, position, m.Index - position);
                result.Append(make(SplitTopLevel(inner)));
                position = close + 1;
                m = call.Match(sql, position);
            }
            result.Append(sql, position, sql.Length - position);
            return result.ToString();
        }

        /// <summary>
        /// Returns the index of the ')' that closes the '(' just before start, or -1.
        /// </summary>
        private static int FindClose(string sql, int start)
        {
            int depth = 0;
            for (int i = start; i < sql.Length; i++)
            {
                if (sql[i] == '(')
                {
                    depth++;
                }
                else if (sql[i] == ')')
                {
                    if (depth == 0)
                    {
                        return i;
                    }
                    depth--;
                }
            }
            return -1;
        }

        /// <summary>
        /// Returns the index of the first FROM outside parentheses at or after start, or the
        /// length of sql when there is none.
        /// </summary>
        private static int FindTopLevelFrom(string sql, int start)
        {
            int depth = 0;
            for (int i = start; i < sql.Length; i++)
            {
                char c = sql[i];
                if (c == '(')
                {
                    depth++;
                }
                else if (c == ')')
                {
                    depth--;
                }
                else if (depth == 0 && (c == 'f' || c == 'F')
                    && string.Compare(sql, i, "from", 0, 4, StringComparison.OrdinalIgnoreCase) == 0
                    && (i == 0 || !IsWordChar(sql[i - 1]))
                    && (i + 4 >= sql.Length || !IsWordChar(sql[i + 4])))
                {
                    return i;
                }
            }
            return sql.Length;
        }

        /// <summary>
        /// Splits text at the commas that are outside parentheses.
        /// </summary>
        private static List<string> SplitTopLevel(string text)
        {
            List<string> parts = new List<string>();
            int depth = 0;
            int start = 0;
            for (int i = 0; i < text.Length; i++)
            {
                if (text[i] == '(')
                {
                    depth++;
                }
                else if (text[i] == ')')
                {
                    depth--;
                }
                else if (text[i] == ',' && depth == 0)
                {
                    parts.Add(text.Substring(start, i - start));
                    start = i + 1;
                }
            }
            parts.Add(text.Substring(start));
            return parts;
        }

        private static bool IsWordChar(char c)
        {
            return char.IsLetterOrDigit(c) || c == '_' || c == '@';
        }

        /// <summary>
        /// Replaces each 'string literal' by a mark holding its index in literals.
        /// </summary>
        private static string Mask(string sql, List<string> literals)
        {
            StringBuilder result = new StringBuilder();
            int i = 0;
            while (i < sql.Length)
            {
                if (sql[i] != '\'')
                {
                    result.Append(sql[i]);
                    i++;
                    continue;
                }
                int j = i + 1;
                while (j < sql.Length)
                {
                    if (sql[j] == '\'' && j + 1 < sql.Length && sql[j + 1] == '\'')
                    {
                        j += 2;
                    }
                    else if (sql[j] == '\'')
                    {
                        break;
                    }
                    else
                    {
                        j++;
                    }
                }
                // An unclosed literal runs to the end; SQLite reports it.
                int end = Math.Min(j, sql.Length - 1);
                literals.Add(sql.Substring(i, end - i + 1));
                result.Append(Mark).Append(literals.Count - 1).Append(Mark);
                i = end + 1;
            }
            return result.ToString();
        }

        /// <summary>
        /// Puts the literals back in place of their marks.
        /// </summary>
        private static string Unmask(string sql, List<string> literals)
        {
            return Regex.Replace(sql, Mark + @"(\d+)" + Mark, m => literals[int.Parse(m.Groups[1].Value)]);
        }

        /// <summary>
        /// Returns the literal (with its quotes) that text is the mark of, or null.
        /// </summary>
        private static string LiteralAt(string text, List<string> literals)
        {
            Match m = Regex.Match(text, "^" + Mark + @"(\d+)" + Mark + "$");
            if (!m.Success)
            {
                return null;
            }
            string literal = literals[int.Parse(m.Groups[1].Value)];
            return literal.Length >= 2 && literal.EndsWith("'") ? literal : null;
        }
    }
}
