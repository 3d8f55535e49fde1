// Stand-in for the ERP's SQL Server: turns the T-SQL that GalneNor sends into SQLite.
// It is token based: the text is cut into tokens, a batch into statements (IF / BEGIN…END /
// BEGIN TRAN / EXEC sp_executesql / CREATE TRIGGER / plain statements), and each plain statement
// is rewritten by a few small passes, one per T-SQL feature (see Translate).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace ErpServer
{
  enum TK { Word, QName, Str, Num, Var, Op }

  sealed class Tok
  {
    public TK Kind;
    public string Text;   // Word/Num/Var/Op: as written; QName: the name inside [..]; Str: the value

    public Tok(TK kind, string text) { Kind = kind; Text = text; }
    public static Tok W(string w) { return new Tok(TK.Word, w); }
    public static Tok O(string o) { return new Tok(TK.Op, o); }
    public static Tok S(string s) { return new Tok(TK.Str, s); }

    public bool Is(string word) { return Kind == TK.Word && string.Equals(Text, word, StringComparison.OrdinalIgnoreCase); }
    public bool IsAny(params string[] words) { return Kind == TK.Word && words.Any(w => string.Equals(Text, w, StringComparison.OrdinalIgnoreCase)); }
    public bool IsOp(string op) { return Kind == TK.Op && Text == op; }
    public bool IsName { get { return Kind == TK.Word || Kind == TK.QName; } }
    /// <summary>Identifier text for a Word or [QName].</summary>
    public string Name { get { return Text; } }

    public string Render()
    {
      switch (Kind)
      {
        case TK.Str: return "'" + Text.Replace("'", "''") + "'";
        case TK.QName: return "\"" + Text.Replace("\"", "\"\"") + "\"";
        default: return Text;
      }
    }
    public override string ToString() { return Render(); }
  }

  // ---- statements of a batch ----
  abstract class Stmt { }
  sealed class SqlStmt : Stmt { public List<Tok> Toks; }
  sealed class IfStmt : Stmt { public List<Tok> Cond; public Stmt Then, Else; }
  sealed class BlockStmt : Stmt { public List<Stmt> Body = new List<Stmt>(); }
  sealed class TranStmt : Stmt { public string Op; } // BEGIN, COMMIT, ROLLBACK, SAVE
  sealed class ExecSqlStmt : Stmt { public string Sql; }
  sealed class DeclareStmt : Stmt { public List<string> Names = new List<string>(); }
  sealed class SetVarStmt : Stmt { public string Name; public List<Tok> Expr; }
  sealed class NoopStmt : Stmt { }
  sealed class TriggerStmt : Stmt { public List<Tok> Toks; }

  class TSqlException : Exception
  {
    public int Number;
    public TSqlException(int number, string msg) : base(msg) { Number = number; }
  }

  /// <summary>What a translated statement is, for the DONE token.</summary>
  enum StmtKind { Select, Insert, Update, Delete, Ddl, Other }

  sealed class Translated
  {
    public List<string> Sql = new List<string>();       // SQLite statements to run in order
    public HashSet<string> Params = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
    public StmtKind Kind;
    public List<Tok> Source;                              // the cleaned T-SQL tokens (for result types)
  }

  static class TSql
  {
    // ================= tokenizer =================

    public static List<Tok> Tokenize(string sql)
    {
      var r = new List<Tok>();
      int i = 0, n = sql.Length;
      while (i < n)
      {
        char c = sql[i];
        if (char.IsWhiteSpace(c)) { i++; continue; }
        if (c == '-' && i + 1 < n && sql[i + 1] == '-')
        {
          while (i < n && sql[i] != '\n') i++;
          continue;
        }
        if (c == '/' && i + 1 < n && sql[i + 1] == '*')
        {
          int e = sql.IndexOf("*/", i + 2, StringComparison.Ordinal);
          i = e < 0 ? n : e + 2;
          continue;
        }
        if ((c == 'N' || c == 'n') && i + 1 < n && sql[i + 1] == '\'') { i++; c = '\''; }
        if (c == '\'')
        {
          var sb = new StringBuilder();
          i++;
          while (i < n)
          {
            if (sql[i] == '\'')
            {
              if (i + 1 < n && sql[i + 1] == '\'') { sb.Append('\''); i += 2; continue; }
              i++; break;
            }
            sb.Append(sql[i++]);
          }
          r.Add(new Tok(TK.Str, sb.ToString()));
          continue;
        }
        if (c == '[' || c == '"')
        {
          char close = c == '[' ? ']' : '"';
          var sb = new StringBuilder();
          i++;
          while (i < n)
          {
            if (sql[i] == close)
            {
              if (i + 1 < n && sql[i + 1] == close) { sb.Append(close); i += 2; continue; }
              i++; break;
            }
            sb.Append(sql[i++]);
          }
          r.Add(new Tok(TK.QName, sb.ToString()));
          continue;
        }
        if (char.IsDigit(c) || (c == '.' && i + 1 < n && char.IsDigit(sql[i + 1])))
        {
          int s = i;
          while (i < n && char.IsDigit(sql[i])) i++;
          if (i < n && sql[i] == '.') { i++; while (i < n && char.IsDigit(sql[i])) i++; }
          if (i < n && (sql[i] == 'e' || sql[i] == 'E') && i + 1 < n && (char.IsDigit(sql[i + 1]) || ((sql[i + 1] == '-' || sql[i + 1] == '+') && i + 2 < n && char.IsDigit(sql[i + 2]))))
          {
            i += 2;
            while (i < n && char.IsDigit(sql[i])) i++;
          }
          r.Add(new Tok(TK.Num, sql.Substring(s, i - s)));
          continue;
        }
        if (c == '@')
        {
          int s = i;
          i++;
          if (i < n && sql[i] == '@') i++;
          while (i < n && IsWordChar(sql[i])) i++;
          r.Add(new Tok(TK.Var, sql.Substring(s, i - s)));
          continue;
        }
        if (IsWordStart(c))
        {
          int s = i;
          while (i < n && IsWordChar(sql[i])) i++;
          r.Add(new Tok(TK.Word, sql.Substring(s, i - s)));
          continue;
        }
        if (i + 1 < n)
        {
          string two = sql.Substring(i, 2);
          if (two == "<>" || two == "!=" || two == "<=" || two == ">=" || two == "||" || two == "!<" || two == "!>")
          {
            r.Add(new Tok(TK.Op, two == "!<" ? ">=" : two == "!>" ? "<=" : two));
            i += 2;
            continue;
          }
        }
        r.Add(new Tok(TK.Op, c.ToString()));
        i++;
      }
      return r;
    }

    static bool IsWordStart(char c) { return char.IsLetter(c) || c == '_' || c == '#'; }
    static bool IsWordChar(char c) { return char.IsLetterOrDigit(c) || c == '_' || c == '#' || c == '$'; }

    public static string Render(IList<Tok> toks)
    {
      var sb = new StringBuilder();
      for (int i = 0; i < toks.Count; i++)
      {
        var t = toks[i];
        if (i > 0)
        {
          var p = toks[i - 1];
          bool glue = t.IsOp(".") || p.IsOp(".") || t.IsOp(",") || t.IsOp(")") || p.IsOp("(")
                      || (t.IsOp("(") && (p.Kind == TK.Word || p.Kind == TK.QName) && !IsKeywordBeforeParen(p));
          if (!glue) sb.Append(' ');
        }
        sb.Append(t.Render());
      }
      return sb.ToString();
    }

    static bool IsKeywordBeforeParen(Tok p)
    {
      return p.IsAny("IN", "FROM", "JOIN", "ON", "AND", "OR", "NOT", "EXISTS", "AS", "VALUES", "WHERE", "SELECT", "ALL", "UNION", "THEN", "ELSE", "WHEN", "CASE");
    }

    public static int MatchParen(List<Tok> t, int open)
    {
      int depth = 0;
      for (int i = open; i < t.Count; i++)
      {
        if (t[i].IsOp("(")) depth++;
        else if (t[i].IsOp(")")) { depth--; if (depth == 0) return i; }
      }
      throw new TSqlException(102, "Incorrect syntax: missing ')'.");
    }

    // ================= batch structure =================

    static readonly string[] StatementStarts = {
      "SELECT", "INSERT", "UPDATE", "DELETE", "CREATE", "ALTER", "DROP", "IF", "BEGIN", "END", "ELSE",
      "DECLARE", "SET", "EXEC", "EXECUTE", "COMMIT", "ROLLBACK", "SAVE", "PRINT", "RETURN", "TRUNCATE",
      "OPEN", "CLOSE", "FETCH", "DEALLOCATE", "WHILE" };

    public static List<Stmt> ParseBatch(string sql)
    {
      var p = new Parser(Tokenize(sql));
      var list = new List<Stmt>();
      while (true)
      {
        p.SkipSemis();
        if (p.AtEnd) break;
        list.Add(p.Statement());
      }
      return list;
    }

    sealed class Parser
    {
      readonly List<Tok> _t;
      int _p;
      public Parser(List<Tok> t) { _t = t; }
      public bool AtEnd { get { return _p >= _t.Count; } }
      Tok Peek(int k = 0) { return _p + k < _t.Count ? _t[_p + k] : null; }
      public void SkipSemis() { while (!AtEnd && _t[_p].IsOp(";")) _p++; }

      public Stmt Statement()
      {
        SkipSemis();
        var t = Peek();
        if (t == null) return new NoopStmt();
        if (t.Is("IF"))
        {
          _p++;
          var cond = new List<Tok>();
          int depth = 0;
          while (!AtEnd)
          {
            var x = Peek();
            if (depth == 0 && x.Kind == TK.Word && IsBodyStart(x)) break;
            if (x.IsOp("(")) depth++;
            if (x.IsOp(")")) depth--;
            cond.Add(x); _p++;
          }
          var st = new IfStmt { Cond = cond, Then = Statement() };
          SkipSemis();
          if (Peek() != null && Peek().Is("ELSE")) { _p++; st.Else = Statement(); }
          return st;
        }
        if (t.Is("BEGIN"))
        {
          var nx = Peek(1);
          if (nx != null && nx.IsAny("TRAN", "TRANSACTION"))
          {
            _p += 2;
            SkipTranName();
            return new TranStmt { Op = "BEGIN" };
          }
          if (nx != null && nx.IsAny("TRY", "CATCH")) throw new TSqlException(102, "BEGIN TRY is not supported by this stand-in.");
          _p++;
          var b = new BlockStmt();
          while (true)
          {
            SkipSemis();
            if (AtEnd) throw new TSqlException(102, "Incorrect syntax: BEGIN without END.");
            if (Peek().Is("END")) { _p++; break; }
            b.Body.Add(Statement());
          }
          return b;
        }
        if (t.IsAny("COMMIT", "ROLLBACK", "SAVE"))
        {
          _p++;
          if (Peek() != null && Peek().IsAny("TRAN", "TRANSACTION", "WORK")) _p++;
          SkipTranName();
          return new TranStmt { Op = t.Text.ToUpperInvariant() };
        }
        if (t.IsAny("EXEC", "EXECUTE")) return Exec();
        if (t.Is("DECLARE"))
        {
          var d = new DeclareStmt();
          foreach (var x in Generic(true)) if (x.Kind == TK.Var) d.Names.Add(x.Text);
          return d;
        }
        if (t.Is("SET"))
        {
          var nx = Peek(1);
          if (nx != null && nx.Kind == TK.Var)
          {
            var all = Generic(true);
            // SET @v = expr
            return new SetVarStmt { Name = all[1].Text, Expr = all.Skip(3).ToList() };
          }
          Generic(true);
          return new NoopStmt();
        }
        if (t.Is("PRINT")) { Generic(true); return new NoopStmt(); }
        if (t.Is("CREATE") && Peek(1) != null && Peek(1).IsAny("TRIGGER", "PROCEDURE", "PROC", "FUNCTION"))
        {
          if (!Peek(1).Is("TRIGGER")) throw new TSqlException(102, "CREATE " + Peek(1).Text + " is not supported by this stand-in.");
          var rest = _t.Skip(_p).ToList();
          _p = _t.Count;
          return new TriggerStmt { Toks = rest };
        }
        return new SqlStmt { Toks = Generic(false) };
      }

      void SkipTranName()
      {
        var x = Peek();
        if (x != null && (x.Kind == TK.Word && !StatementStarts.Any(s => x.Is(s)) || x.Kind == TK.Var || x.Kind == TK.QName)) _p++;
      }

      static bool IsBodyStart(Tok x)
      {
        return x.IsAny("BEGIN", "COMMIT", "ROLLBACK", "EXEC", "EXECUTE", "CREATE", "ALTER", "INSERT", "UPDATE",
          "DELETE", "SET", "DROP", "DECLARE", "RETURN", "PRINT", "SELECT", "SAVE", "TRUNCATE");
      }

      Stmt Exec()
      {
        _p++;
        var name = new StringBuilder();
        while (!AtEnd && (Peek().IsName || Peek().IsOp(".")))
        {
          var x = Peek();
          name.Append(x.IsOp(".") ? "." : x.Name);
          _p++;
        }
        string proc = name.ToString();
        string last = proc.Substring(proc.LastIndexOf('.') + 1);
        var args = Generic(true);
        if (!last.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase))
          throw new TSqlException(2812, "Could not find stored procedure '" + proc + "'.");
        // @statement = N'...' or N'...'
        var str = args.FirstOrDefault(a => a.Kind == TK.Str);
        if (str == null) throw new TSqlException(102, "sp_executesql needs a literal statement in this stand-in.");
        if (args.Count(a => a.Kind == TK.Str) > 1 || args.Any(a => a.IsOp(",")))
          throw new TSqlException(102, "sp_executesql with parameters inside a batch is not supported by this stand-in.");
        return new ExecSqlStmt { Sql = str.Text };
      }

      /// <summary>Tokens of one plain statement: up to ';', or to the next statement at depth 0.</summary>
      List<Tok> Generic(bool simple)
      {
        var r = new List<Tok>();
        int depth = 0, caseDepth = 0;
        Tok first = Peek();
        bool sawValues = false;
        while (!AtEnd)
        {
          var x = Peek();
          if (depth == 0)
          {
            if (x.IsOp(";")) break;
            if (r.Count > 0 && x.Kind == TK.Word)
            {
              if (x.Is("CASE")) caseDepth++;
              else if (x.Is("END"))
              {
                if (caseDepth > 0) { caseDepth--; r.Add(x); _p++; continue; }
                break;
              }
              else if (caseDepth == 0 && StatementStarts.Any(s => x.Is(s)) && !Continues(first, r, x, sawValues)) break;
              if (x.Is("VALUES")) sawValues = true;
            }
          }
          else if (x.Is("CASE")) caseDepth++;
          else if (x.Is("END") && caseDepth > 0) caseDepth--;
          if (x.IsOp("(")) depth++;
          if (x.IsOp(")")) depth--;
          r.Add(x); _p++;
        }
        return r;
      }

      static bool Continues(Tok first, List<Tok> sofar, Tok x, bool sawValues)
      {
        var prev = sofar[sofar.Count - 1];
        if (x.Is("SELECT"))
        {
          if (prev.IsAny("UNION", "ALL", "EXCEPT", "INTERSECT")) return true;
          if (first.Is("INSERT") && !sawValues) return true;
          if (first.Is("CREATE") && prev.Is("AS")) return true; // CREATE VIEW … AS SELECT
          return false;
        }
        if (x.Is("SET") && first.Is("UPDATE")) return true;
        if (x.IsAny("UPDATE", "DELETE", "INSERT") && prev.IsAny("ON", "FOR", "AFTER", ",", "OF")) return true;
        if (x.Is("SET") && prev.Is("ON")) return false;
        if (x.IsAny("DROP", "ALTER") && first.Is("ALTER")) return true; // ALTER TABLE … DROP COLUMN
        return false;
      }
    }

    // ================= statement translation =================

    /// <summary>Rewrites one plain T-SQL statement for SQLite.</summary>
    /// <param name="tranCount">value of @@TRANCOUNT</param>
    public static Translated Translate(List<Tok> input, int tranCount)
    {
      var t = new List<Tok>(input);
      var res = new Translated();
      t = CleanNames(t);
      t = RemoveHints(t);
      NormaliseDateLiterals(t);
      res.Source = new List<Tok>(t);

      var head = t.Count > 0 ? t[0] : null;
      if (head != null && head.Is("CREATE") && t.Count > 1 && t[1].Is("TABLE")) { res.Kind = StmtKind.Ddl; res.Sql.Add(CreateTable(t)); return res; }
      if (head != null && head.Is("ALTER") && t.Count > 1 && t[1].Is("TABLE")) { res.Kind = StmtKind.Ddl; res.Sql.AddRange(AlterTable(t)); return res; }
      if (head != null && head.Is("CREATE") && t.Any(x => x.Is("INDEX"))) { res.Kind = StmtKind.Ddl; res.Sql.Add(CreateIndex(t)); return res; }
      if (head != null && head.IsAny("CREATE", "DROP", "ALTER", "TRUNCATE")) res.Kind = StmtKind.Ddl;
      else if (head != null && head.Is("INSERT")) res.Kind = StmtKind.Insert;
      else if (head != null && head.Is("UPDATE")) res.Kind = StmtKind.Update;
      else if (head != null && head.Is("DELETE")) res.Kind = StmtKind.Delete;
      else if (head != null && (head.Is("SELECT") || head.IsOp("(") || head.Is("WITH"))) res.Kind = StmtKind.Select;
      else res.Kind = StmtKind.Other;

      if (head != null && head.Is("TRUNCATE")) // TRUNCATE TABLE x → DELETE FROM x
      {
        t = new List<Tok> { Tok.W("DELETE"), Tok.W("FROM") }.Concat(t.Skip(2)).ToList();
      }

      t = Functions(t);
      t = Variables(t, tranCount, res.Params);
      t = TopToLimit(t);
      t = UnionMembers(t);
      t = AliasEquals(t);
      t = StringConcat(t);
      res.Sql.Add(Render(t));
      return res;
    }

    /// <summary>Translates an expression (an IF condition) into a SELECT of 1 or 0.</summary>
    public static Translated TranslateCondition(List<Tok> cond, int tranCount)
    {
      var toks = new List<Tok> { Tok.W("SELECT"), Tok.W("CASE"), Tok.W("WHEN") };
      toks.AddRange(cond);
      toks.AddRange(new[] { Tok.W("THEN"), new Tok(TK.Num, "1"), Tok.W("ELSE"), new Tok(TK.Num, "0"), Tok.W("END") });
      return Translate(toks, tranCount);
    }

    /// <summary>[dbo].x, dbo.x, tempdb..x, tempdb.dbo.x → x; sys.objects → sys_objects.</summary>
    static List<Tok> CleanNames(List<Tok> t)
    {
      var r = new List<Tok>();
      for (int i = 0; i < t.Count; i++)
      {
        var x = t[i];
        if (x.IsName && i + 1 < t.Count && t[i + 1].IsOp("."))
        {
          string n = x.Name.ToLowerInvariant();
          if (n == "tempdb" || n == "master")
          {
            i++;                                                   // skip the '.'
            if (i + 1 < t.Count && t[i + 1].IsOp(".")) { i++; continue; }        // tempdb..x
            if (i + 2 < t.Count && t[i + 1].IsName && t[i + 2].IsOp(".")) { i += 2; continue; } // tempdb.dbo.x
            continue;
          }
          if (n == "dbo" && !(i > 0 && t[i - 1].IsOp(".")))
          {
            if (i + 2 < t.Count && t[i + 2].IsName) { i++; continue; }
          }
          if (n == "sys" && i + 2 < t.Count && t[i + 2].IsName && !(i > 0 && t[i - 1].IsOp(".")))
          {
            r.Add(Tok.W("sys_" + t[i + 2].Name.ToLowerInvariant()));
            i += 2;
            continue;
          }
        }
        r.Add(x);
      }
      return r;
    }

    static readonly string[] HintWords = { "NOLOCK", "ROWLOCK", "UPDLOCK", "HOLDLOCK", "READPAST", "READUNCOMMITTED",
      "READCOMMITTED", "NOWAIT", "TABLOCK", "TABLOCKX", "PAGLOCK", "XLOCK", "SERIALIZABLE", "REPEATABLEREAD", "NOEXPAND" };

    /// <summary>WITH(NOLOCK), (NOLOCK) and friends are dropped.</summary>
    static List<Tok> RemoveHints(List<Tok> t)
    {
      var r = new List<Tok>();
      for (int i = 0; i < t.Count; i++)
      {
        int start = i;
        if (t[i].Is("WITH") && i + 1 < t.Count && t[i + 1].IsOp("(")) start = i + 1;
        if (t[start].IsOp("(") && start + 1 < t.Count && t[start + 1].IsAny(HintWords))
        {
          int close = MatchParen(t, start);
          bool allHints = true;
          for (int k = start + 1; k < close; k++)
            if (!(t[k].IsAny(HintWords) || t[k].IsOp(","))) allHints = false;
          if (allHints) { i = close; continue; }
        }
        r.Add(t[i]);
      }
      return r;
    }

    /// <summary>'2024-3-7 00:00:00' → '2024-03-07 00:00:00', so dates compare as text.</summary>
    static void NormaliseDateLiterals(List<Tok> t)
    {
      for (int i = 0; i < t.Count; i++)
      {
        DateTime d;
        if (t[i].Kind == TK.Str && TDate.LooksLikeDate(t[i].Text) && TDate.TryParse(t[i].Text, out d))
          t[i] = Tok.S(TDate.Format(d));
      }
    }

    static bool IsCall(List<Tok> t, int i)
    {
      return i + 1 < t.Count && t[i].Kind == TK.Word && t[i + 1].IsOp("(") && !(i > 0 && t[i - 1].IsOp("."));
    }

    /// <summary>Splits the tokens between '(' at open and its ')' at depth 1 commas.</summary>
    static List<List<Tok>> Args(List<Tok> t, int open, int close)
    {
      var args = new List<List<Tok>>();
      var cur = new List<Tok>();
      int depth = 0;
      for (int i = open + 1; i < close; i++)
      {
        if (t[i].IsOp("(")) depth++;
        if (t[i].IsOp(")")) depth--;
        if (depth == 0 && t[i].IsOp(",")) { args.Add(cur); cur = new List<Tok>(); continue; }
        cur.Add(t[i]);
      }
      if (cur.Count > 0 || args.Count > 0) args.Add(cur);
      return args;
    }

    static List<Tok> Call(string name, params List<Tok>[] args)
    {
      var r = new List<Tok> { Tok.W(name), Tok.O("(") };
      for (int i = 0; i < args.Length; i++)
      {
        if (i > 0) r.Add(Tok.O(","));
        r.AddRange(args[i]);
      }
      r.Add(Tok.O(")"));
      return r;
    }

    static List<Tok> L(params Tok[] t) { return t.ToList(); }

    /// <summary>Target SQLite spelling for CAST/CONVERT to a T-SQL type.</summary>
    static List<Tok> ConvertTo(List<Tok> type, List<Tok> value)
    {
      string tn = type.Count > 0 ? type[0].Name.ToLowerInvariant() : "";
      switch (tn)
      {
        case "int": case "integer": case "bigint": case "smallint": case "tinyint": case "bit":
          return L(Tok.W("CAST"), Tok.O("(")).Concat(value).Concat(L(Tok.W("AS"), Tok.W("INTEGER"), Tok.O(")"))).ToList();
        case "float": case "real": case "decimal": case "numeric": case "money": case "smallmoney":
          return L(Tok.W("CAST"), Tok.O("(")).Concat(value).Concat(L(Tok.W("AS"), Tok.W("REAL"), Tok.O(")"))).ToList();
        case "varchar": case "nvarchar": case "char": case "nchar": case "text": case "ntext": case "sysname": case "uniqueidentifier":
          return L(Tok.W("CAST"), Tok.O("(")).Concat(value).Concat(L(Tok.W("AS"), Tok.W("TEXT"), Tok.O(")"))).ToList();
        case "date":
          return Call("tsql_todate", value);
        case "datetime": case "smalldatetime": case "datetime2": case "datetimeoffset":
          return Call("tsql_todatetime", value);
        default:
          throw new TSqlException(243, "Type " + tn + " is not a defined system type.");
      }
    }

    /// <summary>Function rewrites (inner calls first).</summary>
    static List<Tok> Functions(List<Tok> t)
    {
      var r = new List<Tok>();
      for (int i = 0; i < t.Count; i++)
      {
        var x = t[i];
        if (x.Is("CURRENT_TIMESTAMP")) { r.AddRange(Call("tsql_getdate")); continue; }
        if (!IsCall(t, i)) { r.Add(x); continue; }
        int close = MatchParen(t, i + 1);
        string fn = x.Text.ToUpperInvariant();
        var known = new HashSet<string> { "ISNULL", "GETDATE", "SYSDATETIME", "GETUTCDATE", "DATEADD", "DATEDIFF", "DATEPART",
          "YEAR", "MONTH", "DAY", "CAST", "CONVERT", "LEN", "SUBSTRING", "LEFT", "RIGHT", "PATINDEX", "CHARINDEX",
          "NEWID", "SCOPE_IDENTITY", "IDENT_CURRENT", "OBJECT_ID", "CEILING", "ISNUMERIC", "SPACE", "REPLICATE", "COUNT_BIG", "DATALENGTH" };
        if (!known.Contains(fn))
        {
          // not ours: copy the name and '(' and go on inside
          r.Add(x);
          continue;
        }
        var args = Args(t, i + 1, close).Select(Functions).ToList();
        List<Tok> rep;
        switch (fn)
        {
          case "ISNULL": rep = Call("IFNULL", args.ToArray()); break;
          case "GETDATE": case "SYSDATETIME": case "GETUTCDATE": rep = Call("tsql_getdate"); break;
          case "DATEADD": rep = Call("tsql_dateadd", L(Tok.S(PartName(args[0]))), args[1], args[2]); break;
          case "DATEDIFF": rep = Call("tsql_datediff", L(Tok.S(PartName(args[0]))), args[1], args[2]); break;
          case "DATEPART": rep = Call("tsql_datepart", L(Tok.S(PartName(args[0]))), args[1]); break;
          case "YEAR": case "MONTH": case "DAY": rep = Call("tsql_datepart", L(Tok.S(fn.ToLowerInvariant())), args[0]); break;
          case "CAST":
            {
              var a = args[0];
              int asAt = -1, depth = 0;
              for (int k = 0; k < a.Count; k++)
              {
                if (a[k].IsOp("(")) depth++;
                if (a[k].IsOp(")")) depth--;
                if (depth == 0 && a[k].Is("AS")) asAt = k;
              }
              if (asAt < 0) throw new TSqlException(102, "Incorrect syntax near 'CAST'.");
              rep = ConvertTo(a.Skip(asAt + 1).ToList(), a.Take(asAt).ToList());
              break;
            }
          case "CONVERT": rep = ConvertTo(args[0], args[1]); break;
          case "LEN": rep = Call("length", Call("rtrim", args[0])); break;
          case "DATALENGTH": rep = Call("length", args[0]); break;
          case "SUBSTRING": rep = Call("substr", args.ToArray()); break;
          case "LEFT": rep = Call("substr", args[0], L(new Tok(TK.Num, "1")), args[1]); break;
          case "RIGHT": rep = FixRight(args); break;
          case "PATINDEX": rep = Call("tsql_patindex", args[0], args[1]); break;
          case "CHARINDEX": rep = Call("instr", args[1], args[0]); break;
          case "NEWID": rep = Call("tsql_newid"); break;
          case "SCOPE_IDENTITY": case "IDENT_CURRENT": rep = Call("last_insert_rowid"); break;
          case "OBJECT_ID": rep = Call("tsql_objid", args[0]); break;
          case "CEILING": rep = Call("ceil", args.ToArray()); break;
          case "ISNUMERIC": rep = IsNumeric(args[0]); break;
          case "SPACE": rep = Call("substr", L(Tok.S(new string(' ', 200))), L(new Tok(TK.Num, "1")), args[0]); break;
          case "REPLICATE": rep = Call("replace", Call("substr", L(Tok.S(new string(' ', 200))), L(new Tok(TK.Num, "1")), args[1]), L(Tok.S(" ")), args[0]); break;
          case "COUNT_BIG": rep = Call("count", args.ToArray()); break;
          default: rep = null; break;
        }
        r.AddRange(rep);
        i = close;
      }
      return r;
    }

    static List<Tok> FixRight(List<List<Tok>> a)
    {
      // substr(x, -(n)) gives the last n characters
      var neg = L(Tok.O("-"), Tok.O("(")).Concat(a[1]).Concat(L(Tok.O(")"))).ToList();
      return Call("substr", a[0], neg);
    }

    static List<Tok> IsNumeric(List<Tok> a)
    {
      // (CAST(x AS TEXT) GLOB '*[0-9]*'): rough, enough for a yes/no test
      var r = L(Tok.O("(")).Concat(L(Tok.W("CAST"), Tok.O("("))).Concat(a).Concat(L(Tok.W("AS"), Tok.W("TEXT"), Tok.O(")"), Tok.W("GLOB"), Tok.S("*[0-9]*"), Tok.O(")"))).ToList();
      return r;
    }

    static string PartName(List<Tok> a)
    {
      if (a.Count == 1 && (a[0].Kind == TK.Word || a[0].Kind == TK.Str || a[0].Kind == TK.QName)) return a[0].Text.ToLowerInvariant();
      throw new TSqlException(155, "Invalid datepart.");
    }

    /// <summary>@@TRANCOUNT and friends become values; @p parameters are lower-cased and collected.</summary>
    static List<Tok> Variables(List<Tok> t, int tranCount, HashSet<string> used)
    {
      var r = new List<Tok>();
      foreach (var x in t)
      {
        if (x.Kind != TK.Var) { r.Add(x); continue; }
        string v = x.Text.ToUpperInvariant();
        if (v == "@@TRANCOUNT") r.Add(new Tok(TK.Num, tranCount.ToString(CultureInfo.InvariantCulture)));
        else if (v == "@@IDENTITY") r.AddRange(Call("last_insert_rowid"));
        else if (v == "@@ROWCOUNT") r.AddRange(Call("changes"));
        else if (v == "@@ERROR" || v == "@@FETCH_STATUS") r.Add(new Tok(TK.Num, "0"));
        else if (v == "@@VERSION") r.Add(Tok.S("Microsoft SQL Server stand-in (SQLite)"));
        else if (v == "@@SPID") r.Add(new Tok(TK.Num, "51"));
        else if (v.StartsWith("@@")) throw new TSqlException(137, "Unknown global variable " + x.Text + ".");
        else
        {
          string name = x.Text.ToLowerInvariant();
          used.Add(name);
          r.Add(new Tok(TK.Var, name));
        }
      }
      return r;
    }

    static bool EndsSelectList(Tok x)
    {
      return x.IsAny("FROM", "INTO", "WHERE", "GROUP", "HAVING", "ORDER", "UNION", "EXCEPT", "INTERSECT", "LIMIT") || x.IsOp(";");
    }

    /// <summary>SELECT [DISTINCT] TOP n … → SELECT [DISTINCT] … LIMIT n (at the end of that query).</summary>
    static List<Tok> TopToLimit(List<Tok> t)
    {
      for (int i = t.Count - 1; i >= 0; i--)
      {
        if (!t[i].Is("SELECT")) continue;
        int j = i + 1;
        if (j < t.Count && t[j].IsAny("DISTINCT", "ALL")) j++;
        if (j >= t.Count || !t[j].Is("TOP")) continue;
        int nStart = j + 1, nEnd;
        List<Tok> n;
        if (t[nStart].IsOp("(")) { nEnd = MatchParen(t, nStart); n = t.GetRange(nStart, nEnd - nStart + 1); }
        else { nEnd = nStart; n = L(t[nStart]); }
        if (nEnd + 1 < t.Count && t[nEnd + 1].Is("PERCENT")) throw new TSqlException(102, "TOP … PERCENT is not supported by this stand-in.");
        t.RemoveRange(j, nEnd - j + 1);
        // the end of this query: ')' that closes the level, a UNION at this level, or the end
        int depth = 0, end = t.Count;
        bool beforeUnion = false;
        for (int k = i + 1; k < t.Count; k++)
        {
          if (t[k].IsOp("(")) depth++;
          else if (t[k].IsOp(")")) { if (depth == 0) { end = k; break; } depth--; }
          else if (depth == 0 && (t[k].IsAny("UNION", "EXCEPT", "INTERSECT") || t[k].IsOp(";"))) { end = k; beforeUnion = !t[k].IsOp(";"); break; }
        }
        var lim = L(Tok.W("LIMIT")).Concat(n).ToList();
        if (beforeUnion)
        {
          lim.Add(Tok.O(")"));
          t.InsertRange(end, lim);
          t.InsertRange(i, L(Tok.W("SELECT"), Tok.O("*"), Tok.W("FROM"), Tok.O("(")));
        }
        else t.InsertRange(end, lim);
      }
      return t;
    }

    /// <summary>SQLite refuses '(SELECT …) UNION ALL (SELECT …)'; each member in parentheses
    /// becomes 'SELECT * FROM (SELECT …)'.</summary>
    static List<Tok> UnionMembers(List<Tok> t)
    {
      for (int i = t.Count - 1; i >= 0; i--)
      {
        if (!t[i].IsOp("(")) continue;
        int k = i + 1;
        while (k < t.Count && t[k].IsOp("(")) k++;
        if (k >= t.Count || !t[k].Is("SELECT")) continue;
        int close = MatchParen(t, i);
        bool afterUnion = i > 0 && (t[i - 1].IsAny("UNION", "EXCEPT", "INTERSECT") || (t[i - 1].Is("ALL") && i > 1 && t[i - 2].Is("UNION")));
        bool beforeUnion = close + 1 < t.Count && t[close + 1].IsAny("UNION", "EXCEPT", "INTERSECT");
        if (!afterUnion && !beforeUnion) continue;
        t.InsertRange(i, L(Tok.W("SELECT"), Tok.O("*"), Tok.W("FROM")));
      }
      return t;
    }

    /// <summary>Start and end (exclusive) of each select-list item of the SELECT at index sel.</summary>
    public static List<KeyValuePair<int, int>> SelectItems(List<Tok> t, int sel, out int listEnd)
    {
      var items = new List<KeyValuePair<int, int>>();
      int j = sel + 1;
      if (j < t.Count && t[j].IsAny("DISTINCT", "ALL")) j++;
      if (j < t.Count && t[j].Is("TOP"))
      {
        j++;
        if (j < t.Count && t[j].IsOp("(")) j = MatchParen(t, j) + 1; else j++;
      }
      int start = j, depth = 0, k = j;
      for (; k < t.Count; k++)
      {
        var x = t[k];
        if (x.IsOp("(")) depth++;
        else if (x.IsOp(")")) { if (depth == 0) break; depth--; }
        else if (depth == 0 && x.IsOp(",")) { items.Add(new KeyValuePair<int, int>(start, k)); start = k + 1; }
        else if (depth == 0 && x.Kind == TK.Word && EndsSelectList(x)) break;
      }
      if (k > start) items.Add(new KeyValuePair<int, int>(start, k));
      listEnd = k;
      return items;
    }

    /// <summary>SELECT name = expr → SELECT expr AS name.</summary>
    static List<Tok> AliasEquals(List<Tok> t)
    {
      for (int i = t.Count - 1; i >= 0; i--)
      {
        if (!t[i].Is("SELECT")) continue;
        int end;
        var items = SelectItems(t, i, out end);
        for (int n = items.Count - 1; n >= 0; n--)
        {
          int s = items[n].Key, e = items[n].Value;
          if (e - s >= 3 && t[s].IsName && t[s + 1].IsOp("="))
          {
            var name = t[s];
            var expr = t.GetRange(s + 2, e - s - 2);
            t.RemoveRange(s, e - s);
            t.InsertRange(s, expr.Concat(L(Tok.W("AS"), new Tok(TK.QName, name.Name))));
          }
          else if (e - s == 3 && t[s].IsName && t[s + 1].IsOp(".") && t[s + 2].IsName)
          {
            // A.col → A.col AS col: SQL Server lets ORDER BY col name this output column even
            // when another joined table has a col too; SQLite does so only for an alias.
            t.InsertRange(e, L(Tok.W("AS"), new Tok(TK.QName, t[s + 2].Name)));
          }
        }
      }
      return t;
    }

    /// <summary>'a' + x → 'a' || x where one side is a string literal.</summary>
    static List<Tok> StringConcat(List<Tok> t)
    {
      for (int i = 1; i + 1 < t.Count; i++)
        if (t[i].IsOp("+") && (t[i - 1].Kind == TK.Str || t[i + 1].Kind == TK.Str)) t[i] = Tok.O("||");
      return t;
    }

    // ================= DDL =================

    static readonly HashSet<string> CharTypes = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
      { "varchar", "nvarchar", "char", "nchar", "text", "ntext", "sysname" };
    static readonly HashSet<string> TypeNames = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
      { "int", "integer", "bigint", "smallint", "tinyint", "bit", "float", "real", "decimal", "numeric", "money", "smallmoney",
        "datetime", "smalldatetime", "date", "datetime2", "time", "varchar", "nvarchar", "char", "nchar", "text", "ntext",
        "uniqueidentifier", "varbinary", "binary", "image", "sysname", "xml" };

    /// <summary>One column definition, T-SQL → SQLite. identity is set when IDENTITY(…) is present.</summary>
    static string ColumnDef(List<Tok> c, out bool identity, out string colName)
    {
      identity = false;
      colName = c[0].Name;
      var sb = new StringBuilder();
      sb.Append('"').Append(colName).Append('"');
      int i = 1;
      string type = "";
      if (i < c.Count && c[i].IsName && TypeNames.Contains(c[i].Name))
      {
        type = c[i].Name.ToLowerInvariant();
        i++;
        if (i < c.Count && c[i].IsOp("("))
        {
          int close = MatchParen(c, i);
          string len = string.Join(",", c.Skip(i + 1).Take(close - i - 1).Select(x => x.Text));
          if (!len.Equals("max", StringComparison.OrdinalIgnoreCase)) type += "(" + len + ")";
          i = close + 1;
        }
      }
      var rest = new List<Tok>();
      for (; i < c.Count; i++)
      {
        if (c[i].Is("IDENTITY"))
        {
          identity = true;
          if (i + 1 < c.Count && c[i + 1].IsOp("(")) i = MatchParen(c, i + 1);
          continue;
        }
        if (c[i].IsAny("CLUSTERED", "NONCLUSTERED", "ROWGUIDCOL", "SPARSE")) continue;
        if (c[i].Is("COLLATE")) { i++; continue; }
        rest.Add(c[i]);
      }
      if (identity) sb.Append(" INTEGER PRIMARY KEY AUTOINCREMENT");
      else if (type != "") sb.Append(' ').Append(type);
      if (rest.Count > 0)
      {
        // a DEFAULT value keeps its T-SQL meaning: (getdate()) etc.
        var rr = Functions(rest.Select(x => x).ToList());
        if (identity) rr = RemovePrimaryKey(rr);
        sb.Append(' ').Append(Render(rr));
      }
      if (CharTypes.Contains(BaseTypeName(type))) sb.Append(" COLLATE NOCASE");
      return sb.ToString();
    }

    static string BaseTypeName(string type) { int p = type.IndexOf('('); return p < 0 ? type : type.Substring(0, p); }

    static List<Tok> RemovePrimaryKey(List<Tok> t)
    {
      var r = new List<Tok>();
      for (int i = 0; i < t.Count; i++)
      {
        if (t[i].Is("PRIMARY") && i + 1 < t.Count && t[i + 1].Is("KEY")) { i++; continue; }
        r.Add(t[i]);
      }
      return r;
    }

    /// <summary>CREATE TABLE: T-SQL types kept as declared types (so reads come back typed), IDENTITY
    /// → INTEGER PRIMARY KEY AUTOINCREMENT, char columns COLLATE NOCASE, storage options dropped.</summary>
    static string CreateTable(List<Tok> t)
    {
      int open = t.FindIndex(x => x.IsOp("("));
      if (open < 0) throw new TSqlException(102, "Incorrect syntax near CREATE TABLE.");
      string name = Render(t.GetRange(2, open - 2));
      int close = MatchParen(t, open);
      var parts = Args(t, open, close);
      var defs = new List<string>();
      var constraints = new List<List<Tok>>();
      bool anyIdentity = false;
      foreach (var p in parts)
      {
        if (p.Count == 0) continue;
        if (p[0].IsAny("CONSTRAINT", "PRIMARY", "UNIQUE", "FOREIGN", "CHECK")) { constraints.Add(p); continue; }
        bool id; string col;
        defs.Add(ColumnDef(p, out id, out col));
        anyIdentity |= id;
      }
      foreach (var c in constraints)
      {
        int k = 0;
        if (c[0].Is("CONSTRAINT")) k = 2;
        bool pk = c[k].Is("PRIMARY");
        if (pk && anyIdentity) continue;
        var r = new List<Tok>();
        for (int i = k; i < c.Count; i++)
        {
          if (c[i].IsAny("CLUSTERED", "NONCLUSTERED")) continue;
          if (c[i].Is("WITH") && i + 1 < c.Count && c[i + 1].IsOp("(")) { i = MatchParen(c, i + 1); continue; }
          if (c[i].Is("ON") && i + 1 < c.Count && c[i + 1].IsName) { i++; continue; }
          r.Add(c[i]);
        }
        defs.Add(Render(r));
      }
      return "CREATE TABLE " + name + " (" + string.Join(", ", defs) + ")";
    }

    static List<string> AlterTable(List<Tok> t)
    {
      // ALTER TABLE name ADD col def [, col def]
      int add = t.FindIndex(x => x.Is("ADD"));
      if (add < 0) throw new TSqlException(102, "Only ALTER TABLE … ADD is supported by this stand-in.");
      string name = Render(t.GetRange(2, add - 2));
      var body = t.Skip(add + 1).ToList();
      if (body.Count > 0 && body[0].Is("COLUMN")) body.RemoveAt(0);
      body.Insert(0, Tok.O("(")); body.Add(Tok.O(")"));
      var r = new List<string>();
      foreach (var p in Args(body, 0, body.Count - 1))
      {
        if (p.Count == 0) continue;
        if (p[0].IsAny("CONSTRAINT", "PRIMARY", "UNIQUE", "FOREIGN", "CHECK")) continue;
        bool id; string col;
        r.Add("ALTER TABLE " + name + " ADD COLUMN " + ColumnDef(p, out id, out col));
      }
      return r;
    }

    static string CreateIndex(List<Tok> t)
    {
      var r = new List<Tok>();
      for (int i = 0; i < t.Count; i++)
      {
        if (t[i].IsAny("CLUSTERED", "NONCLUSTERED")) continue;
        if (t[i].Is("WITH") && i + 1 < t.Count && t[i + 1].IsOp("(")) { i = MatchParen(t, i + 1); continue; }
        if (t[i].Is("ON") && i + 1 < t.Count && t[i + 1].IsName && (i + 2 >= t.Count || !t[i + 2].IsOp("("))) { i++; continue; }
        r.Add(t[i]);
      }
      return Render(r);
    }

    // ================= triggers =================

    /// <summary>
    /// The ERP-side triggers the program installs all stamp a "lastdate" table: for each key in
    /// `inserted` they update or insert (key, GETDATE()) there. SQLite gets the same effect from an
    /// AFTER INSERT and an AFTER UPDATE trigger doing INSERT OR REPLACE. A trigger on a view LV_x
    /// goes on its table LG_x, where the rows are really written. Any other trigger body is kept
    /// as a trigger that does nothing, so the existence checks still see it.
    /// </summary>
    public static List<string> Trigger(List<Tok> t, Func<string, string> baseTableOf)
    {
      t = CleanNames(t);
      // CREATE TRIGGER name ON table {FOR|AFTER|INSTEAD OF} events AS body
      int on = t.FindIndex(x => x.Is("ON"));
      int asAt = t.FindIndex(x => x.Is("AS"));
      if (on < 0 || asAt < 0) throw new TSqlException(102, "Incorrect syntax in CREATE TRIGGER.");
      string name = string.Join("", t.Skip(2).Take(on - 2).Select(x => x.IsOp(".") ? "." : x.Name));
      string table = t[on + 1].Name;
      table = baseTableOf(table);
      var body = t.Skip(asAt + 1).ToList();
      string key = null, stampTable = null;
      for (int i = 0; i + 2 < body.Count; i++)
      {
        if (body[i].Is("SELECT") && body[i + 1].IsName && body[i + 2].Is("FROM") && i + 3 < body.Count && body[i + 3].Is("inserted"))
          key = body[i + 1].Name;
        if (body[i].Is("INSERT") && body[i + 1].Is("INTO") && body[i + 2].IsName) stampTable = body[i + 2].Name;
      }
      var r = new List<string>();
      string q = "\"" + name.Replace("\"", "") + "\"";
      string qt = "\"" + table + "\"";
      if (key != null && stampTable != null)
      {
        string act = " BEGIN INSERT OR REPLACE INTO \"" + stampTable + "\" VALUES (NEW.\"" + key + "\", tsql_getdate()); END";
        r.Add("CREATE TRIGGER " + q + " AFTER INSERT ON " + qt + act);
        r.Add("CREATE TRIGGER \"" + name + UpdateSuffix + "\" AFTER UPDATE ON " + qt + act);
      }
      else
      {
        r.Add("CREATE TRIGGER " + q + " AFTER INSERT ON " + qt + " WHEN 0 BEGIN SELECT 1; END");
      }
      return r;
    }

    public const string UpdateSuffix = "__on_update";
  }
}
