/*
 * Builds an editable, bindable check slip for one slip identified by fisId, from SQL Server tables
 * of a sales order and its slip lines. Load(id) reads the header, then reuses the same SqlCommand
 * for the order lines, for each line's own discounts and for the order-wide discounts, and fills
 * the two BindingLists. It then calls TotalCal, which recomputes line amounts, chained discount
 * bases, totals and VAT in place. Most setters call OnPropertyChanged, and derived getters such as
 * Net are announced from the setters they depend on.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using System.ComponentModel;
using System.Windows.Forms;

namespace GalneNor.Siniflar
{
    /// <summary>
    /// Header object whose properties call OnPropertyChanged from clsBaseClass; the detay and
    /// genelIndirim lists hold the lines and the order-wide discounts that TotalCal combines.
    /// </summary>
    public class clsToplamaKontrolFisi : clsBaseClass
    {
        public int siparisID { get; set; }
        public int toplamaKontrolFisiID { get; set; }
        public int toplamaFisiID { get; set; }
        /// <summary>
        /// Filled by Load from the ISDOSHIP subquery; it is 0 when that subquery yields NULL.
        /// </summary>
        public int isDoShip{get;set;}

        string _fisNo;
        public string fisNo
        {
            get { return _fisNo; }
            set { _fisNo = value; OnPropertyChanged("fisNo"); }
        }
        public int depoID { get; set; }
        string _depoAdi;
        public string depoAdi
        {
            get { return _depoAdi; }
            set { _depoAdi = value; OnPropertyChanged("depoAdi"); }
        }
        /// <summary>
        /// fisTarih and tarih start at construction time, and Load never sets them from the
        /// database.
        /// </summary>
        DateTime _fisTarih = DateTime.Now;
        public DateTime fisTarih
        {
            get { return _fisTarih; }
            set { _fisTarih = value; OnPropertyChanged("fisTarih"); }
        }
        DateTime _tarih = DateTime.Now;
        public DateTime tarih
        {
            get { return _tarih; }
            set { _tarih = value; OnPropertyChanged("tarih"); }
        }
        public int cariID { get; set; }
        /// <summary>
        /// Public field with no notification; Load does not set it.
        /// </summary>
        public DateTime createTarih;
        string _cariKod;
        public string cariKod
        {
            get { return _cariKod; }
            set { _cariKod = value; OnPropertyChanged("cariKod"); }
        }
        string _cariAdi;
        public string cariAdi
        {
            get { return _cariAdi; }
            set { _cariAdi = value; OnPropertyChanged("cariAdi"); }
        }

        string _belgeNo = "";
        public string belgeNo
        {
            get { return _belgeNo; }
            set { _belgeNo = value; OnPropertyChanged("belgeNo"); }
        }
        string _ozelKod;
        public string ozelKod
        {
            get { return _ozelKod; }
            set { _ozelKod = value; OnPropertyChanged("ozelKod"); }
        }
        public int projeID { get; set; }
        string _projeKod;
        public string projeKod
        {
            get { return _projeKod; }
            set { _projeKod = value; OnPropertyChanged("projeKod"); }
        }
        string _projeAdi;
        public string projeAdi
        {
            get { return _projeAdi; }
            set { _projeAdi = value; OnPropertyChanged("projeAdi"); }
        }
        string _ShipCode;
        public string ShipCode
        {
            get { return _ShipCode; }
            set
            {
                _ShipCode = value; OnPropertyChanged("ShipCode");
            }
        }
        string _ShipName;
        public string ShipName
        {
            get { return _ShipName; }
            set { _ShipName = value; OnPropertyChanged("ShipName"); }
        }
        string _ShipAdrCode;
        public string ShipAdrCode
        {
            get { return _ShipAdrCode; }
            set { _ShipAdrCode = value; OnPropertyChanged("ShipAdrCode"); }
        }

        string _ShipAdrName;
        public string ShipAdrName
        {
            get { return _ShipAdrName; }
            set { _ShipAdrName = value; OnPropertyChanged("ShipAdrName"); }
        }
        
        string _TradingGrp;
        public string TradingGrp
        {
            get { return _TradingGrp; }
            set { _TradingGrp = value; OnPropertyChanged("TradingGrp"); }
        }

        string _CustOrdNo;
        public string CustOrdNo
        {
            get { return _CustOrdNo; }
            set { _CustOrdNo = value; OnPropertyChanged("CustOrdNo"); }
        }
        string _DocTrakingNr;
        public string DocTrakingNr
        {
            get { return _DocTrakingNr; }
            set { _DocTrakingNr = value; OnPropertyChanged("DocTrakingNr"); }
        }

        string _ShipmentType;
        public string ShipmentType
        {
            get { return _ShipmentType; }
            set { _ShipmentType = value; OnPropertyChanged("ShipmentType"); }
        }
        
        string _ShippingAgent;
        public string ShippingAgent
        {
            get { return _ShippingAgent; }
            set { _ShippingAgent = value; OnPropertyChanged("ShippingAgent"); }
        }
        

        string _PaymentCode;
        public string PaymentCode
        {
            get { return _PaymentCode; }
            set { _PaymentCode = value; OnPropertyChanged("PaymentCode"); }
        }
        string _PaymentName;
        public string PaymentName
        {
            get { return _PaymentName; }
            set { _PaymentName = value; OnPropertyChanged("PaymentName"); }
        }
        /// <summary>
        /// Public field rather than a property, set by Load from SALESMANREF and raising no change
        /// notification.
        /// </summary>
        public int plasiyerID;
        string _plasiyerKod;
        public string plasiyerKod
        {
            get { return _plasiyerKod; }
            set { _plasiyerKod = value; OnPropertyChanged("plasiyerKod"); }
        }
        string _plasiyerAdi;
        public string plasiyerAdi
        {
            get { return _plasiyerAdi; }
            set { _plasiyerAdi = value; OnPropertyChanged("plasiyerAdi"); }
        }

        string _aciklama1 = "";
        public string aciklama1
        {
            get { return _aciklama1; }
            set { _aciklama1 = value; OnPropertyChanged("aciklama1"); }
        }
        string _aciklama2 = "";
        public string aciklama2
        {
            get { return _aciklama2; }
            set { _aciklama2 = value; OnPropertyChanged("aciklama2"); }
        }
        string _aciklama3 = "";
        public string aciklama3
        {
            get { return _aciklama3; }
            set { _aciklama3 = value; OnPropertyChanged("aciklama3"); }
        }
        string _aciklama4 = "";
        public string aciklama4
        {
            get { return _aciklama4; }
            set { _aciklama4 = value; OnPropertyChanged("aciklama4"); }
        }
        double _toplamMiktar = 0;
        public double toplamMiktar
        {
            get { return _toplamMiktar; }
            set { _toplamMiktar = value; OnPropertyChanged("toplamMiktar"); }
        }
        double _toplamTutar = 0;
        public double toplamTutar
        {
            get { return _toplamTutar; }
            set { 
                // Net is derived from this value, so the setter announces Net as well.
                _toplamTutar = value;
                OnPropertyChanged("toplamTutar"); 
                OnPropertyChanged("Net"); 
            }
        }

        double _toplamIndirim = 0;
        public double toplamIndirim
        {
            get { return _toplamIndirim; }
            set
            {
                // GenelIndirim and Net both read this backing value, so all three names are
                // announced.
                _toplamIndirim = value;
                OnPropertyChanged("toplamIndirim");
                OnPropertyChanged("GenelIndirim");
                OnPropertyChanged("Net"); 
               
            }
        }
        double _toplamKdv = 0;
        public double toplamKdv
        {
            get { return _toplamKdv; }
            set { 
                _toplamKdv = value;
                OnPropertyChanged("toplamKdv");
                OnPropertyChanged("Net");
               
            }
        }
        /// <summary>
        /// Returns the same value as toplamIndirim; after TotalCal that value includes both line
        /// discounts and order-wide discounts.
        /// </summary>
        public double GenelIndirim
        {
            get {
                return _toplamIndirim;
            }
        }
        /// <summary>
        /// Computed on each read. Example: toplamTutar 100, toplamIndirim 10 and toplamKdv 16.2
        /// give 106.2.
        /// </summary>
        public double Net
        {
            get { return toplamTutar - toplamIndirim + toplamKdv; }
        }

        /// <summary>
        /// Sums only the order-wide discount amounts and has no setter, so TotalCal raises its
        /// notification explicitly after it changes the list entries.
        /// </summary>
        public double genelIndirimToplami
        {
            get
            {
                double top = 0;
                for (int i = 0; i < genelIndirim.Count; i++)
                {
                    top = top + genelIndirim[i].tutar;
                }
                return top;
            }
        }
        /// <summary>
        /// detay holds one entry per slip line returned by Load; genelIndirim holds the order-wide
        /// discount lines in LINENO_ order.
        /// </summary>
        public BindingList<clsDetay> detay = new BindingList<clsDetay>();
        public BindingList<clsIndirim> genelIndirim = new BindingList<clsIndirim>();

        double _cariBakiye = 0;
        public double cariBakiye
        {
            get { return _cariBakiye; }
            set { _cariBakiye = value; OnPropertyChanged("cariBakiye"); }
        }
        /// <summary>
        /// Recomputes every total from the lines in four steps: line amount, chained line
        /// discounts, chained order-wide discounts, then each line's share of the order-wide
        /// discount and its VAT. An exception stops the pass and is discarded by the empty catch,
        /// so any values already assigned stay in place.
        /// </summary>
        public void TotalCal()
        {
            double matrah = 0;
            try
            {

                // Totals are reset first because the loops below only add to them; each assignment
                // also raises the setters' notifications.
                toplamMiktar = 0;
                toplamTutar = 0;
                toplamIndirim = 0;
                toplamKdv = 0;
                for (int i = 0; i < detay.Count; i++)
                {
                    // Line amount is price times quantity rounded to 2 decimals. For example, 4 ×
                    // 2.5 gives 10.
                    detay[i].tutar = Math.Round(detay[i].birimFiyat * detay[i].miktar, 2);
                    matrah = detay[i].tutar;
                    for (int j = 0; j < detay[i].indirim.Count; j++)
                    {
                        detay[i].indirim[j].matrah = matrah;
                        detay[i].indirim[j].sira = j + 1;
                        matrah = matrah - detay[i].indirim[j].tutar;
                        toplamIndirim = toplamIndirim + detay[i].indirim[j].tutar;
                    }
                    toplamMiktar = toplamMiktar + detay[i].miktar;
                    toplamTutar = toplamTutar + detay[i].tutar;
                }
                

                // dip is the subtotal after line discounts, captured before order-wide discounts
                // are added into toplamIndirim, so it stays the base for the ratio below.
                double dip = toplamTutar - toplamIndirim;
                matrah = toplamTutar - toplamIndirim;
                // Order-wide discounts chain the same way, starting from the subtotal after line
                // discounts, and are numbered 1, 2, 3 in list order.
                for (int j = 0; j < genelIndirim.Count; j++)
                {
                    genelIndirim[j].matrah = matrah;
                    genelIndirim[j].sira = j + 1;
                    matrah = matrah - genelIndirim[j].tutar;
                    toplamIndirim = toplamIndirim + genelIndirim[j].tutar;
                }
                OnPropertyChanged("genelIndirimToplami");

                double gi = genelIndirimToplami;
                // Ratio of order-wide discount to the discounted subtotal, forced to 0 when that
                // subtotal is 0 to avoid dividing by zero. Example: gi 20 and dip 200 give oran
                // 0.1.
                double oran = dip != 0 ? gi / dip : 0;

                for (int i = 0; i < detay.Count; i++)
                {
                    // Each line's net is its discounted amount minus its rounded share of the
                    // order-wide discount. Example: tutar 100, indirimToplami 10 and oran 0.1 give
                    // 90 − 9 = 81; with kdv 18 the VAT is round(81 × 18 / 100, 2) = 14.58, and
                    // that VAT is added to toplamKdv.
                    detay[i].toplam = detay[i].tutar - detay[i].indirimToplami - Math.Round((detay[i].tutar - detay[i].indirimToplami) * oran, 2);
                    detay[i].kdvTutar = Math.Round(detay[i].toplam * detay[i].kdv / 100, 2);
                    toplamKdv = toplamKdv + detay[i].kdvTutar;

                }
            }
            catch { }
        }


        /// <summary>
        /// Defaults to 1 on a new object; Load overwrites it from GENEXCTYP.
        /// </summary>
        short _genelPara = 1;
        public short genelPara
        {
            get { return _genelPara; }
            set { _genelPara = value; OnPropertyChanged("genelPara"); }
        }
        short _satirPara;
        public short satirPara
        {
            get { return _satirPara; }
            set { _satirPara = value; OnPropertyChanged("satirPara"); }
        }
        short _islemDovizKodu;
        public short islemDovizKodu
        {
            get { return _islemDovizKodu; }
            set { _islemDovizKodu = value; OnPropertyChanged("islemDovizKodu"); }
        }
        double _islemDovizKuru;
        public double islemDovizKuru
        {
            get { return _islemDovizKuru; }
            set { _islemDovizKuru = value; OnPropertyChanged("islemDovizKuru"); }
        }
        double _ReportRate;
        public double ReportRate
        {
            get { return _ReportRate; }
            set { _ReportRate = value; OnPropertyChanged("ReportRate"); }
        }
        /// <summary>
        /// True as soon as any line has miktar above 0. Load sets every miktar to 0, so this is
        /// false right after Load until quantities are entered.
        /// </summary>
        public bool GirelenBilgiVarmi
        {
            get
            {
                for (int i = 0; i < detay.Count; i++)
                {
                    if (detay[i].miktar > 0)
                    { return true; }
                }
                return false;
            }
        }
        /// <summary>
        /// True while any line still has kalanMiktar above 0. kalanMiktar is inherited by clsDetay,
        /// and a change to miktar raises its notification.
        /// </summary>
        public bool EksikOkutmaVarmi
        {
            get
            {
                for (int i = 0; i < detay.Count; i++)
                {
                    if (detay[i].kalanMiktar > 0)
                    { return true; }
                }
                return false;
            }
        }

        /// <summary>
        /// Returns a filled slip, or null after showing the exception message. If the header query
        /// finds no row, the lists stay empty and an otherwise blank object is still returned after
        /// TotalCal.
        /// </summary>
        public static clsToplamaKontrolFisi Load(int id)
        {
            clsToplamaKontrolFisi ser = new clsToplamaKontrolFisi();
            SqlDataReader sr = null;
            
            try
            {
                SqlCommand sq = new SqlCommand();
                // Uses the shared connection from General.clsGeneral; ExecuteReader needs it to be
                // open already, and the adapters below reuse it as it is.
                sq.Connection = General.clsGeneral.sqlConn;

                
                // Header query returns one row (TOP 1 without ORDER BY) from the lines of slip id.
                // It joins the order header through EL.sipId and looks up the customer, receiver,
                // shipping address, project, payment plan, salesman and warehouse. Table prefixes
                // come from Ayarlar. The INNER JOIN on L_CAPIWHOUSE means no row comes back when
                // the warehouse number has no match for the configured firm. The correlated
                // subquery picks isdoship from the line's DAGITIM_EMRI_LINE row.
                sq.CommandText = "SELECT TOP 1 TL.fisId, F.LOGICALREF FLOGICALREF, F.FICHENO, F.DOCODE, F.SPECODE, F.CLIENTREF, F.SALESMANREF, F.PROJECTREF, F.GENEXP1, F.GENEXP2, F.GENEXP3, F.GENEXP4, " +
                                "C.CODE cariKod, C.DEFINITION_ cariAdi , P.CODE projeKod, P.NAME projeAdi, S.CODE plasiyerKod, S.DEFINITION_ plasiyerAdi, W.NAME depoAdi, F.SOURCEINDEX, " +
                                "F.GENEXCTYP, F.LINEEXCTYP, F.TRCURR, F.TRRATE, F.REPORTRATE, " +
                                " D.CODE SHIPCODE, D.DEFINITION_ SHIPNAME, H.CODE SHIPADRCODE, H.NAME SHIPADRNAME, F.SHPTYPCOD, F.SHPAGNCOD, " +
                                "F.TRADINGGRP, F.CUSTORDNO, F.DOCTRACKINGNR, R.CODE PAYMENTCODE, R.DEFINITION_ PAYMENTNAME, " +
                                "(SELECT top 1 isdoship FROM " + General.clsGeneral.Ayarlar.AsTamDonem + "DAGITIM_EMRI_LINE L " +
                                "LEFT JOIN " + General.clsGeneral.Ayarlar.AsTamDonem + "DAGITIM_EMRI D ON D.id=dagEmriId " +
                                "LEFT JOIN " + General.clsGeneral.Ayarlar.AsTamFirma + "ARAC_BILGI A ON A.id=aracId " +
                                "WHERE L.id=EL.dagEmriLineId) ISDOSHIP " +
                                " FROM " + General.clsGeneral.Ayarlar.AsTamDonem + "TOPLAMA_EMRI_LINE EL " +
                                " INNER JOIN " + General.clsGeneral.Ayarlar.AsTamDonem + "TOPLAMA_FISI_LINE TL ON TL.toplamaLineId=EL.id " +
                                " INNER JOIN " + General.clsGeneral.Ayarlar.LogoTamDonem + "ORFICHE F on F.LOGICALREF=EL.sipId " +
                                " LEFT JOIN " + General.clsGeneral.Ayarlar.LogoTamFirma + "CLCARD C ON C.LOGICALREF=F.CLIENTREF "+
                                "LEFT JOIN " + General.clsGeneral.Ayarlar.LogoTamFirma + "CLCARD D ON D.LOGICALREF=F.RECVREF "+
                                " LEFT JOIN " + General.clsGeneral.Ayarlar.LogoTamFirma + "SHIPINFO H ON H.LOGICALREF=F.SHIPINFOREF "+
                                " LEFT JOIN " + General.clsGeneral.Ayarlar.LogoTamFirma + "PROJECT P ON P.LOGICALREF=F.PROJECTREF "+
                                " LEFT JOIN " + General.clsGeneral.Ayarlar.LogoTamFirma + "PAYPLANS R ON R.LOGICALREF=F.PAYDEFREF "+
                                " LEFT JOIN LG_SLSMAN S ON S.LOGICALREF =F.SALESMANREF  " +
                                " INNER JOIN L_CAPIWHOUSE W ON W.NR=F.SOURCEINDEX AND W.FIRMNR=" + General.clsGeneral.Ayarlar.Logo_Firma.ToString() +
                                " WHERE TL.fisId ="+id.ToString();

                sr = sq.ExecuteReader();
                if (sr.Read())
                {
                    // Direct casts expect non-null values of exactly these SQL types; DBNull or
                    // another integer width throws, which ends in the catch below.
                    ser.toplamaFisiID = (Int32)sr["fisId"];
                    ser.siparisID = (Int32)sr["FLOGICALREF"];
                    ser.fisNo = sr["FICHENO"].ToString();
                    ser.belgeNo = sr["DOCODE"].ToString();
                    ser.ozelKod = sr["SPECODE"].ToString();
                    ser.cariID = (Int32)sr["CLIENTREF"];
                    ser.plasiyerID = (Int32)sr["SALESMANREF"];
                    ser.projeID = (Int32)sr["PROJECTREF"];
                    ser.aciklama1 = sr["GENEXP1"].ToString();
                    ser.aciklama2 = sr["GENEXP2"].ToString();
                    ser.aciklama3 = sr["GENEXP3"].ToString();
                    ser.aciklama4 = sr["GENEXP4"].ToString();
                    // SOURCEINDEX is read as a 16-bit value and widened into the int depoID.
                    ser.depoID = (Int16)sr["SOURCEINDEX"];
                    ser.cariKod = sr["cariKod"].ToString();
                    ser.cariAdi = sr["cariAdi"].ToString();
                    ser.projeKod = sr["projeKod"].ToString();
                    ser.projeAdi = sr["projeAdi"].ToString();
                    ser.ShipCode = sr["SHIPCODE"].ToString();
                    ser.ShipName = sr["SHIPNAME"].ToString();
                    ser.ShipAdrCode = sr["SHIPADRCODE"].ToString();
                    ser.ShipAdrName = sr["SHIPADRNAME"].ToString();
                    ser.plasiyerKod = sr["plasiyerKod"].ToString();
                    ser.plasiyerAdi = sr["plasiyerAdi"].ToString();
                    ser.depoAdi = sr["depoAdi"].ToString();
                    ser.genelPara = (Int16)sr["GENEXCTYP"];
                    ser.satirPara = (Int16)sr["LINEEXCTYP"];
                    ser.islemDovizKodu = (Int16)sr["TRCURR"];
                    ser.islemDovizKuru = (Double)sr["TRRATE"];
                    ser.ReportRate = (Double)sr["REPORTRATE"];
                    // ISDOSHIP is NULL when the subquery finds no row, so it is mapped to 0
                    // instead of being cast.
                    ser.isDoShip = sr["ISDOSHIP"] == DBNull.Value ? 0 : Convert.ToInt32(sr["ISDOSHIP"]);
                    ser.TradingGrp = sr["TRADINGGRP"].ToString();
                    ser.CustOrdNo = sr["CUSTORDNO"].ToString();
                    ser.DocTrakingNr = sr["DOCTRACKINGNR"].ToString();
                    ser.ShipmentType = sr["SHPTYPCOD"].ToString();
                    ser.ShippingAgent = sr["SHPAGNCOD"].ToString();
                    ser.PaymentCode = sr["PAYMENTCODE"].ToString();
                    ser.PaymentName = sr["PAYMENTNAME"].ToString();
                    // Line query: M holds the order's lines with item and unit data, X holds this
                    // slip's lines with location, stock transaction amount and any check quantity
                    // (0 when missing). The RIGHT JOIN keeps every slip line, and M.LINETYPE=0 in
                    // the join condition matches only rows of that type. With isSubstring the item
                    // code is cut after its first dot, so "A.123" becomes "123". A code with no
                    // dot is kept whole, because PATINDEX returns 0 and SUBSTRING then starts at
                    // 1.
                    sq.CommandText = "SELECT LOGICALREF, STOCKREF, LINETYPE, CALCTYPE, GLOBTRANS, LINENR, PRICE, TOTAL, DISCPER, VAT, UOMREF, USREF, DIVUNIT, stokKod, stokAdi, birim, toplamaLineId, toplamaMiktar, locId, locCode, AMOUNT, SHIPPEDAMOUNT, sltransId, PRCURR, TRCURR, PRPRICE, REPORTRATE, TRRATE " +
                                    " FROM (SELECT S.LOGICALREF, S.STOCKREF, S.LINETYPE, S.CALCTYPE, S.GLOBTRANS, S.LINENO_ LINENR, S.PRICE, S.TOTAL, S.DISCPER, S.VAT, S.UOMREF, S.USREF, U.DIVUNIT, " +
                                        (General.clsGeneral.Ayarlar.isSubstring ? "SUBSTRING(I.CODE,PATINDEX('%.%',I.CODE)+1,LEN(I.CODE)) stokKod, " : "I.CODE stokKod, ") +
                                        "I.NAME stokAdi, U.CODE birim, S.PRCURR, S.TRCURR, S.PRPRICE, S.REPORTRATE, S.TRRATE FROM " + General.clsGeneral.Ayarlar.LogoTamDonem + "ORFLINE S " +
                                        "LEFT OUTER JOIN " + General.clsGeneral.Ayarlar.LogoTamFirma + "ITEMS I ON I.LOGICALREF=S.STOCKREF LEFT OUTER JOIN " + General.clsGeneral.Ayarlar.LogoTamFirma + "UNITSETL U ON U.LOGICALREF=S.UOMREF WHERE S.ORDFICHEREF=" + ser.siparisID.ToString() + ") M RIGHT JOIN " +
                                        "(SELECT E.sipLineId, T.id toplamaLineId, T.amount toplamaMiktar, L.LOGICALREF locId, L.CODE locCode, N.AMOUNT, ISNULL(K.AMOUNT,0) SHIPPEDAMOUNT, T.sltransId FROM " + General.clsGeneral.Ayarlar.AsTamDonem + "TOPLAMA_EMRI_LINE E " +
                                            "LEFT JOIN " + General.clsGeneral.Ayarlar.AsTamDonem + "TOPLAMA_FISI_LINE T ON T.toplamaLineId=E.id AND T.fisId=" + id.ToString() + " " +
                                            "LEFT JOIN " + General.clsGeneral.Ayarlar.AsTamDonem + "TOPLAMA_KONTROL_LINE K ON K.toplamaFisiLineId=T.id " +
                                            "LEFT JOIN " + General.clsGeneral.Ayarlar.LogoTamDonem + "SLTRANS N ON N.LOGICALREF=T.sltransId " +
                                            "LEFT JOIN " + General.clsGeneral.Ayarlar.LogoTamFirma + "LOCATION L ON L.LOGICALREF=N.LOCREF WHERE T.fisId=" + id.ToString() + " ) X ON X.sipLineId=M.LOGICALREF AND M.LINETYPE=0 ORDER BY M.LINENR";
                    // The header reader is closed before the adapter runs the next query on the
                    // same command and connection, because a connection normally allows only one
                    // open reader.
                    sr.Close();
                    SqlDataAdapter sap = new SqlDataAdapter(sq);
                    DataTable dtm = new DataTable();
                    sap.Fill(dtm);
                    clsDetay det = null;
                    foreach (DataRow dr in dtm.Rows)
                    {
                        det = new clsDetay();
                        // The line is added to the list before its fields are filled, so the list
                        // already holds the instance that is being updated.
                        ser.detay.Add(det);
                        det.orderID = (Int32)dr["LOGICALREF"];
                        det.stokID = (Int32)dr["STOCKREF"];
                        det.stokKod = dr["stokKod"].ToString();
                        det.stokAdi = dr["stokAdi"].ToString();
                        det.satirNo = (Int16)dr["LINENR"];
                        // Entered quantity starts at 0 and the picked amount toplamaMiktar goes
                        // into sipMiktar.
                        det.miktar = 0;
                        det.sipMiktar = (Double)dr["toplamaMiktar"];
                        det.birimFiyat = (Double)dr["PRICE"];
                        det.karMiktar = 0;
                        det.kdv = (Double)dr["VAT"];
                        det.PrCurr = (Int16)dr["PRCURR"];
                        det.TrCurr = (Int16)dr["TRCURR"];
                        det.PrPrice = (Double)dr["PRPRICE"];
                        det.ReportRate = (Double)dr["REPORTRATE"];
                        det.TrRate = (Double)dr["TRRATE"];
                        det.birim = dr["birim"].ToString();
                        det.UOMREF = (Int32)dr["UOMREF"];
                        det.USREF = (Int32)dr["USREF"];
                        det.DIVUNIT = (Int16)dr["DIVUNIT"];
                        det.sltransId = (Int32)dr["sltransId"];
                        det.locId = (Int32)dr["locId"];
                        det.locCode = dr["locCode"].ToString();
                        det.toplamaFisiLineID = (Int32)dr["toplamaLineId"];
                        // One query per line fetches that line's own discounts: rows with
                        // LINETYPE=2 and GLOBTRANS=0 whose PARENTLNREF is this order line, in
                        // LINENO_ order.
                        sq.CommandText = "SELECT STOCKREF, GLOBTRANS, CALCTYPE, DISCPER, TOTAL FROM " + General.clsGeneral.Ayarlar.LogoTamDonem + "ORFLINE L WHERE LINETYPE=2  " +
                            "AND GLOBTRANS=0 AND PARENTLNREF=" + det.orderID + " ORDER BY LINENO_ ";
                        SqlDataAdapter sai = new SqlDataAdapter(sq);
                        DataTable dti = new DataTable();
                        sai.Fill(dti);
                        foreach (DataRow dri in dti.Rows)
                        {
                            clsIndirim ind = new clsIndirim();
                            det.indirim.Add(ind);
                            ind.Stokref = (Int32)dri["STOCKREF"];
                            ind.type = (Int16)dri["CALCTYPE"];
                            ind.yuzde = (Double)dri["DISCPER"];
                            ind.tutar = (Double)dri["TOTAL"];
                        }
                    }
                    //Genel indîrimler
                    sq.CommandText = "SELECT STOCKREF, GLOBTRANS, CALCTYPE, DISCPER, TOTAL FROM " + General.clsGeneral.Ayarlar.LogoTamDonem + "ORFLINE L WHERE LINETYPE=2  " +
                        "AND GLOBTRANS=1 AND ORDFICHEREF=" + ser.siparisID.ToString() + " ORDER BY LINENO_ ";
                    // Runs the command text just set, which selects order-wide discounts:
                    // LINETYPE=2 and GLOBTRANS=1 rows on the whole order, not tied to one line.
                    SqlDataAdapter sa = new SqlDataAdapter(sq);
                    DataTable dt = new DataTable();
                    sa.Fill(dt);
                    foreach (DataRow dr in dt.Rows)
                    {
                        clsIndirim ind = new clsIndirim();
                        ser.genelIndirim.Add(ind);
                        ind.Stokref = (Int32)dr["STOCKREF"];
                        ind.type = (Int16)dr["CALCTYPE"];
                        ind.yuzde = (Double)dr["DISCPER"];
                        ind.tutar = (Double)dr["TOTAL"];
                    }

                }
                // Runs even when no header row was read; with empty lists all totals become 0.
                ser.TotalCal();
                return ser;
            }
            catch (Exception ex)
            {
                // Any failure in the queries or casts is shown in a message box and yields null,
                // so callers must check for null.
                MessageBox.Show(ex.Message, "Hata");
                return null;
            }
            finally
            {
                // Closes the header reader if an exception struck before it was closed; closing an
                // already closed reader is allowed.
                if (sr != null) sr.Close();
            }
        }
        /// <summary>
        /// One discount entry. Its type, yuzde, tutar and matrah setters all call hesapla, which
        /// only raises notifications and computes nothing; the Stokref setter raises none.
        /// </summary>
        public class clsIndirim : GalneNor.General.BusinessObjectBase
        {

            /// <summary>
            /// Starts at 1; TotalCal renumbers entries from 1 in list order.
            /// </summary>
            int _sira = 1;
            public int sira
            {
                get { return _sira; }
                set { _sira = value; OnPropertyChanged("sira"); }
            }

            int _Stokref;
            public int Stokref
            {
                get { return _Stokref; }
                set { _Stokref = value; }
            }
            int _type;
            public int type
            {
                get { return _type; }
                set { _type = value; hesapla(); }
            }
            double _yuzde;
            public double yuzde
            {
                get { return _yuzde; }
                set { _yuzde = value; hesapla(); }
            }
            double _tutar;
            public double tutar
            {
                get { return _tutar; }
                set { _tutar = value; hesapla(); }
            }
            double _matrah;
            public double matrah
            {
                get { return _matrah; }
                set { _matrah = value; hesapla(); }
            }
            /// <summary>
            /// Announces matrah, tutar and yuzde together whatever field changed, so a grid
            /// refreshes all three columns.
            /// </summary>
            void hesapla()
            {
                OnPropertyChanged("matrah");
                OnPropertyChanged("tutar");
                OnPropertyChanged("yuzde");
            }
        }
        /// <summary>
        /// One line of the slip, carrying its own line discounts in indirim and linked back to the
        /// order line through orderID.
        /// </summary>
        public class clsDetay : baseFicheDetail
        {
            public int toplamaKontrolLineID { get; set; }
            public int toplamaFisiLineID { get; set; }
            public int orderID { get; set; }
            public BindingList<clsIndirim> indirim = new BindingList<clsIndirim>();
            /// <summary>
            /// Sum of this line's own discount amounts, computed on each read; TotalCal subtracts
            /// it before applying the order-wide ratio.
            /// </summary>
            public double indirimToplami
            {
                get
                {
                    double top = 0;
                    for (int i = 0; i < indirim.Count; i++)
                    {
                        top = top + indirim[i].tutar;
                    }
                    return top;

                }
            }
            /// <summary>
            /// Hooks the inherited OnMiktarChange event so every quantity change also announces
            /// kalanMiktar, which EksikOkutmaVarmi reads.
            /// </summary>
            public clsDetay()
            {
                OnMiktarChange += new eventVoidHandler(clsDetay_OnMiktarChange);
            }

            void clsDetay_OnMiktarChange()
            {
                OnPropertyChanged("kalanMiktar");
            }

        }
    }
}
