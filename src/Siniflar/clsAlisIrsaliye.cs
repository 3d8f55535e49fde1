/*
 * Holds a document header with a bindable list of line items (detay) and computes its totals. Load
 * reads one header row from alisIrsaliye and its lines from alisIrsaliyeSub over the shared
 * clsGeneral.ceConn. It looks up display codes and names through clsDatabase, then calls TotalCal.
 * TotalCal prices each line, applies two chained line discounts and a document-level discount,
 * spreads that discount over the lines and adds tax. The setters notify on every assignment, and
 * setters whose values feed Net or GenelIndirim also raise those names, so bindings to the
 * computed properties refresh.
 */
using System;
using System.Data.SqlServerCe;
using System.ComponentModel;
using GalneNor.General;


namespace GalneNor.Siniflar
{
    public class clsAlisIrsaliye : clsBaseClass
    {
        public int alisIrsaliyeID { get; set; }

        /// <summary>
        /// A new document is dated at the moment the object is created; Load overwrites this with
        /// the stored date.
        /// </summary>
        private DateTime _tarih = DateTime.Now;
        public DateTime tarih
        {
            get { return _tarih; }
            set
            {
                _tarih = value;
                this.OnPropertyChanged("tarih");
            }
        }

        /// <summary>
        /// This is a plain field with no change notification, and only Load sets it here.
        /// </summary>
        public DateTime createTarih;

        public int depoID { get; set; }

        private string _belgeNo = "";
        public string belgeNo
        {
            get { return _belgeNo; }
            set
            {
                _belgeNo = value;
                this.OnPropertyChanged("belgeNo");
            }
        }

        /// <summary>
        /// The ID is a plain property, while cariKod and cariAdi notify because they are display
        /// values filled from the lookup in Load.
        /// </summary>
        public int cariID { get; set; }

        private string _cariKod;
        public string cariKod
        {
            get { return _cariKod; }
            set
            {
                _cariKod = value;
                this.OnPropertyChanged("cariKod");
            }
        }

        private string _cariAdi;
        public string cariAdi
        {
            get { return _cariAdi; }
            set
            {
                _cariAdi = value;
                this.OnPropertyChanged("cariAdi");
            }
        }

        private double _cariBakiye;
        public double cariBakiye
        {
            get { return _cariBakiye; }
            set
            {
                _cariBakiye = value;
                this.OnPropertyChanged("cariBakiye");
            }
        }

        public int projeID { get; set; }

        private string _projeKod;
        public string projeKod
        {
            get { return _projeKod; }
            set
            {
                _projeKod = value;
                this.OnPropertyChanged("projeKod");
            }
        }

        private string _projeAdi;
        public string projeAdi
        {
            get { return _projeAdi; }
            set
            {
                _projeAdi = value;
                this.OnPropertyChanged("projeAdi");
            }
        }
        public int plasiyerID;

        private string _aciklama1 = "";
        public string aciklama1
        {
            get { return _aciklama1; }
            set
            {
                _aciklama1 = value;
                this.OnPropertyChanged("aciklama1");
            }
        }

        private string _aciklama2 = "";
        public string aciklama2
        {
            get { return _aciklama2; }
            set
            {
                _aciklama2 = value;
                this.OnPropertyChanged("aciklama2");
            }
        }

        private string _aciklama3 = "";
        public string aciklama3
        {
            get { return _aciklama3; }
            set
            {
                _aciklama3 = value;
                this.OnPropertyChanged("aciklama3");
            }
        }

        private string _aciklama4 = "";
        public string aciklama4
        {
            get { return _aciklama4; }
            set
            {
                _aciklama4 = value;
                this.OnPropertyChanged("aciklama4");
            }
        }

        private double _toplamMiktar;
        public double toplamMiktar
        {
            get { return _toplamMiktar; }
            set
            {
                _toplamMiktar = value;
                this.OnPropertyChanged("toplamMiktar");
            }
        }

        private double _toplamTutar;
        public double toplamTutar
        {
            get { return _toplamTutar; }
            set
            {
                _toplamTutar = value;
                this.OnPropertyChanged("toplamTutar");
                // Net is computed from toplamTutar, so raising "Net" here lets controls bound to
                // Net refresh as well.
                this.OnPropertyChanged("Net");
            }
        }

        private double _toplamIndirim;
        public double toplamIndirim
        {
            get { return _toplamIndirim; }
            set
            {
                _toplamIndirim = value;
                this.OnPropertyChanged("toplamIndirim");
                // GenelIndirim and Net both read _toplamIndirim, so both are announced here.
                this.OnPropertyChanged("GenelIndirim");
                this.OnPropertyChanged("Net");
            }
        }

        private double _toplamKdv;
        public double toplamKdv
        {
            get { return _toplamKdv; }
            set
            {
                _toplamKdv = value;
                this.OnPropertyChanged("toplamKdv");
                this.OnPropertyChanged("Net");
            }
        }

        /// <summary>
        /// Adds the line discounts to the document discount. For example, line discounts of 14.5
        /// plus a document discount of 8.55 give 23.05.
        /// </summary>
        public double GenelIndirim
        {
            get { return _toplamIndirim + this.altIndTutar; }
        }


        public double Net
        {
            // Uses the figures from the TotalCal example: 100 - 14.5 - 8.55 + 13.85 = 90.8.
            get { return this.toplamTutar - this.toplamIndirim - this.altIndTutar + this.toplamKdv; }
        }

        /// <summary>
        /// TotalCal reads this as 0 for no document discount, 1 for a percentage that yields an
        /// amount, and 2 for an amount that yields a percentage. This property and altIndYuzde
        /// raise no change events.
        /// </summary>
        public int altIndType { get; set; }
        public double altIndYuzde { get; set; }
        private double _altIndTutar;
        public double altIndTutar
        {
            get { return _altIndTutar; }
            set
            {
                _altIndTutar = value;
                this.OnPropertyChanged("altIndTutar");
                this.OnPropertyChanged("GenelIndirim");
                this.OnPropertyChanged("Net");
            }
        }

        public bool iade { get; set; }

        public BindingList<clsDetay> detay = new BindingList<clsDetay>();
        /// <summary>
        /// Adds no members, so a line here is exactly a baseFicheDetail.
        /// </summary>
        public class clsDetay : baseFicheDetail
        {
        }

        /// <summary>
        /// The totals are reset first so that repeated calls do not add onto earlier results. Each
        /// += on a total goes through its setter and raises change events on every pass. Any
        /// exception ends the calculation without notice and leaves the totals as far as they had
        /// got.
        /// </summary>
        public void TotalCal()
        {
            try
            {

                this.toplamMiktar = 0;
                this.toplamTutar = 0;
                this.toplamIndirim = 0;
                this.toplamKdv = 0;
                int i;

                for (i = 0; i < this.detay.Count; i++)
                {
                    // The line amount is birimFiyat times miktar, rounded to two decimals; for
                    // example 25 × 4 = 100.
                    this.detay[i].tutar = Math.Round(this.detay[i].birimFiyat * this.detay[i].miktar, 2);
                    switch (this.detay[i].indType1)
                    {
                        // Type 0 clears both the percentage and the amount, so leftover values do
                        // not enter toplamIndirim.
                        case 0:
                            this.detay[i].indType1 = 0;
                            this.detay[i].indYuzde1 = 0;
                            this.detay[i].indTutar1 = 0;
                            break;
                        case 1:
                            // Type 1 turns a percentage into an amount; for example 10% of 100
                            // gives 10.
                            this.detay[i].indTutar1 = Math.Round(this.detay[i].tutar * this.detay[i].indYuzde1 / 100, 2);
                            break;
                        case 2:
                            // Type 2 turns an amount into a percentage; for example 12 on 100
                            // gives 12. A zero tutar gives Infinity or NaN through double division
                            // instead of throwing.
                            this.detay[i].indYuzde1 = this.detay[i].indTutar1 * 100 / this.detay[i].tutar;
                            break;
                    }
                    switch (this.detay[i].indType2)
                    {
                        case 0:
                            this.detay[i].indType2 = 0;
                            this.detay[i].indYuzde2 = 0;
                            this.detay[i].indTutar2 = 0;
                            break;
                        case 1:
                            // The second discount applies to what remains after the first.
                            // Continuing the example, (100 - 10) × 5% = 4.5, so the line discounts
                            // total 14.5.
                            this.detay[i].indTutar2 = Math.Round((this.detay[i].tutar - this.detay[i].indTutar1) * this.detay[i].indYuzde2 / 100, 2);
                            break;
                        case 2:
                            this.detay[i].indYuzde2 = this.detay[i].indTutar2 * 100 / (this.detay[i].tutar - this.detay[i].indTutar1);
                            break;
                    }
                    this.toplamMiktar += this.detay[i].miktar;
                    this.toplamTutar += this.detay[i].tutar;
                    this.toplamIndirim += this.detay[i].indTutar1 + this.detay[i].indTutar2;
                }


                switch (this.altIndType)
                {
                    case 0:
                        this.altIndYuzde = 0;
                        this.altIndTutar = 0;
                        break;
                    case 1:
                        // The document discount is taken from the net after line discounts. In the
                        // example, (100 - 14.5) × 10% = 8.55.
                        this.altIndTutar = Math.Round((this.toplamTutar - this.toplamIndirim) * this.altIndYuzde / 100, 2);
                        break;
                    case 2:
                        // A fixed amount is turned into a percentage so that the loop below can
                        // spread it over the lines by the same rate.
                        this.altIndYuzde = this.altIndTutar * 100 / (this.toplamTutar - this.toplamIndirim);
                        break;
                }

                // Toplam fiyat hesaplama
                for (i = 0; i < this.detay.Count; i++)
                {
                    // This second pass must follow the switch above, because it uses the final
                    // altIndYuzde. In the example, 85.5 - 8.55 = 76.95. Each line's share of the
                    // document discount is rounded on its own, so across several lines the shares
                    // can differ by cents from altIndTutar.
                    this.detay[i].toplam = this.detay[i].tutar - this.detay[i].indTutar1 - this.detay[i].indTutar2;
                    this.detay[i].toplam -= Math.Round((this.detay[i].tutar - this.detay[i].indTutar1 - this.detay[i].indTutar2) * this.altIndYuzde / 100, 2);
                    // Tax is computed on the line after all discounts. With kdv 18, 76.95 × 18% =
                    // 13.851, which rounds to 13.85 and is added to toplamKdv.
                    this.detay[i].kdvTutar = Math.Round(this.detay[i].toplam * this.detay[i].kdv / 100, 2);
                    this.toplamKdv += this.detay[i].kdvTutar;
                }
            }
            catch
            {
            }
        }  // function


        /// <summary>
        /// Returns the loaded document, or null after showing an error message. If no header row
        /// matches the ID, the result is a new empty document whose totals are all zero.
        /// ExecuteReader needs clsGeneral.ceConn to be open already.
        /// </summary>
        public static clsAlisIrsaliye Load(int ID)
        {
            try
            {
                clsAlisIrsaliye a = new clsAlisIrsaliye();

                SqlCeCommand CMD, Cmd1, cmd2;
                SqlCeDataReader dr, dr1;
                CMD = new SqlCeCommand();
                Cmd1 = new SqlCeCommand();
                cmd2 = new SqlCeCommand();
                Cmd1.Connection = clsGeneral.ceConn;
                CMD.Connection = clsGeneral.ceConn;
                cmd2.Connection = clsGeneral.ceConn;

                CMD.CommandText = "SELECT * FROM alisIrsaliye WHERE id=@id";
                // The ID is passed as a parameter rather than joined into the SQL text.
                CMD.Parameters.AddWithValue("@id", ID);
                dr = CMD.ExecuteReader();
                if (dr.Read())
                {
                    // Direct casts need non-null values of matching type. A DBNull or a different
                    // column type throws InvalidCastException, which the catch below turns into a
                    // null result.
                    a.alisIrsaliyeID = (int)dr["id"];
                    a.iade=(bool)dr["iade"];
                    a.cariID = (int)dr["cariID"];
                    General.clsDatabase.clsCariBilgi cari1 = General.clsDatabase.cariBilgisiAl(a.cariID);
                    // If the lookup finds nothing, cariKod and cariAdi stay null.
                    if (cari1 != null)
                    {
                        a.cariKod = cari1.cariKod;
                        a.cariAdi = cari1.cariAdi;
                    }
                    a.tarih = (DateTime)dr["tarih"];
                    a.createTarih = (DateTime)dr["createTarih"];
                    a.plasiyerID = (int)dr["plasiyerID"];

                    // The stored discount type, percentage and amount are loaded as they are.
                    // TotalCal then recomputes whichever side the type derives.
                    a.altIndType = (int)dr["altindType"];
                    a.altIndYuzde = (double)dr["altindYuzde"];
                    a.altIndTutar = (double)dr["altindTutar"];

                    a.belgeNo = dr["belgeNo"].ToString();
                    a.aciklama1 = dr["aciklama1"].ToString();
                    a.aciklama2 = dr["aciklama2"].ToString();
                    a.aciklama3 = dr["aciklama3"].ToString();
                    a.aciklama4 = dr["aciklama4"].ToString();

                    a.depoID = (int)dr["depoID"];
                    a.projeID = (int)dr["projeID"];
                    General.clsDatabase.clsProjectBilgi proje1 = General.clsDatabase.projeBilgisiAl(a.projeID);
                    if (proje1 != null)
                    {
                        a.projeKod = proje1.projeKod;
                        a.projeAdi = proje1.projeAdi;
                    }

                    Cmd1.CommandText = "SELECT * FROM alisIrsaliyeSub WHERE alisIrsaliyeID=@alisIrsaliyeID";
                    Cmd1.Parameters.AddWithValue("@alisIrsaliyeID", ID);
                    // The line query runs while the header reader dr is still open, and both use
                    // the same connection.
                    dr1 = Cmd1.ExecuteReader();
                    while (dr1.Read())
                    {
                        clsAlisIrsaliye.clsDetay b = new clsAlisIrsaliye.clsDetay();
                        a.detay.Add(b);

                        b.stokID = (int)dr1["stokID"];
                        b.varyantID = (int)dr1["varyantID"];
                        General.clsDatabase.clsStokBilgi stok = General.clsDatabase.stokBilgisiAl(b.stokID, b.varyantID);
                        if (stok != null)
                        {
                            b.stokKod = stok.stokKod;
                            b.stokAdi = stok.stokAdi;
                            b.varyantKod = stok.varyantKod;
                            b.varyantAdi = stok.varyantAdi;
                        }
                        // The line totals (tutar, toplam, kdvTutar) are not read from the
                        // database; TotalCal recomputes them.
                        b.birimFiyat = (double)dr1["birimFiyat"];
                        b.miktar = (double)dr1["miktar"];
                        b.birim = dr1["birim"].ToString();
                        b.kdv = (double)dr1["kdv"];
                        b.indType1 = (int)dr1["indType1"];
                        b.indYuzde1 = (double)dr1["indYuzde1"];
                        b.indTutar1 = (double)dr1["indTutar1"];
                        b.indType2 = (int)dr1["indType2"];
                        b.indYuzde2 = (double)dr1["indYuzde2"];
                        b.indTutar2 = (double)dr1["indTutar2"];
                        b.CON1 = (double)dr1["CON1"];
                        b.CON2 = (double)dr1["CON2"];
                        b.USREF = (int)dr1["USREF"];
                        b.UOMREF = (int)dr1["UOMREF"];
                        // DIVUNIT stays 0 when the barkod table has no row for this stock item.
                        // When there are several rows, only the first one read is used.
                        b.DIVUNIT = 0;
                        SqlCeCommand cmd0 = new SqlCeCommand();

                        cmd0.Connection = clsGeneral.ceConn;
                        cmd0.CommandText = "select DIVUNIT from barkod where stokID=@stokID";
                        cmd0.Parameters.AddWithValue("@stokID", b.stokID);
                        SqlCeDataReader dr3 = cmd0.ExecuteReader();
                        if (dr3 != null)
                            if (dr3.Read())
                            {
                                b.DIVUNIT = (short)dr3["DIVUNIT"];
                            }
                        dr3.Close();
                        dr3.Dispose();
                        cmd0.Dispose();
                    }
                    dr1.Close();
                }
                dr.Close();
                dr.Dispose();
                if (CMD != null) CMD.Dispose();
                if (Cmd1 != null) Cmd1.Dispose();
                if (cmd2 != null) cmd2.Dispose();

                // TotalCal runs only after every line has been added, so the header totals reflect
                // the loaded lines rather than stored figures.
                a.TotalCal();
                return a;
            }
            catch (Exception e)
            {
                // Any failure while loading shows the message and returns null, so callers must
                // check for null before using the result.
                System.Windows.Forms.MessageBox.Show("Hata (#2): " + e.Message); return null;
            }
        }  // Function Load



    } // class
} // namespace
