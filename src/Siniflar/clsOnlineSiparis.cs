/*
 * Holds an open sales or purchase order read from the ERP tables, so the user can enter how much
 * of each line goes out now. Load reads the header and open lines over the shared SqlClient
 * connection and adds item rows to detay with the entered quantity at zero. It attaches each
 * discount row either to the item row read before it or to the order-wide genelIndirim list.
 * TotalCal rebuilds line amounts, discount bases, each line's share of the order-wide discount,
 * VAT and the totals, so it must run again after quantities or discounts change.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using GalneNor.General;
using System.Data.SqlClient;

namespace GalneNor.Siniflar
{
    /// <summary>
    /// Open sales or purchase order loaded from the ERP database, to be delivered as a dispatch;
    /// holds header fields, lines with their ordered and shipped amounts, discounts and running
    /// totals that raise change notifications for bound controls.
    /// </summary>
    public class clsOnlineSiparis : clsBaseClass
    {
        /// <summary>
        /// A new order object is dated now; Load does not read a date, so fisTarih keeps this
        /// value.
        /// </summary>
        private DateTime _fisTarih = System.DateTime.Now;
        private string _fisNo;
        private string _belgeNo = "";
        private string _cariKod;
        private string _cariAdi;
        private string _ShipCode;
        private string _ShipName;
        private string _ShipAdrCode;
        private string _ShipAdrName;
        private string _projeKod;
        private string _projeAdi;
        private string _depoAdi;
        private string _aciklama1 = "";
        private string _aciklama2 = "";
        private string _aciklama3 = "";
        private string _aciklama4 = "";
        private double _toplamMiktar = 0;
        private double _toplamTutar = 0;
        private double _toplamIndirim = 0;
        private double _toplamKdv = 0;

        /// <summary>
        /// Holds the order's LOGICALREF; each line's own reference is in clsDetay.siparisLineID.
        /// </summary>
        public int siparisID { get; set; }
        public int cariID { get; set; }
        public int projeID { get; set; }
        public int depoID { get; set; }
        public DateTime fisTarih
        {
            get { return _fisTarih; }
            set { _fisTarih = value; OnPropertyChanged("fisTarih"); }
        }
        public string fisNo
        {
            get { return _fisNo; }
            set { _fisNo = value; OnPropertyChanged("fisNo"); }
        }
        public string belgeNo
        {
            get { return this._belgeNo; }
            set { this._belgeNo = value; this.OnPropertyChanged("belgeNo"); }
        }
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
        public string ShipCode
        {
            get { return _ShipCode; }
            set { _ShipCode = value; OnPropertyChanged("ShipCode"); }
        }
        public string ShipName
        {
            get { return _ShipName; }
            set { _ShipName = value; OnPropertyChanged("ShipName"); }
        }
        public string ShipAdrCode
        {
            get { return _ShipAdrCode; }
            set { _ShipAdrCode = value; OnPropertyChanged("ShipAdrCode"); }
        }
        public string ShipAdrName
        {
            get { return _ShipAdrName; }
            set { _ShipAdrName = value; OnPropertyChanged("ShipAdrName"); }
        }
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
        public string depoAdi
        {
            get { return _depoAdi; }
            set { _depoAdi = value; OnPropertyChanged("depoAdi"); }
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
        public double toplamMiktar
        {
            get { return _toplamMiktar; }
            set { _toplamMiktar = value; OnPropertyChanged("toplamMiktar"); }
        }
        public double toplamTutar
        {
            get { return _toplamTutar; }
            // Net depends on this value, so its change is announced too; toplamIndirim and
            // toplamKdv do the same.
            set { _toplamTutar = value; OnPropertyChanged("toplamTutar"); OnPropertyChanged("Net"); }
        }
        /// <summary>
        /// Line and general discounts together, once TotalCal has run.
        /// </summary>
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
        /// Read-only, like Net, so XmlSerializer leaves it out of the XML; bound controls still
        /// refresh it through the notifications raised by toplamIndirim.
        /// </summary>
        public double GenelIndirim
        {
            get { return _toplamIndirim; }
        }
        /// <summary>
        /// Gross less all discounts plus VAT.
        /// </summary>
        public double Net
        {
            get { return this.toplamTutar - this.toplamIndirim + this.toplamKdv; }
        }

        public BindingList<clsDetay> detay = new BindingList<clsDetay>();
        /// <summary>
        /// Order-wide discounts, filled from discount rows with GLOBTRANS 1; TotalCal spreads their
        /// sum over the lines.
        /// </summary>
        public BindingList<clsToplamaFisi.clsIndirim> genelIndirim = new BindingList<clsToplamaFisi.clsIndirim>();

        public double genelIndirimToplami
        {
            get
            {
                // Sums the stored discount amounts only; percentages are not applied here.
                double say = 0;
                for (int i = 0; i < genelIndirim.Count; i++)
                    say += genelIndirim[i].tutar;
                return say;
            }
        }

        /// <summary>
        /// Recomputes line amounts, discount bases, VAT and totals from scratch, as
        /// clsToplamaFisi.TotalCal does; a general discount is spread over the lines in proportion
        /// to their net.
        /// </summary>
        public void TotalCal()
        {
            // matrah carries the running base from one discount to the next, so each discount's
            // stored base is the amount left after the discounts before it.
            double matrah = 0;
            try
            {
                // All four totals restart at zero so repeated calls do not accumulate; each setter
                // also raises its notifications.
                toplamMiktar = 0;
                toplamTutar = 0;
                toplamIndirim = 0;
                toplamKdv = 0;

                for (int j = 0; j < detay.Count; j++)
                {
                    // Line amounts come from the entered miktar, not the ordered sipMiktar, so
                    // right after Load every line amount is zero.
                    detay[j].tutar = Math.Round((detay[j].birimFiyat * detay[j].miktar), 2);
                    matrah = detay[j].tutar;
                    for (int i = 0; i < detay[j].indirim.Count; i++)
                    {
                        // Example: tutar 100 with line discounts of 10 and 5 stores bases 100 and
                        // 90 and order numbers 1 and 2, leaving 85.
                        detay[j].indirim[i].matrah = matrah;
                        detay[j].indirim[i].sira = i + 1;
                        matrah -= detay[j].indirim[i].tutar;
                        // Discount amounts are summed as stored; yuzde does not change them here.
                        toplamIndirim += detay[j].indirim[i].tutar;
                    }
                    toplamMiktar += detay[j].miktar;
                    toplamTutar += detay[j].tutar;
                }

                // The lines net of their own discounts; order-wide discounts are measured against
                // this base.
                double netSatirTutari = toplamTutar - toplamIndirim;
                matrah = toplamTutar - toplamIndirim;
                for (int i = 0; i < genelIndirim.Count; i++)
                {
                    genelIndirim[i].matrah = matrah;
                    genelIndirim[i].sira = i + 1;
                    matrah -= genelIndirim[i].tutar;
                    toplamIndirim += genelIndirim[i].tutar;
                }
                // genelIndirimToplami is computed when read, so bound controls learn of the new
                // value only through this notice.
                OnPropertyChanged("genelIndirimToplami");

                // Share of the order-wide discount per unit of line net; a zero line net yields 0
                // instead of a division by zero.
                double indHam = netSatirTutari != 0 ? genelIndirimToplami / netSatirTutari : 0;
                for (int j = 0; j < detay.Count; j++)
                {
                    // Example: line A has tutar 100 and a line discount of 10, line B has tutar 50
                    // and none, and an order discount of 14 gives indHam 14 / 140 = 0.1. A's
                    // toplam is 90 − 9 = 81 and B's is 50 − 5 = 45. Each share is rounded
                    // separately, so the shares can differ from the discount sum by a cent.
                    detay[j].toplam = (detay[j].tutar - detay[j].indTutar) - Math.Round((detay[j].tutar - detay[j].indTutar) * indHam, 2);
                    // At kdv 18, A's VAT is 14.58 and B's is 8.10, so toplamKdv is 22.68,
                    // toplamIndirim is 24 and Net is 150 − 24 + 22.68 = 148.68.
                    detay[j].kdvTutar = Math.Round(((detay[j].toplam * detay[j].kdv) / 100), 2);
                    toplamKdv += detay[j].kdvTutar;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Reads the order header and its open lines over the shared SqlClient connection, as
        /// clsToplamaFisi.Load reads order lines: item lines (LINETYPE 0) with the ordered amount in
        /// sipMiktar and the shipped amount in karMiktar, discount lines (LINETYPE 2) on the item
        /// line before them (GLOBTRANS 0) or on the whole order (GLOBTRANS 1). Returns null after
        /// showing the error on any failure.
        /// </summary>
        public static clsOnlineSiparis Load(int id)
        {
            // Created up front, so a missing header row returns an empty order rather than null.
            // That includes a header whose SOURCEINDEX has no warehouse for the configured firm
            // under the inner join.
            clsOnlineSiparis fis = new clsOnlineSiparis();
            SqlCommand myqu;
            // Declared outside the try so the finally block can close it on every path.
            SqlDataReader reader = null;
            clsDetay row;

            try
            {
                myqu = new SqlCommand();
                myqu.Connection = clsGeneral.sqlConn;
                // Both parameters stay on the command and are reused by the line query, which only
                // refers to @id.
                myqu.Parameters.AddWithValue("@id", id);
                myqu.Parameters.AddWithValue("@firma", clsGeneral.Ayarlar.Logo_Firma);
                // Table names are built by prefixing the period and firm settings, which cannot be
                // parameters. The card joins are left joins, so a missing customer, receiver,
                // shipping address or project yields empty strings through ToString of DBNull.
                myqu.CommandText = "SELECT F.LOGICALREF, F.FICHENO, F.DOCODE, F.CLIENTREF, F.PROJECTREF, F.SOURCEINDEX, " +
                                   "F.GENEXP1, F.GENEXP2, F.GENEXP3, F.GENEXP4, C.CODE cariKod, C.DEFINITION_ cariAdi, " +
                                   "P.CODE projeKod, P.NAME projeAdi, W.NAME depoAdi, " +
                                   "D.CODE SHIPCODE, D.DEFINITION_ SHIPNAME, H.CODE SHIPADRCODE, H.NAME SHIPADRNAME " +
                                   "FROM " + clsGeneral.Ayarlar.LogoTamDonem + "ORFICHE F " +
                                   "LEFT JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "CLCARD C ON C.LOGICALREF=F.CLIENTREF " +
                                   "LEFT JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "CLCARD D ON D.LOGICALREF=F.RECVREF " +
                                   "LEFT JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "SHIPINFO H ON H.LOGICALREF=F.SHIPINFOREF " +
                                   "LEFT JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "PROJECT P ON P.LOGICALREF=F.PROJECTREF " +
                                   "INNER JOIN L_CAPIWHOUSE W ON W.NR=F.SOURCEINDEX AND W.FIRMNR=@firma " +
                                   "WHERE F.LOGICALREF=@id";

                reader = myqu.ExecuteReader();
                if (reader.Read())
                {
                    fis.siparisID = (int)reader["LOGICALREF"];
                    fis.fisNo = reader["FICHENO"].ToString();
                    fis.belgeNo = reader["DOCODE"].ToString();
                    // Direct casts need non-null values of the exact column type; any mismatch
                    // throws into the catch, and Load returns null.
                    fis.cariID = (int)reader["CLIENTREF"];
                    fis.cariKod = reader["cariKod"].ToString();
                    fis.cariAdi = reader["cariAdi"].ToString();
                    fis.projeID = (int)reader["PROJECTREF"];
                    fis.projeKod = reader["projeKod"].ToString();
                    fis.projeAdi = reader["projeAdi"].ToString();
                    // SOURCEINDEX arrives as a short and is widened to int.
                    fis.depoID = (short)reader["SOURCEINDEX"];
                    fis.depoAdi = reader["depoAdi"].ToString();
                    fis.ShipCode = reader["SHIPCODE"].ToString();
                    fis.ShipName = reader["SHIPNAME"].ToString();
                    fis.ShipAdrCode = reader["SHIPADRCODE"].ToString();
                    fis.ShipAdrName = reader["SHIPADRNAME"].ToString();
                    fis.aciklama1 = reader["GENEXP1"].ToString();
                    fis.aciklama2 = reader["GENEXP2"].ToString();
                    fis.aciklama3 = reader["GENEXP3"].ToString();
                    fis.aciklama4 = reader["GENEXP4"].ToString();

                    // INSERTAMOUNT is 0 for items with tracking or location tracking, whose
                    // quantity comes from their serial/lot/location picks, and 1 for all others.
                    myqu.CommandText = "SELECT S.LOGICALREF, S.STOCKREF, S.VARIANTREF, S.LINETYPE, S.CALCTYPE, S.GLOBTRANS, S.LINENO_, " +
                                       "S.AMOUNT, S.PRICE, S.TOTAL, S.SHIPPEDAMOUNT, S.DISCPER, S.VAT, S.UOMREF, S.USREF, U.DIVUNIT, " +
                                       (clsGeneral.Ayarlar.isSubstring ? "SUBSTRING(I.CODE,PATINDEX('%.%',I.CODE)+1,LEN(I.CODE)) stokKod, " : "I.CODE stokKod, ") +
                                       "I.NAME as stokAdi, V.CODE varyantKod, V.NAME varyantAdi, U.CODE AS birim, I.TRACKTYPE, I.LOCTRACKING, " +
                                       "CASE WHEN I.TRACKTYPE>0 OR I.LOCTRACKING>0 THEN 0 ELSE 1 END INSERTAMOUNT " +
                                       "FROM " + clsGeneral.Ayarlar.LogoTamDonem + "ORFLINE S " +
                                       "LEFT JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "ITEMS I ON I.LOGICALREF = S.STOCKREF " +
                                       "LEFT JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "VARIANT V ON V.LOGICALREF = S.VARIANTREF " +
                                       "LEFT JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "UNITSETL U ON U.LOGICALREF = S.UOMREF " +
                                       "WHERE S.ORDFICHEREF = @id AND S.CLOSED = 0 ORDER BY S.LINENO_ ";

                    // The header reader is closed before the same command runs again on the
                    // connection.
                    reader.Close();
                    reader = myqu.ExecuteReader();

                    // row tracks the latest item row, which receives the line discounts read after
                    // it.
                    row = null;
                    while (reader.Read())
                    {
                        // Only LINETYPE 0 and 2 are handled; rows of any other type are skipped.
                        switch ((short)reader["LINETYPE"])
                        {
                            case 0:
                                row = new clsDetay();
                                fis.detay.Add(row);
                                row.siparisLineID = (int)reader["LOGICALREF"];
                                row.stokID = (int)reader["STOCKREF"];
                                row.varyantID = (int)reader["VARIANTREF"];
                                row.satirNo = (short)reader["LINENO_"];
                                // The amount to deliver starts at zero for the user to enter;
                                // sipMiktar and karMiktar keep the ordered and already shipped
                                // figures.
                                row.miktar = 0;
                                row.sipMiktar = (double)reader["AMOUNT"];
                                row.karMiktar = (double)reader["SHIPPEDAMOUNT"];
                                row.birimFiyat = (double)reader["PRICE"];
                                row.kdv = (double)reader["VAT"];
                                row.UOMREF = (int)reader["UOMREF"];
                                row.USREF = (int)reader["USREF"];
                                row.stokKod = reader["stokKod"].ToString();
                                row.stokAdi = reader["stokAdi"].ToString();
                                row.varyantKod = reader["varyantKod"].ToString();
                                row.varyantAdi = reader["varyantAdi"].ToString();
                                row.birim = reader["birim"].ToString();
                                row.DIVUNIT = (short)reader["DIVUNIT"];
                                row.TrackType = (short)reader["TRACKTYPE"];
                                row.LocTracking = (short)reader["LOCTRACKING"];
                                // The CASE expression yields an int, so Convert is used rather
                                // than a short cast.
                                row.InsertAmount = Convert.ToInt16(reader["INSERTAMOUNT"]);
                                break;

                            case 2:
                                clsToplamaFisi.clsIndirim ind = new clsToplamaFisi.clsIndirim();
                                // A line discount needs an item row read earlier in this loop; if
                                // row is still null, the Add throws and Load ends in the catch.
                                if ((short)reader["GLOBTRANS"] == 0)
                                    row.indirim.Add(ind);
                                else
                                    fis.genelIndirim.Add(ind);
                                // The discount keeps the ERP amount TOTAL; TotalCal later sets its
                                // base and order number.
                                ind.type = (short)reader["CALCTYPE"];
                                ind.yuzde = (double)reader["DISCPER"];
                                ind.tutar = (double)reader["TOTAL"];
                                break;
                        }
                    }
                }
                reader.Close();

                // With every miktar still zero, this leaves line amounts at zero while the
                // discount sums keep their stored values.
                fis.TotalCal();
                return fis;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Hata");
                return null;
            }
            finally
            {
                // Reached on success too; closing an already closed SqlDataReader has no effect.
                if (reader != null)
                    reader.Close();
            }
        }

        public bool GirelenBilgiVarmi
        {
            get
            {
                // True as soon as any line has a quantity entered; the loop stops at the first
                // one.
                for (int i = 0; i < detay.Count; i++)
                {
                    if (detay[i].miktar > 0)
                        return true;
                }
                return false;
            }
        }

        public bool EksikOkutmaVarmi
        {
            get
            {
                // kalanMiktar comes from baseFicheDetail; the result is true when any line still
                // has a positive remaining figure.
                for (int i = 0; i < detay.Count; i++)
                {
                    if (detay[i].kalanMiktar > 0)
                        return true;
                }
                return false;
            }
        }

        //Detay sınıfı
        public class clsDetay : baseFicheDetail
        {
            public int siparisLineID { get; set; }
            /// <summary>
            /// Discounts that belong to this line alone, in the order they were read.
            /// </summary>
            public BindingList<clsToplamaFisi.clsIndirim> indirim = new BindingList<clsToplamaFisi.clsIndirim>();

            public clsDetay()
            {
                // Each quantity change also announces kalanMiktar, so a bound grid refreshes the
                // remaining figure with it.
                OnMiktarChange += new eventVoidHandler(clsDetay_OnMiktarChange);
            }

            void clsDetay_OnMiktarChange()
            {
                OnPropertyChanged("kalanMiktar");
            }

            public double indTutar
            {
                get
                {
                    // Sums this line's stored discount amounts; TotalCal reads it when spreading
                    // the order-wide discount.
                    double say = 0;
                    for (int i = 0; i < indirim.Count; i++)
                        say += indirim[i].tutar;
                    return say;
                }
            }
        }
    }
}
