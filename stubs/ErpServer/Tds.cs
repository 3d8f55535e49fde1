// Stand-in for the ERP's SQL Server: the TDS wire format (packets, PRELOGIN, LOGIN7, tokens)
// that Mono's System.Data.SqlClient speaks. Only what that client sends and reads is covered.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Text;

namespace ErpServer
{
  /// <summary>Packet types and token bytes of the TDS protocol (MS-TDS 2.2.3, 2.2.7).</summary>
  static class TdsConst
  {
    public const byte PktSqlBatch = 0x01;
    public const byte PktRpc = 0x03;
    public const byte PktReply = 0x04;
    public const byte PktAttention = 0x06;
    public const byte PktTransMgr = 0x0E;
    public const byte PktLogin7 = 0x10;
    public const byte PktPrelogin = 0x12;

    public const byte StatusEom = 0x01;
    public const byte StatusResetConnection = 0x08;
    public const byte StatusResetConnectionSkipTran = 0x10;

    public const byte TokColMetadata = 0x81;
    public const byte TokRow = 0xD1;
    public const byte TokDone = 0xFD;
    public const byte TokDoneProc = 0xFE;
    public const byte TokDoneInProc = 0xFF;
    public const byte TokEnvChange = 0xE3;
    public const byte TokError = 0xAA;
    public const byte TokInfo = 0xAB;
    public const byte TokLoginAck = 0xAD;
    public const byte TokReturnStatus = 0x79;

    public const ushort DoneFinal = 0x00;
    public const ushort DoneMore = 0x01;
    public const ushort DoneError = 0x02;
    public const ushort DoneCount = 0x10;
    public const ushort DoneAttn = 0x20;

    public const ushort CmdSelect = 0xC1;
    public const ushort CmdInsert = 0xC3;
    public const ushort CmdDelete = 0xC4;
    public const ushort CmdUpdate = 0xC5;
    public const ushort CmdOther = 0x00;

    // Data types
    public const byte Null = 0x1F;
    public const byte Int1 = 0x30, Bit = 0x32, Int2 = 0x34, Int4 = 0x38, DateTim4 = 0x3A, Flt4 = 0x3B,
      Money = 0x3C, DateTime = 0x3D, Flt8 = 0x3E, Money4 = 0x7A, Int8 = 0x7F;
    public const byte Guid = 0x24, IntN = 0x26, DateN = 0x28, TimeN = 0x29, DateTime2N = 0x2A,
      DateTimeOffsetN = 0x2B, Decimal = 0x37, Numeric = 0x3F, BitN = 0x68, DecimalN = 0x6A,
      NumericN = 0x6C, FltN = 0x6D, MoneyN = 0x6E, DateTimN = 0x6F;
    public const byte BigVarBinary = 0xA5, BigVarChar = 0xA7, BigBinary = 0xAD, BigChar = 0xAF,
      NVarChar = 0xE7, NChar = 0xEF, Text = 0x23, NText = 0x63, Image = 0x22, Xml = 0xF1;

    /// <summary>Collation sent with the login answer and with character columns:
    /// LCID 1033, case-insensitive, sort id 52 (SQL_Latin1_General_CP1_CI_AS).</summary>
    public static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };

    public static readonly DateTime BaseDate = new DateTime(1900, 1, 1);
  }

  /// <summary>Reads whole TDS messages (one or more packets up to EOM) and writes replies split
  /// into packets of the negotiated size.</summary>
  class TdsStream
  {
    readonly Stream _s;
    public int PacketSize = 4096;

    public TdsStream(Stream s) { _s = s; }

    /// <summary>Reads one message. Returns null when the client closed the connection.</summary>
    public byte[] ReadMessage(out byte type, out byte firstStatus)
    {
      type = 0; firstStatus = 0;
      var body = new MemoryStream();
      bool first = true;
      var header = new byte[8];
      while (true)
      {
        if (!ReadExact(header, 8)) return null;
        byte t = header[0], status = header[1];
        int len = (header[2] << 8) | header[3];
        if (len < 8) throw new IOException("bad TDS packet length " + len);
        var data = new byte[len - 8];
        if (!ReadExact(data, data.Length)) return null;
        if (first) { type = t; firstStatus = status; first = false; }
        body.Write(data, 0, data.Length);
        if ((status & TdsConst.StatusEom) != 0) break;
      }
      return body.ToArray();
    }

    bool ReadExact(byte[] buf, int n)
    {
      int got = 0;
      while (got < n)
      {
        int r;
        try { r = _s.Read(buf, got, n - got); }
        catch (IOException) { return false; }
        catch (ObjectDisposedException) { return false; }
        if (r <= 0) return false;
        got += r;
      }
      return true;
    }

    public void WriteMessage(byte type, byte[] payload)
    {
      int max = Math.Max(512, PacketSize) - 8;
      int off = 0;
      byte id = 1;
      do
      {
        int n = Math.Min(max, payload.Length - off);
        bool last = off + n >= payload.Length;
        var pkt = new byte[n + 8];
        pkt[0] = type;
        pkt[1] = last ? TdsConst.StatusEom : (byte)0;
        pkt[2] = (byte)((n + 8) >> 8); pkt[3] = (byte)(n + 8);
        // Every reply packet carries SPID 51, whereas SQL Server puts the session's own id in each
        // packet it sends.
        pkt[4] = 0; pkt[5] = 0x33; // SPID 51
        pkt[6] = id++; pkt[7] = 0;
        Buffer.BlockCopy(payload, off, pkt, 8, n);
        _s.Write(pkt, 0, pkt.Length);
        off += n;
      } while (off < payload.Length);
      _s.Flush();
    }
  }

  /// <summary>Little-endian reader over one message body.</summary>
  class TdsReader
  {
    readonly byte[] _b;
    public int Pos;
    public TdsReader(byte[] b, int pos = 0) { _b = b; Pos = pos; }
    public int Length { get { return _b.Length; } }
    public bool AtEnd { get { return Pos >= _b.Length; } }
    public byte Byte() { return _b[Pos++]; }
    public ushort UShort() { ushort v = (ushort)(_b[Pos] | (_b[Pos + 1] << 8)); Pos += 2; return v; }
    public short Short() { return (short)UShort(); }
    public int Int() { int v = BitConverter.ToInt32(_b, Pos); Pos += 4; return v; }
    public uint UInt() { uint v = BitConverter.ToUInt32(_b, Pos); Pos += 4; return v; }
    public long Long() { long v = BitConverter.ToInt64(_b, Pos); Pos += 8; return v; }
    public ulong ULong() { ulong v = BitConverter.ToUInt64(_b, Pos); Pos += 8; return v; }
    public float Float() { float v = BitConverter.ToSingle(_b, Pos); Pos += 4; return v; }
    public double Double() { double v = BitConverter.ToDouble(_b, Pos); Pos += 8; return v; }
    public byte[] Bytes(int n) { var r = new byte[n]; Buffer.BlockCopy(_b, Pos, r, 0, n); Pos += n; return r; }
    public string Unicode(int chars) { string s = Encoding.Unicode.GetString(_b, Pos, chars * 2); Pos += chars * 2; return s; }
    public string BVarChar() { int n = Byte(); return Unicode(n); }
    public string UsVarChar() { int n = UShort(); return Unicode(n); }
    public void Skip(int n) { Pos += n; }
  }

  /// <summary>Builds a reply message out of tokens.</summary>
  class TdsWriter
  {
    readonly MemoryStream _m = new MemoryStream();
    public int Length { get { return (int)_m.Length; } }
    public void Byte(byte b) { _m.WriteByte(b); }
    public void UShort(int v) { _m.WriteByte((byte)v); _m.WriteByte((byte)(v >> 8)); }
    public void Int(int v) { Raw(BitConverter.GetBytes(v)); }
    public void UInt(uint v) { Raw(BitConverter.GetBytes(v)); }
    public void Long(long v) { Raw(BitConverter.GetBytes(v)); }
    public void ULong(ulong v) { Raw(BitConverter.GetBytes(v)); }
    public void Double(double v) { Raw(BitConverter.GetBytes(v)); }
    public void Raw(byte[] b) { _m.Write(b, 0, b.Length); }
    public void BVarChar(string s) { s = s ?? ""; if (s.Length > 255) s = s.Substring(0, 255); Byte((byte)s.Length); Raw(Encoding.Unicode.GetBytes(s)); }
    public void UsVarChar(string s) { s = s ?? ""; UShort(s.Length); Raw(Encoding.Unicode.GetBytes(s)); }
    public byte[] ToArray() { return _m.ToArray(); }

    // ---- tokens ----

    public void EnvChange(byte type, string newValue, string oldValue)
    {
      byte[] nv = Encoding.Unicode.GetBytes(newValue ?? ""), ov = Encoding.Unicode.GetBytes(oldValue ?? "");
      Byte(TdsConst.TokEnvChange);
      UShort(1 + 1 + nv.Length + 1 + ov.Length);
      Byte(type);
      Byte((byte)(newValue ?? "").Length); Raw(nv);
      Byte((byte)(oldValue ?? "").Length); Raw(ov);
    }

    public void EnvChangeBytes(byte type, byte[] newValue, byte[] oldValue)
    {
      newValue = newValue ?? new byte[0]; oldValue = oldValue ?? new byte[0];
      Byte(TdsConst.TokEnvChange);
      UShort(1 + 1 + newValue.Length + 1 + oldValue.Length);
      Byte(type);
      Byte((byte)newValue.Length); Raw(newValue);
      Byte((byte)oldValue.Length); Raw(oldValue);
    }

    public void LoginAck(string progName)
    {
      byte[] name = Encoding.Unicode.GetBytes(progName);
      Byte(TdsConst.TokLoginAck);
      UShort(1 + 4 + 1 + name.Length + 4);
      Byte(1);                                   // interface: SQL_TSQL
      Raw(new byte[] { 0x74, 0x00, 0x00, 0x04 }); // TDS 7.4
      Byte((byte)progName.Length); Raw(name);
      Raw(new byte[] { 11, 0, 0x0B, 0xB8 });      // server version 11.0.3000
    }

    public void Message(bool error, int number, byte state, byte severity, string text, int line)
    {
      var body = new TdsWriter();
      body.Int(number); body.Byte(state); body.Byte(severity);
      // The server name in each error or info message is always ERPSTUB and the procedure name is
      // always empty, whereas SQL Server sends its own instance name and the name of the procedure
      // that raised the message.
      body.UsVarChar(text); body.BVarChar("ERPSTUB"); body.BVarChar(""); body.Int(line);
      byte[] b = body.ToArray();
      Byte(error ? TdsConst.TokError : TdsConst.TokInfo);
      UShort(b.Length);
      Raw(b);
    }

    public void Done(byte token, ushort status, ushort curCmd, long rowCount)
    {
      Byte(token); UShort(status); UShort(curCmd); Long(rowCount);
    }

    public void ReturnStatus(int value) { Byte(TdsConst.TokReturnStatus); Int(value); }
  }
}
