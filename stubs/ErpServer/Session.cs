// Stand-in for the ERP's SQL Server: one client connection. It answers PRELOGIN and LOGIN7,
// runs SQL batches (packet type 1), sp_executesql RPCs (type 3) and transaction-manager requests
// (type 14) against its own SQLite connection, and writes results and errors as TDS tokens.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using Mono.Data.Sqlite;

namespace ErpServer
{
  sealed class ServerOptions
  {
    public int Port = 14330;
    public string DbPath;
    public string User = "sa";
    public string Password = "";
    public string SchemaPath;
    public bool Verbose;
  }

  sealed class Param
  {
    public string Name;
    public object Value;
    public ColType Type;
  }

  sealed class Session
  {
    readonly TcpClient _client;
    readonly ServerOptions _opt;
    readonly int _id;
    TdsStream _io;
    SqliteConnection _db;
    int _tranCount;
    long _tranId;
    static long _nextTranId;
    string _database = "master";
    readonly Dictionary<string, Dictionary<string, string>> _tableCache =
      new Dictionary<string, Dictionary<string, string>>(StringComparer.OrdinalIgnoreCase);

    public Session(TcpClient client, ServerOptions opt, int id) { _client = client; _opt = opt; _id = id; }

    void Log(string s) { if (_opt.Verbose) Console.Error.WriteLine("[" + _id + "] " + s); }

    public void Run()
    {
      try
      {
        _client.NoDelay = true;
        _io = new TdsStream(_client.GetStream());
        if (!Handshake()) return;
        while (true)
        {
          byte type, status;
          var msg = _io.ReadMessage(out type, out status);
          if (msg == null) break;
          if ((status & (TdsConst.StatusResetConnection | TdsConst.StatusResetConnectionSkipTran)) != 0) ResetSession(status);
          var w = new TdsWriter();
          switch (type)
          {
            case TdsConst.PktSqlBatch: SqlBatch(msg, w); break;
            case TdsConst.PktRpc: Rpc(msg, w); break;
            case TdsConst.PktTransMgr: TransMgr(msg, w); break;
            case TdsConst.PktAttention: w.Done(TdsConst.TokDone, TdsConst.DoneAttn, 0, 0); break;
            default:
              w.Message(true, 40000, 1, 16, "Unsupported TDS packet type 0x" + type.ToString("X2") + ".", 0);
              w.Done(TdsConst.TokDone, TdsConst.DoneError, 0, 0);
              break;
          }
          _io.WriteMessage(TdsConst.PktReply, w.ToArray());
        }
      }
      catch (Exception ex)
      {
        Log("connection ended: " + ex.GetType().Name + ": " + ex.Message);
      }
      finally
      {
        try { if (_db != null && _tranCount > 0) Exec("ROLLBACK"); } catch { }
        try { if (_db != null) _db.Dispose(); } catch { }
        try { _client.Close(); } catch { }
        Log("closed");
      }
    }

    /// <summary>
    /// A reset here only rolls back an open transaction. SQL Server's connection reset also drops
    /// temporary tables and restores session state such as SET options and the database context.
    /// </summary>
    void ResetSession(byte status)
    {
      Log("reset connection");
      if ((status & TdsConst.StatusResetConnectionSkipTran) == 0 && _tranCount > 0)
      {
        try { Exec("ROLLBACK"); } catch { }
        _tranCount = 0;
      }
    }

    // ===================== login =====================

    bool Handshake()
    {
      byte type, status;
      var msg = _io.ReadMessage(out type, out status);
      if (msg == null) return false;
      if (type == TdsConst.PktPrelogin)
      {
        _io.WriteMessage(TdsConst.PktReply, PreloginReply());
        msg = _io.ReadMessage(out type, out status);
        if (msg == null) return false;
      }
      if (type != TdsConst.PktLogin7) { Log("expected LOGIN7, got 0x" + type.ToString("X2")); return false; }
      return Login(msg);
    }

    static byte[] PreloginReply()
    {
      // options: VERSION(6), ENCRYPTION(1) = 2 not supported, INSTOPT(1) = 0, MARS(1) = 0
      var opts = new List<KeyValuePair<byte, byte[]>>
      {
        new KeyValuePair<byte, byte[]>(0, new byte[] { 11, 0, 0x0B, 0xB8, 0, 0 }),
        new KeyValuePair<byte, byte[]>(1, new byte[] { 2 }),
        new KeyValuePair<byte, byte[]>(2, new byte[] { 0 }),
        new KeyValuePair<byte, byte[]>(4, new byte[] { 0 }),
      };
      int headerLen = opts.Count * 5 + 1;
      var m = new MemoryStream();
      int off = headerLen;
      foreach (var o in opts)
      {
        m.WriteByte(o.Key);
        m.WriteByte((byte)(off >> 8)); m.WriteByte((byte)off);
        m.WriteByte((byte)(o.Value.Length >> 8)); m.WriteByte((byte)o.Value.Length);
        off += o.Value.Length;
      }
      m.WriteByte(0xFF);
      foreach (var o in opts) m.Write(o.Value, 0, o.Value.Length);
      return m.ToArray();
    }

    bool Login(byte[] msg)
    {
      var r = new TdsReader(msg);
      r.Skip(4);                      // length
      uint tdsVersion = r.UInt();
      int packetSize = r.Int();
      Func<int, string> field = at =>
      {
        int off = BitConverter.ToUInt16(msg, at), len = BitConverter.ToUInt16(msg, at + 2);
        return len == 0 ? "" : Encoding.Unicode.GetString(msg, off, len * 2);
      };
      string host = field(36), user = field(40), app = field(48), database = field(68);
      int pwOff = BitConverter.ToUInt16(msg, 44), pwLen = BitConverter.ToUInt16(msg, 46);
      var pw = new byte[pwLen * 2];
      for (int i = 0; i < pw.Length; i++)
      {
        byte b = (byte)(msg[pwOff + i] ^ 0xA5);
        pw[i] = (byte)(((b & 0x0F) << 4) | (b >> 4));
      }
      string password = Encoding.Unicode.GetString(pw);
      Log("login user=" + user + " db=" + database + " app=" + app + " host=" + host + " tds=0x" + tdsVersion.ToString("X8") + " packet=" + packetSize);

      var w = new TdsWriter();
      if (!string.Equals(user, _opt.User, StringComparison.OrdinalIgnoreCase) || password != _opt.Password)
      {
        w.Message(true, 18456, 1, 14, "Login failed for user '" + user + "'.", 1);
        w.Done(TdsConst.TokDone, TdsConst.DoneError, 0, 0);
        _io.WriteMessage(TdsConst.PktReply, w.ToArray());
        return false;
      }
      OpenDatabase();
      // Any database name is accepted here, and every name maps to the one SQLite file; SQL Server
      // fails the login when the requested database can't be opened.
      _database = string.IsNullOrEmpty(database) ? "master" : database;
      if (packetSize >= 512 && packetSize <= 32767) _io.PacketSize = packetSize;
      w.EnvChange(1, _database, "master");
      w.Message(false, 5701, 2, 0, "Changed database context to '" + _database + "'.", 1);
      w.EnvChangeBytes(7, TdsConst.Collation, null);
      w.EnvChange(2, "us_english", "");
      w.LoginAck("Microsoft SQL Server");
      w.EnvChange(4, _io.PacketSize.ToString(CultureInfo.InvariantCulture), "4096");
      w.Done(TdsConst.TokDone, TdsConst.DoneFinal, 0, 0);
      _io.WriteMessage(TdsConst.PktReply, w.ToArray());
      return true;
    }

    void OpenDatabase()
    {
      _db = new SqliteConnection("Data Source=" + _opt.DbPath + ";Version=3;");
      _db.Open();
      Exec("PRAGMA busy_timeout = 10000");
      Exec("PRAGMA foreign_keys = OFF");
      // SQL Server's catalogue views, answered from SQLite's (names as T-SQL sees them)
      Exec("CREATE TEMP VIEW IF NOT EXISTS sys_objects AS SELECT name, tsql_objid(name) AS object_id, " +
           "CASE type WHEN 'table' THEN 'U' WHEN 'view' THEN 'V' WHEN 'trigger' THEN 'TR' WHEN 'index' THEN 'IX' END AS type, " +
           "upper(type) AS type_desc, tsql_objid(tbl_name) AS parent_object_id FROM main.sqlite_master " +
           "WHERE name NOT LIKE 'sqlite%' AND name NOT LIKE '%" + TSql.UpdateSuffix + "'");
      Exec("CREATE TEMP VIEW IF NOT EXISTS sys_tables AS SELECT name, object_id, type FROM sys_objects WHERE type = 'U'");
      Exec("CREATE TEMP VIEW IF NOT EXISTS sys_views AS SELECT name, object_id, type FROM sys_objects WHERE type = 'V'");
      Exec("CREATE TEMP VIEW IF NOT EXISTS sys_triggers AS SELECT name, object_id, parent_object_id AS parent_id, type FROM sys_objects WHERE type = 'TR'");
      Exec("CREATE TEMP VIEW IF NOT EXISTS sys_columns AS SELECT p.name AS name, tsql_objid(m.name) AS object_id, p.cid + 1 AS column_id, " +
           "p.type AS type_name, CASE WHEN p.\"notnull\" THEN 0 ELSE 1 END AS is_nullable " +
           "FROM main.sqlite_master m JOIN pragma_table_info(m.name) p WHERE m.type IN ('table', 'view')");
    }

    void Exec(string sql)
    {
      using (var c = new SqliteCommand(sql, _db)) c.ExecuteNonQuery();
    }

    // ===================== requests =====================

    static int SkipAllHeaders(byte[] msg)
    {
      if (msg.Length < 4) return 0;
      int total = BitConverter.ToInt32(msg, 0);
      // ALL_HEADERS is present when its length is sane (TDS 7.2+ always sends it)
      return total >= 4 && total <= msg.Length ? total : 0;
    }

    void SqlBatch(byte[] msg, TdsWriter w)
    {
      int off = SkipAllHeaders(msg);
      string sql = Encoding.Unicode.GetString(msg, off, msg.Length - off);
      Log("batch: " + sql);
      var ctx = new Ctx { W = w, InProc = false };
      try
      {
        RunBatch(sql, ctx);
        w.Done(TdsConst.TokDone, TdsConst.DoneFinal, 0, 0);
      }
      catch (Exception ex)
      {
        WriteError(w, ex);
        w.Done(TdsConst.TokDone, TdsConst.DoneError, 0, 0);
      }
    }

    void Rpc(byte[] msg, TdsWriter w)
    {
      var ctx = new Ctx { W = w, InProc = true };
      try
      {
        var r = new TdsReader(msg, SkipAllHeaders(msg));
        ushort nameLen = r.UShort();
        string proc;
        if (nameLen == 0xFFFF)
        {
          ushort procId = r.UShort();
          proc = procId == 10 ? "sp_executesql" : "procid " + procId;
        }
        else proc = r.Unicode(nameLen);
        r.UShort(); // option flags
        var ps = new List<Param>();
        while (!r.AtEnd)
        {
          if (r.Pos < r.Length && (msg[r.Pos] == 0x80 || msg[r.Pos] == 0xFF)) break; // next RPC in a batch: not used
          string name = r.BVarChar();
          r.Byte(); // status flags
          ColType t;
          object v = TypedValue.Read(r, out t);
          ps.Add(new Param { Name = name, Value = v, Type = t });
        }
        string pn = proc.Substring(proc.LastIndexOf('.') + 1).Trim('[', ']');
        // Only sp_executesql can be called here. Any other procedure name, and any procedure id
        // other than 10, gets error 2812, whereas SQL Server runs other stored procedures by name
        // or id.
        if (!pn.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase))
          throw new TSqlException(2812, "Could not find stored procedure '" + proc + "'.");
        if (ps.Count == 0 || !(ps[0].Value is string)) throw new TSqlException(214, "Procedure expects parameter '@statement' of type 'ntext/nchar/nvarchar'.");
        string sql = (string)ps[0].Value;
        foreach (var p in ps.Skip(2))
        {
          string key = (p.Name ?? "").ToLowerInvariant();
          if (!key.StartsWith("@")) key = "@" + key;
          ctx.Params[key] = p;
        }
        Log("rpc: " + sql + (ctx.Params.Count > 0 ? "  [" + string.Join(", ", ctx.Params.Values.Select(p => p.Name + "=" + Show(p.Value))) + "]" : ""));
        RunBatch(sql, ctx);
        w.ReturnStatus(0);
        w.Done(TdsConst.TokDoneProc, TdsConst.DoneFinal, 0, 0);
      }
      catch (Exception ex)
      {
        WriteError(w, ex);
        w.Done(TdsConst.TokDoneProc, TdsConst.DoneError, 0, 0);
      }
    }

    static string Show(object v)
    {
      if (v == null) return "NULL";
      if (v is string) return "'" + v + "'";
      if (v is DateTime) return TDate.Format((DateTime)v);
      return Convert.ToString(v, CultureInfo.InvariantCulture);
    }

    void TransMgr(byte[] msg, TdsWriter w)
    {
      try
      {
        var r = new TdsReader(msg, SkipAllHeaders(msg));
        ushort req = r.UShort();
        Log("transaction manager request " + req);
        switch (req)
        {
          case 5: // TM_BEGIN_XACT
            Begin(w);
            break;
          case 7: // TM_COMMIT_XACT
          case 8: // TM_ROLLBACK_XACT
            {
              bool again = false;
              if (!r.AtEnd) { r.BVarChar(); if (!r.AtEnd) again = (r.Byte() & 1) != 0; }
              if (req == 7) Commit(w, true); else Rollback(w);
              if (again) Begin(w);
              break;
            }
          // Save points are acknowledged but not created here, so a later rollback always returns
          // to the start of the whole transaction; SQL Server records the savepoint.
          case 9: // TM_SAVE_XACT
            break;
          default:
            throw new TSqlException(40000, "Transaction manager request " + req + " is not supported.");
        }
        w.Done(TdsConst.TokDone, TdsConst.DoneFinal, 0, 0);
      }
      catch (Exception ex)
      {
        WriteError(w, ex);
        w.Done(TdsConst.TokDone, TdsConst.DoneError, 0, 0);
      }
    }

    static byte[] Descriptor(long id) { return BitConverter.GetBytes(id); }

    void Begin(TdsWriter w)
    {
      if (_tranCount == 0)
      {
        // IMMEDIATE takes SQLite's write lock now, so a second client's write waits for the
        // commit (busy_timeout) instead of failing on a stale snapshot later.
        Exec("BEGIN IMMEDIATE");
        _tranId = System.Threading.Interlocked.Increment(ref _nextTranId);
        w.EnvChangeBytes(8, Descriptor(_tranId), null);
      }
      _tranCount++;
    }

    void Commit(TdsWriter w, bool all)
    {
      if (_tranCount == 0) throw new TSqlException(3902, "The COMMIT TRANSACTION request has no corresponding BEGIN TRANSACTION.");
      _tranCount = all ? 0 : _tranCount - 1;
      if (_tranCount == 0)
      {
        Exec("COMMIT");
        w.EnvChangeBytes(9, null, Descriptor(_tranId));
      }
    }

    void Rollback(TdsWriter w)
    {
      if (_tranCount == 0) throw new TSqlException(3903, "The ROLLBACK TRANSACTION request has no corresponding BEGIN TRANSACTION.");
      _tranCount = 0;
      Exec("ROLLBACK");
      w.EnvChangeBytes(10, null, Descriptor(_tranId));
    }

    static void WriteError(TdsWriter w, Exception ex)
    {
      int number = 50000;
      string text = ex.Message;
      var te = ex as TSqlException;
      if (te != null) number = te.Number;
      else if (ex is SqliteException)
      {
        // "SQLite error\nno such column: x" → the part after the first line
        int nl = text.IndexOf('\n');
        if (nl >= 0) text = text.Substring(nl + 1).Trim();
        if (text.StartsWith("no such table")) number = 208;
        else if (text.StartsWith("no such column")) number = 207;
        else if (text.Contains("UNIQUE constraint")) number = 2627;
        else if (text.Contains("syntax error")) number = 102;
        // SQLite's own message text reaches the client with this prefix. Only a few kinds of
        // SQLite error get SQL Server error numbers; the rest keep 50000. Every error written here
        // also gets severity 16 and state 1, while SQL Server sends its own numbers, texts,
        // severities and states.
        text = "SQLite: " + text;
      }
      Console.Error.WriteLine("error " + number + ": " + text);
      w.Message(true, number, 1, 16, text, 1);
    }

    // ===================== batch execution =====================

    sealed class Ctx
    {
      public TdsWriter W;
      public bool InProc;
      public Dictionary<string, Param> Params = new Dictionary<string, Param>(StringComparer.OrdinalIgnoreCase);
      public Dictionary<string, Param> Vars = new Dictionary<string, Param>(StringComparer.OrdinalIgnoreCase);
    }

    void RunBatch(string sql, Ctx ctx)
    {
      foreach (var st in TSql.ParseBatch(sql)) Run(st, ctx);
    }

    void Done(Ctx ctx, ushort status, ushort cmd, long count)
    {
      ctx.W.Done(ctx.InProc ? TdsConst.TokDoneInProc : TdsConst.TokDone, (ushort)(status | TdsConst.DoneMore), cmd, count);
    }

    void Run(Stmt st, Ctx ctx)
    {
      if (st is NoopStmt) return;
      var block = st as BlockStmt;
      if (block != null) { foreach (var s in block.Body) Run(s, ctx); return; }
      var iff = st as IfStmt;
      if (iff != null)
      {
        var tr = TSql.TranslateCondition(iff.Cond, _tranCount);
        object v = Scalar(tr, ctx);
        bool yes = v != null && !(v is DBNull) && Convert.ToInt64(v) != 0;
        if (yes) Run(iff.Then, ctx);
        else if (iff.Else != null) Run(iff.Else, ctx);
        return;
      }
      var tran = st as TranStmt;
      if (tran != null)
      {
        switch (tran.Op)
        {
          case "BEGIN": Begin(ctx.W); break;
          case "COMMIT": Commit(ctx.W, false); break;
          case "ROLLBACK": Rollback(ctx.W); break;
        }
        Done(ctx, 0, TdsConst.CmdOther, 0);
        return;
      }
      var ex = st as ExecSqlStmt;
      if (ex != null) { RunBatch(ex.Sql, ctx); return; }
      var dec = st as DeclareStmt;
      if (dec != null)
      {
        foreach (var n in dec.Names) ctx.Vars[n.ToLowerInvariant()] = new Param { Name = n, Value = null, Type = ColType.Unknown };
        return;
      }
      var set = st as SetVarStmt;
      if (set != null)
      {
        var toks = new List<Tok> { Tok.W("SELECT") };
        toks.AddRange(set.Expr);
        var tr = TSql.Translate(toks, _tranCount);
        string key = set.Name.ToLowerInvariant();
        if (!ctx.Vars.ContainsKey(key)) throw new TSqlException(137, "Must declare the scalar variable \"" + set.Name + "\".");
        object v = Scalar(tr, ctx);
        ctx.Vars[key].Value = v is DBNull ? null : v;
        return;
      }
      var trig = st as TriggerStmt;
      if (trig != null)
      {
        foreach (var s in TSql.Trigger(trig.Toks, BaseTableOf)) Exec(s);
        _tableCache.Clear();
        Done(ctx, 0, TdsConst.CmdOther, 0);
        return;
      }
      RunSql((SqlStmt)st, ctx);
    }

    string BaseTableOf(string name)
    {
      string type = ScalarText("SELECT type FROM main.sqlite_master WHERE name = @n COLLATE NOCASE", name);
      if (type == "view" && name.StartsWith("LV_", StringComparison.OrdinalIgnoreCase))
      {
        string baseName = "LG_" + name.Substring(3);
        if (ScalarText("SELECT type FROM main.sqlite_master WHERE name = @n COLLATE NOCASE", baseName) == "table") return baseName;
      }
      return name;
    }

    string ScalarText(string sql, string arg)
    {
      using (var c = new SqliteCommand(sql, _db))
      {
        c.Parameters.AddWithValue("@n", arg);
        var v = c.ExecuteScalar();
        return v == null || v is DBNull ? null : Convert.ToString(v, CultureInfo.InvariantCulture);
      }
    }

    SqliteCommand Command(string sql, Translated tr, Ctx ctx)
    {
      var c = new SqliteCommand(sql, _db);
      foreach (var name in tr.Params)
      {
        Param p;
        if (!ctx.Params.TryGetValue(name, out p) && !ctx.Vars.TryGetValue(name, out p))
          throw new TSqlException(137, "Must declare the scalar variable \"" + name + "\".");
        c.Parameters.AddWithValue(name, ToSqlite(p.Value));
      }
      return c;
    }

    static object ToSqlite(object v)
    {
      if (v == null) return DBNull.Value;
      if (v is DateTime) return TDate.Format((DateTime)v);
      if (v is bool) return (bool)v ? 1L : 0L;
      if (v is decimal) return (double)(decimal)v;
      if (v is Guid) return v.ToString().ToUpperInvariant();
      if (v is TimeSpan) return v.ToString();
      return v;
    }

    object Scalar(Translated tr, Ctx ctx)
    {
      using (var c = Command(tr.Sql[0], tr, ctx))
      {
        var v = c.ExecuteScalar();
        return v;
      }
    }

    Dictionary<string, string> TableColumns(string table)
    {
      Dictionary<string, string> cols;
      if (_tableCache.TryGetValue(table, out cols)) return cols;
      cols = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
      using (var c = new SqliteCommand("SELECT name, type FROM pragma_table_info(@n)", _db))
      {
        c.Parameters.AddWithValue("@n", table);
        using (var r = c.ExecuteReader())
          while (r.Read()) cols[r.GetString(0)] = r.IsDBNull(1) ? "" : r.GetString(1);
      }
      if (cols.Count == 0) return null;
      _tableCache[table] = cols;
      return cols;
    }

    void RunSql(SqlStmt st, Ctx ctx)
    {
      var tr = TSql.Translate(st.Toks, _tranCount);
      if (tr.Kind == StmtKind.Ddl) _tableCache.Clear();
      for (int n = 0; n < tr.Sql.Count; n++)
      {
        string sql = tr.Sql[n];
        if (_opt.Verbose && sql != TSql.Render(st.Toks)) Log("  sqlite: " + sql);
        using (var c = Command(sql, tr, ctx))
        using (var r = c.ExecuteReader())
        {
          if (r.FieldCount == 0)
          {
            long count = Math.Max(0, r.RecordsAffected);
            ushort cmd = tr.Kind == StmtKind.Insert ? TdsConst.CmdInsert : tr.Kind == StmtKind.Update ? TdsConst.CmdUpdate
                       : tr.Kind == StmtKind.Delete ? TdsConst.CmdDelete : TdsConst.CmdOther;
            if (tr.Kind == StmtKind.Insert || tr.Kind == StmtKind.Update || tr.Kind == StmtKind.Delete)
              Done(ctx, TdsConst.DoneCount, cmd, count);
            else Done(ctx, 0, cmd, 0);
            continue;
          }
          WriteResult(r, tr, ctx);
        }
      }
    }

    void WriteResult(SqliteDataReader r, Translated tr, Ctx ctx)
    {
      int n = r.FieldCount;
      var decl = new ColType[n];
      var names = new string[n];
      for (int i = 0; i < n; i++)
      {
        decl[i] = ColTypes.FromDecl(r.GetDataTypeName(i));
        names[i] = r.GetName(i);
      }
      var rows = new List<object[]>();
      while (r.Read())
      {
        var row = new object[n];
        for (int i = 0; i < n; i++)
        {
          try { row[i] = r.GetValue(i); }
          catch (FormatException) { row[i] = DBNull.Value; }
          catch (InvalidCastException) { row[i] = DBNull.Value; }
        }
        rows.Add(row);
      }

      List<OutCol> inferred = null;
      if (tr.Kind == StmtKind.Select)
      {
        try
        {
          var pt = new Dictionary<string, ColType>(StringComparer.OrdinalIgnoreCase);
          foreach (var p in ctx.Params) pt[p.Key] = p.Value.Type;
          foreach (var p in ctx.Vars) pt[p.Key] = p.Value.Type;
          inferred = new TypeInference(TableColumns, pt).Query(tr.Source, 0);
        }
        catch (Exception ex) { Log("type inference failed: " + ex.Message); }
      }
      bool positional = inferred != null && inferred.Count == n;
      var types = new ColType[n];
      var plp = new bool[n];
      for (int i = 0; i < n; i++)
      {
        ColType t = decl[i];
        OutCol oc = null;
        if (positional) oc = inferred[i];
        else if (inferred != null) oc = inferred.FirstOrDefault(x => string.Equals(x.Name, names[i], StringComparison.OrdinalIgnoreCase));
        if (t == ColType.Unknown && oc != null) t = oc.Type;
        if (positional && decl[i] == ColType.Unknown && oc.Name == "") names[i] = "";
        if (t == ColType.Unknown) t = ColTypes.FromValues(rows, i);
        // every value must fit; otherwise fall back to what the values are
        if (!Fits(rows, i, t)) { t = ColTypes.FromValues(rows, i); if (!Fits(rows, i, t)) t = ColType.NVarChar; }
        types[i] = t;
        foreach (var row in rows) row[i] = ColTypes.Convert(row[i], t);
        if (t == ColType.NVarChar) plp[i] = rows.Any(row => row[i] != null && ((string)row[i]).Length > RowWriter.MaxShortChars);
      }
      RowWriter.ColMetadata(ctx.W, names, types, plp);
      foreach (var row in rows) RowWriter.Row(ctx.W, row, types, plp);
      Done(ctx, TdsConst.DoneCount, TdsConst.CmdSelect, rows.Count);
    }

    static bool Fits(List<object[]> rows, int i, ColType t)
    {
      foreach (var row in rows)
      {
        try { ColTypes.Convert(row[i], t); }
        catch (Exception) { return false; }
      }
      return true;
    }
  }
}
