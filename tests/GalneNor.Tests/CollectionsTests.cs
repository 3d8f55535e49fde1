/*
 * Exercises the cheque/note roll and cash collection screens. A customer is picked through the
 * select dialog, and the document is saved locally. The customer's islemBakiye is lowered by the
 * amount, then the clsDatabase send routine is checked against the ERP tables it fills. A third
 * test saves with missing input on both screens, checking the refusal messages and that no row was
 * written. Dialogs are answered by handlers registered with Ortam.Sonraki just before the action
 * that opens them.
 */
using System;
using System.Data.SqlServerCe;
using System.Linq;
using System.Windows.Forms;
using GalneNor.Forms;
using GalneNor.General;
using Xunit;

using static GalneNor.Tests.Ortam;

namespace GalneNor.Tests
{
    public class CollectionsTests
    {
        private static void CariEkle()
        {
            // Customer 7 starts with islemBakiye 0, so the balances asserted later equal minus the
            // saved amounts.
            new SqlCeCommand("insert into cari (cariID, cariKod, cariAdi, cariBakiye, islemBakiye) values (7, 'C007', 'Yedi Ticaret', 5000, 0)", clsGeneral.ceConn).ExecuteNonQuery();
        }

        /// <summary>
        /// The customer picker lists the local customers and the first one is taken, as a tap on
        /// its row and Seç do.
        /// </summary>
        private static void CariSec(Form ekran)
        {
            // The handler is registered before the button that opens the picker. cmdBul_Click
            // fills the list and cmdSec_Click takes the current row, the first one.
            Ortam.Sonraki(f =>
            {
                if (!(f is fResultSelect)) return false;
                Ortam.Cagir(f, "cmdBul_Click", null, EventArgs.Empty);
                Ortam.Cagir(f, "cmdSec_Click", null, EventArgs.Empty);
                return true;
            });
            Ortam.Cagir(ekran, "cmdCariSelect_Click", null, EventArgs.Empty);
        }

        [Fact]
        public void CekRoll_ThreeMonthlyInstalments_IsSavedLowersTheBalanceAndReachesCsrollCscard()
        {
            Ortam.Baslat();
            CariEkle();
            using (Sunucu s = Sunucu.Erp())
            {
                // The constructor argument picks the document kind. 1 is saved with type = 1,
                // while 2 in the refusal test opens the note entry screen.
                FormCekSenet ekran = new FormCekSenet(1);
                ekran.Show();
                Application.DoEvents();
                CariSec(ekran);
                // One item entry asks for 3 documents of 1000 each. The first is due 2025-01-31
                // with serial A009, and the bank name is on the item dialog's second tab.
                Ortam.Sonraki(f =>
                {
                    if (!(f is fCekSenetItem)) return false;
                    Ortam.Bul<TextBox>(f, "textSayi").Text = "3";
                    Ortam.Bul<DateTimePicker>(f, "dtVade").Value = new DateTime(2025, 1, 31);
                    Ortam.Bul<TextBox>(f, "textTutar").Text = "1000";
                    Ortam.Bul<TextBox>(f, "textSeriNo").Text = "A009";
                    Ortam.Bul<TabControl>(f, "tabItem").SelectedIndex = 1;
                    Ortam.Bul<TextBox>(f, "textBankaAdi").Text = "Ziraat";
                    f.DialogResult = DialogResult.OK;
                    return true;
                });
                Ortam.Cagir(ekran, "cmdEkle_Click", null, EventArgs.Empty);
                Ortam.Cagir(ekran, "cmdSave_Click", null, EventArgs.Empty);
                Assert.Equal(DialogResult.OK, ekran.DialogResult);
                ekran.Dispose();

                // 3 × 1000 = 3000 on the header, with belgeAdet 3.
                Assert.Equal(3000.0, Yerel("select toplamTutar from cekSenet where cariID = 7 and belgeAdet = 3 and type = 1"));
                string satirlar = "";
                SqlCeDataReader dr = new SqlCeCommand("select seriNo, vade from cekSenetSub order by id", clsGeneral.ceConn).ExecuteReader();
                while (dr.Read())
                    satirlar += dr["seriNo"] + " " + ((DateTime)dr["vade"]).ToString("yyyy-MM-dd") + ",";
                dr.Close();
                // Serials count up from A009. Each next due date is one month on, held to that
                // month's last day: 31 January, then 28 February, then 31 March.
                Assert.Equal("A009 2025-01-31,A010 2025-02-28,A011 2025-03-31,", satirlar);
                // islemBakiye falls from 0 by the roll total, to -3000.
                Assert.Equal(-3000.0, Yerel("select islemBakiye from cari where cariID = 7"));

                // The send runs inside the ERP using block. The roll becomes one CSROLL row with 3
                // documents, three CSCARD rows and three CSTRANS rows.
                Assert.True(clsDatabase.SendCekSenetToServer());
                Assert.Equal(1, Convert.ToInt32(s.Sql("select count(*) from LG_001_01_CSROLL where CARDREF = 7 and DOCCOUNT = 3 and TOTAL = 3000")));
                Assert.Equal(3, Convert.ToInt32(s.Sql("select count(*) from LG_001_01_CSCARD where DOC = 1 and AMOUNT = 1000 and BANKNAME = 'Ziraat'")));
                Assert.Equal(3, Convert.ToInt32(s.Sql("select count(*) from LG_001_01_CSTRANS")));
                Assert.Equal(3000.0, Convert.ToDouble(s.Sql("select sum(TOTAL) from LG_001_01_PAYTRANS where CARDREF = 7")));
                // The local header is marked sent once the ERP rows exist.
                Assert.Equal(true, Yerel("select transfer from cekSenet"));
            }
        }

        [Fact]
        public void NakitTahsilat_IsSavedLowersTheBalanceAndReachesClficheClflinePaytrans()
        {
            Ortam.Baslat();
            CariEkle();
            using (Sunucu s = Sunucu.Erp())
            {
                FormNakitTahsilat ekran = new FormNakitTahsilat();
                ekran.Show();
                Application.DoEvents();
                CariSec(ekran);
                Ortam.Bul<TextBox>(ekran, "textTutar").Text = "250";
                Ortam.Bul<TextBox>(ekran, "textAciklama").Text = "elden";
                Ortam.Cagir(ekran, "cmdSave_Click", null, EventArgs.Empty);
                Assert.Equal(DialogResult.OK, ekran.DialogResult);
                ekran.Dispose();

                Assert.Equal(250.0, Yerel("select tutar from nakitTahsilat where cariID = 7 and aciklama = 'elden' and transfer = 0"));
                // Collecting 250 takes islemBakiye from 0 to -250.
                Assert.Equal(-250.0, Yerel("select islemBakiye from cari where cariID = 7"));

                // The cash send writes one fiche, one line and one payment row for customer 7,
                // then marks the local row sent.
                Assert.True(clsDatabase.SendNakitTahsilatToServer());
                Assert.Equal(1, Convert.ToInt32(s.Sql("select count(*) from LG_001_01_CLFICHE where CLCARDREF = 7")));
                Assert.Equal(1, Convert.ToInt32(s.Sql("select count(*) from LG_001_01_CLFLINE where CLIENTREF = 7 and AMOUNT = 250")));
                Assert.Equal(1, Convert.ToInt32(s.Sql("select count(*) from LG_001_01_PAYTRANS where CARDREF = 7 and TOTAL = 250")));
                Assert.Equal(true, Yerel("select transfer from nakitTahsilat"));
            }
        }

        [Fact]
        public void WithoutCustomerOrDocuments_SavingIsRefused()
        {
            Ortam.Baslat();
            Ortam.Mesajlar.Clear();
            FormCekSenet senet = new FormCekSenet(2);
            senet.Show();
            Application.DoEvents();
            Assert.Equal("Senet Girişi", senet.Text);
            // No customer is chosen yet, so adding and saving both run with no customer set.
            Ortam.Cagir(senet, "cmdEkle_Click", null, EventArgs.Empty);
            Ortam.Cagir(senet, "cmdSave_Click", null, EventArgs.Empty);
            // The picker is answered by setting ID 7 directly with OK, without listing. No cari
            // row exists in this test.
            Ortam.Sonraki(f =>
            {
                fResultSelect sec = f as fResultSelect;
                if (sec == null) return false;
                sec.ID = 7;
                sec.DialogResult = DialogResult.OK;
                return true;
            });
            Ortam.Cagir(senet, "cmdCariSelect_Click", null, EventArgs.Empty);
            // A customer is now set but no document was added, which draws the no-documents
            // message.
            Ortam.Cagir(senet, "cmdSave_Click", null, EventArgs.Empty);
            senet.Dispose();

            FormNakitTahsilat nakit = new FormNakitTahsilat();
            nakit.Show();
            Application.DoEvents();
            Ortam.Cagir(nakit, "cmdSave_Click", null, EventArgs.Empty);
            nakit.Dispose();

            // The customer prompt appears exactly twice over the three customerless actions on the
            // two screens.
            Assert.Equal(2, Ortam.Mesajlar.Count(m => m.Contains("Cari seçiniz")));
            Assert.Contains(Ortam.Mesajlar, m => m.Contains("Cani boş  geçilemez !"));
            Assert.Contains(Ortam.Mesajlar, m => m.Contains("Hiç bir belge girilmedi"));
            // Neither screen wrote a row.
            Assert.Equal(0, Convert.ToInt32(Yerel("select count(*) from cekSenet")) + Convert.ToInt32(Yerel("select count(*) from nakitTahsilat")));
        }
    }
}
