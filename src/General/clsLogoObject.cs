/*
 * Keeps one TCP connection to the object server in clsGeneral.LObjectClient and sends documents
 * over it one request at a time. StartLObjectConnect drops any old connection, connects within ten
 * seconds and stores the client. Each Send method serializes its document with
 * clsIletisim.SerializeToString and passes it with its message type to Gonder, which writes the
 * request and blocks for the reply. A connection must be opened first, because Gonder returns
 * false without sending when no connected client is stored.
 */
using System;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Windows.Forms;
using GalneNor.Siniflar;

namespace GalneNor.General
{
    /// <summary>
    /// The program's client of the object server, which posts documents into the ERP. Each
    /// message is a 4-byte little-endian length and UTF-8 text: the message type
    /// (clsIletisim.enumType) on the first line, then the document as XML. The server answers
    /// the same way with "OK", or "ERROR " and its reason.
    /// </summary>
    public static class clsLogoObject
    {
        /// <summary>
        /// Milliseconds allowed for each send and receive on the connection; a read that blocks
        /// longer throws inside Gonder and is reported there.
        /// </summary>
        private const int zamanAsimi = 30000;

        public static bool StartLObjectConnect()
        {
            return StartLObjectConnect(clsGeneral.Ayarlar);
        }

        public static bool StartLObjectConnect(clsAyarlar ayarlar)
        {
            // Closing first means at most one connection is stored; if the new attempt fails, none
            // is stored.
            StopLObjectConnect();
            TcpClient client = new TcpClient();
            try
            {
                IAsyncResult r = client.BeginConnect(ayarlar.LObjectServer, ayarlar.LObjectPort, null, null);
                // BeginConnect plus a wait gives a ten-second connect limit; on timeout the
                // SocketException jumps to the catch, which closes the half-open client.
                if (!r.AsyncWaitHandle.WaitOne(10000))
                    throw new SocketException((int)SocketError.TimedOut);
                client.EndConnect(r);
                // Both timeouts are set before the client is published, so every later Gonder call
                // inherits them.
                client.ReceiveTimeout = client.SendTimeout = zamanAsimi;
                clsGeneral.LObjectClient = client;
                return true;
            }
            catch
            {
                // Any failure, including a bad host name or a refused port, returns false without
                // a message.
                client.Close();
                return false;
            }
        }

        public static void StopLObjectConnect()
        {
            if (clsGeneral.LObjectClient != null)
            {
                clsGeneral.LObjectClient.Close();
                clsGeneral.LObjectClient = null;
            }
        }

        public static bool ServisTestObject(clsAyarlar ayarlar)
        {
            // Sends an empty body, so the message is just ServisTest and a newline, 11 bytes; true
            // means the server answered OK.
            return Gonder(clsIletisim.enumType.ServisTest, "");
        }

        public static bool SendSatisIrsaliyeToServerObject(clsSatisIrsaliye fis)
        {
            return Gonder(clsIletisim.enumType.SatisIrsaliye, clsIletisim.SerializeToString(fis));
        }

        public static bool SendAlisIrsaliyeToServerObject(clsAlisIrsaliye fis)
        {
            return Gonder(clsIletisim.enumType.AlisIrsaliye, clsIletisim.SerializeToString(fis));
        }

        public static bool SendOneOnlineSiparisToSatisToServerObject(clsOnlineSiparis fis)
        {
            return Gonder(clsIletisim.enumType.SiparisSatis, clsIletisim.SerializeToString(fis));
        }

        public static bool SendOneOnlineSiparisToAlisToServerObject(clsOnlineSiparis fis)
        {
            return Gonder(clsIletisim.enumType.SiparisAlis, clsIletisim.SerializeToString(fis));
        }

        public static bool SendOneOnlineAmbarFisiToServerObject(clsAmbarFisiOnline fis)
        {
            return Gonder(clsIletisim.enumType.AmbarFisi, clsIletisim.SerializeToString(fis));
        }

        public static bool SendOneOnlineTalepToAmbarFisiToServerObject(clsOnlineTalepFisi fis)
        {
            return Gonder(clsIletisim.enumType.TalepAmbarFisi, clsIletisim.SerializeToString(fis));
        }

        public static bool SendDevirFisiToServerObject(clsDevirFisi fis)
        {
            return Gonder(clsIletisim.enumType.DevirFisi, clsIletisim.SerializeToString(fis));
        }

        public static bool SendFireFisiToServerObject(GalneNor.Classes.ClassWastageFiche fis)
        {
            return Gonder(clsIletisim.enumType.FireFisi, clsIletisim.SerializeToString(fis));
        }

        public static bool SendSarfFisiToServerObject(clsSarfFisi fis)
        {
            return Gonder(clsIletisim.enumType.SarfFisi, clsIletisim.SerializeToString(fis));
        }

        public static bool SendOneToplamaIcinAmbarFisiToServerObject(clsToplamaFisi fis)
        {
            return Gonder(clsIletisim.enumType.ToplamaAmbarFisi, clsIletisim.SerializeToString(fis));
        }

        public static bool SendOneToplamaKontrolIcinIrsaliyeToServerObject(clsToplamaKontrolFisi fis)
        {
            return Gonder(clsIletisim.enumType.ToplamaKontrolIrsaliye, clsIletisim.SerializeToString(fis));
        }

        public static bool SendOneAracYuklemeIcinAmbarFisiIrsaliyeToServerObject(clsAracYuklemeFisi fis)
        {
            return Gonder(clsIletisim.enumType.AracYuklemeAmbarFisi, clsIletisim.SerializeToString(fis));
        }

        public static bool SendOneUretimMalzemeToplamaIcinAmbarFisiToServerObject(clsUrerimMalzemeToplamaFisi fis)
        {
            return Gonder(clsIletisim.enumType.UretimToplamaAmbarFisi, clsIletisim.SerializeToString(fis));
        }

        public static bool SendHizliUretimToServerObject(GalneNor.Classes.ClassQuickProduction fis)
        {
            return Gonder(clsIletisim.enumType.HizliUretim, clsIletisim.SerializeToString(fis));
        }

        /// <summary>
        /// The caller chooses the message type, so one payload class can go out under more than one
        /// enum value.
        /// </summary>
        public static bool SendSayimEmailToServerObject(clsSayimEmail email, clsIletisim.enumType tip)
        {
            return Gonder(tip, clsIletisim.SerializeToString(email));
        }

        /// <summary>
        /// Sends one message on the open connection and waits for the answer. A refusal is shown
        /// to the user; a lost connection returns false.
        /// </summary>
        private static bool Gonder(clsIletisim.enumType tip, string xml)
        {
            try
            {
                // Connected reports the state of the last socket operation, so a link dropped
                // since then is only found when the write or read below throws.
                if (clsGeneral.LObjectClient == null || !clsGeneral.LObjectClient.Connected)
                    return false;
                NetworkStream stream = clsGeneral.LObjectClient.GetStream();
                BinaryWriter writer = new BinaryWriter(stream);
                // Length is counted in UTF-8 bytes, not characters: ServisTest and a newline plus
                // a 200-character ASCII body gives 211, and each Turkish letter such as ş adds two
                // bytes.
                byte[] mesaj = Encoding.UTF8.GetBytes(tip.ToString() + "\n" + xml);
                // BinaryWriter writes the int as four little-endian bytes, so 211 goes out as D3
                // 00 00 00 ahead of the message.
                writer.Write(mesaj.Length);
                writer.Write(mesaj);
                // Flushing before reading makes the whole request reach the server before this
                // thread blocks on the answer.
                writer.Flush();

                BinaryReader reader = new BinaryReader(stream);
                int uzunluk = reader.ReadInt32();
                string cevap = Encoding.UTF8.GetString(reader.ReadBytes(uzunluk));
                // Only the exact text OK counts as success; anything else, including a short read,
                // is shown as a refusal and returns false.
                if (cevap == "OK")
                    return true;
                MessageBox.Show("Sunucu belgeyi kabul etmedi: " + cevap, "Dikkat");
            }
            catch (Exception ex)
            {
                // Connection and timeout errors are shown with their message and also return
                // false, so the result alone does not tell a refusal from a lost link.
                MessageBox.Show("Sunucu bağlantı hatası: " + ex.Message, "Dikkat");
            }
            return false;
        }
    }
}
