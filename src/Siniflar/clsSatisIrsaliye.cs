/*
 * Models a sales dispatch note with bindable header fields, customer and project codes, and a
 * BindingList of lines, and computes its totals in TotalCal. Each line gets an amount and up to
 * two chained discounts, where the second applies to what remains after the first. A footer
 * discount then applies to the net of all lines and is spread back over each line by percentage
 * before VAT is computed per line. Load reads the header from satisIrsaliye, the lines from
 * satisIrsaliyeSub and a DIVUNIT per line from the barkod table. It then calls TotalCal so
 * discounts and totals are rederived, while Net and GenelIndirim are computed on read.
 */
using System;
using System.Linq;
using System.Data.SqlServerCe;
using System.ComponentModel;
using System.Windows.Forms;
using GalneNor.General;

namespace GalneNor.Siniflar
{
    public class clsSatisIrsaliye : clsBaseClass
    {
        public DateTime createTarih;
        private string _belgeNo = "";
        private DateTime _tarih = System.DateTime.Now;
        private string _cariKod;
        private string _cariAdi;
        private string _projeKod;
        private string _projeAdi;
        /// <summary>
        /// Public field with no change notification; Load fills it from the plasiyerID column.
        /// </summary>
        public int plasiyerID = 0;

        private string _aciklama1 = "";
        private string _aciklama2 = "";
        private string _aciklama3 = "";
        private string _aciklama4 = "";

        private double _cariBakiye = 0;
        private double _toplamMiktar = 0;
        private double _toplamTutar = 0;
        private double _toplamIndirim = 0;
        private double _toplamKdv = 0;
        private double _altIndTutar = 0;

        public bool iade { get; set; }
        public int satisIrsaliyeID { get; set; }
        public DateTime tarih
        {
            get { return _tarih; }
            set { _tarih = value; OnPropertyChanged("tarih"); }
        }
        public int depoID { get; set; }
        public string belgeNo
        {
            get { return _belgeNo; }
            set { _belgeNo = value; OnPropertyChanged("belgeNo"); }
        }
        public int cariID { get; set; }
        public string cariKod
        {
            get { return _cariKod; }
            set { _cariKod = value; OnPropertyChanged("cariKod"); }
        }
        public string cariAdi
        {
            get { return _cariAdi; }
            set { _cariAdi = value; OnPropertyChanged("cariAdi"); }
        }
        public int projeID { get; set; }
        public string projeKod
        {
            get { return _projeKod; }
            set { _projeKod = value; OnPropertyChanged("projeKod"); }
        }
        public string projeAdi
        {
            get { return _projeAdi; }
            set { _projeAdi = value; OnPropertyChanged("projeAdi"); }
        }
        public string aciklama1
        {
            get { return _aciklama1; }
            set { _aciklama1 = value; OnPropertyChanged("aciklama1"); }
        }
        public string aciklama2
        {
            get { return _aciklama2; }
            set { _aciklama2 = value; OnPropertyChanged("aciklama2"); }
        }
        public string aciklama3
        {
            get { return _aciklama3; }
            set { _aciklama3 = value; OnPropertyChanged("aciklama3"); }
        }
        public string aciklama4
        {
            get { return _aciklama4; }
            set { _aciklama4 = value; OnPropertyChanged("aciklama4"); }
        }
        public double cariBakiye
        {
            get { return _cariBakiye; }
            set { _cariBakiye = value; OnPropertyChanged("cariBakiye"); }
        }
        public double toplamMiktar
        {
            get { return _toplamMiktar; }
            set { _toplamMiktar = value; OnPropertyChanged("toplamMiktar"); }
        }
        /// <summary>
        /// This setter and the other total setters also raise Net, and the discount setters raise
        /// GenelIndirim. Bound views thereby refresh these computed properties, which have no
        /// setter of their own.
        /// </summary>
        public double toplamTutar
        {
            get { return _toplamTutar; }
            set { _toplamTutar = value; OnPropertyChanged("toplamTutar"); OnPropertyChanged("Net"); }
        }
        public double toplamIndirim
        {
            get { return _toplamIndirim; }
            set { _toplamIndirim = value; OnPropertyChanged("toplamIndirim"); OnPropertyChanged("GenelIndirim"); OnPropertyChanged("Net"); }
        }
        public double toplamKdv
        {
            get { return _toplamKdv; }
            set { _toplamKdv = value; OnPropertyChanged("toplamKdv"); OnPropertyChanged("Net"); }
        }
        /// <summary>
        /// Line discounts from all rows plus the footer discount amount.
        /// </summary>
        public double GenelIndirim
        {
            get { return _toplamIndirim + altIndTutar; }
        }
        /// <summary>
        /// Example: tutar 50, line discounts 9.5, footer discount 4.05 and VAT 7.29 give Net 50 -
        /// 9.5 - 4.05 + 7.29 = 43.74.
        /// </summary>
        public double Net
        {
            get { return toplamTutar - toplamIndirim - altIndTutar + toplamKdv; }
        }

        #region "Alt Toplam"

        /// <summary>
        /// In TotalCal, 0 means no footer discount, 1 means altIndYuzde drives the amount, and 2
        /// means altIndTutar drives the percentage; any other value leaves both as they are.
        /// </summary>
        public int altIndType { get; set; }
        /// <summary>
        /// Plain property with no notification; TotalCal overwrites it in modes 0 and 2.
        /// </summary>
        public double altIndYuzde { get; set; }
        public double altIndTutar
        {
            get { return _altIndTutar; }
            set { _altIndTutar = value; OnPropertyChanged("altIndTutar"); OnPropertyChanged("GenelIndirim"); OnPropertyChanged("Net"); }
        }

        #endregion



        public BindingList<clsDetay> detay = new BindingList<clsDetay>();

        /// <summary>
        /// Recomputes all amounts and totals in two passes. The first pass derives each line's
        /// amount and discounts and sums them. The footer discount is then resolved against that
        /// summed net, and the second pass applies it to each line and sums the VAT. The order
        /// matters: the footer percentage depends on the first pass's totals, and the per-line VAT
        /// depends on that percentage.
        /// </summary>
        public void TotalCal()
        {
            // Exceptions are swallowed, so a failure leaves the totals summed only as far as the
            // code got.
            try
            {
                toplamMiktar = 0;
                toplamTutar = 0;
                toplamIndirim = 0;
                toplamKdv = 0;
                //tutarları oluştur
                for (int i = 0; i < detay.Count; i++)
                {
                    //tutara göre hesabı
                    detay[i].tutar = Math.Round(detay[i].birimFiyat * detay[i].miktar, 2);

                    // In this switch, 0 clears the first discount, 1 computes the amount from the
                    // percentage of tutar, and 2 computes the percentage from the entered amount.
                    // Any other value keeps the stored pair, which is still added to
                    // toplamIndirim. Example: tutar 50 at 10 percent gives indTutar1 5.
                    switch (detay[i].indType1)
                    {
                        case 0: //yok ise
                            detay[i].indType1 = 0;
                            detay[i].indYuzde1 = 0;
                            detay[i].indTutar1 = 0;
                            break;
                        case 1: //İskonto Yüzde ise
                            detay[i].indTutar1 = Math.Round(detay[i].tutar * detay[i].indYuzde1 / 100, 2);
                            break;
                        case 2: //İskonto tutar ise
                            // If tutar is 0, this double division yields NaN or infinity rather
                            // than throwing.
                            detay[i].indYuzde1 = (detay[i].indTutar1 * 100) / detay[i].tutar;
                            break;
                    }
                    // The second discount works on tutar minus indTutar1. With 50 and 5, a 10
                    // percent second discount gives round(45 * 10 / 100, 2) = 4.5, so the line's
                    // discounts total 9.5. Mode 2 divides by that remainder and gives NaN or
                    // infinity when it is 0.
                    switch (detay[i].indType2)
                    {
                        case 0: //yok ise
                            detay[i].indType2 = 0;
                            detay[i].indYuzde2 = 0;
                            detay[i].indTutar2 = 0;
                            break;
                        case 1: //Yuzde
                            detay[i].indTutar2 = Math.Round((detay[i].tutar - detay[i].indTutar1) * detay[i].indYuzde2 / 100, 2);
                            break;
                        case 2: //tutar
                            detay[i].indYuzde2 = (detay[i].indTutar2 * 100) / (detay[i].tutar - detay[i].indTutar1);
                            break;
                    }

                    toplamMiktar = toplamMiktar + detay[i].miktar;
                    toplamTutar = toplamTutar + detay[i].tutar;
                    toplamIndirim = toplamIndirim + detay[i].indTutar1 + detay[i].indTutar2;
                }

                // The footer discount works on the lines' net after both discounts: 50 - 9.5 =
                // 40.5 at 10 percent gives altIndTutar 4.05. In mode 2 the percentage is derived
                // from the stored amount, and a zero net gives NaN or infinity.
                switch (altIndType)
                {
                    case 0:
                        altIndYuzde = 0;
                        altIndTutar = 0;
                        break;
                    case 1:
                        altIndTutar = Math.Round((toplamTutar - toplamIndirim) * altIndYuzde / 100, 2);
                        break;
                    case 2:
                        altIndYuzde = (altIndTutar * 100) / (toplamTutar - toplamIndirim);
                        break;
                }

                //alt indirim satırlara aynı oranda yaymalıyız
                for (int i = 0; i < detay.Count; i++)
                {
                    // Each line's share of the footer discount is its own net times altIndYuzde,
                    // rounded separately, so the summed shares can differ by cents from
                    // altIndTutar. Example: 40.5 - round(40.5 * 10 / 100, 2) = 36.45.
                    detay[i].toplam = detay[i].tutar - detay[i].indTutar1 - detay[i].indTutar2 - Math.Round((detay[i].tutar - detay[i].indTutar1 - detay[i].indTutar2) * altIndYuzde / 100, 2);
                    // VAT is taken on the line total after all discounts: 36.45 at kdv 20 gives
                    // 7.29, which is added to toplamKdv.
                    detay[i].kdvTutar = Math.Round(detay[i].toplam * detay[i].kdv / 100, 2);
                    toplamKdv += detay[i].kdvTutar;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Builds the note from the header row matching ID and its lines. It returns an empty note
        /// when no header matches, and null after showing a message box if any step throws.
        /// </summary>
        public static clsSatisIrsaliye Load(int ID)
        {
            try
            {
                clsSatisIrsaliye fis = new clsSatisIrsaliye();
                SqlCeCommand myqu = new SqlCeCommand();
                SqlCeCommand alt_qu = new SqlCeCommand();
                SqlCeCommand bulk_qu = new SqlCeCommand();
                // All three commands share clsGeneral.ceConn, which must be open before the first
                // ExecuteReader. The line reader and each barcode reader are opened while the
                // header reader is still open.
                alt_qu.Connection = clsGeneral.ceConn;
                myqu.Connection = clsGeneral.ceConn;
                bulk_qu.Connection = clsGeneral.ceConn;
                myqu.CommandText = "SELECT * FROM satisIrsaliye WHERE id=" + ID.ToString();

                SqlCeDataReader reader = myqu.ExecuteReader();
                if (reader.Read())
                {
                    // Direct casts throw on DBNull or a differently typed column, which sends Load
                    // to the catch and a null result.
                    fis.satisIrsaliyeID = (int)reader["id"];
                    fis.iade = (bool)reader["iade"];
                    fis.cariID = (int)reader["cariID"];

                    clsDatabase.clsCariBilgi cr = clsDatabase.cariBilgisiAl(fis.cariID);
                    if (cr != null)
                    {
                        fis.cariKod = cr.cariKod;
                        fis.cariAdi = cr.cariAdi;
                    }


                    fis.tarih = (DateTime)reader["tarih"];
                    fis.createTarih = (DateTime)reader["createTarih"];
                    fis.plasiyerID = (int)reader["plasiyerID"];
                    // The stored footer mode, percentage and amount are loaded as they are.
                    // TotalCal then zeroes both in mode 0, recomputes the amount in mode 1, or
                    // recomputes the percentage in mode 2.
                    fis.altIndType = (int)reader["altindType"];
                    fis.altIndYuzde = (double)reader["altindYuzde"];
                    fis.altIndTutar = (double)reader["altindTutar"];
                    fis.belgeNo = reader["belgeNo"].ToString();
                    fis.aciklama1 = reader["aciklama1"].ToString();
                    fis.aciklama2 = reader["aciklama2"].ToString();
                    fis.aciklama3 = reader["aciklama3"].ToString();
                    fis.aciklama4 = reader["aciklama4"].ToString();

                    fis.depoID = (int)reader["depoID"];
                    fis.projeID = (int)reader["projeID"];
                    clsDatabase.clsProjectBilgi pr = clsDatabase.projeBilgisiAl(fis.projeID);
                    if (pr != null)
                    {
                        fis.projeKod = pr.projeKod;
                        fis.projeAdi = pr.projeAdi;
                    }

                    //satırlar
                    alt_qu.CommandText = "SELECT * FROM satisIrsaliyeSub WHERE satisIrsaliyeID=" + ID.ToString();
                    SqlCeDataReader rd = alt_qu.ExecuteReader();

                    while (rd.Read())
                    {
                        clsDetay row = new clsDetay();
                        fis.detay.Add(row);
                        row.stokID = (int)rd["stokID"];
                        row.varyantID = (int)rd["varyantID"];
                        clsDatabase.clsStokBilgi stk = clsDatabase.stokBilgisiAl(row.stokID, row.varyantID);
                        if (stk != null)
                        {
                            row.stokKod = stk.stokKod;
                            row.stokAdi = stk.stokAdi;
                            row.varyantKod = stk.varyantKod;
                            row.varyantAdi = stk.varyantAdi;
                        }

                        row.birimFiyat = (double)rd["birimFiyat"];
                        row.miktar = (double)rd["miktar"];
                        row.birim = rd["birim"].ToString();
                        row.kdv = (double)rd["kdv"];
                        // Both discount pairs are loaded raw; TotalCal rederives one value of each
                        // pair from the other according to its type.
                        row.indType1 = (int)rd["indType1"];
                        row.indYuzde1 = (double)rd["indYuzde1"];
                        row.indTutar1 = (double)rd["indTutar1"];
                        row.indType2 = (int)rd["indType2"];
                        row.indYuzde2 = (double)rd["indYuzde2"];
                        row.indTutar2 = (double)rd["indTutar2"];
                        row.CON1 = (double)rd["CON1"];
                        row.CON2 = (double)rd["CON2"];

                        row.USREF = (int)rd["USREF"];
                        row.UOMREF = (int)rd["UOMREF"];
                        // Stays 0 when the stock has no barcode row.
                        row.DIVUNIT = 0;

                        //barkodtaki DIVUNIT'in bulunması
                        SqlCeCommand bulnacok_fis = new SqlCeCommand();
                        bulnacok_fis.Connection = clsGeneral.ceConn;
                        // The query has no ORDER BY, so for a stock with several barcode rows the
                        // value comes from whichever row the reader returns first. The (short)
                        // unboxing requires the column to hold a 16-bit integer; otherwise the
                        // cast throws and Load returns null.
                        bulnacok_fis.CommandText = "select DIVUNIT from barkod where stokID=" + row.stokID.ToString();
                        SqlCeDataReader rd_bulnacok_fis = bulnacok_fis.ExecuteReader();
                        if (rd_bulnacok_fis != null)
                        {
                            if (rd_bulnacok_fis.Read())
                                row.DIVUNIT = (short)rd_bulnacok_fis["DIVUNIT"];
                        }
                        rd_bulnacok_fis.Close();
                        rd_bulnacok_fis.Dispose();
                        bulnacok_fis.Dispose();
                    }

                    rd.Close();
                }

                reader.Close();
                reader.Dispose();
                if (myqu != null)
                    myqu.Dispose();
                if (alt_qu != null)
                    alt_qu.Dispose();

                if (bulk_qu != null)
                    bulk_qu.Dispose();

                // Runs even when no header row was found, giving all-zero totals.
                fis.TotalCal();
                return fis;
            }
            catch (Exception ex)
            {
                // The message shows the "Hata (#2): " prefix with the exception text, and the
                // caller gets null and must handle it.
                MessageBox.Show("Hata (#2): " + ex.Message.ToString());
                return null;
            }
        }

        //Detay sınıfı
        public class clsDetay : baseFicheDetail
        {
            public clsDetay()
            {
            }
        }
    }
}
