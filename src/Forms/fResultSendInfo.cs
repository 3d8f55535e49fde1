/*
 * Sends the device's pending records in a fixed order and logs one line per step in the list. The
 * SQL connection is opened first, and orders, cash collections, cheques/notes and then each
 * pending count go over it. Next the pending ids of the five local document tables are gathered.
 * The object-server connection is opened only if at least one id exists. Each document is loaded
 * by id and sent, and Belge marks it only on success. Both connections are stopped and the
 * progress window is closed in finally, on every exit path.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using System.Windows.Forms;
using GalneNor.General;
using GalneNor.Siniflar;
using GalneNor.Sistem;

namespace GalneNor.Forms
{
    /// <summary>
    /// Bilgi Gönder: sends what was saved on the device and not sent yet. Orders, collections
    /// and counts go to the ERP database; the dispatches and fiches saved locally go to the
    /// object server. Each sender marks what it sent (transfer = 1); the list shows each step.
    /// </summary>
    public class fResultSendInfo : fResultBase
    {
        public fResultSendInfo()
        {
            InitializeComponent();
            this.Text = "Bilgi Gönder";
        }

        private void Yaz(string ne, bool sonuc)
        {
            listBilgi.Items.Add(ne + (sonuc ? ": gönderildi" : ": GÖNDERİLEMEDİ"));
            // DoEvents lets the list repaint between the blocking sends; without it the lines
            // would appear only at the end.
            Application.DoEvents();
        }

        /// <summary>
        /// The ids of a local table's rows that are not sent yet.
        /// </summary>
        private static List<int> Bekleyenler(string tablo)
        {
            List<int> liste = new List<int>();
            // The table name is joined into the SQL text; this form passes only fixed table names.
            // Each id value is cast to int, so the column must hold ints.
            SqlCeCommand cmd = new SqlCeCommand("select id from " + tablo + " where transfer = 0", clsGeneral.ceConn);
            SqlCeDataReader dr = cmd.ExecuteReader();
            while (dr.Read())
                liste.Add((int)dr["id"]);
            dr.Close();
            cmd.Dispose();
            return liste;
        }

        private void cmdGonder_Click(object sender, EventArgs e)
        {
            listBilgi.Items.Clear();
            // Show is non-modal, so this handler keeps running while the progress window is up.
            fResultMessage mesaj = new fResultMessage("Bilgi Gönder", true, 1);
            mesaj.Show();
            try
            {
                mesaj.MesajGoster("Lütfen bekleyiniz.\nUzak sunucu bağlantısı yapılıyor...");
                if (!clsDatabase.StartSqlConnect())
                {
                    listBilgi.Items.Add("Uzak server a bağlanılamadı!");
                    // Returning here still runs finally, which closes the progress window.
                    return;
                }
                mesaj.MesajGoster("Siparişler gönderiliyor...");
                Yaz("Siparişler", clsDatabase.SendSiparisToServer());
                mesaj.MesajGoster("Tahsilatlar gönderiliyor...");
                Yaz("Nakit tahsilatlar", clsDatabase.SendNakitTahsilatToServer());
                Yaz("Çek/senetler", clsDatabase.SendCekSenetToServer());
                mesaj.MesajGoster("Sayımlar gönderiliyor...");
                // Counts are sent one at a time, and each gets its own log line.
                foreach (int id in Bekleyenler("sayim"))
                    Yaz("Sayım " + id, clsDatabase.SendSayimToServer(id));

                List<int> satis = Bekleyenler("satisIrsaliye"), alis = Bekleyenler("alisIrsaliye");
                List<int> devir = Bekleyenler("devirFisi"), fire = Bekleyenler("fireFisi"), sarf = Bekleyenler("sarfFisi");
                // When nothing is pending, the object-server connection is never opened.
                if (satis.Count + alis.Count + devir.Count + fire.Count + sarf.Count == 0)
                    return;
                mesaj.MesajGoster("Belgeler gönderiliyor...");
                if (!clsLogoObject.StartLObjectConnect())
                {
                    listBilgi.Items.Add("Servis bağlantısı yapılamadı!");
                    return;
                }
                // The document is loaded and sent while Belge's arguments are evaluated, so Belge
                // receives only the result. An exception from any load or send skips all remaining
                // documents and is passed to clsError.
                foreach (int id in satis)
                    Belge("Satış irsaliyesi " + id, "satisIrsaliye", id, clsLogoObject.SendSatisIrsaliyeToServerObject(clsSatisIrsaliye.Load(id)));
                foreach (int id in alis)
                    Belge("Alış irsaliyesi " + id, "alisIrsaliye", id, clsLogoObject.SendAlisIrsaliyeToServerObject(clsAlisIrsaliye.Load(id)));
                foreach (int id in devir)
                    Belge("Devir fişi " + id, "devirFisi", id, clsLogoObject.SendDevirFisiToServerObject(clsDevirFisi.Load(id)));
                foreach (int id in fire)
                    Belge("Fire fişi " + id, "fireFisi", id, clsLogoObject.SendFireFisiToServerObject(GalneNor.Classes.ClassWastageFiche.Load(id)));
                foreach (int id in sarf)
                    Belge("Sarf fişi " + id, "sarfFisi", id, clsLogoObject.SendSarfFisiToServerObject(clsSarfFisi.Load(id)));
            }
            catch (Exception ex)
            {
                clsError.Error(this, ex);
            }
            finally
            {
                clsDatabase.StopSqlConnect();
                clsLogoObject.StopLObjectConnect();
                mesaj.Close();
                mesaj.Dispose();
            }
        }

        private void Belge(string ne, string tablo, int id, bool sonuc)
        {
            // Only successful sends are marked; a failed row is left untouched, so Bekleyenler
            // returns it again on the next run.
            if (sonuc)
                clsDatabase.transferIsle(tablo, id);
            Yaz(ne, sonuc);
        }

        private void cmdKapat_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #region Windows Form Designer generated code
        private System.Windows.Forms.ListBox listBilgi;
        private System.Windows.Forms.Button cmdGonder;
        private System.Windows.Forms.Button cmdKapat;

        private void InitializeComponent()
        {
            this.listBilgi = new System.Windows.Forms.ListBox();
            this.cmdGonder = new System.Windows.Forms.Button();
            this.cmdKapat = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // listBilgi
            // 
            this.listBilgi.Location = new System.Drawing.Point(0, 20);
            this.listBilgi.Name = "listBilgi";
            this.listBilgi.Size = new System.Drawing.Size(240, 264);
            this.listBilgi.TabIndex = 0;
            // 
            // cmdGonder
            // 
            this.cmdGonder.Location = new System.Drawing.Point(111, 291);
            this.cmdGonder.Name = "cmdGonder";
            this.cmdGonder.Size = new System.Drawing.Size(60, 26);
            this.cmdGonder.TabIndex = 1;
            this.cmdGonder.Text = "Gönder";
            this.cmdGonder.Click += new System.EventHandler(this.cmdGonder_Click);
            // 
            // cmdKapat
            // 
            this.cmdKapat.Location = new System.Drawing.Point(177, 291);
            this.cmdKapat.Name = "cmdKapat";
            this.cmdKapat.Size = new System.Drawing.Size(60, 26);
            this.cmdKapat.TabIndex = 2;
            this.cmdKapat.Text = "Kapat";
            this.cmdKapat.Click += new System.EventHandler(this.cmdKapat_Click);
            // 
            // fResultSendInfo
            // 
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.Controls.Add(this.listBilgi);
            this.Controls.Add(this.cmdGonder);
            this.Controls.Add(this.cmdKapat);
            this.Name = "fResultSendInfo";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
