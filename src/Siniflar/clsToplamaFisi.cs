/*
 * Builds and holds an order-based fiche (header, detail lines and two levels of discounts) whose
 * settable properties raise change notifications for data binding. Load reads the header and then
 * the lines from SQL through the shared connection in clsGeneral. It fills detay with item rows
 * and attaches discount rows either to the preceding item or to genelIndirim, then calls TotalCal.
 * TotalCal recomputes line amounts, cascades discounts, spreads the general discount over the
 * lines and sums VAT. Net, GenelIndirim and genelIndirimToplami are read-only values derived from
 * those results.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlClient;
using GalneNor.General;
using System.ComponentModel;

namespace GalneNor.Siniflar
{
/// <summary>
/// Most header properties call OnPropertyChanged in their setters, so a bound form refreshes when
/// Load or TotalCal assigns them; the plain auto-properties and fields notify nothing.
/// </summary>
public class clsToplamaFisi : clsBaseClass
    {
        public int siparisID { get; set; }
        public int Rid { get; set; }
        /// <summary>
        /// toplamaEmriID is filled from the toplamaId column in Load; siparisID is filled from the
        /// sipId argument rather than from the query.
        /// </summary>
        public int toplamaFisiID { get; set; }
        public int toplamaEmriID { get; set; }

        /// <summary>
        /// depoID comes from the order's SOURCEINDEX, while destDepoID comes from the ambarNo
        /// setting, not from the order.
        /// </summary>
        public int depoID { get; set; }
        public int destDepoID { get; set; }

        /// <summary>
        /// Both dates default to the moment the object is constructed, and Load does not overwrite
        /// them.
        /// </summary>
        private DateTime _fisTarih = DateTime.Now;
        public DateTime fisTarih { get { return _fisTarih; } set { _fisTarih = value; OnPropertyChanged("fisTarih"); } }

        private DateTime _tarih = DateTime.Now;
        public DateTime tarih { get { return _tarih; } set { _tarih = value; OnPropertyChanged("tarih"); } }
        public DateTime createTarih;

        private string _fisNo;
        public string fisNo { get { return _fisNo; } set { _fisNo = value; OnPropertyChanged("fisNo"); } }

        private string _belgeNo = "";
        public string belgeNo { get { return _belgeNo; } set { _belgeNo = value; OnPropertyChanged("belgeNo"); } }

        private string _ozelKod;
        public string ozelKod { get { return _ozelKod; } set { _ozelKod = value; OnPropertyChanged("ozelKod"); } }

        private string _depoAdi;
        public string depoAdi { get { return _depoAdi; } set { _depoAdi = value; OnPropertyChanged("depoAdi"); } }

        public int cariID { get; set; }

        private string _cariKod;
        public string cariKod { get { return _cariKod; } set { _cariKod = value; OnPropertyChanged("cariKod"); } }

        private string _cariAdi;
        public string cariAdi { get { return _cariAdi; } set { _cariAdi = value; OnPropertyChanged("cariAdi"); } }

        private string _ShipCode;
        public string ShipCode { get { return _ShipCode; } set { _ShipCode = value; OnPropertyChanged("ShipCode"); } }

        private string _ShipName;
        public string ShipName { get { return _ShipName; } set { _ShipName = value; OnPropertyChanged("ShipName"); } }

        private string _ShipAdrCode;
        public string ShipAdrCode { get { return _ShipAdrCode; } set { _ShipAdrCode = value; OnPropertyChanged("ShipAdrCode"); } }

        private string _ShipAdrName;
        public string ShipAdrName { get { return _ShipAdrName; } set { _ShipAdrName = value; OnPropertyChanged("ShipAdrName"); } }        

        public int projeID { get; set; }

        private string _projeKod;
        public string projeKod { get { return _projeKod; } set { _projeKod = value; OnPropertyChanged("projeKod"); } }

        private string _projeAdi;
        public string projeAdi { get { return _projeAdi; } set { _projeAdi = value; OnPropertyChanged("projeAdi"); } }

        /// <summary>
        /// A plain field rather than a property, so assigning it raises no change notification.
        /// </summary>
        public int plasiyerID;

        private string _plasiyerKod;
        
        public string plasiyerKod { get { return _plasiyerKod; } set { _plasiyerKod = value; OnPropertyChanged("plasiyerKod"); } }

        private string _plasiyerAdi;
        public string plasiyerAdi { get { return _plasiyerAdi; } set { _plasiyerAdi = value; OnPropertyChanged("plasiyerAdi"); } }

        private string _aciklama1 = "";
        public string aciklama1 { get { return _aciklama1; } set { _aciklama1 = value; OnPropertyChanged("aciklama1"); } }

        private string _aciklama2 = "";
        public string aciklama2 { get { return _aciklama2; } set { _aciklama2 = value; OnPropertyChanged("aciklama2"); } }

        private string _aciklama3 = "";
        public string aciklama3 { get { return _aciklama3; } set { _aciklama3 = value; OnPropertyChanged("aciklama3"); } }

        private string _aciklama4 = "";
        public string aciklama4 { get { return _aciklama4; } set { _aciklama4 = value; OnPropertyChanged("aciklama4"); } }

        private double _cariBakiye;
        public double cariBakiye { get { return _cariBakiye; } set { _cariBakiye = value; OnPropertyChanged("cariBakiye"); } }

        /// <summary>
        /// Defaults to 1, but Load replaces it with the order's GENEXCTYP value.
        /// </summary>
        private short _genelPara = 1;
        public short genelPara { get { return _genelPara; } set { _genelPara = value; OnPropertyChanged("genelPara"); } }

        private short _satirPara;
        public short satirPara { get { return _satirPara; } set { _satirPara = value; OnPropertyChanged("satirPara"); } }

        private short _islemDovizKodu;
        public short islemDovizKodu { get { return _islemDovizKodu; } set { _islemDovizKodu = value; OnPropertyChanged("islemDovizKodu"); } }

        private double _islemDovizKuru;
        public double islemDovizKuru { get { return _islemDovizKuru; } set { _islemDovizKuru = value; OnPropertyChanged("islemDovizKuru"); } }

        private double _toplamMiktar;
        public double toplamMiktar { get { return _toplamMiktar; } set { _toplamMiktar = value; OnPropertyChanged("toplamMiktar"); } }

        private double _toplamTutar;
        /// <summary>
        /// Also notifies Net, because Net is computed from this value.
        /// </summary>
        public double toplamTutar { get { return _toplamTutar; } set { _toplamTutar = value; OnPropertyChanged("toplamTutar"); OnPropertyChanged("Net"); } }

        private double _toplamIndirim;
        /// <summary>
        /// Notifies GenelIndirim and Net as well, since both read this backing value.
        /// </summary>
        public double toplamIndirim { get { return _toplamIndirim; } set { _toplamIndirim = value; OnPropertyChanged("toplamIndirim"); OnPropertyChanged("GenelIndirim"); OnPropertyChanged("Net"); } }

        private double _toplamKdv;
        public double toplamKdv { get { return _toplamKdv; } set { _toplamKdv = value; OnPropertyChanged("toplamKdv"); OnPropertyChanged("Net"); } }

        /// <summary>
        /// This returns the full discount total accumulated by TotalCal, meaning line discounts
        /// plus general discounts. It is not the same as genelIndirimToplami, which counts only the
        /// general discount rows.
        /// </summary>
        public double GenelIndirim { get { return _toplamIndirim; } }
        public double Net
        {
            get
            {
                // For example, a tutar of 110, a discount of 15.5 and VAT of 17.01 give a Net of
                // 111.51.
                return this.toplamTutar - this.toplamIndirim + this.toplamKdv;
            }
        }

        // ********************************************* //
        public BindingList<clsDetay> detay = new BindingList<clsDetay>();
        /// <summary>
        /// Holds the fiche-level discounts, which are the rows Load reads with GLOBTRANS = 1, kept
        /// in the order they were read.
        /// </summary>
        public BindingList<clsIndirim> genelIndirim = new BindingList<clsIndirim>();

        /// <summary>
        /// A single discount row. Changing type, yuzde, tutar or matrah calls hesapla. The values
        /// themselves come from Load and TotalCal; nothing here derives tutar from yuzde.
        /// </summary>
        public class clsIndirim : BusinessObjectBase
        {
            public int sira
            {
                get { return _sira; }
                set { _sira = value; OnPropertyChanged("sira"); }
            }
            private int _type;
            public int type { get { return _type; } set { _type = value; hesapla(); } }
            private double _yuzde;
            public double yuzde { get { return _yuzde; } set { _yuzde = value; hesapla(); } }
            private double _tutar;
            public double tutar { get { return _tutar; } set { _tutar = value; hesapla(); } }
            private double _matrah;
            public double matrah { get { return _matrah; } set { _matrah = value; hesapla(); } }

            /// <summary>
            /// Performs no arithmetic. It only raises change notifications for the three amount
            /// fields, so any one setter refreshes all three in the UI.
            /// </summary>
            private void hesapla()
            {
                OnPropertyChanged("matrah");
                OnPropertyChanged("tutar");
                OnPropertyChanged("yuzde");
            }
        private int _sira;

        /// <summary>
        /// Starts every row at 1; TotalCal renumbers sira by position in its list.
        /// </summary>
        public clsIndirim()
        {
	            _sira = 1;
        }
        }

        /// <summary>
        /// One item line. indirim holds that line's own discounts (GLOBTRANS = 0), in the order
        /// Load reads them.
        /// </summary>
        public class clsDetay : baseFicheDetail
        {
            public BindingList<clsIndirim> indirim = new BindingList<clsIndirim>();
            public int toplamaFisiLineID { get; set; }
            public int toplamaEmriLineID { get; set; }
            public int orderID { get; set; }

            public clsDetay()
            {
                // Subscribes so that a quantity change also refreshes any display bound to
                // kalanMiktar.
                OnMiktarChange += new eventVoidHandler(clsDetay_OnMiktarChange);
            }

            void clsDetay_OnMiktarChange()
            {
                OnPropertyChanged("kalanMiktar");
            }

            /// <summary>
            /// Sums the tutar of this line's discounts and returns 0 for a line with no discounts.
            /// </summary>
            public double indirimToplami
            {
                get
                {
                    double say = 0;
                    for (int i = 0; i < indirim.Count; i++)
                    {
                        say += indirim[i].tutar;
                    }
                    return say;
                }
            }
        }

        /// <summary>
        /// Recomputes all totals from the lines. Example: line A is 10 x 5 = 50 with a 5 discount,
        /// and line B is 20 x 3 = 60, giving a tutar of 110 and a line net of 105. A general
        /// discount of 10.5 gives a ratio of 0.1. A becomes 45 - 4.5 = 40.5, with VAT at 18% of
        /// 7.29. B becomes 60 - 6 = 54, with VAT of 9.72. The totals are VAT 17.01 and
        /// toplamIndirim 15.5.
        /// </summary>
        public void TotalCal()
        {
            double matrah = 0;
            try
            {
                // The totals are reset first because every loop below adds into them.
                toplamMiktar = 0;
                toplamTutar = 0;
                toplamIndirim = 0;
                toplamKdv = 0;

                for (int j = 0; j < detay.Count; j++)
                {
                    // The line amount is always rebuilt from price times quantity, rounded to 2
                    // decimals. Right after Load every miktar is 0, so every line amount is 0
                    // while the discount rows keep their loaded TOTAL values.
                    detay[j].tutar = Math.Round((detay[j].birimFiyat * detay[j].miktar), 2);
                    matrah = detay[j].tutar;

                    for (int i = 0; i < detay[j].indirim.Count; i++)
                    {
                        // Each line discount's base is what remains after the earlier discounts on
                        // the same line. Its tutar is not recomputed here; it is only subtracted.
                        detay[j].indirim[i].matrah = matrah;
                        detay[j].indirim[i].sira = i + 1;
                        matrah -= detay[j].indirim[i].tutar;
                        toplamIndirim += detay[j].indirim[i].tutar;
                    }

                    toplamMiktar += detay[j].miktar;
                    toplamTutar += detay[j].tutar;
                }

                // This is captured before the general discounts are added into toplamIndirim, so
                // the ratio below uses the net of line discounts only.
                double netSatirTutari = toplamTutar - toplamIndirim;

                // General discounts cascade the same way, each one starting from the amount left
                // by the previous one.
                matrah = toplamTutar - toplamIndirim;
                for (int i = 0; i < genelIndirim.Count; i++)
                {
                    genelIndirim[i].matrah = matrah;
                    genelIndirim[i].sira = i + 1;
                    matrah -= genelIndirim[i].tutar;
                    toplamIndirim += genelIndirim[i].tutar;
                }

                // Raised by hand because genelIndirimToplami is computed and has no setter of its
                // own.
                OnPropertyChanged("genelIndirimToplami");                

                double genelInd = genelIndirimToplami;
                // This is the share of the line net taken by general discounts. A net of 0 yields
                // a ratio of 0, so nothing is spread and no division by zero occurs.
                double indHam = netSatirTutari != 0 ? genelInd / netSatirTutari : 0;

                for (int j = 0; j < detay.Count; j++)
                {
                    // Each line's share of the general discount is rounded on its own. The rounded
                    // shares can therefore differ from genelInd by a few cents in total.
                    detay[j].toplam =
                        (detay[j].tutar - detay[j].indirimToplami)
                        - Math.Round((detay[j].tutar - detay[j].indirimToplami) * indHam, 2);
                    // kdv is a percentage, so a toplam of 40.5 at kdv 18 gives a rounded 7.29.
                    detay[j].kdvTutar = Math.Round(((detay[j].toplam * detay[j].kdv) / 100), 2);
                    toplamKdv += detay[j].kdvTutar;
                }                
            }
            catch {             
            }
        }

        /// <summary>
        /// Sums only the fiche-level discount rows, and returns 0 when there are none.
        /// </summary>
        public double genelIndirimToplami
        {
            get
            {
                double say = 0;

                for (int i = 0; i < genelIndirim.Count; i++)
                {
                    say += genelIndirim[i].tutar;
                }
                return say;
            }
        }

        /// <summary>
        /// Returns true as soon as any line has a positive miktar, and false when every line is 0
        /// or detay is empty.
        /// </summary>
        public bool GirelenBilgiVarmi
        {
            get
            {
                for (int i = 0; i < detay.Count; i++)
                {
                    if (detay[i].miktar > 0)
                    {
                        return true;
                    }
                }

                return false;       
            }
        }

        /// <summary>
        /// Returns true when any line still has a positive kalanMiktar. An empty detay yields
        /// false.
        /// </summary>
        public bool EksikOkutmaVarmi
        {
            get
            {
                for (int i = 0; i < detay.Count; i++)
                {
                    if (detay[i].kalanMiktar > 0)
                    {
                        return true;
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// Builds a fiche for the pick order id and the order header sipId. If any exception occurs
        /// it shows a message and returns null. If no header row matches, it returns an object that
        /// has only its default values and no lines.
        /// </summary>
        public static clsToplamaFisi Load(int id, int sipId)
        {
            clsToplamaFisi rfis = new clsToplamaFisi();
            SqlDataReader dr = null;
            try
            {
                SqlCommand cmd = new SqlCommand();
                // The shared connection is used as is, so it must already be open before Load is
                // called.
                cmd.Connection = clsGeneral.sqlConn;

                /****************************/

                cmd.CommandText = "SELECT " +
                "TOP 1 " +
                "E.toplamaId, " +
                "F.FICHENO, " +
                "F.DOCODE, " +
                "F.SPECODE, " +
                "F.CLIENTREF, " +
                "F.SALESMANREF, " +
                "F.PROJECTREF, " +
                "F.GENEXP1, " +
                "F.GENEXP2, " +
                "F.GENEXP3, " +
                "F.GENEXP4, " +
                "C.CODE cariKod, " +
                "C.DEFINITION_ cariAdi, " +
                "P.CODE projeKod, " +
                "P.NAME projeAdi, " +
                "S.CODE plasiyerKod, " +
                "S.DEFINITION_ plasiyerAdi, " +
                "W.NAME depoAdi, " +
                "F.SOURCEINDEX, " +
                "F.GENEXCTYP, " +
                "F.LINEEXCTYP, " +
                "F.TRCURR, F.TRRATE, " +
                "D.CODE SHIPCODE, " +
                "D.DEFINITION_ SHIPNAME, " +
                "H.CODE SHIPADRCODE, " +
                "H.NAME SHIPADRNAME " +
                "FROM " + clsGeneral.Ayarlar.AsTamDonem + "TOPLAMA_EMRI_LINE E " +
                "INNER JOIN " + clsGeneral.Ayarlar.LogoTamDonem + "ORFICHE F ON F.LOGICALREF=E.sipId " +
                "LEFT JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "CLCARD C ON C.LOGICALREF=F.CLIENTREF " +
                "LEFT JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "CLCARD D ON D.LOGICALREF=F.RECVREF " +
                "LEFT JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "SHIPINFO H ON H.LOGICALREF=F.SHIPINFOREF " +
                "LEFT JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "PROJECT P ON P.LOGICALREF=F.PROJECTREF " +
                "LEFT JOIN LG_SLSMAN S ON S.LOGICALREF =F.SALESMANREF " +
                "INNER JOIN L_CAPIWHOUSE W ON W.NR=F.SOURCEINDEX AND W.FIRMNR=" + clsGeneral.Ayarlar.Logo_Firma.ToString() + " " +
                "WHERE E.toplamaId=" + id.ToString() + " AND E.sipId=" + sipId.ToString();

                // The header query returns at most one row. Because the join to the warehouse
                // table is an INNER JOIN, an order whose SOURCEINDEX has no warehouse row for the
                // configured firm yields no header at all.
                dr = cmd.ExecuteReader();
                if (dr.Read())
                {
                    // The direct casts require the exact column types and non-null values; a
                    // mismatch throws and sends control to the catch. Columns read through
                    // ToString turn database nulls from the LEFT JOINs into empty strings.
                    rfis.toplamaEmriID = (int)dr["toplamaId"];
                    rfis.siparisID = sipId;
                    rfis.depoID = (short)dr["SOURCEINDEX"];
                    // Convert.ToInt32 throws on a non-numeric ambarNo, which also ends in the
                    // catch and a null result.
                    rfis.destDepoID = Convert.ToInt32(clsGeneral.Ayarlar.ambarNo);
                    rfis.depoAdi = dr["depoAdi"].ToString();
                    rfis.fisNo = dr["FICHENO"].ToString();
                    rfis.belgeNo = dr["DOCODE"].ToString();
                    rfis.ozelKod = dr["SPECODE"].ToString();
                    rfis.cariID = (int)dr["CLIENTREF"];
                    rfis.cariKod = dr["cariKod"].ToString();
                    rfis.cariAdi = dr["cariAdi"].ToString();
                    rfis.plasiyerID = (int)dr["SALESMANREF"];
                    rfis.projeID = (int)dr["PROJECTREF"];
                    rfis.projeKod = dr["projeKod"].ToString();
                    rfis.projeAdi = dr["projeAdi"].ToString();
                    rfis.ShipCode = dr["SHIPCODE"].ToString();
                    rfis.ShipName = dr["SHIPNAME"].ToString();
                    rfis.ShipAdrCode = dr["SHIPADRCODE"].ToString();
                    rfis.ShipAdrName = dr["SHIPADRNAME"].ToString();
                    rfis.plasiyerKod = dr["plasiyerKod"].ToString();
                    rfis.plasiyerAdi = dr["plasiyerAdi"].ToString();
                    rfis.aciklama1 = dr["GENEXP1"].ToString();
                    rfis.aciklama2 = dr["GENEXP2"].ToString();
                    rfis.aciklama3 = dr["GENEXP3"].ToString();
                    rfis.aciklama4 = dr["GENEXP4"].ToString();
                    rfis.genelPara = (short)dr["GENEXCTYP"];
                    rfis.satirPara = (short)dr["LINEEXCTYP"];
                    rfis.islemDovizKodu = (short)dr["TRCURR"];
                    rfis.islemDovizKuru = (double)dr["TRRATE"];

                    /****************************/

                    cmd.CommandText = "SELECT " +
                    " E.id emirLineId, " +
                    " E.amount emirMiktar, " +
                    " E.stId, " +
                    " L.LOGICALREF locId, " +
                    " L.CODE locCode, " +
                    " S.LOGICALREF, " +
                    " S.STOCKREF, " +
                    " S.LINETYPE, " +
                    " S.CALCTYPE, " +
                    " S.GLOBTRANS, " +
                    " S.LINENO_, " +
                    " S.AMOUNT, " +
                    " S.PRICE, " +
                    " S.TOTAL, " +
                    " S.SHIPPEDAMOUNT, " +
                    " S.DISCPER, " +
                    " S.VAT, " +
                    " S.UOMREF, S.USREF, U.DIVUNIT, " +
                    (clsGeneral.Ayarlar.isSubstring ? "SUBSTRING(I.CODE,PATINDEX('%.%',I.CODE)+1,LEN(I.CODE)) stokKod, " : "I.CODE stokKod, ") +
                    "I.NAME as stokAdi," +
                    "U.CODE AS birim " +

                    "FROM " + clsGeneral.Ayarlar.AsTamDonem + "TOPLAMA_EMRI_LINE E " +
                    "RIGHT JOIN " + clsGeneral.Ayarlar.LogoTamDonem + "ORFLINE S ON S.ORDFICHEREF=E.sipId AND S.LOGICALREF=E.sipLineID and E.toplamaId=" + id.ToString() + " " +
                    "LEFT JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "ITEMS I ON I.LOGICALREF = S.STOCKREF " +
                    "LEFT JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "UNITSETL U ON U.LOGICALREF = S.UOMREF " +
                    "LEFT JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "LOCATION L ON L.LOGICALREF = E.locId " +
                    "WHERE S.ORDFICHEREF = " + sipId.ToString() + " AND (L.CODE IS NOT NULL OR (S.LINETYPE = 2 AND (S.GLOBTRANS = 1 OR S.PARENTLNREF IN (SELECT sipLineID FROM " + clsGeneral.Ayarlar.AsTamDonem + "TOPLAMA_EMRI_LINE WHERE toplamaId=" + id.ToString() + ")))) " +
                    " ORDER BY S.LINENO_ ";



                    // The first reader must be closed before the same command runs again, since a
                    // connection without multiple active result sets allows only one open reader.
                    dr.Close();
                    // The RIGHT JOIN keeps every order line. The WHERE clause then keeps only
                    // lines that have a pick location, plus discount lines that are either global
                    // or whose parent line belongs to this pick order.
                    dr = cmd.ExecuteReader();

                    // Holds the most recent item line, so that a line-level discount attaches to
                    // the item read just before it. This relies on the ORDER BY LINENO_ placing
                    // each discount after its item. A line discount arriving before any item would
                    // hit a null det, and the catch would then return null.
                    clsDetay det = null;

                    while (dr.Read())
                    {


                        // LINETYPE 0 rows become detail lines and LINETYPE 2 rows become
                        // discounts; every other line type is skipped.
                        switch ((short)dr["LINETYPE"])
                        {
                            case 0:
                                //Detay
                                det = new clsDetay();
                                rfis.detay.Add(det);

                                // Item rows reach this point only when they have a location code,
                                // because of the WHERE filter, so locId is not null here.
                                det.locId = (int)dr["locId"];
                                det.locCode = dr["locCode"].ToString();
                                det.toplamaEmriLineID = (int)dr["emirLineId"];
                                det.orderID = (int)dr["LOGICALREF"];
                                det.stokID = (int)dr["STOCKREF"];
                                det.stokKod = dr["stokKod"].ToString();
                                det.stokAdi = dr["stokAdi"].ToString();
                                det.satirNo = (short)dr["LINENO_"];
                                // The collected quantity starts at 0, and sipMiktar takes the pick
                                // line amount rather than the order AMOUNT column.
                                det.miktar = 0;
                                det.sipMiktar = (double)dr["emirMiktar"];
                                det.karMiktar = 0;
                                det.birimFiyat = (double)dr["PRICE"];
                                det.kdv = (double)dr["VAT"];
                                det.birim = dr["birim"].ToString();
                                det.UOMREF = (int)dr["UOMREF"];
                                det.USREF = (int)dr["USREF"];
                                det.DIVUNIT = (short)dr["DIVUNIT"];
                                det.sltransId = (int)dr["stId"];
                                break;

                            case 2:

                                clsIndirim ind;
                                // GLOBTRANS 0 attaches the discount to the current line, GLOBTRANS
                                // 1 attaches it to the whole fiche, and any other value is
                                // ignored.
                                switch ((short)dr["GLOBTRANS"])
                                {
                                    case 0:
                                        ind = new clsIndirim();
                                        det.indirim.Add(ind);
                                        ind.type = (short)dr["CALCTYPE"];
                                        ind.yuzde = (double)dr["DISCPER"];
                                        ind.tutar = (double)dr["TOTAL"];
                                        break;

                                    case 1:
                                        ind = new clsIndirim();
                                        rfis.genelIndirim.Add(ind);
                                        ind.type = (short)dr["CALCTYPE"];
                                        ind.yuzde = (double)dr["DISCPER"];
                                        ind.tutar = (double)dr["TOTAL"];
                                        break;
                                    default:
                                        break;
                                }

                                break;

                            default:
                                break;
                        }
                    }
                }
                dr.Close();

                // The totals are computed here with every quantity still at 0. They become
                // meaningful once the caller sets miktar and calls TotalCal again.
                rfis.TotalCal();
                return rfis;
            }
            catch (Exception Ex)
            {
                // Callers must check for null, because every failure path ends here after the
                // message box.
                MessageBox.Show(Ex.Message, "Hata");
                return null;
            }
            finally
            {
                // Runs on every path, including after the explicit Close calls above, so the
                // reader is not left open when an exception occurs.
                if (dr != null) dr.Close();
            }
        }

        
    }

}
