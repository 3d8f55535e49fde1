// Stand-in for the ERP's object server (LObject), which posts documents into the ERP.
// It posts nothing: it checks that each document parses as XML and writes it to a folder.
// Framing both ways: 4-byte little-endian Int32 length N, then N bytes of UTF-8 text.
// Request text: "<type>\n<xml>"; reply text: "OK" or "ERROR <message>".
// Usage: mono LObjectServer.exe [--port 10000] [--out folder]
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Xml;

namespace LObjectServer
{
    internal static class Program
    {
        const int MaxMessage = 64 * 1024 * 1024;
        static string outDir = "lobject-out";
        static readonly object fileLock = new object();
        static readonly Regex typePattern = new Regex(@"^[A-Za-z0-9_]+$");
        static readonly Regex filePattern = new Regex(@"^(\d+)_.*\.xml$");

        static int Main(string[] args)
        {
            int port = 10000;
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                if (args[i] == "--port") port = int.Parse(args[i + 1]);
                else if (args[i] == "--out") outDir = args[i + 1];
                else { Console.Error.WriteLine("usage: LObjectServer.exe [--port N] [--out folder]"); return 2; }
            }
            Directory.CreateDirectory(outDir);
            TcpListener listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Console.WriteLine("listening on 127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port);
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                Thread t = new Thread(() => Serve(client));
                t.IsBackground = true;
                t.Start();
            }
        }

        static void Serve(TcpClient client)
        {
            try
            {
                using (client)
                using (NetworkStream stream = client.GetStream())
                {
                    byte[] head;
                    while ((head = ReadExactly(stream, 4)) != null)
                    {
                        int length = BitConverter.ToInt32(head, 0);
                        if (length < 0 || length > MaxMessage) { Send(stream, "ERROR bad length " + length); return; }
                        byte[] body = ReadExactly(stream, length);
                        if (body == null) return;
                        Send(stream, Handle(Encoding.UTF8.GetString(body)));
                    }
                }
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine("client error: " + ex.Message);
            }
        }

        static string Handle(string text)
        {
            int newline = text.IndexOf('\n');
            string type = (newline < 0 ? text : text.Substring(0, newline)).TrimEnd('\r');
            string xml = newline < 0 ? "" : text.Substring(newline + 1);
            if (!typePattern.IsMatch(type)) return "ERROR bad message type";
            if (type == "ServisTest") return "OK";
            try { new XmlDocument().LoadXml(xml); }
            catch (XmlException ex) { return "ERROR " + ex.Message; }
            lock (fileLock)
            {
                int next = 1;
                foreach (string path in Directory.GetFiles(outDir))
                {
                    Match m = filePattern.Match(Path.GetFileName(path));
                    if (m.Success) next = Math.Max(next, int.Parse(m.Groups[1].Value) + 1);
                }
                string name = next.ToString("0000") + "_" + type + ".xml";
                File.WriteAllText(Path.Combine(outDir, name), xml, new UTF8Encoding(false));
                Console.WriteLine("wrote " + name);
            }
            return "OK";
        }

        static byte[] ReadExactly(Stream stream, int count)
        {
            byte[] buffer = new byte[count];
            int done = 0;
            while (done < count)
            {
                int n = stream.Read(buffer, done, count - done);
                if (n <= 0) return null;
                done += n;
            }
            return buffer;
        }

        static void Send(Stream stream, string text)
        {
            byte[] body = Encoding.UTF8.GetBytes(text);
            stream.Write(BitConverter.GetBytes(body.Length), 0, 4);
            stream.Write(body, 0, body.Length);
            stream.Flush();
        }
    }
}
