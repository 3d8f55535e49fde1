// Stand-in for the ERP's SQL Server: reads the typed parameter values (TYPE_INFO + data) that
// SqlClient puts in an RPC request (MS-TDS 2.2.5.4–2.2.5.5).
using System;
using System.Globalization;
using System.Linq;
using System.Text;

namespace ErpServer
{
  static class TypedValue
  {
    static Encoding _ansi;
    static Encoding Ansi
    {
      get
      {
        if (_ansi == null)
        {
          try { _ansi = Encoding.GetEncoding(1252); }
          catch (Exception) { _ansi = Encoding.GetEncoding("iso-8859-1"); }
        }
        return _ansi;
      }
    }

    public static object Read(TdsReader r, out ColType type)
    {
      byte t = r.Byte();
      switch (t)
      {
        case TdsConst.Null: type = ColType.Unknown; return null;
        case TdsConst.Int1: type = ColType.TinyInt; return (long)r.Byte();
        case TdsConst.Bit: type = ColType.Bit; return r.Byte() != 0;
        case TdsConst.Int2: type = ColType.SmallInt; return (long)r.Short();
        case TdsConst.Int4: type = ColType.Int; return (long)r.Int();
        case TdsConst.Int8: type = ColType.BigInt; return r.Long();
        case TdsConst.Flt4: type = ColType.Float; return (double)r.Float();
        case TdsConst.Flt8: type = ColType.Float; return r.Double();
        case TdsConst.Money: type = ColType.Float; return Money8(r);
        case TdsConst.Money4: type = ColType.Float; return r.Int() / 10000.0;
        case TdsConst.DateTime: type = ColType.DateTime; return DateTime8(r);
        case TdsConst.DateTim4: type = ColType.DateTime; return DateTime4(r);

        case TdsConst.IntN:
          {
            r.Byte();
            int len = r.Byte();
            type = ColType.Int;
            switch (len)
            {
              case 0: return null;
              case 1: type = ColType.TinyInt; return (long)r.Byte();
              case 2: type = ColType.SmallInt; return (long)r.Short();
              case 4: return (long)r.Int();
              default: type = ColType.BigInt; return r.Long();
            }
          }
        case TdsConst.BitN:
          {
            r.Byte(); int len = r.Byte(); type = ColType.Bit;
            return len == 0 ? null : (object)(r.Byte() != 0);
          }
        case TdsConst.FltN:
          {
            r.Byte(); int len = r.Byte(); type = ColType.Float;
            if (len == 0) return null;
            return len == 4 ? (double)r.Float() : r.Double();
          }
        case TdsConst.MoneyN:
          {
            r.Byte(); int len = r.Byte(); type = ColType.Float;
            if (len == 0) return null;
            return len == 4 ? r.Int() / 10000.0 : Money8(r);
          }
        case TdsConst.DateTimN:
          {
            r.Byte(); int len = r.Byte(); type = ColType.DateTime;
            if (len == 0) return null;
            return len == 4 ? DateTime4(r) : DateTime8(r);
          }
        case TdsConst.DecimalN:
        case TdsConst.NumericN:
          {
            r.Byte(); r.Byte(); int scale = r.Byte();
            int len = r.Byte(); type = ColType.Float;
            if (len == 0) return null;
            bool positive = r.Byte() == 1;
            var mag = r.Bytes(len - 1);
            var big = new System.Numerics.BigInteger(mag.Concat(new byte[] { 0 }).ToArray()); // little-endian, unsigned
            // Decimal and numeric parameters come back as a double, so digits beyond a double's
            // precision are lost, whereas SQL Server keeps the exact value.
            double v = (double)big / Math.Pow(10, scale);
            return positive ? v : -v;
          }
        case TdsConst.Guid:
          {
            r.Byte(); int len = r.Byte(); type = ColType.NVarChar;
            return len == 0 ? null : (object)new Guid(r.Bytes(16)).ToString().ToUpperInvariant();
          }
        case TdsConst.DateN:
          {
            int len = r.Byte(); type = ColType.DateTime;
            if (len == 0) return null;
            var b = r.Bytes(3);
            return new DateTime(1, 1, 1).AddDays(b[0] | (b[1] << 8) | (b[2] << 16));
          }
        case TdsConst.TimeN:
          {
            int scale = r.Byte(); int len = r.Byte(); type = ColType.NVarChar;
            if (len == 0) return null;
            return TimeSpan.FromTicks(TimeTicks(r.Bytes(len), scale)).ToString();
          }
        case TdsConst.DateTime2N:
        case TdsConst.DateTimeOffsetN:
          {
            int scale = r.Byte(); int len = r.Byte(); type = ColType.DateTime;
            if (len == 0) return null;
            int tlen = len - 3 - (t == TdsConst.DateTimeOffsetN ? 2 : 0);
            long ticks = TimeTicks(r.Bytes(tlen), scale);
            var b = r.Bytes(3);
            // The two offset bytes are skipped, so a datetimeoffset parameter yields its stored
            // UTC date and time with the offset dropped, whereas SQL Server keeps the offset.
            if (t == TdsConst.DateTimeOffsetN) r.Skip(2);
            return new DateTime(1, 1, 1).AddDays(b[0] | (b[1] << 8) | (b[2] << 16)).AddTicks(ticks);
          }
        case TdsConst.NVarChar:
        case TdsConst.NChar:
        case TdsConst.BigVarChar:
        case TdsConst.BigChar:
          {
            int max = r.UShort();
            // The parameter's collation is skipped, so varchar and char text is always decoded
            // with code page 1252 (or ISO-8859-1 where 1252 is unavailable), whereas SQL Server
            // decodes by the collation the client sent.
            r.Skip(5); // collation
            type = ColType.NVarChar;
            bool unicode = t == TdsConst.NVarChar || t == TdsConst.NChar;
            byte[] data = max == 0xFFFF ? Plp(r) : Short(r);
            if (data == null) return null;
            return unicode ? Encoding.Unicode.GetString(data) : Ansi.GetString(data);
          }
        case TdsConst.BigVarBinary:
        case TdsConst.BigBinary:
          {
            int max = r.UShort();
            type = ColType.NVarChar;
            return max == 0xFFFF ? Plp(r) : Short(r);
          }
        case TdsConst.NText:
        case TdsConst.Text:
        case TdsConst.Image:
          {
            r.Int(); // max length
            if (t != TdsConst.Image) r.Skip(5);
            type = ColType.NVarChar;
            int len = r.Int();
            if (len < 0) return null;
            var data = r.Bytes(len);
            if (t == TdsConst.Image) return data;
            return t == TdsConst.NText ? Encoding.Unicode.GetString(data) : Ansi.GetString(data);
          }
        default:
          // Parameter types with no case above, such as xml, are refused with an exception,
          // whereas SQL Server accepts them.
          throw new TSqlException(8016, "Parameter data type 0x" + t.ToString("X2") + " is not supported by this stand-in.");
      }
    }

    static byte[] Short(TdsReader r)
    {
      int len = r.UShort();
      return len == 0xFFFF ? null : r.Bytes(len);
    }

    static byte[] Plp(TdsReader r)
    {
      ulong total = r.ULong();
      if (total == 0xFFFFFFFFFFFFFFFF) return null;
      var m = new System.IO.MemoryStream();
      while (true)
      {
        uint chunk = r.UInt();
        if (chunk == 0) break;
        var b = r.Bytes((int)chunk);
        m.Write(b, 0, b.Length);
      }
      return m.ToArray();
    }

    static double Money8(TdsReader r)
    {
      long hi = r.Int();
      uint lo = r.UInt();
      return ((hi << 32) | lo) / 10000.0;
    }

    static DateTime DateTime8(TdsReader r)
    {
      int days = r.Int();
      uint ticks = r.UInt();
      return TdsConst.BaseDate.AddDays(days).AddMilliseconds(Math.Round(ticks * 10 / 3.0));
    }

    static DateTime DateTime4(TdsReader r)
    {
      int days = r.UShort(), mins = r.UShort();
      return TdsConst.BaseDate.AddDays(days).AddMinutes(mins);
    }

    static long TimeTicks(byte[] b, int scale)
    {
      long v = 0;
      for (int i = b.Length - 1; i >= 0; i--) v = (v << 8) | b[i];
      for (int i = scale; i < 7; i++) v *= 10;
      return v;
    }
  }
}
