/*
 * Starts a helper server process under mono on a free loopback port for one test and blocks until
 * that process prints its "listening" line. The factory methods then write the server's address
 * into clsGeneral.Ayarlar, so the code under test connects to it. Each instance gets its own
 * temporary folder Klasor, which the process uses for its output or its database file. Sql and
 * Belgeler let a test seed data and read results, and Dispose ends the process and stops the
 * program's two connections.
 */
using System;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using GalneNor.General;

namespace GalneNor.Tests
{
    /// <summary>
    /// Starts the stand-in servers of stubs/ on 127.0.0.1 for a test and points the program's
    /// settings at them.
    /// </summary>
    public sealed class Sunucu : IDisposable
    {
        /// <summary>
        /// The same user and password are passed to the server process, to the program's settings
        /// and to Sql, so all three match.
        /// </summary>
        public const string Kullanici = "sa";
        public const string Sifre = "gizli";
        private Process process;
        public int Port;
        public string Klasor;

        /// <summary>
        /// Walks up from the test binaries' folder until it finds GalneNor.sln, then uses that
        /// folder as the root for the server executables.
        /// </summary>
        private static string Kok
        {
            get
            {
                string d = AppDomain.CurrentDomain.BaseDirectory;
                while (!File.Exists(Path.Combine(d, "GalneNor.sln")))
                    d = Path.GetDirectoryName(d.TrimEnd(Path.DirectorySeparatorChar));
                return d;
            }
        }

        /// <summary>
        /// Binding to port 0 makes the OS pick a free port, which is read back and released so that
        /// the server process can bind it.
        /// </summary>
        private static int BosPort()
        {
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        private Sunucu(string proje, string argumanlar)
        {
            Port = BosPort();
            Klasor = Path.Combine(Path.GetTempPath(), proje + "-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Klasor);
            string exe = Path.Combine(Kok, "stubs", proje, "bin", "Debug", "net48", proje + ".exe");
            // The {klasor} placeholder in the arguments becomes this instance's folder.
            ProcessStartInfo psi = new ProcessStartInfo("mono", "\"" + exe + "\" --port " + Port + " " + argumanlar.Replace("{klasor}", Klasor));
            psi.UseShellExecute = false;
            psi.RedirectStandardOutput = true;
            psi.RedirectStandardInput = true;
            process = Process.Start(psi);
            string satir;
            // Output lines are read until one starts with "listening". A null line means the
            // output ended first, so the constructor throws rather than return a server that is
            // not running.
            while ((satir = process.StandardOutput.ReadLine()) != null && !satir.StartsWith("listening"))
            {
            }
            if (satir == null)
                throw new InvalidOperationException(proje + " did not start");
        }

        /// <summary>
        /// The object server stand-in; documents land in Klasor.
        /// </summary>
        public static Sunucu LObject()
        {
            Sunucu s = new Sunucu("LObjectServer", "--out \"{klasor}\"");
            clsGeneral.Ayarlar.LObjectServer = "127.0.0.1";
            clsGeneral.Ayarlar.LObjectPort = s.Port;
            return s;
        }

        /// <summary>
        /// The ERP database stand-in, with a new database for firm 001 and period 01.
        /// </summary>
        public static Sunucu Erp()
        {
            Sunucu s = new Sunucu("ErpServer", "--db \"{klasor}/erp.sqlite\" --user " + Kullanici + " --password " + Sifre);
            clsGeneral.Ayarlar.server = "127.0.0.1";
            clsGeneral.Ayarlar.serverPort = s.Port;
            clsGeneral.Ayarlar.database = "ERP";
            clsGeneral.Ayarlar.user = Kullanici;
            // The password is stored in the form returned by SetPassword, which is what the
            // settings hold.
            clsGeneral.Ayarlar.password = clsGeneral.Ayarlar.SetPassword(Sifre);
            // Firm 1 and period 1 match the 001 and 01 in the table names that TransferTests seeds
            // through Sql.
            clsGeneral.Ayarlar.Logo_Firma = 1;
            clsGeneral.Ayarlar.Logo_Donem = 1;
            return s;
        }

        /// <summary>
        /// Runs T-SQL on the ERP stand-in (to put test data in or read it back).
        /// </summary>
        public object Sql(string sql, params object[] degerler)
        {
            // SqlClient takes the port after a comma in the server part. A new connection is
            // opened for each call and closed when the call returns.
            using (SqlConnection c = new SqlConnection("server=127.0.0.1," + Port + ";database=ERP;User ID=" + Kullanici + ";password=" + Sifre))
            {
                c.Open();
                SqlCommand cmd = new SqlCommand(sql, c);
                // The values become @p0, @p1 and so on, in the order given, matching the names
                // used in the SQL text.
                for (int i = 0; i < degerler.Length; i++)
                    cmd.Parameters.AddWithValue("@p" + i, degerler[i]);
                // ExecuteScalar returns the first column of the first row, or null when there is
                // no row.
                return cmd.ExecuteScalar();
            }
        }

        /// <summary>
        /// The documents the object server stand-in has written, in order.
        /// </summary>
        public string[] Belgeler()
        {
            string[] d = Directory.GetFiles(Klasor, "*.xml");
            // The file names are sorted so that callers get a stable order.
            Array.Sort(d);
            return d;
        }

        public void Dispose()
        {
            try
            {
                // Errors while killing the process, for example when it exits at the same moment,
                // are ignored so that the connection stops below still run.
                if (!process.HasExited) { process.Kill(); process.WaitForExit(5000); }
            }
            catch { }
            clsLogoObject.StopLObjectConnect();
            clsDatabase.StopSqlConnect();
        }
    }
}
