// Stand-in for the ERP's SQL Server: picks the SQL Server type of each result column (what
// SqlClient hands to the program's casts) and writes COLMETADATA and ROW tokens.
// Order of trust: the column's declared type in SQLite (a plain column, also through subqueries),
// then the type the T-SQL expression has on SQL Server (ISNULL(x,…) is x's type, COUNT is int,
// DATEADD is datetime, CAST(… AS t) is t, …), then the values themselves.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace ErpServer
{
  /// <summary>Ordered by SQL Server's type precedence (higher wins when mixed).</summary>
  enum ColType { Unknown = 0, NVarChar = 1, Bit = 2, TinyInt = 3, SmallInt = 4, Int = 5, BigInt = 6, Float = 7, DateTime = 8 }

  sealed class OutCol
  {
    public string Name;     // null: keep the name SQLite gives
    public ColType Type;
  }

  static class ColTypes
  {
    public static ColType FromDecl(string decl)
    {
      if (string.IsNullOrEmpty(decl)) return ColType.Unknown;
      string d = decl.Trim().Trim('"', '[', ']').ToLowerInvariant();
      int p = d.IndexOf('(');
      if (p >= 0) d = d.Substring(0, p).Trim();
      switch (d)
      {
        case "int": case "integer": return ColType.Int;
        case "smallint": return ColType.SmallInt;
        case "tinyint": return ColType.TinyInt;
        case "bigint": return ColType.BigInt;
        case "bit": case "boolean": return ColType.Bit;
        // money, smallmoney, decimal and numeric columns are reported as float here, so the
        // program's reads get a double; SQL Server sends them with money or decimal wire types,
        // which SqlClient reads as decimal.
        case "float": case "real": case "double": case "money": case "smallmoney": case "decimal": case "numeric": return ColType.Float;
        // date, smalldatetime and datetime2 all go out as datetime here, whereas SQL Server sends
        // each with its own wire type and precision.
        case "datetime": case "date": case "smalldatetime": case "datetime2": case "timestamp": return ColType.DateTime;
        case "varchar": case "nvarchar": case "char": case "nchar": case "text": case "ntext": case "sysname":
        // uniqueidentifier and xml are reported as nvarchar here, so the program reads strings;
        // SQL Server sends a GUID type, read as Guid, and an xml type.
        case "uniqueidentifier": case "xml": return ColType.NVarChar;
        default: return ColType.Unknown;
      }
    }

    public static ColType Max(ColType a, ColType b) { return (ColType)Math.Max((int)a, (int)b); }

    /// <summary>Type that fits the values when nothing else is known.</summary>
    public static ColType FromValues(List<object[]> rows, int col)
    {
      ColType t = ColType.Unknown;
      bool allDates = true, anyText = false, anyNumber = false;
      long min = 0, max = 0;
      foreach (var r in rows)
      {
        object v = r[col];
        if (v == null || v is DBNull) continue;
        if (v is long || v is int || v is short || v is byte || v is bool)
        {
          long l = System.Convert.ToInt64(v);
          min = Math.Min(min, l); max = Math.Max(max, l);
          anyNumber = true;
          t = Max(t, ColType.Int);
        }
        else if (v is double || v is float || v is decimal) { anyNumber = true; t = Max(t, ColType.Float); }
        else if (v is DateTime) t = Max(t, ColType.DateTime);
        else
        {
          anyText = true;
          if (!TDate.LooksLikeDate(System.Convert.ToString(v, CultureInfo.InvariantCulture))) allDates = false;
        }
      }
      if (anyText)
        return allDates && !anyNumber ? ColType.DateTime : ColType.NVarChar;
      if (t == ColType.Int && (min < int.MinValue || max > int.MaxValue)) return ColType.BigInt;
      return t == ColType.Unknown ? ColType.NVarChar : t;
    }

    /// <summary>Converts a SQLite value to the CLR value written for type t. Throws when it can't.</summary>
    public static object Convert(object v, ColType t)
    {
      if (v == null || v is DBNull) return null;
      var inv = CultureInfo.InvariantCulture;
      switch (t)
      {
        case ColType.Bit: return System.Convert.ToInt64(Num(v), inv) != 0;
        case ColType.TinyInt: return System.Convert.ToByte(Math.Truncate(System.Convert.ToDouble(Num(v), inv)));
        case ColType.SmallInt: return System.Convert.ToInt16(Math.Truncate(System.Convert.ToDouble(Num(v), inv)));
        case ColType.Int: return System.Convert.ToInt32(Math.Truncate(System.Convert.ToDouble(Num(v), inv)));
        case ColType.BigInt: return v is long ? (long)v : System.Convert.ToInt64(Math.Truncate(System.Convert.ToDouble(Num(v), inv)));
        case ColType.Float: return System.Convert.ToDouble(Num(v), inv);
        case ColType.DateTime:
          {
            var d = TDate.From(v);
            if (d == null) throw new FormatException("not a date: " + v);
            return d.Value;
          }
        default:
          if (v is DateTime) return TDate.Format((DateTime)v);
          if (v is double) return ((double)v).ToString("R", inv);
          if (v is bool) return (bool)v ? "1" : "0";
          if (v is byte[]) return BitConverter.ToString((byte[])v).Replace("-", "");
          return System.Convert.ToString(v, inv);
      }
    }

    static object Num(object v)
    {
      if (v is bool) return (bool)v ? 1 : 0;
      if (v is DateTime) return ((DateTime)v - TDate.Day0).TotalDays;
      if (v is string)
      {
        double d;
        if (double.TryParse(((string)v).Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out d)) return d;
        throw new FormatException("not a number: " + v);
      }
      return v;
    }
  }

  /// <summary>What SQL Server would say the type of each select-list item is.</summary>
  sealed class TypeInference
  {
    readonly Func<string, Dictionary<string, string>> _tableColumns; // table → column → declared type
    readonly Dictionary<string, ColType> _paramTypes;

    public TypeInference(Func<string, Dictionary<string, string>> tableColumns, Dictionary<string, ColType> paramTypes)
    {
      _tableColumns = tableColumns;
      _paramTypes = paramTypes ?? new Dictionary<string, ColType>(StringComparer.OrdinalIgnoreCase);
    }

    sealed class Source
    {
      public string Alias;
      public List<OutCol> Cols = new List<OutCol>();
    }

    /// <summary>Output columns of the query starting at tokens[start] (first UNION member).</summary>
    public List<OutCol> Query(List<Tok> t, int start)
    {
      int i = start;
      while (i < t.Count && t[i].IsOp("(")) i++;
      if (i >= t.Count || !t[i].Is("SELECT")) return null;
      int listEnd;
      var items = TSql.SelectItems(t, i, out listEnd);
      var sources = From(t, listEnd);
      var r = new List<OutCol>();
      foreach (var it in items)
      {
        var e = t.GetRange(it.Key, it.Value - it.Key);
        if (e.Count == 1 && e[0].IsOp("*")) { foreach (var s in sources) r.AddRange(s.Cols); continue; }
        if (e.Count == 3 && e[0].IsName && e[1].IsOp(".") && e[2].IsOp("*"))
        {
          var s = sources.FirstOrDefault(x => string.Equals(x.Alias, e[0].Name, StringComparison.OrdinalIgnoreCase));
          if (s != null) r.AddRange(s.Cols);
          continue;
        }
        string alias = null;
        // name = expr
        if (e.Count >= 3 && e[0].IsName && e[1].IsOp("=")) { alias = e[0].Name; e = e.Skip(2).ToList(); }
        else if (e.Count >= 2 && e[e.Count - 1].IsName && !IsExprKeyword(e[e.Count - 1]) && !e[e.Count - 2].IsOp("."))
        {
          alias = e[e.Count - 1].Name;
          e = e.Take(e.Count - (e.Count >= 3 && e[e.Count - 2].Is("AS") ? 2 : 1)).ToList();
        }
        else if (e.Count >= 2 && e[e.Count - 1].Kind == TK.Str && e[e.Count - 2].Is("AS"))
        {
          alias = e[e.Count - 1].Text;
          e = e.Take(e.Count - 2).ToList();
        }
        var ty = Expr(e, sources);
        if (alias == null)
        {
          // a plain column keeps its name; an expression has none on SQL Server
          if (e.Count == 1 && e[0].IsName) alias = e[0].Name;
          else if (e.Count == 3 && e[0].IsName && e[1].IsOp(".") && e[2].IsName) alias = e[2].Name;
          else alias = "";
        }
        r.Add(new OutCol { Name = alias, Type = ty });
      }
      return r;
    }

    static bool IsExprKeyword(Tok x)
    {
      return x.IsAny("END", "NULL", "AND", "OR", "NOT", "THEN", "ELSE", "WHEN", "CASE", "IS", "LIKE", "IN", "BETWEEN", "DISTINCT", "ALL");
    }

    List<Source> From(List<Tok> t, int fromAt)
    {
      var list = new List<Source>();
      if (fromAt >= t.Count || !t[fromAt].Is("FROM")) return list;
      int depth = 0;
      bool expectSource = true;
      for (int i = fromAt + 1; i < t.Count; i++)
      {
        var x = t[i];
        if (depth == 0 && (x.IsAny("WHERE", "GROUP", "HAVING", "ORDER", "UNION", "EXCEPT", "INTERSECT", "LIMIT") || x.IsOp(";") || x.IsOp(")"))) break;
        if (depth == 0 && (x.Is("JOIN") || x.IsOp(","))) { expectSource = true; continue; }
        if (depth == 0 && x.Is("ON")) { expectSource = false; }
        if (x.IsOp("("))
        {
          int close = TSql.MatchParen(t, i);
          if (expectSource)
          {
            var s = new Source { Cols = Query(t, i + 1) ?? new List<OutCol>() };
            int a = close + 1;
            if (a < t.Count && t[a].Is("AS")) a++;
            if (a < t.Count && t[a].IsName && !IsClauseWord(t[a])) { s.Alias = t[a].Name; close = a; }
            list.Add(s);
            expectSource = false;
          }
          i = close;
          continue;
        }
        if (expectSource && x.IsName)
        {
          // table [AS] alias; names may be dotted (db.schema.table)
          int k = i;
          while (k + 2 < t.Count && t[k + 1].IsOp(".") && t[k + 2].IsName) k += 2;
          string table = t[k].Name;
          var s = new Source { Alias = table };
          var cols = _tableColumns(table);
          if (cols != null) foreach (var kv in cols) s.Cols.Add(new OutCol { Name = kv.Key, Type = ColTypes.FromDecl(kv.Value) });
          int a = k + 1;
          if (a < t.Count && t[a].Is("AS")) a++;
          if (a < t.Count && t[a].IsName && !IsClauseWord(t[a])) { s.Alias = t[a].Name; k = a; }
          list.Add(s);
          expectSource = false;
          i = k;
        }
      }
      return list;
    }

    static bool IsClauseWord(Tok x)
    {
      return x.IsAny("WHERE", "GROUP", "HAVING", "ORDER", "UNION", "EXCEPT", "INTERSECT", "LIMIT", "JOIN", "LEFT", "RIGHT",
        "INNER", "OUTER", "FULL", "CROSS", "ON", "WITH", "SET", "VALUES");
    }

    ColType Column(string alias, string col, List<Source> sources)
    {
      foreach (var s in sources)
      {
        if (alias != null && !string.Equals(s.Alias, alias, StringComparison.OrdinalIgnoreCase)) continue;
        var c = s.Cols.FirstOrDefault(x => string.Equals(x.Name, col, StringComparison.OrdinalIgnoreCase));
        if (c != null) return c.Type;
      }
      return ColType.Unknown;
    }

    /// <summary>Type of an expression, SQL Server rules, simplified.</summary>
    ColType Expr(List<Tok> e, List<Source> sources)
    {
      if (e.Count == 0) return ColType.Unknown;
      // strip outer parentheses
      while (e.Count >= 2 && e[0].IsOp("(") && TSql.MatchParen(e, 0) == e.Count - 1)
      {
        if (e[1].Is("SELECT"))
        {
          var q = Query(e, 1);
          return q != null && q.Count > 0 ? q[0].Type : ColType.Unknown;
        }
        e = e.Skip(1).Take(e.Count - 2).ToList();
      }
      if (e.Count > 0 && (e[0].IsOp("-") || e[0].IsOp("+"))) e = e.Skip(1).ToList();
      if (e.Count == 0) return ColType.Unknown;

      // binary operators at depth 0
      var operands = new List<List<Tok>>();
      var cur = new List<Tok>();
      int depth = 0, caseDepth = 0;
      bool concat = false;
      foreach (var x in e)
      {
        if (x.IsOp("(")) depth++;
        if (x.IsOp(")")) depth--;
        if (x.Is("CASE")) caseDepth++;
        if (x.Is("END")) caseDepth--;
        if (depth == 0 && caseDepth == 0 && x.Kind == TK.Op && (x.Text == "+" || x.Text == "-" || x.Text == "*" || x.Text == "/" || x.Text == "%" || x.Text == "||") && cur.Count > 0)
        {
          if (x.Text == "||") concat = true;
          operands.Add(cur); cur = new List<Tok>();
          continue;
        }
        cur.Add(x);
      }
      operands.Add(cur);
      if (operands.Count > 1)
      {
        var types = operands.Select(o => Expr(o, sources)).ToList();
        if (concat) return ColType.NVarChar;
        if (types.Any(x => x == ColType.NVarChar)) return types.All(x => x == ColType.NVarChar || x == ColType.Unknown) ? ColType.NVarChar : types.Aggregate(ColType.Unknown, ColTypes.Max);
        var m = types.Aggregate(ColType.Unknown, ColTypes.Max);
        if (m == ColType.Bit || m == ColType.TinyInt || m == ColType.SmallInt) return ColType.Int;
        return m;
      }

      var f = e[0];
      if (e.Count == 1)
      {
        switch (f.Kind)
        {
          case TK.Num:
            // A literal with a decimal point, such as 1.5, counts as float here; SQL Server types
            // it as numeric (read as decimal) and types only literals with an exponent, such as
            // 1E0, as float.
            if (f.Text.Contains(".") || f.Text.Contains("e") || f.Text.Contains("E")) return ColType.Float;
            long l;
            return long.TryParse(f.Text, out l) && (l > int.MaxValue) ? ColType.BigInt : ColType.Int;
          case TK.Str: return ColType.NVarChar;
          case TK.Var:
            {
              ColType pt;
              return _paramTypes.TryGetValue(f.Text, out pt) ? pt : ColType.Unknown;
            }
          case TK.Word:
          case TK.QName:
            if (f.Is("NULL")) return ColType.Unknown;
            if (f.Is("CURRENT_TIMESTAMP")) return ColType.DateTime;
            return Column(null, f.Name, sources);
        }
        return ColType.Unknown;
      }
      if (e.Count == 3 && f.IsName && e[1].IsOp(".") && e[2].IsName) return Column(f.Name, e[2].Name, sources);
      if (f.Is("CASE"))
      {
        // all THEN / ELSE results, highest precedence wins
        var t = ColType.Unknown;
        int d = 0, cd = 0;
        List<Tok> branch = null;
        for (int i = 1; i < e.Count; i++)
        {
          var x = e[i];
          if (x.IsOp("(")) d++;
          if (x.IsOp(")")) d--;
          bool top = d == 0 && cd == 0;
          if (top && (x.IsAny("WHEN", "ELSE", "END") || x.Is("THEN")))
          {
            if (branch != null) { t = ColTypes.Max(t, Expr(branch, sources)); branch = null; }
            if (x.IsAny("THEN", "ELSE")) branch = new List<Tok>();
            if (x.Is("END")) break;
            continue;
          }
          if (x.Is("CASE")) cd++;
          if (x.Is("END")) cd--;
          if (branch != null) branch.Add(x);
        }
        // Bit and tinyint results are widened to int here. SQL Server keeps the highest-precedence
        // branch type, so a CASE whose branches are all bit columns stays bit there.
        if (t == ColType.Bit || t == ColType.TinyInt) t = ColType.Int;
        return t;
      }
      if (f.Kind == TK.Word && e.Count >= 3 && e[1].IsOp("(") && TSql.MatchParen(e, 1) == e.Count - 1)
      {
        var args = SplitArgs(e, 1);
        string fn = f.Text.ToUpperInvariant();
        switch (fn)
        {
          case "COUNT": case "LEN": case "DATEDIFF": case "DATEPART": case "YEAR": case "MONTH": case "DAY":
          case "PATINDEX": case "CHARINDEX": case "DATALENGTH": case "OBJECT_ID": case "ISNUMERIC": return ColType.Int;
          case "COUNT_BIG": return ColType.BigInt;
          case "DATEADD": case "GETDATE": case "SYSDATETIME": case "GETUTCDATE": return ColType.DateTime;
          // SQL Server returns numeric(38,0) from SCOPE_IDENTITY and IDENT_CURRENT, which
          // SqlClient reads as decimal; here they are bigint, read as long.
          case "SCOPE_IDENTITY": case "IDENT_CURRENT": return ColType.BigInt;
          case "CAST":
            {
              var a = args[0];
              int asAt = a.FindLastIndex(x => x.Is("AS"));
              return asAt >= 0 && asAt + 1 < a.Count ? ColTypes.FromDecl(a[asAt + 1].Name) : ColType.Unknown;
            }
          case "CONVERT": return args.Count > 0 && args[0].Count > 0 ? ColTypes.FromDecl(args[0][0].Name) : ColType.Unknown;
          case "ISNULL": case "COALESCE": case "IFNULL": case "NULLIF":
            foreach (var a in args)
            {
              var t = Expr(a, sources);
              if (t != ColType.Unknown) return t;
            }
            return ColType.Unknown;
          case "SUM":
            {
              var t = Expr(args[0], sources);
              return t == ColType.SmallInt || t == ColType.TinyInt || t == ColType.Bit ? ColType.Int : t;
            }
          case "MAX": case "MIN": case "AVG": case "ABS": return Expr(args[0], sources);
          case "FLOOR": case "CEILING": case "ROUND":
            {
              var t = Expr(args[0], sources);
              return t == ColType.NVarChar || t == ColType.Unknown ? ColType.Float : t;
            }
          case "SUBSTRING": case "LEFT": case "RIGHT": case "UPPER": case "LOWER": case "LTRIM": case "RTRIM":
          case "REPLACE": case "NEWID": case "STR": case "SPACE": case "REPLICATE": return ColType.NVarChar;
        }
      }
      return ColType.Unknown;
    }

    static List<List<Tok>> SplitArgs(List<Tok> e, int open)
    {
      int close = TSql.MatchParen(e, open);
      var r = new List<List<Tok>>();
      var cur = new List<Tok>();
      int depth = 0;
      for (int i = open + 1; i < close; i++)
      {
        if (e[i].IsOp("(")) depth++;
        if (e[i].IsOp(")")) depth--;
        if (depth == 0 && e[i].IsOp(",")) { r.Add(cur); cur = new List<Tok>(); continue; }
        cur.Add(e[i]);
      }
      r.Add(cur);
      return r;
    }
  }

  /// <summary>Writes COLMETADATA and ROW tokens.</summary>
  static class RowWriter
  {
    public const int MaxShortChars = 4000;

    public static void ColMetadata(TdsWriter w, IList<string> names, IList<ColType> types, IList<bool> plp)
    {
      w.Byte(TdsConst.TokColMetadata);
      w.UShort(names.Count);
      for (int i = 0; i < names.Count; i++)
      {
        w.UInt(0);          // user type
        // Every column is flagged nullable here, even a NOT NULL one; SQL Server sets this flag
        // from the column's actual nullability.
        w.UShort(0x0001);   // flags: nullable
        switch (types[i])
        {
          case ColType.Bit: w.Byte(TdsConst.BitN); w.Byte(1); break;
          case ColType.TinyInt: w.Byte(TdsConst.IntN); w.Byte(1); break;
          case ColType.SmallInt: w.Byte(TdsConst.IntN); w.Byte(2); break;
          case ColType.Int: w.Byte(TdsConst.IntN); w.Byte(4); break;
          case ColType.BigInt: w.Byte(TdsConst.IntN); w.Byte(8); break;
          case ColType.Float: w.Byte(TdsConst.FltN); w.Byte(8); break;
          case ColType.DateTime: w.Byte(TdsConst.DateTimN); w.Byte(8); break;
          default:
            w.Byte(TdsConst.NVarChar);
            // The length sent here depends on the data: max when any value in the result exceeds
            // 4000 characters, otherwise 4000. SQL Server sends the column's declared or derived
            // length instead.
            w.UShort(plp[i] ? 0xFFFF : MaxShortChars * 2);
            w.Raw(TdsConst.Collation);
            break;
        }
        w.BVarChar(names[i]);
      }
    }

    public static void Row(TdsWriter w, object[] values, IList<ColType> types, IList<bool> plp)
    {
      w.Byte(TdsConst.TokRow);
      for (int i = 0; i < values.Length; i++)
      {
        object v = values[i];
        switch (types[i])
        {
          case ColType.Bit:
            if (v == null) w.Byte(0); else { w.Byte(1); w.Byte((byte)((bool)v ? 1 : 0)); }
            break;
          case ColType.TinyInt:
            if (v == null) w.Byte(0); else { w.Byte(1); w.Byte((byte)v); }
            break;
          case ColType.SmallInt:
            if (v == null) w.Byte(0); else { w.Byte(2); w.UShort((short)v); }
            break;
          case ColType.Int:
            if (v == null) w.Byte(0); else { w.Byte(4); w.Int((int)v); }
            break;
          case ColType.BigInt:
            if (v == null) w.Byte(0); else { w.Byte(8); w.Long((long)v); }
            break;
          case ColType.Float:
            if (v == null) w.Byte(0); else { w.Byte(8); w.Double((double)v); }
            break;
          case ColType.DateTime:
            if (v == null) w.Byte(0);
            else
            {
              var d = (DateTime)v;
              int days = (int)(d.Date - TdsConst.BaseDate).TotalDays;
              long ticks = (long)Math.Round(d.TimeOfDay.Ticks / 10000.0 * 0.3);
              if (ticks >= 25920000) ticks = 25919999;
              w.Byte(8); w.Int(days); w.UInt((uint)ticks);
            }
            break;
          default:
            {
              string s = (string)v;
              if (plp[i])
              {
                if (s == null) { w.ULong(0xFFFFFFFFFFFFFFFF); break; }
                byte[] b = Encoding.Unicode.GetBytes(s);
                w.ULong((ulong)b.Length);
                if (b.Length > 0) { w.UInt((uint)b.Length); w.Raw(b); }
                w.UInt(0);
              }
              else
              {
                if (s == null) { w.UShort(0xFFFF); break; }
                byte[] b = Encoding.Unicode.GetBytes(s);
                w.UShort(b.Length); w.Raw(b);
              }
              break;
            }
        }
      }
    }
  }
}
