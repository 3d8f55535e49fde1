// Stand-in for the ERP's SQL Server: SQL Server can't run here, so this console program listens
// on 127.0.0.1, speaks TDS to Mono's own System.Data.SqlClient and keeps the ERP data in SQLite.
//
//   mono ErpServer.exe --port 14330 --db /path/erp.sqlite --user sa --password secret
//     [--schema schema.sql] [--verbose]
//
// A new database file is created from schema.sql (beside the exe unless --schema says otherwise).
// Prints "listening on 127.0.0.1:PORT" once it accepts connections; stops on Ctrl-C.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Mono.Data.Sqlite;

namespace ErpServer
{
  static class Program
  {
    static int Main(string[] args)
    {
      var opt = new ServerOptions();
      try
      {
        for (int i = 0; i < args.Length; i++)
        {
          string a = args[i];
          Func<string> next = () =>
          {
            if (i + 1 >= args.Length) throw new ArgumentException(a + " needs a value");
            return args[++i];
          };
          switch (a)
          {
            case "--port": opt.Port = int.Parse(next()); break;
            case "--db": opt.DbPath = next(); break;
            case "--user": opt.User = next(); break;
            case "--password": opt.Password = next(); break;
            case "--schema": opt.SchemaPath = next(); break;
            case "--verbose": opt.Verbose = true; break;
            case "-h": case "--help": Usage(); return 0;
            default: throw new ArgumentException("unknown option " + a);
          }
        }
        if (string.IsNullOrEmpty(opt.DbPath)) throw new ArgumentException("--db is required");
      }
      catch (Exception ex)
      {
        Console.Error.WriteLine(ex.Message);
        Usage();
        return 2;
      }

      opt.DbPath = Path.GetFullPath(opt.DbPath);
      if (opt.SchemaPath == null)
        opt.SchemaPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "schema.sql");

      Functions.Register();
      try { CreateIfNew(opt); }
      catch (Exception ex)
      {
        Console.Error.WriteLine("cannot prepare database " + opt.DbPath + ": " + ex.Message);
        return 1;
      }

      var listener = new TcpListener(IPAddress.Loopback, opt.Port);
      try { listener.Start(); }
      catch (SocketException ex)
      {
        Console.Error.WriteLine("cannot listen on 127.0.0.1:" + opt.Port + ": " + ex.Message);
        return 1;
      }
      int port = ((IPEndPoint)listener.LocalEndpoint).Port;
      var stop = new ManualResetEvent(false);
      Console.CancelKeyPress += (s, e) => { e.Cancel = true; stop.Set(); };
      var acceptor = new Thread(() => Accept(listener, opt)) { IsBackground = true, Name = "accept" };
      acceptor.Start();
      Console.WriteLine("listening on 127.0.0.1:" + port);
      Console.Out.Flush();
      stop.WaitOne();
      listener.Stop();
      Console.WriteLine("stopped");
      return 0;
    }

    static void Usage()
    {
      Console.Error.WriteLine("usage: mono ErpServer.exe --db FILE [--port 14330] [--user sa] [--password PW] [--schema schema.sql] [--verbose]");
    }

    static void Accept(TcpListener listener, ServerOptions opt)
    {
      int n = 0;
      while (true)
      {
        TcpClient c;
        try { c = listener.AcceptTcpClient(); }
        catch (Exception) { return; }
        int id = Interlocked.Increment(ref n);
        var t = new Thread(() => new Session(c, opt, id).Run()) { IsBackground = true, Name = "client " + id };
        t.Start();
      }
    }

    /// <summary>A database file that does not exist yet is created from the schema.</summary>
    static void CreateIfNew(ServerOptions opt)
    {
      bool isNew = !File.Exists(opt.DbPath) || new FileInfo(opt.DbPath).Length == 0;
      using (var c = new SqliteConnection("Data Source=" + opt.DbPath + ";Version=3;"))
      {
        c.Open();
        using (var cmd = new SqliteCommand("PRAGMA journal_mode=WAL", c)) cmd.ExecuteNonQuery();
        if (!isNew) return;
        string sql = File.ReadAllText(opt.SchemaPath);
        using (var tx = c.BeginTransaction())
        {
          using (var cmd = new SqliteCommand(sql, c, tx)) cmd.ExecuteNonQuery();
          tx.Commit();
        }
        Console.Error.WriteLine("created " + opt.DbPath + " from " + opt.SchemaPath);
      }
    }
  }
}
