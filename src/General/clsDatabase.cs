/*
 * Static helpers that manage two shared connections held in clsGeneral and run small queries and
 * updates against them. One connection is a local SQL Server Compact database (ceConn), the other
 * a remote SQL Server (sqlConn). The connection helpers open, replace or close those shared
 * fields, and the lookup, balance, transfer-flag and version methods read the fields directly, so
 * the right connection must be open before they are called. The transaction helpers send BEGIN,
 * COMMIT and ROLLBACK text through a caller's SqlCommand and are meant to be called in that order
 * around the caller's own commands. IncBelgeNo produces the next document number by incrementing
 * the rightmost letter or digit with carry, using the alphabet rules in IncBelgeNoSonraki.
 */
using GalneNor.Sistem;
using System;
using System.Data.SqlClient;
using System.Data.SqlServerCe;
using System.Windows.Forms;

namespace GalneNor.General
{
  partial class clsDatabase
  {
    /// <summary>
    /// Yerel veri tabanına bağlantı yapar
    /// </summary>
    public static SqlCeConnection CEConnect(string database)
    {
      // Any failure to build or open the connection is swallowed and reported as null, so callers
      // must check for null; on success the caller receives an already open connection.
      try
      {
        SqlCeConnection conn = new SqlCeConnection("Data Source=" + database + ";Password=admin");
        conn.Open();
        return conn;

      }
      catch
      {
        return null;
      }

    }

    /// <summary>
    /// The port follows a comma, which is SQL Server's host,port form, e.g. server "srv" and port
    /// 1433 give "server=srv,1433". Unlike CEConnect, a failed Open still returns the connection
    /// object, left Closed, so callers test State rather than null.
    /// </summary>
    public static SqlConnection SQLConnect(string server, int serverPort, string database, 
      string user, string password, string applicationName)
    {
      SqlConnection conn = new SqlConnection("server=" + server + "," + 
        serverPort.ToString() + ";database=" + database +
        ";User ID=" + user + ";password=" + password + ";Application Name=" + applicationName);
      try
      {
        conn.Open();
        return conn;
      }
      catch
      {
        // Returning the unopened connection instead of null is what lets StartSqlConnect read its
        // State without a null check.
        return conn;
      }
    }

    /// <summary>
    /// Sql baðlantýsýný baþlatýr
    /// </summary>
    public static bool StartSqlConnect()
    {
      // A connection in any state other than Closed is closed before the shared field is replaced;
      // a non-null closed one is simply overwritten below.
      if (clsGeneral.sqlConn != null)
        if (clsGeneral.sqlConn.State != System.Data.ConnectionState.Closed)
        {
          clsGeneral.sqlConn.Close();
          clsGeneral.sqlConn = null;
        }

      // Settings come from clsGeneral.Ayarlar, with the stored password passed through GetPassword
      // first. The result becomes the shared sqlConn that firmaVersiyon and the callers' commands
      // use.
      clsGeneral.sqlConn =
        SQLConnect(clsGeneral.Ayarlar.server, clsGeneral.Ayarlar.serverPort, clsGeneral.Ayarlar.database, 
                   clsGeneral.Ayarlar.user, clsGeneral.Ayarlar.GetPassword(clsGeneral.Ayarlar.password), "AlteTix");

      // Closed here means Open failed inside SQLConnect; the failed connection object still stays
      // in clsGeneral.sqlConn.
      if (clsGeneral.sqlConn.State == System.Data.ConnectionState.Closed)
        return false;

      return true;
    }

    /// <summary>
    /// SQL Baðlantýsýný kapatýr
    /// </summary>
    public static void StopSqlConnect()
    {
      // Nulling the field after closing marks that no server connection exists; calling this when
      // it is already null does nothing.
      if (clsGeneral.sqlConn != null)
      {
        clsGeneral.sqlConn.Close();
        clsGeneral.sqlConn = null;
      }
    }

    /// <summary>
    /// Belge No alanýný bir sonrakine artýrýr
    /// </summary>
    public static string IncBelgeNo(string text)
    {
      // Default mode: Turkish letters are not stepped into, and without ingilizce p steps to r and
      // v and w step to y.
      return IncBelgeNo(text, false, false);
    }

    /// <summary>
    /// Walks from the last character toward the first, like an odometer: it increments the first
    /// letter or digit it meets and carries left on wrap-around. Characters IncBelgeNoSonraki does
    /// not know return null, stay unchanged and are skipped, so a carry passes over them. Example:
    /// "A-9" becomes "A-0" with a carry, "-" is skipped, then "A" becomes "B", giving "B-0". An
    /// empty string, or one with no letters or digits, comes back unchanged.
    /// </summary>
    public static string IncBelgeNo(string text, bool turkce, bool ingilizce)
    {
      // Göndericileri Taným
      string IncBelgeNo = null;
      int harfPos = 0;
      string nesne = null;
      string yeniBelgeNo = null;

      // Sonuncu harften başlayarak başa doğru git
      harfPos = text.Length - 1;
      while (harfPos >= 0)
      {
        // Harfi göndericilere gönder -------
        nesne = IncBelgeNoSonraki(text.Substring(harfPos, 1), turkce, ingilizce);

        // Yeni Belge Noyu Oluþtur --------------
        if (nesne != null)
        {
          // Rebuilds the string as prefix, new character, suffix, because a string cannot be
          // changed in place.
          yeniBelgeNo = "";
          if (harfPos > 0)
            yeniBelgeNo = text.Substring(0, harfPos);

          yeniBelgeNo = yeniBelgeNo + nesne;
          if (harfPos < text.Length - 1)
            yeniBelgeNo = yeniBelgeNo + text.Substring(harfPos + 1, text.Length - 1 - harfPos);

          text = yeniBelgeNo;
          // Only "a", "A" and "0" mean a carry, because IncBelgeNoSonraki returns them only when
          // wrapping from "z", "Z" or "9".
          if (nesne == "a" | nesne == "A" | nesne == "0")
          {
            // When the carry reaches index 0, a "1" is prepended whether the character is a letter
            // or a digit: "Z9" becomes "Z0", then "A0", then "1A0". If the leftmost character is a
            // separator the loop ends without the prefix, so "-9" becomes "-0".
            if (harfPos != 0)
            {
              harfPos = harfPos - 1;
              continue;
            }
            text = "1" + text;
          }
          // An increment without wrap ends the walk; characters to its left are left as they were.
          break;
        }

        // Reached only for a character that cannot be incremented; it stays in place and the walk
        // moves left.
        harfPos = harfPos - 1;
      }

      IncBelgeNo = text;
      return IncBelgeNo;
    }

    /// <summary>
    /// Harflerin sonraki harflerin karþýlýðý olarak döndürür
    /// </summary>
    private static string IncBelgeNoSonraki(string harf, bool turkce, bool ingilizce)
    {
      string IncBelgeNoSonraki = null;
      // Returns the successor of one character, or null if it is not a letter or digit known here.
      // With turkce, c, g, h, I, o, s and u step to their Turkish forms, which then step on to the
      // next Latin letter, e.g. c → ç → d; without turkce they go straight to the next Latin
      // letter.
      switch (harf)
      {
        // The Turkish letters are always recognized, even when turkce is false, so numbers that
        // already contain them still increment.
        case "Ç":
          IncBelgeNoSonraki = "D";
          break;

        case "ç":
          IncBelgeNoSonraki = "d";
          break;

        // Dotless ı steps to i and dotted İ steps to J, keeping the orders h, ı, i, j and H, I, İ,
        // J.
        case "ı":
          IncBelgeNoSonraki = "i";
          break;

        case "İ":
          IncBelgeNoSonraki = "J";
          break;

        case "ğ":
          IncBelgeNoSonraki = "h";
          break;

        case "Ğ":
          IncBelgeNoSonraki = "H";
          break;

        case "ü":
          IncBelgeNoSonraki = "v";
          break;

        case "Ü":
          IncBelgeNoSonraki = "V";
          break;

        case "ş":
          IncBelgeNoSonraki = "t";
          break;

        case "Ş":
          IncBelgeNoSonraki = "T";
          break;

        case "ö":
          IncBelgeNoSonraki = "p";
          break;

        case "Ö":
          IncBelgeNoSonraki = "P";
          break;

        // When ingilizce is false, q, w and x are never produced, but if present they are still
        // incremented by the default branch (q → r, x → y).
        case "p":
          if (ingilizce)
          {
            IncBelgeNoSonraki = "q";
            break;
          }
          IncBelgeNoSonraki = "r";
          break;

        case "P":
          if (ingilizce)
          {
            IncBelgeNoSonraki = "Q";
            break;
          }
          IncBelgeNoSonraki = "R";
          break;

        case "v":
          if (ingilizce)
          {
            IncBelgeNoSonraki = "w";
          }
          else
          {
            IncBelgeNoSonraki = "y";
          }
          break;

        case "V":
          if (ingilizce)
          {
            IncBelgeNoSonraki = "W";
          }
          else
          {
            IncBelgeNoSonraki = "Y";
          }
          break;

        case "w":
          if (ingilizce)
          {
            IncBelgeNoSonraki = "x";
          }
          else
          {
            IncBelgeNoSonraki = "y";
          }
          break;

        case "W":
          if (ingilizce)
          {
            IncBelgeNoSonraki = "X";
          }
          else
          {
            IncBelgeNoSonraki = "Y";
          }
          break;

        case "c":
          if (turkce)
          {
            IncBelgeNoSonraki = "ç";
          }
          else
            IncBelgeNoSonraki = "d";
          break;

        case "C":
          if (turkce)
          {
            IncBelgeNoSonraki = "Ç";
          }
          else
            IncBelgeNoSonraki = "D";
          break;

        case "h":
          if (turkce)
          {
            IncBelgeNoSonraki = "ı";
          }
          else
            IncBelgeNoSonraki = "i";
          break;

        case "I":
          if (turkce)
          {
            IncBelgeNoSonraki = "İ";
          }
          else
            IncBelgeNoSonraki = "J";
          break;

        case "g":
          if (turkce)
          {
            IncBelgeNoSonraki = "ğ";
          }
          else
            IncBelgeNoSonraki = "h";
          break;

        case "G":
          if (turkce)
          {
            IncBelgeNoSonraki = "Ğ";
          }
          else
            IncBelgeNoSonraki = "H";
          break;

        case "o":
          if (turkce)
          {
            IncBelgeNoSonraki = "ö";
          }
          else
            IncBelgeNoSonraki = "p";
          break;

        case "O":
          if (turkce)
          {
            IncBelgeNoSonraki = "Ö";
          }
          else
            IncBelgeNoSonraki = "P";
          break;

        case "s":
          if (turkce)
          {
            IncBelgeNoSonraki = "ş";
          }
          else
            IncBelgeNoSonraki = "t";
          break;

        case "S":
          if (turkce)
          {
            IncBelgeNoSonraki = "Ş";
          }
          else
            IncBelgeNoSonraki = "T";
          break;

        case "u":
          if (turkce)
          {
            IncBelgeNoSonraki = "ü";
          }
          else
            IncBelgeNoSonraki = "v";
          break;

        case "U":
          if (turkce)
          {
            IncBelgeNoSonraki = "Ü";
          }
          else
            IncBelgeNoSonraki = "V";
          break;

        // The wrap cases are matched before default so the code-point increment never goes past z,
        // Z or 9.
        case "z":
          IncBelgeNoSonraki = "a";
          break;

        case "Z":
          IncBelgeNoSonraki = "A";
          break;

        case "9":
          IncBelgeNoSonraki = "0";
          break;

        default:
          // ASCII A–Z, a–z and 0–9 step to the next code point, e.g. 'b' (98) → 'c' (99). Anything
          // else, such as punctuation, spaces or unlisted accented letters, returns null, so
          // IncBelgeNo skips it.
          if ((harf[0] >= 65 & harf[0] <= 90) |
              (harf[0] >= 97 & harf[0] <= 122) |
              (harf[0] >= 48 & harf[0] <= 57))
          {
            IncBelgeNoSonraki = ((char)(harf[0] + 1)).ToString();
          }
          else
            IncBelgeNoSonraki = null;
          break;
      }

      return IncBelgeNoSonraki;
    }

    /// <summary>
    /// Compact Database
    /// </summary>
    public static bool CompactDatabase()
    {
      try
      {
        // The wait cursor is restored in finally, whether compaction succeeds or fails.
        Cursor.Current = Cursors.WaitCursor;
        string FullPath = clsGeneral.LocalDB;
        SqlCeEngine engine = new SqlCeEngine("Data Source = " + FullPath + ";Password=admin");
        // The shared local connection is closed first because SQL Server Compact cannot compact a
        // database that has an open connection. If ceConn is null this throws and the method
        // returns false.
        clsGeneral.ceConn.Close();
        // A null destination compacts the database in place, using the engine's own connection
        // string.
        engine.Compact(null);
        engine.Dispose();
        // ceConn is replaced by a fresh connection, which is null if reopening fails.
        clsGeneral.ceConn = clsDatabase.CEConnect(clsGeneral.LocalDB);
        return true;
      }
      catch (Exception ex)
      {
        // Reopens only if the shared connection exists and was left closed, so the rest of the
        // program can keep using it after a failed compaction.
        if (clsGeneral.ceConn != null && clsGeneral.ceConn.State == System.Data.ConnectionState.Closed)
          clsGeneral.ceConn = clsDatabase.CEConnect(clsGeneral.LocalDB);
        return false;
      }
      finally
      {
        Cursor.Current = Cursors.Default;
      }
    }

    /// <summary>
    /// Cari hesap bakiyesini günceller
    /// </summary>
    /// <param name="cariID"></param>
    /// <param name="tutar"></param>
    public static void cariIslemBakiyeIsle(int cariID, double tutar)
    {
      try
      {
        SqlCeCommand cmd = new SqlCeCommand();
        cmd.Connection = clsGeneral.ceConn;
        // Adds tutar to the running balance instead of overwriting it, so a negative amount lowers
        // it, e.g. islemBakiye 100 with tutar -30 becomes 70. An unknown cariID updates no rows
        // and raises no error.
        cmd.CommandText = "update cari set islemBakiye=islemBakiye + @tutar where cariID=@cariiD";
        cmd.Parameters.AddWithValue("@tutar", tutar);
        cmd.Parameters.AddWithValue("@cariiD", cariID);
        cmd.ExecuteNonQuery();
        cmd.Dispose();
      }
      catch (Exception ex)
      {
        MessageBox.Show("Hata: " + ex.Message);
        // The error is shown and then rethrown, so the caller can still abandon or roll back its
        // own work.
        throw;
      }
    }

    /// <summary>
    /// Stok bilgisini bul
    /// </summary>
    public static clsStokBilgi stokBilgisiAl(int stokID)
    {
      // A varyantID of 0 means no variant lookup; the variant code and name come back empty.
      return stokBilgisiAl(stokID, 0);
    }

    public static clsStokBilgi stokBilgisiAl(int stokID, int varyantID)
    {
      // Created before the try so the catch can show whatever stock fields were read before the
      // failure. A missing stock or variant row leaves those fields at their defaults rather than
      // returning null; null comes back only when an exception occurs.
      clsStokBilgi stokBilgi = new clsStokBilgi();
      try
      {
        SqlCeCommand cmd = new SqlCeCommand();
        cmd.Connection = clsGeneral.ceConn;
        cmd.CommandText = "select stokID, stokKod, stokAdi from stok where stokID=" + stokID.ToString();
        SqlCeDataReader dr = cmd.ExecuteReader();
        if (dr.Read())
        {
          stokBilgi.stokID = (int)dr["stokID"];
          stokBilgi.stokKod = dr["stokKod"].ToString();
          stokBilgi.stokAdi = dr["stokAdi"].ToString();
        }
        dr.Close();

        // Set even when no variant is asked for, so callers get empty strings rather than null
        // here; varyantID is assigned only when a variant row is found.
        stokBilgi.varyantKod = "";
        stokBilgi.varyantAdi = "";
        if (varyantID != 0)
        {
          // The same command is reused with new text once the first reader has been closed.
          cmd.CommandText = "select varyantID, varyantKod, varyantAdi from varyant where varyantID=" + varyantID.ToString();
          dr = cmd.ExecuteReader();
          if (dr.Read())
          {
            stokBilgi.varyantID = (int)dr["varyantID"];
            stokBilgi.varyantKod = dr["varyantKod"].ToString();
            stokBilgi.varyantAdi = dr["varyantAdi"].ToString();
          }
          dr.Close();
        }
        // When varyantID is 0, dr still refers to the first reader, already closed, which is
        // disposed here.
        dr.Dispose();
        cmd.Dispose();

        return stokBilgi;
      }
      catch (Exception ex)
      {
        MessageBox.Show("Hata (#1): " + ex.Message + "\nSid:" + stokBilgi.stokID.ToString() + "\nSko:" +
          stokBilgi.stokKod + "\nSad:" + stokBilgi.stokAdi);
        return null;
      }
    }

    public static clsProjectBilgi projeBilgisiAl(int projeID)
    {
      // As in stokBilgisiAl, an unknown projeID yields an object with default fields; only
      // exceptions, reported through clsError.Error, give null.
      clsProjectBilgi Bilgi = new clsProjectBilgi();
      try
      {
        SqlCeCommand cmd = new SqlCeCommand();
        cmd.Connection = clsGeneral.ceConn;
        cmd.CommandText = "select projeID, projeKod, projeAdi from proje where projeID=" + projeID.ToString();
        SqlCeDataReader dr = cmd.ExecuteReader();
        if (dr.Read())
        {
          Bilgi.projeID = (int)dr["projeID"];
          Bilgi.projeKod = dr["projeKod"].ToString();
          Bilgi.projeAdi = dr["projeAdi"].ToString();
        }
        dr.Close();
        dr.Dispose();
        cmd.Dispose();

        return Bilgi;
      }
      catch (Exception ex)
      {
        clsError.Error(ex);
        return null;
      }
    }

    /// <summary>
    /// Cari Bilgi Ara
    /// </summary>
    public static clsCariBilgi cariBilgisiAl(int cariID)
    {
      // Same lookup pattern against the cari table: a missing row gives default fields, and an
      // exception gives null.
      clsCariBilgi cariBilgi = new clsCariBilgi();
      try
      {
        SqlCeCommand cmd = new SqlCeCommand();
        cmd.Connection = clsGeneral.ceConn;
        cmd.CommandText = "select cariID, cariKod, cariAdi from cari where cariID=" + cariID.ToString();
        SqlCeDataReader dr = cmd.ExecuteReader();
        if (dr.Read())
        {
          cariBilgi.cariID = (int)dr["cariID"];
          cariBilgi.cariKod = dr["cariKod"].ToString();
          cariBilgi.cariAdi = dr["cariAdi"].ToString();
        }
        dr.Close();
        dr.Dispose();
        cmd.Dispose();

        return cariBilgi;
      }
      catch (Exception ex)
      {
        clsError.Error(ex);
        return null;
      }
    }

    /// <summary>
    /// The transaction is driven by T-SQL text on the caller's command, so later commands on the
    /// same connection belong to it until commitTran or roolbackTran. Parameters are cleared so
    /// leftovers from the caller's previous statement are not sent. CommandText is left holding
    /// this statement, so callers must set their own text next. Failures are shown but not
    /// rethrown.
    /// </summary>
    public static void beginTran(SqlCommand cmd)
    {
      try
      {
        cmd.Parameters.Clear();

        cmd.CommandText = "BEGIN TRANSACTION";
        cmd.ExecuteNonQuery();
      }
      catch (Exception ex)
      {
        MessageBox.Show("Hata: " + ex.Message);
      }
    }

    public static void commitTran(SqlCommand cmd)
    {
      try
      {
        cmd.Parameters.Clear();
        // The @@TRANCOUNT guard turns the commit into a no-op when no transaction is open. Unlike
        // begin and rollback, a failure here is rethrown so the caller can roll back.
        cmd.CommandText = "IF @@TRANCOUNT > 0 COMMIT TRANSACTION";
        cmd.ExecuteNonQuery();
      }
      catch (Exception ex)
      {
        MessageBox.Show("Hata: " + ex.Message);
        throw;
      }
    }

    public static void roolbackTran(SqlCommand cmd)
    {
      try
      {
        cmd.Parameters.Clear();

        // Guarded the same way, so it does nothing when no transaction is open; errors are shown
        // but not rethrown, so calling it from a caller's catch block does not throw again.
        cmd.CommandText = "IF @@TRANCOUNT > 0 ROLLBACK";
        cmd.ExecuteNonQuery();
      }
      catch (Exception ex)
      {
        MessageBox.Show("Hata: " + ex.Message);
      }
    }

    /// <summary>
    /// Logo firma versiyonunu döndürür
    /// </summary>
    public static int firmaVersiyon()
    {
      try
      {
        SqlCommand cmd = new SqlCommand();
        cmd.Connection = clsGeneral.sqlConn;
        // Packs the three version parts into one integer, e.g. 2, 5, 3 gives 20503, which orders
        // versions numerically while minor and release stay below 100. It needs the open server
        // connection from StartSqlConnect and takes the company number from Logo_Firma in
        // settings.
        cmd.CommandText = "select MAJVERSNR * 10000 + MINVERSNR * 100 + RELVERSNR from L_CAPIFIRM where NR=" +
          clsGeneral.Ayarlar.Logo_Firma.ToString();
        // If no row matches, ExecuteScalar returns null and the cast throws; the catch turns that
        // into 0, so 0 means the version could not be read.
        int _Version = (int)cmd.ExecuteScalar();
        cmd.Dispose();

        return _Version;
      }
      catch (Exception ex)
      {
        MessageBox.Show("Hata: " + ex.Message);
        return 0;
      }
    }

    public static void transferIsle(string tablo, int ID)
    {
      try
      {
        SqlCeCommand cmd = new SqlCeCommand();
        cmd.Connection = clsGeneral.ceConn;
        // The table name is spliced into the SQL text, so it must name a local table that has id
        // and transfer columns; only the row id is sent as a parameter. Errors are shown, not
        // rethrown, so the caller is not told whether the row was marked.
        cmd.CommandText = "update " + tablo + " set transfer = 1 where id=@iD";
        cmd.Parameters.AddWithValue("@iD", ID);
        cmd.ExecuteNonQuery();
        cmd.Dispose();
      }
      catch (Exception ex)
      {
        MessageBox.Show("Hata: " + ex.Message);
      }
    }
  }
}
