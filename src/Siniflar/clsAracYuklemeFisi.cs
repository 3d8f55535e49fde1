/*
 * Builds and totals a vehicle loading slip from a picking-control slip and the sales order behind
 * it. Load reads the header in one query and the control lines in a second. Each line's discounts
 * and expenses are then queried, and the order-level discounts last; every query runs on the
 * shared connection clsGeneral.sqlConn. TotalCal then recomputes the line amounts, discounts and
 * VAT from the loaded lists, and it must run again whenever quantities, prices or discount amounts
 * change. Property setters raise change notifications, so bound controls refresh as values are
 * loaded or recalculated.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using System.ComponentModel;
using GalneNor.General;
namespace GalneNor.Siniflar
{
    /// <summary>
    /// Slip header with bindable properties and three lists: lines (detay), order-level discounts
    /// (genelIndirim) and order-level expenses (genelMasraf). Setters that call OnPropertyChanged
    /// notify binders; plain auto-properties and public fields raise nothing.
    /// </summary>
    public class clsAracYuklemeFisi:clsBaseClass
    {
        /// <summary>
        /// Set by Load from the order's LOGICALREF (FLOGICALREF), then used as ORDFICHEREF to fetch
        /// the order-level discounts.
        /// </summary>
        public int siparisID { get; set; }
        public int aracId { get; set; }
        /// <summary>
        /// Load never assigns this, so it stays 0 on a freshly loaded slip.
        /// </summary>
        public int yuklemeFisiID { get; set; }
        /// <summary>
        /// Stays 0 when Load finds no header row; the caller can test for that.
        /// </summary>
        public int toplamaKontrolFisiID { get; set; }
        private string  _fisNo;
        public string fisNo
        {
            get { return _fisNo; }
            set { _fisNo = value; OnPropertyChanged("fisNo"); }
        }
        /// <summary>
        /// Load parses it from the order's SOURCEINDEX, which is also the warehouse number joined
        /// to L_CAPIWHOUSE for depoAdi.
        /// </summary>
        public int depoID { get; set; }
        private string _depoAdi;
        public string depoAdi
        {
            get { return _depoAdi; }
            set { _depoAdi = value; OnPropertyChanged("depoAdi"); }
        }

        /// <summary>
        /// Load takes it from the ambarNo setting, not from the order.
        /// </summary>
        public int destDepoID { get; set; }
        /// <summary>
        /// Initialised when the object is constructed; Load does not overwrite it.
        /// </summary>
        private DateTime _tarih = DateTime.Now;
        // Siparis Tarihi
        public DateTime tarih
        {
            get { return _tarih; }
            set { _tarih = value; OnPropertyChanged("tarih"); }
        }

        /// <summary>
        /// Defaults to five minutes after construction time; Load does not overwrite it.
        /// </summary>
        private DateTime _fisTarih = DateTime.Now.AddMinutes(5);
        // Fiş Tarihi
        public DateTime fisTarih
        {
            get { return _fisTarih; }
            set { _fisTarih = value; OnPropertyChanged("fisTarih"); }
        }
        /// <summary>
        /// A public field, so assigning it raises no change notification; Load does not set it.
        /// </summary>
        public DateTime createTarih;
        
        private string _belgeNo = "";
        // Belge No
        public string belgeNo
        {
            get { return _belgeNo; }
            set { _belgeNo = value; OnPropertyChanged("belgeNo"); }
        }

        // Cari ID
        public int cariID { get; set; }
        private string _cariKod;
        // Cari Kodu
        public string cariKod
        {
            get { return _cariKod; }
            set { _cariKod = value; OnPropertyChanged("cariKod"); }
        }

        private string _cariAdi;
        // Cari Ünvanı 
        public string cariAdi
        {
            get { return _cariAdi; }
            set { _cariAdi = value; OnPropertyChanged("cariAdi"); }
        }

        private string _ozelKod="";
        // Özel Kod
        public string ozelKod
        {
            get { return _ozelKod; }
            set { _ozelKod = value; OnPropertyChanged("ozelKod"); }
        }

        private string _CyphCode;
        //Muhasebe Hesabı Kodu
        public string CyphCode
        {
            get { return _CyphCode; }
            set { _CyphCode = value; OnPropertyChanged("CyphCode"); }
        }

        // Proje ID
        public int projeID { get; set; }
        
        private string _projeKod;
        // Proje Kodu
        public string projeKod
        {
            get { return _projeKod; }
            set { _projeKod = value; OnPropertyChanged("projeKod"); }
        }

        private string _projeAdi;
        // Proje Adı
        public string projeAdi
        {
            get { return _projeAdi; }
            set { _projeAdi = value; OnPropertyChanged("projeAdi"); }
        }

        // Alıcı Kodu/Ünvanı/Adresi/Alt Adresi
        private string _ShipCode;
        // Alıcı Kodu
        public string ShipCode
        {
            get { return _ShipCode; }
            set { _ShipCode = value; OnPropertyChanged("ShipCode"); }
        }

        private string _ShipName;
        // Alıcı Ünvanı
        public string ShipName
        {
            get { return _ShipName; }
            set { _ShipName = value; OnPropertyChanged("ShipName"); }
        }

        private string _ShipAdrCode;
        // Teslimat Yeri Kodu 
        public string ShipAdrCode
        {
            get { return _ShipAdrCode; }
            set { _ShipAdrCode = value; OnPropertyChanged("ShipAdrCode"); }
        }

        private string _ShipAdrName;
        // Teslimat Yeri Adı 
        public string ShipAdrName
        {
            get { return _ShipAdrName; }
            set { _ShipAdrName = value; OnPropertyChanged("ShipAdrName"); }
        }
        // Satışı yapan
        public int plasiyerID;
        /// <summary>
        /// Filled from the salesman joined on SALESMANREF; empty when no salesman row matches,
        /// because of the LEFT JOIN.
        /// </summary>
        private string _plasiyerKod;
        // Plasiyer Kodu
        public string plasiyerKod
        {
            get { return _plasiyerKod; }
            set { _plasiyerKod = value; OnPropertyChanged("plasiyerKod"); }
        }

        private string _plasiyerAdi;
        // Plasiyer Adı
        public string plasiyerAdi
        {
            get { return _plasiyerAdi; }
            set { _plasiyerAdi = value; OnPropertyChanged("plasiyerAdi"); }
        }

        private string _TradingGrp;
        // Ticari İşlem Grubu - ORFICHE.TRADINGGRP
        public string TradingGrp
        {
            get { return _TradingGrp; }
            set { _TradingGrp = value; OnPropertyChanged("TradingGrp"); }
        }

        private string _CustOrdNo;
        // CUSTORDNO - Müşteri Sipariş No.
        public string CustOrdNo
        {
            get { return _CustOrdNo; }
            set { _CustOrdNo = value; OnPropertyChanged("CustOrdNo"); }
        }

        private string _DocTrakingNr;
        // DOCTRACKINGNR - Belge Takip No.
        public string DocTrakingNr
        {
            get { return _DocTrakingNr; }
            set { _DocTrakingNr = value; OnPropertyChanged("DocTrakingNr"); }
        }

        private string _ShipmentType;
        // SHPTYPCOD - Taşıma Türü
        public string ShipmentType
        {
            get { return _ShipmentType; }
            set { _ShipmentType = value; OnPropertyChanged("ShipmentType"); }
        }

        private string _ShippingAgent;
        // SHPAGNCOD - Nakliyeci
        public string ShippingAgent
        {
            get { return _ShippingAgent; }
            set { _ShippingAgent = value; OnPropertyChanged("ShippingAgent"); }
        }

        private string _PaymentCode;
        // PAYMENTCODE - ödeme plan kodu
        public string PaymentCode
        {
            get { return _PaymentCode; }
            set { _PaymentCode = value; OnPropertyChanged("PaymentCode"); }
        }

        private string _PaymentName;
        public string PaymentName
        {
            get { return _PaymentName; }
            set { _PaymentName = value; OnPropertyChanged("PaymentName"); }
        }
        
        private string _aciklama1 = "";
        // Açıklama1 // 1. Alan Serbest Bilgileri
        public string aciklama1
        {
            get { return _aciklama1; }
            set { _aciklama1 = value; OnPropertyChanged("aciklama1"); }
        }

        private string _aciklama2 = "";
        // Açıklama2 // 2. Alan Serbest Bilgileri
        public string aciklama2
        {
            get { return _aciklama2; }
            set { _aciklama2 = value; OnPropertyChanged("aciklama2"); }
        }

        private string _aciklama3 = "";
        // Açıklama3 // 3. Alan Serbest Bilgileri
        public string aciklama3
        {
            get { return _aciklama3; }
            set { _aciklama3 = value; OnPropertyChanged("aciklama3"); }
        }

        private string _aciklama4 = "";
        // Açıklama4 // 4. Alan  Serbest Bilgileri
        public string aciklama4
        {
            get { return _aciklama4; }
            set { _aciklama4 = value; OnPropertyChanged("aciklama4"); }
        }

        /// <summary>
        /// Loaded from the order's GENEXCTYP; before loading it defaults to 1.
        /// </summary>
        private short _genelPara = 1;
        // Belge Para Birimi
        public short genelPara
        {
            get { return _genelPara; }
            set { _genelPara = value; OnPropertyChanged("genelPara"); }
        }

        /// <summary>
        /// Loaded from LINEEXCTYP; defaults to 0 until Load runs.
        /// </summary>
        private short _satirPara = 0;
        // Satır Para Birimi 0-TL 
        public short satirPara
        {
            get { return _satirPara; }
            set { _satirPara = value; OnPropertyChanged("satirPara"); }
        }

        /// <summary>
        /// Loaded from the order's TRCURR; each line also carries its own TrCurr.
        /// </summary>
        private short _islemDovizKodu = 0;
        // Siparişte belirlenen döviz kodu
        public short islemDovizKodu
        {
            get { return _islemDovizKodu; }
            set { _islemDovizKodu = value; OnPropertyChanged("islemDovizKodu"); }
        }

        private double _islemDovizKuru;
        // Siparişte belirlenen döviz Kuru
        public double islemDovizKuru
        {
            get { return _islemDovizKuru; }
            set { _islemDovizKuru = value; OnPropertyChanged("islemDovizKuru"); }
        }

        private double _ReportRate;
        // deserleme kuru
        public double ReportRate
        {
            get { return _ReportRate; }
            set { _ReportRate = value; OnPropertyChanged("ReportRate"); }
        }

        /// <summary>
        /// Sum of line miktar values, rebuilt by TotalCal.
        /// </summary>
        private double _toplamMiktar;
        // Toplam Miktar
        public double toplamMiktar
        {
            get { return _toplamMiktar; }
            set { _toplamMiktar = value; OnPropertyChanged("toplamMiktar"); }
        }

        /// <summary>
        /// Sum of the rounded line amounts before any discount, rebuilt by TotalCal.
        /// </summary>
        private double _toplamTutar;
        // Toplam Tutar
        public double toplamTutar
        {
            get { return _toplamTutar; }
            // Also notifies Net, because Net is derived from this value.
            set { _toplamTutar = value; OnPropertyChanged("toplamTutar"); OnPropertyChanged("Net"); }
        }

        /// <summary>
        /// After TotalCal, holds line discounts plus order-level discounts.
        /// </summary>
        private double _toplamIndirim;
        // Toplam İndirim
        public double toplamIndirim
        {
            get { return _toplamIndirim; }
            // Notifies GenelIndirim and Net as well, since both read this value.
            set { _toplamIndirim = value; OnPropertyChanged("toplamIndirim"); OnPropertyChanged("GenelIndirim"); OnPropertyChanged("Net"); }
        }

        /// <summary>
        /// Sum of the per-line kdvTutar computed after the order-level discount has been spread
        /// across the lines.
        /// </summary>
        private double _toplamKdv;
        // Toplam Kdv
        public double toplamKdv
        {
            get { return _toplamKdv; }
            set { _toplamKdv = value; OnPropertyChanged("toplamKdv"); OnPropertyChanged("Net"); }
        }

        /// <summary>
        /// Returns the same backing value as toplamIndirim, so it includes line discounts too, not
        /// only the order-level ones.
        /// </summary>
        public double GenelIndirim
        {
            get
            {
                return _toplamIndirim;
            }
        }

        /// <summary>
        /// Computed on each read. Example: tutar 200, discounts 20 and VAT 32.4 give 200 - 20 +
        /// 32.4 = 212.4.
        /// </summary>
        public double Net
        {
            get
            {
                return toplamTutar - toplamIndirim + toplamKdv;
            }
        }

        private double _cariBakiye;
        // Cari Bakiye
        public double cariBakiye
        {
            get { return _cariBakiye; }
            set { _cariBakiye = value; OnPropertyChanged("cariBakiye"); }
        }

        /// <summary>
        /// Public field lists; TotalCal and the Load queries walk them in index order, so list
        /// order fixes the order of discount chaining and the line numbering.
        /// </summary>
        public BindingList<clsDetay> detay = new BindingList<clsDetay>();
        public BindingList<clsIndirim> genelIndirim = new BindingList<clsIndirim>();
        /// <summary>
        /// Filled by Load from expense rows whose GLOBTRANS is 1; TotalCal does not add these
        /// amounts to any total.
        /// </summary>
        public BindingList<clsMasraf> genelMasraf = new BindingList<clsMasraf>();

        #region ------------------------------------------------ ALT SİNİFLAR

        /// <summary>
        /// One loaded order line, extended with the picking-control link, its own discounts and its
        /// own expenses; the quantity and price members come from baseFicheDetail.
        /// </summary>
        public class clsDetay : GalneNor.Siniflar.baseFicheDetail
        {
            public int yuklemeLineID { get; set; }

            /// <summary>
            /// Control line id (K.id) that this line was built from in Load.
            /// </summary>
            public int toplamaKontrolLineID { get; set; }

            public bool dataProcess { get; set; }
            /// <summary>
            /// The order line's LOGICALREF; Load uses it as PARENTLNREF to find this line's
            /// discount and expense rows.
            /// </summary>
            public int orderID { get; set; }    // ORFLINE.LOGICALREF

            /// <summary>
            /// Recomputed on every read by summing the tutar of this line's discounts; with no
            /// discounts it is 0. TotalCal reads it when spreading the order-level discount.
            /// </summary>
            public double indirimToplami
            {
                get
                {
                    double _indirimToplami = 0;
                    for (int k = 0; k < indirim.Count; k++)
                        _indirimToplami += indirim[k].tutar;

                    return _indirimToplami;
                }
            }

            /// <summary>
            /// Hooks the inherited OnMiktarChange event so that each quantity change also raises a
            /// kalanMiktar notification for bound views.
            /// </summary>
            public clsDetay()
            {
                OnMiktarChange += new eventVoidHandler(clsDetay_OnMiktarChange);
            }

            void clsDetay_OnMiktarChange()
            {
                OnPropertyChanged("kalanMiktar");
            }

            /// <summary>
            /// Line discounts are applied in list order; TotalCal renumbers their sira and chains
            /// their matrah.
            /// </summary>
            public BindingList<clsIndirim> indirim = new BindingList<clsIndirim>();
            public BindingList<clsMasraf> masraf = new BindingList<clsMasraf>();
        }

        /// <summary>
        /// One discount row (CALCTYPE, DISCPER, TOTAL). Its tutar is taken as stored; nothing here
        /// derives it from yuzde or matrah.
        /// </summary>
        public class clsIndirim : BusinessObjectBase
        {
            /// <summary>
            /// Position in its list, starting at 1; TotalCal overwrites it with index + 1.
            /// </summary>
            private int _sira = 1;
            public int sira
            {
                get { return _sira; }
                set { _sira = value; OnPropertyChanged("sira"); }
            }

            private int _Stokref; // STOCKREF
            /// <summary>
            /// Setter raises no notification, unlike the other properties.
            /// </summary>
            public int Stokref
            {
                get { return _Stokref; }
                set { _Stokref = value; }
            }

            /// <summary>
            /// Load assigns it from a short CALCTYPE column, which widens to int.
            /// </summary>
            private int _type; // CALCTYPE
            public int type
            {
                get { return _type; }
                set { _type = value; hesapla(); }
            }

            private double _yuzde; // DISCPER
            public double yuzde
            {
                get { return _yuzde; }
                set { _yuzde = value; hesapla(); }
            }

            private double _tutar; // TOTAL
            public double tutar
            {
                get { return _tutar; }
                set { _tutar = value; hesapla(); }
            }

            private double _matrah;
            public double matrah
            {
                get { return _matrah; }
                set { _matrah = value; hesapla(); }
            }

            /// <summary>
            /// Does no arithmetic. It only notifies matrah, tutar and yuzde, so whenever any one of
            /// type, yuzde, tutar or matrah changes, all three bound values refresh.
            /// </summary>
            private void hesapla()
            {
                OnPropertyChanged("matrah");
                OnPropertyChanged("tutar");
                OnPropertyChanged("yuzde");
            }
        }

        /// <summary>
        /// One expense row from the order, including its VAT rate. Apart from sira, its setters
        /// raise no change notifications, and TotalCal does not read these objects.
        /// </summary>
        public class clsMasraf : BusinessObjectBase     
        {
            private int _sira = 1;
            public int sira
            {
                get { return _sira; }
                set { _sira = value; OnPropertyChanged("sira"); }
            }
            private int _Stokref; // STOCKREF
            public int Stokref                
            {
                get { return _Stokref; }
                set { _Stokref = value; }
            }

            private int _type; // CALCTYPE
            public int type
            {
                get { return _type; }
                set { _type = value; }
            }

            private double _yuzde; // DISCPER
            public double yuzde
            {
                get { return _yuzde; }
                set { _yuzde = value; }
            }

            private double _tutar; // TOTAL
            public double tutar
            {
                get { return _tutar; }
                set { _tutar = value; }
            }

            private double _kdvorani; // VAT
            public double kdvorani
            {
                get { return _kdvorani; }
                set { _kdvorani=value; }
            }

            private double _matrah;
            public double matrah
            {
                get { return _matrah; }
                set { _matrah = value; }
            }
            
            private void hesapla()
            {
                
                OnPropertyChanged("matrah");
                OnPropertyChanged("tutar");
                OnPropertyChanged("yuzde");
            }
        }

        #endregion

        /// <summary>
        /// Rebuilds every total from scratch: line amounts, chained line discounts, chained
        /// order-level discounts, spreading the order-level discount over the lines, and per-line
        /// VAT. Totals are zeroed first, so calling it twice gives the same result.
        /// </summary>
        public void TotalCal()
        {
            // Running base that carries what is left after each discount; it is reused first per
            // line and then for the order-level discounts.
            double sonuc = 0;
            try
            {
                // Reset before summing; each setter raises its own notifications, including Net.
                toplamMiktar = 0;
                toplamTutar = 0;
                toplamIndirim = 0;
                toplamKdv = 0;
                int i, k;
                for (i = 0; i < detay.Count; i++)
                {
                    // Line amount rounded to 2 decimals. Example: price 12.345 times quantity 3 is
                    // 37.035, which becomes 37.04 (Math.Round uses banker's rounding on exact
                    // halves).
                    detay[i].tutar = Math.Round(detay[i].birimFiyat * detay[i].miktar, 2);

                    // Each line starts its own discount chain from its own amount.
                    sonuc = detay[i].tutar;
                    for (k = 0; k < detay[i].indirim.Count; k++)
                    {
                        // Each discount's matrah is what remains after the discounts before it.
                        // Example: amount 100 with discounts 10 and 5 gives matrah 100 then 90,
                        // and 85 remains.
                        detay[i].indirim[k].matrah = sonuc;
                        detay[i].indirim[k].sira = k + 1;
                        // Subtracts the stored discount amount; yuzde plays no part here.
                        sonuc -= detay[i].indirim[k].tutar;

                        toplamIndirim += detay[i].indirim[k].tutar;
                    }

                    toplamMiktar += detay[i].miktar;
                    toplamTutar += detay[i].tutar;
                }


                // Goods total net of line discounts. It is captured before the order-level
                // discounts are added to toplamIndirim and serves as the denominator for spreading
                // them.
                double MalHizmatTutariToplami = toplamTutar - toplamIndirim;

                #region Genel İndirim
                // The order-level discount chain starts from the goods total net of line
                // discounts.
                sonuc = toplamTutar - toplamIndirim;
                for (i = 0; i < genelIndirim.Count; i++)
                {
                    genelIndirim[i].matrah = sonuc;
                    genelIndirim[i].sira = i + 1;
                    sonuc -= genelIndirim[i].tutar;

                    // toplamIndirim now becomes line discounts plus order-level discounts.
                    toplamIndirim += genelIndirim[i].tutar;
                }
                // genelIndirimToplami is a computed getter, so it is notified by hand here.
                OnPropertyChanged("genelIndirimToplami");
                #endregion

                #region Genel İndirim Dağıtımı
                // The same sum the loop above accumulated, recomputed from genelIndirim.
                double GenelIndirimToplamı = genelIndirimToplami;
                // Share of the net goods total taken by order-level discounts; a zero denominator
                // gives 0 instead of a division by zero. Example: 20 / 200 = 0.1.
                double OranHesabı = MalHizmatTutariToplami != 0 ? GenelIndirimToplamı / MalHizmatTutariToplami : 0;

                for (int i1 = 0; i1 < detay.Count; i1++)
                {
                    // Line net of its own discounts, taken from the line's indirimToplami.
                    detay[i1].toplam = detay[i1].tutar - detay[i1].indirimToplami;
                    // Removes this line's share of the order-level discount, rounded to 2
                    // decimals. Example: line net 50 at ratio 0.1 gives 50 - 5.00 = 45. Rounding
                    // each line separately means the shares may not add up exactly to the discount
                    // total.
                    detay[i1].toplam -= Math.Round((detay[i1].tutar - detay[i1].indirimToplami) * OranHesabı, 2);
                    // VAT on the discounted line total, with kdv as a percentage. Example: 45 at
                    // 18 gives 8.10.
                    detay[i1].kdvTutar = Math.Round(detay[i1].toplam * detay[i1].kdv / 100, 2);

                    // The sum of the rounded per-line VAT amounts, so it can differ by cents from
                    // VAT computed once on the overall total.
                    toplamKdv += detay[i1].kdvTutar;
                }
                #endregion
            }
            catch 
            {
                
            }
        }

        #region Dizayn Hazırlamada Lazım Olan

        /// <summary>
        /// True as soon as any line has a positive quantity; an empty list gives false.
        /// </summary>
        public bool GirelenBilgiVarmi
        {
            get
            {
                for (int k = 0; k < detay.Count; k++)
                    if (detay[k].miktar > 0)
                        return true;
                return false;
            }
        }

        /// <summary>
        /// True if any line still has a positive kalanMiktar (computed in the base class); an empty
        /// list gives false.
        /// </summary>
        public bool EksikOkutmaVarmi
        {
            get
            {
                for (int k = 0; k < detay.Count; k++)
                    if (detay[k].kalanMiktar > 0)
                        return true;
                return false;
            }
        }
        #endregion

        /// <summary>
        /// Sums tutar over the order-level discounts on every read; an empty list gives 0.
        /// </summary>
        public double genelIndirimToplami
        {
            get
            {
                double _genelIndirimToplami = 0;
                for (int k = 0; k < genelIndirim.Count; k++)
                    _genelIndirimToplami += genelIndirim[k].tutar;

                return _genelIndirimToplami;
            }
        }

        /// <summary>
        /// Toplama kontrol fişi Id'si ile araç yükleme fişini oluşturur.
        /// Kayıt bulunamadı ise toplamaKontrolFisiID = 0 olur.
        /// </summary>
        /// <param name="id">Toplama kontrol fişi Id</param>
        /// <returns></returns>
        public static clsAracYuklemeFisi Load(int id)
        {
            // Declared outside the try so that finally can close the reader on both the success
            // path and the error path.
            SqlDataReader _dr = null;
            try
            {
                // Created before the query, so a missing header row still returns an object whose
                // lists are empty.
                clsAracYuklemeFisi Fis = new clsAracYuklemeFisi();
                SqlCommand cmd = new SqlCommand();
                // Every command in this method uses the shared connection, which must already be
                // open.
                cmd.Connection = clsGeneral.sqlConn;
                // Header query. It walks the collection chain from the vehicle to the control
                // line, filtered by KL.fisId, and joins the order (ORFICHE) by EL.sipId. TOP 1
                // keeps a single row, and with no ORDER BY the query leaves open which order is
                // chosen when the lines span several orders. The warehouse join is an INNER JOIN,
                // so a missing warehouse row yields no header at all.
                cmd.CommandText = "SELECT TOP 1 KL.fisId, "+
                                    "E.aracId, "+
                                    "F.FICHENO, " +
                                    "F.DOCODE, " +
                                    "F.SPECODE, " +
                                    "F.CYPHCODE, " +
                                    "F.CLIENTREF, " +
                                    "F.SALESMANREF, " +
                                    "F.PROJECTREF," +
                                    "F.GENEXP1, " +
                                    "F.GENEXP2, " +
                                    "F.GENEXP3, " +
                                    "F.GENEXP4," +
                                    "C.CODE cariKod, " +
                                    "C.DEFINITION_ cariAdi ," +
                                    "P.CODE projeKod, " +
                                    "P.NAME projeAdi," +
                                    "s.CODE plasiyerKod, " +
                                    "s.DEFINITION_ plasiyerAdi," +

                                    "W.NAME depoAdi, "+
                                    "F.SOURCEINDEX ," +

                                    "F.GENEXCTYP, " +
                                    "F.LINEEXCTYP, " +
                                    "F.REPORTRATE, " +
                                    "F.TRCURR, " +
                                    "F.TRRATE, " +

                                    " D.CODE SHIPCODE, " +
                                    "D.DEFINITION_ SHIPNAME, "+
                                    "H.CODE SHIPADRCODE, " +
                                    "H.NAME SHIPADRNAME, " +
                                    "F.SHPTYPCOD, " +
                                    "F.SHPAGNCOD, " +
                                    "F.TRADINGGRP, " +
                                    "F.CUSTORDNO, " +
                                    "F.DOCTRACKINGNR, " +

                                    "R.CODE PAYMENTCODE, " +
                                    "R.DEFINITION_ PAYMENTNAME, "+
                                    " F.LOGICALREF FLOGICALREF "+

                                    " FROM " +
                                    clsGeneral.Ayarlar.AsTamFirma + "ARAC_BILGI A " +
                                    "INNER JOIN " + clsGeneral.Ayarlar.AsTamDonem + "TOPLAMA_EMRI E ON E.aracId=A.id "+
                                    "INNER JOIN " + clsGeneral.Ayarlar.AsTamDonem + "TOPLAMA_EMRI_LINE EL ON EL.toplamaId=E.id " +
                                    "INNER JOIN " + clsGeneral.Ayarlar.AsTamDonem + "TOPLAMA_FISI_LINE TL ON TL.toplamaLineId=EL.id " +
                                    "INNER JOIN " + clsGeneral.Ayarlar.AsTamDonem + "TOPLAMA_KONTROL_LINE KL ON KL.toplamaFisiLineId=TL.id " +
                                    "INNER JOIN "+ clsGeneral.Ayarlar.LogoTamDonem+ "ORFICHE F on F.LOGICALREF=EL.sipId " +

                                    " LEFT JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "CLCARD C ON C.LOGICALREF=F.CLIENTREF "+
                                    "LEFT JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "CLCARD D ON D.LOGICALREF=F.RECVREF "+
                                    " LEFT JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "SHIPINFO H ON H.LOGICALREF=F.SHIPINFOREF "+
                                    " LEFT JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "PROJECT P ON P.LOGICALREF=F.PROJECTREF "+
                                    " LEFT JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "PAYPLANS R ON R.LOGICALREF=F.PAYDEFREF "+
                                    " LEFT JOIN LG_SLSMAN S ON S.LOGICALREF=F.SALESMANREF "+

                                    "  INNER JOIN L_CAPIWHOUSE W ON W.NR=F.SOURCEINDEX AND W.FIRMNR=" + clsGeneral.Ayarlar.Logo_Firma.ToString() + " " +

                                    "WHERE KL.fisId=" + id.ToString();

                

                // Table prefixes come from the clsGeneral.Ayarlar settings and are concatenated
                // directly into the SQL text.
                _dr = cmd.ExecuteReader();
                // No row means the lines are never queried, and the empty slip goes straight to
                // TotalCal.
                if (_dr.Read())
                {
                    // Direct casts need a non-null value of exactly that type in the column; a
                    // DBNull or a different type throws, and the catch below then returns null.
                    Fis.toplamaKontrolFisiID = (int)_dr["fisId"];
                    Fis.aracId = (int)_dr["aracId"];
                    Fis.fisNo = _dr["FICHENO"].ToString();
                    Fis.siparisID = (int)_dr["FLOGICALREF"];

                    // Going through ToString lets any numeric SOURCEINDEX type parse into an int.
                    Fis.depoID = Convert.ToInt32(_dr["SOURCEINDEX"].ToString());
                    Fis.depoAdi = _dr["depoAdi"].ToString();
                    // A non-numeric ambarNo setting throws a FormatException here, which ends in
                    // the catch.
                    Fis.destDepoID = Convert.ToInt32(clsGeneral.Ayarlar.ambarNo);

                    Fis.belgeNo = _dr["DOCODE"].ToString();
                    Fis.ozelKod = _dr["SPECODE"].ToString();
                    Fis.CyphCode = _dr["CYPHCODE"].ToString();

                    // CLIENTREF is cast directly, while the card fields from the LEFT JOIN use
                    // ToString, which turns DBNull into an empty string.
                    Fis.cariID = (int)_dr["CLIENTREF"];
                    Fis.cariKod = _dr["cariKod"].ToString();
                    Fis.cariAdi = _dr["cariAdi"].ToString();
                    Fis.plasiyerID = (int)_dr["SALESMANREF"];
                    Fis.projeID = (int)_dr["PROJECTREF"];

                    Fis.aciklama1 = _dr["GENEXP1"].ToString();
                    Fis.aciklama2 = _dr["GENEXP2"].ToString();
                    Fis.aciklama3 = _dr["GENEXP3"].ToString();
                    Fis.aciklama4 = _dr["GENEXP4"].ToString();
                    
                    Fis.projeKod = _dr["projeKod"].ToString();
                    Fis.projeAdi = _dr["projeAdi"].ToString();

                    Fis.ShipCode = _dr["SHIPCODE"].ToString();
                    Fis.ShipName = _dr["SHIPNAME"].ToString();
                    Fis.ShipAdrCode = _dr["SHIPADRCODE"].ToString();
                    Fis.ShipAdrName = _dr["SHIPADRNAME"].ToString();

                    Fis.plasiyerKod = _dr["plasiyerKod"].ToString();
                    Fis.plasiyerAdi = _dr["plasiyerAdi"].ToString();

                    // GENEXCTYP and LINEEXCTYP must arrive as smallint for these short casts to
                    // succeed.
                    Fis.genelPara = (short)_dr["GENEXCTYP"];
                    Fis.satirPara = (short)_dr["LINEEXCTYP"];

                    Fis.islemDovizKodu = (short)_dr["TRCURR"];
                    // The order's TRRATE and REPORTRATE must be float columns for the double casts
                    // to succeed.
                    Fis.islemDovizKuru = (double)_dr["TRRATE"];
                    Fis.ReportRate = (double)_dr["REPORTRATE"];

                    Fis.TradingGrp = _dr["TRADINGGRP"].ToString();
                    Fis.CustOrdNo = _dr["CUSTORDNO"].ToString();
                    Fis.DocTrakingNr = _dr["DOCTRACKINGNR"].ToString();
                    Fis.ShipmentType = _dr["SHPTYPCOD"].ToString();
                    Fis.ShippingAgent = _dr["SHPAGNCOD"].ToString();
                    Fis.PaymentCode = _dr["PAYMENTCODE"].ToString();
                    Fis.PaymentName = _dr["PAYMENTNAME"].ToString();

                    // Line query: collection order lines whose picking line belongs to this
                    // control slip's picking slip, with the control amount, the location of the
                    // linked SLTRANS and the order line details. With isSubstring set, the stock
                    // code keeps only the part after the first dot, so ABC.123 becomes 123; a code
                    // with no dot is kept whole, because PATINDEX returns 0 and the substring then
                    // starts at 1.
                    cmd.CommandText = "SELECT E.sipId, E.sipLineId, K.id kontrolLineId, K.amount kontrolMiktar, K.sltransId, "+
                        "E.amount Eamount, L.LOGICALREF locId, L.CODE locCode, N.AMOUNT, ISNULL(K.AMOUNT,0) SHIPPEDAMOUNT, " +
                        "S.LOGICALREF, S.STOCKREF, S.LINETYPE, S.CALCTYPE, S.GLOBTRANS, S.LINENO_ LINENR, S.PRICE, S.TOTAL, " +
                        "S.DISCPER, S.VAT, S.UOMREF, S.USREF, " +
                        (clsGeneral.Ayarlar.isSubstring ? "SUBSTRING(I.CODE,PATINDEX('%.%',I.CODE)+1,LEN(I.CODE)) stokKod, " : "I.CODE stokKod, ") +
                        "I.NAME stokAdi, " +
                        "U.CODE birim, U.DIVUNIT, " +
                        "PRCURR, PRPRICE, REPORTRATE, TRCURR, TRRATE " +
                        "FROM " + clsGeneral.Ayarlar.AsTamDonem + "TOPLAMA_EMRI_LINE E " +
                        "LEFT JOIN " + clsGeneral.Ayarlar.AsTamDonem + "TOPLAMA_FISI_LINE T ON T.toplamaLineId=E.id AND T.fisId IN (SELECT toplamaFisiId FROM " + clsGeneral.Ayarlar.AsTamDonem + "TOPLAMA_KONTROL WHERE id=" + id.ToString() + ") " +
                        "LEFT JOIN " + clsGeneral.Ayarlar.AsTamDonem + "TOPLAMA_KONTROL_LINE K ON K.toplamaFisiLineId=T.id " +
                        "LEFT JOIN " + clsGeneral.Ayarlar.LogoTamDonem + "SLTRANS N ON N.LOGICALREF=K.sltransId "+ 
                        "LEFT JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "LOCATION L ON L.LOGICALREF=N.LOCREF "+
                        "LEFT JOIN " + clsGeneral.Ayarlar.LogoTamDonem + "ORFLINE S ON S.LOGICALREF=E.sipLineId " +
                        "LEFT OUTER JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "ITEMS I ON I.LOGICALREF=S.STOCKREF " +
                        "LEFT OUTER JOIN " + clsGeneral.Ayarlar.LogoTamFirma + "UNITSETL U ON U.LOGICALREF=S.UOMREF "+
                        "WHERE T.fisId IN (SELECT toplamaFisiId FROM " + clsGeneral.Ayarlar.AsTamDonem + "TOPLAMA_KONTROL WHERE id=" + id.ToString() + ") "; 
                    // The reader must be closed before the same connection runs the adapter's
                    // query, since an open reader normally blocks other commands on that
                    // connection.
                    _dr.Close();

                    // The adapter uses the same connection and does not leave it closed when it
                    // was already open.
                    SqlDataAdapter _da = new SqlDataAdapter(cmd);
                    DataTable _tbl = new DataTable();
                    _da.Fill(_tbl);

                    clsDetay _d = null;
                    clsMasraf _m = null;
                    // One clsDetay per returned row, added to detay before its fields are set.
                    foreach (DataRow _row in _tbl.Rows)
                    {
                        _d = new clsDetay();
                        Fis.detay.Add(_d);

                        _d.orderID = (int)_row["LOGICALREF"];
                        _d.stokID = (int)_row["STOCKREF"];
                        _d.stokKod = _row["stokKod"].ToString();
                        _d.stokAdi = _row["stokAdi"].ToString();
                        // LINENO_ is aliased as LINENR and must be a smallint for this cast.
                        _d.satirNo = (short)_row["LINENR"];
                        // The quantity starts at 0, so it is filled in later and TotalCal produces
                        // a 0 amount for this line on load.
                        _d.miktar = 0;
                        // The expected quantity is the controlled amount, not the order's own
                        // quantity.
                        _d.sipMiktar = (double)_row["kontrolMiktar"];
                        _d.birimFiyat = (double)_row["PRICE"];
                        _d.karMiktar = 0;
                        _d.kdv = (double)_row["VAT"];
                        _d.PrCurr = (short)_row["PRCURR"];
                        _d.TrCurr = (short)_row["TRCURR"];
                        _d.PrPrice = (double)_row["PRPRICE"];
                        _d.ReportRate = (double)_row["REPORTRATE"];
                        _d.TrRate = (double)_row["TRRATE"];
                        _d.birim = _row["birim"].ToString();
                        _d.UOMREF = (int)_row["UOMREF"];
                        _d.USREF = (int)_row["USREF"];
                        // DIVUNIT is parsed from its text form into a short.
                        _d.DIVUNIT = Convert.ToInt16(_row["DIVUNIT"].ToString());

                        // sltransId, locId and kontrolLineId come from LEFT JOINs, so rows without
                        // a match carry DBNull, and these casts throw on it.
                        _d.sltransId = (int)_row["sltransId"];
                        _d.locId = (int)_row["locId"];
                        _d.locCode = _row["locCode"].ToString();

                        _d.toplamaKontrolLineID = (int)_row["kontrolLineId"];


                        #region Satir indirimi hesabı

                        #region Indirimler
                        // Line discounts are the LINETYPE 2 rows with GLOBTRANS 0 under this order
                        // line. They are sorted by LINENO_ so that TotalCal chains them in
                        // order-line sequence.
                        cmd.CommandText = "SELECT STOCKREF, GLOBTRANS, CALCTYPE, DISCPER, TOTAL FROM " +
                                            clsGeneral.Ayarlar.LogoTamDonem + "ORFLINE L WHERE LINETYPE=2  AND GLOBTRANS=0 AND PARENTLNREF=" + _d.orderID + " ORDER BY LINENO_ ";

                        // This query and the two below reuse the same command object, so each one
                        // overwrites CommandText.
                        SqlDataAdapter _da1 = new SqlDataAdapter(cmd);
                        DataTable _tbl1 = new DataTable();
                        _da1.Fill(_tbl1);

                        clsIndirim _i;
                        foreach (DataRow _row1 in _tbl1.Rows)
                        {
                            _i = new clsIndirim();
                            _d.indirim.Add(_i);

                            _i.Stokref = (int)_row1["STOCKREF"];
                            // Setting type, yuzde and tutar each fires only notifications; no
                            // amount is recalculated here.
                            _i.type = (short)_row1["CALCTYPE"];
                            _i.yuzde = (double)_row1["DISCPER"];
                            _i.tutar = (double)_row1["TOTAL"];
                        }
                        #endregion

                        #region Masraflar
                        // Expense rows (LINETYPE 3) under this order line, for both GLOBTRANS
                        // values; the switch below decides where each row goes.
                        cmd.CommandText = "SELECT STOCKREF, GLOBTRANS, CALCTYPE, DISCPER, VAT, TOTAL FROM " +
                                            clsGeneral.Ayarlar.LogoTamDonem + "ORFLINE L WHERE LINETYPE=3  AND PARENTLNREF=" + _d.orderID + " ORDER BY LINENO_ ";

                        SqlDataAdapter _da2 = new SqlDataAdapter(cmd);

                        DataTable _tbl2 = new DataTable();
                        _da2.Fill(_tbl2);

                        foreach (DataRow _row2 in _tbl2.Rows)
                        {
                            // GLOBTRANS 0 adds the row to this line's expenses and 1 adds it to
                            // the slip-level list; any other value is skipped.
                            switch ((short)_row2["GLOBTRANS"])
                            {
                                case 0:
                                    _m = new clsMasraf();
                                    _d.masraf.Add(_m);

                                    _m.Stokref = (int)_row2["STOCKREF"];
                                    _m.type = (short)_row2["CALCTYPE"];
                                    _m.yuzde = (double)_row2["DISCPER"];
                                    _m.kdvorani = (double)_row2["VAT"];
                                    _m.tutar = (double)_row2["TOTAL"] ;
                                    break;
                                // Document-level expense rows found under any loaded line are
                                // collected into one genelMasraf list.
                                case 1:
                                    _m = new clsMasraf();
                                    Fis.genelMasraf.Add(_m);

                                    _m.Stokref = (int)_row2["STOCKREF"];
                                    _m.type = (short)_row2["CALCTYPE"];
                                    _m.kdvorani = (double)_row2["VAT"];
                                    _m.yuzde = (double)_row2["DISCPER"];
                                    _m.tutar = (double)_row2["TOTAL"];

                                    break;
                            }
                        }
                        #endregion

                        
                        #endregion
                    }

                    // Order-level discounts are LINETYPE 2 rows with GLOBTRANS 1 on the loaded
                    // order, sorted by LINENO_ so that TotalCal chains them in that order.
                    cmd.CommandText = "SELECT STOCKREF, GLOBTRANS, CALCTYPE, DISCPER, TOTAL FROM " 
                                                    + clsGeneral.Ayarlar.LogoTamDonem + "ORFLINE L WHERE LINETYPE=2  AND GLOBTRANS=1 AND ORDFICHEREF=" + Fis.siparisID.ToString() + " ORDER BY LINENO_ ";

                    SqlDataAdapter _da3 = new SqlDataAdapter(cmd);

                    DataTable _tbl3 = new DataTable();
                    _da3.Fill(_tbl3);

                    clsIndirim _i1;
                    foreach (DataRow _row1 in _tbl3.Rows)
                    {
                        _i1 = new clsIndirim();
                        // The object is added to the list first and then filled in, matching the
                        // line-discount loop above.
                        Fis.genelIndirim.Add(_i1);

                        _i1.Stokref = (int)_row1["STOCKREF"];
                        _i1.type = (short)_row1["CALCTYPE"];
                        _i1.yuzde = (double)_row1["DISCPER"];
                        _i1.tutar = (double)_row1["TOTAL"];
                    }


                    
                }
                


                // Runs whether or not a header row was found. Since every miktar is 0 at this
                // point, all line amounts come out 0 until quantities are entered and TotalCal
                // runs again.
                Fis.TotalCal();

                return Fis;
            }
            catch (Exception hata)
            {
                // Any failure while querying or reading shows the message to the user and returns
                // null, so callers must check for null.
                MessageBox.Show(hata.Message, "Hata");
                return null;
            }
            finally
            {
                // Closes the reader only if the early Close was never reached, for example when
                // the header read failed.
                if (_dr != null && !_dr.IsClosed)
                    _dr.Close();
            }
            
        }
    }
}
