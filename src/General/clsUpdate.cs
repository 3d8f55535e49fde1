/*
 * Checks a downloaded version list for a newer build of this program and, if one is listed,
 * downloads a zip and unpacks it into the program folder. WebDosyaKopyala copies a URL into a
 * local file and shows the running byte count on a progress form. UpgradeKontrol calls it twice,
 * first for the version XML and then for the package, and keeps one fResultMessage form open
 * across both downloads. The running executable is renamed to .DEL before extraction, and the next
 * check deletes that leftover when it starts.
 */
using System;
using System.Data;
using System.Xml;
using System.Net;
using System.IO;
using System.Windows.Forms;
using GalneNor.General;
using GalneNor.Forms;
using GalneNor.Sistem;



namespace GalneNor.General
{
    class clsUpdate
    {
        /// <summary>
        /// Reads the response in chunks of up to 10001 bytes and writes each chunk to the target
        /// file as it arrives. Any exception makes the method return false, so the caller learns
        /// only whether the copy succeeded. A non-empty Mesaj needs a non-null frmMesaj1, because
        /// otherwise the progress call throws and the result is false.
        /// </summary>
        public static bool WebDosyaKopyala(string Url, string HedefDosya, string Mesaj, fResultMessage frmMesaj1)
        {
            try
            {
                HttpWebRequest httpWebRequest = (HttpWebRequest)HttpWebRequest.Create(Url);
                HttpWebResponse httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse();
                Stream stream = httpWebResponse.GetResponseStream();
                byte[] buffer = new byte[10001];
                int bufSize = Convert.ToInt32(buffer.Length);
               
                FileStream fileStream = new FileStream(HedefDosya, FileMode.OpenOrCreate, FileAccess.Write);
                int HTTPbyteSize = 0;
                while (true)
                {
                    int byteSize = stream.Read(buffer, 0, bufSize);
                    // A read that returns 0 marks the end of the body; shorter reads are normal,
                    // and only the count returned is written.
                    if (byteSize == 0)
                        break;
                    fileStream.Write(buffer, 0, byteSize);
                    HTTPbyteSize = (HTTPbyteSize + byteSize);
                    if (!string.IsNullOrEmpty(Mesaj))
                        frmMesaj1.MesajGoster(Mesaj + "\r" + HTTPbyteSize);
                }
                stream.Close();
                fileStream.Close();
                return true;
            }
            catch
            {
                return false;
            }
        }
        public static bool UpgradeKontrol()
        {
            bool b = false;

            DataSet ds = new DataSet();
            DataTable myDataTable = null;
            bool isUpgrade = false;
            string upgradeAdresi = null;

            fResultMessage Mesaj = new fResultMessage("Program Güncelleme", false, 1);
            Mesaj.Show();
            b = false;
            // File.Delete does nothing when the file is missing. Removing an old .DEL here lets
            // the rename below succeed, because File.Move fails when the target file already
            // exists.
            System.IO.File.Delete(clsGeneral.upgradeEXEAdi + ".DEL");
            System.IO.File.Delete(clsGeneral.upgradeDosya);
            Mesaj.MesajGoster("Versiyon bilgileri çekiliyor...");
            if (WebDosyaKopyala(clsGeneral.upgradeURL, clsGeneral.upgradeDosya, "Versiyon bilgileri çekiliyor...", Mesaj) == false)
            {
                Mesaj.Close();
                Mesaj.Dispose();
                return false;
            }

            XmlReaderSettings xmlSettings = new XmlReaderSettings();
            // A downloaded file that contains a DTD makes ReadXml throw instead of being
            // processed.
            xmlSettings.ProhibitDtd = true;
            using (XmlReader xmlReader = XmlReader.Create(clsGeneral.upgradeDosya, xmlSettings))
            {
                ds.ReadXml(xmlReader);
            }
            myDataTable = ds.Tables["Program"];
            for (int i = 0; i <= myDataTable.Rows.Count-1; i++)
            {
                if (myDataTable.Rows[i]["Program_ismi"].ToString() == clsGeneral.upgradeProgram && myDataTable.Rows[i]["Versiyon"].ToString().CompareTo(clsGeneral.ProgVersion.Substring(0,11)) > 0)
                {
                    isUpgrade = true;
                    upgradeAdresi = myDataTable.Rows[i]["Kaynak"].ToString();
                    break;
                }
            }
            ds = null;
            System.IO.File.Delete(clsGeneral.upgradeDosya);
            if (isUpgrade == true)
            {
                Mesaj.MesajGoster("Program versiyonu yükseltiliyor...");
                if (WebDosyaKopyala(upgradeAdresi, clsGeneral.upgradeEXEAdi + ".zip", "Program versiyonu yükseltiliyor...", Mesaj) == true)
                {
                    Mesaj.MesajGoster("Dosya çözülüyor...");
                    System.IO.File.Move(clsGeneral.upgradeEXEAdi + ".exe", clsGeneral.upgradeEXEAdi + ".DEL");
                    clsZipExtract.ExtractZipFile( clsGeneral.upgradeEXEAdi + ".zip", null, clsGeneral.ProgramPath);
                    Mesaj.MesajGoster("Güncelleme işleniyor...");
                    System.IO.File.Delete(clsGeneral.upgradeEXEAdi + ".zip");
                    MessageBox.Show("Programın versiyonu yükseltildi. \nLütfen programı yeniden başlatın.");
                    // True is returned only after download and extraction both finish. A newer
                    // version whose download fails shows a message, and the method returns false.
                    b = true;
                }
                else
                {
                    MessageBox.Show("Program çekilemedi");
                }
            }
            Mesaj.Close();
            Mesaj.Dispose();
            return b;
        }

    }  // Class
} // namespace
