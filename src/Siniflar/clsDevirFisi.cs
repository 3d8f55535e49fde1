/*
 * Holds one carry-over slip in memory, with header fields and a BindingList of lines, and setters
 * that raise change notifications for bound controls. Load fills it from the devirFisi and
 * devirFisiSub tables of the local SQL CE database and looks up project and stock names through
 * clsDatabase. It ends with TotalCal, which derives each line amount and the slip totals. The
 * filled object is what clsLogoObject.SendDevirFisiToServerObject serializes, so its public
 * read/write members form the XML that is sent.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using GalneNor.General;

namespace GalneNor.Siniflar
{
    /// <summary>
    /// Carry-over (opening) slip of one depot, dated at the period start, with its lines in detay.
    /// </summary>
    public class clsDevirFisi : clsBaseClass
    {
        /// <summary>
        /// A plain field without notification, set only by Load from the stored row; as a public
        /// field, XmlSerializer still writes it.
        /// </summary>
        public DateTime createTarih;
        private string _belgeNo = "";
        /// <summary>
        /// A new slip is dated at the moment it is built until tarih is set or loaded.
        /// </summary>
        private DateTime _tarih = System.DateTime.Now;
        private string _aciklama1 = "";
        private string _aciklama2 = "";
        private double _toplamMiktar = 0;
        private double _toplamTutar = 0;
        private string _projeKod;
        private string _projeAdi;
        public double toplamMiktar
        {
            get { return _toplamMiktar; }
            set { _toplamMiktar = value; OnPropertyChanged("toplamMiktar"); }
        }
        public double toplamTutar
        {
            get { return _toplamTutar; }
            set { _toplamTutar = value; OnPropertyChanged("toplamTutar"); }
        }
        /// <summary>
        /// Only the ID is stored in the slip row; Load resolves it to projeKod and projeAdi.
        /// </summary>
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
        public string belgeNo
        {
            get { return _belgeNo; }
            set { _belgeNo = value; OnPropertyChanged("belgeNo"); }
        }
        public DateTime tarih
        {
            get { return _tarih; }
            set { _tarih = value; OnPropertyChanged("tarih"); }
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
        public int depoID { get; set; }

        /// <summary>
        /// A BindingList, so grids see rows as they are added and removed; Load adds each row
        /// before filling it.
        /// </summary>
        public BindingList<clsDetay> detay = new BindingList<clsDetay>();

        /// <summary>
        /// Line amount is price times quantity rounded to 2 decimals, then summed.
        /// </summary>
        public void TotalCal()
        {
            try
            {
                // Both totals restart at zero, so calling TotalCal again after lines change does
                // not add twice; every assignment also raises a change notification.
                toplamMiktar = 0;
                toplamTutar = 0;

                //tutarları oluştur
                for (int i = 0; i < detay.Count; i++)
                {
                    // Example: birimFiyat 12.347 and miktar 3 give 37.041, stored as 37.04. With a
                    // second line of 2 at 5, toplamMiktar is 5 and toplamTutar is 47.04.
                    detay[i].tutar = System.Math.Round(detay[i].birimFiyat * detay[i].miktar, 2);
                    toplamMiktar = toplamMiktar + detay[i].miktar;
                    toplamTutar = toplamTutar + detay[i].tutar;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Reads the slip and its lines from devirFisi/devirFisiSub. Returns an empty slip if no
        /// header row matches, and null after showing a message if any step throws.
        /// </summary>
        public static clsDevirFisi Load(int ID)
        {
            try
            {
                // Built before the query, so an ID with no header row comes back as an empty slip
                // with zero totals rather than null.
                clsDevirFisi fis = new clsDevirFisi();
                System.Data.SqlServerCe.SqlCeCommand cmd = new System.Data.SqlServerCe.SqlCeCommand();
                cmd.Connection = clsGeneral.ceConn;
                cmd.CommandText = "SELECT * FROM devirFisi WHERE id=@id";
                cmd.Parameters.AddWithValue("@id", ID);
                System.Data.SqlServerCe.SqlCeDataReader rd = cmd.ExecuteReader();
                if (rd.Read())
                {
                    fis.tarih = (DateTime)rd["tarih"];
                    fis.createTarih = (DateTime)rd["createTarih"];
                    fis.belgeNo = rd["belgeNo"].ToString();
                    fis.aciklama1 = rd["aciklama1"].ToString();
                    fis.aciklama2 = rd["aciklama2"].ToString();
                    // Direct casts need non-null int columns; a DBNull throws, and the catch turns
                    // that into a message and a null result.
                    fis.depoID = (int)rd["depoID"];
                    fis.projeID = (int)rd["projeID"];
                    // When no project is found, projeKod and projeAdi stay null.
                    GalneNor.General.clsDatabase.clsProjectBilgi PI = GalneNor.General.clsDatabase.projeBilgisiAl(fis.projeID);
                    if (PI != null)
                    {
                        fis.projeKod = PI.projeKod;
                        fis.projeAdi = PI.projeAdi;
                    }

                    System.Data.SqlServerCe.SqlCeCommand cmd2 = new System.Data.SqlServerCe.SqlCeCommand();
                    cmd2.Connection = clsGeneral.ceConn;
                    cmd2.CommandText = "SELECT * FROM devirFisiSub WHERE devirFisiID=@id";
                    cmd2.Parameters.AddWithValue("@id", ID);
                    System.Data.SqlServerCe.SqlCeDataReader rd2 = cmd2.ExecuteReader();
                    while (rd2.Read())
                    {
                        clsDetay DT = new clsDetay();
                        fis.detay.Add(DT);
                        DT.stokID = (int)rd2["stokID"];
                        DT.varyantID = (int)rd2["varyantID"];
                        // Names come from the stock card for this stock and variant pair; without
                        // a match they stay unset.
                        GalneNor.General.clsDatabase.clsStokBilgi SInfo = GalneNor.General.clsDatabase.stokBilgisiAl(DT.stokID, DT.varyantID);
                        if (SInfo != null)
                        {
                            DT.stokKod = SInfo.stokKod;
                            DT.stokAdi = SInfo.stokAdi;
                            DT.varyantKod = SInfo.varyantKod;
                            DT.varyantAdi = SInfo.varyantAdi;
                        }
                        // Amounts are read as double, so the columns must hold floating-point
                        // values. The stored line amount is not read; TotalCal below rebuilds
                        // tutar.
                        DT.birimFiyat = (double)rd2["birimFiyat"];
                        DT.miktar = (double)rd2["miktar"];
                        DT.birim = rd2["birim"].ToString();
                        DT.CON1 = (double)rd2["CON1"];
                        DT.CON2 = (double)rd2["CON2"];
                        DT.USREF = (int)rd2["USREF"];
                        DT.UOMREF = (int)rd2["UOMREF"];
                    }
                    rd2.Close();
                    cmd2.Dispose();
                }
                rd.Close();
                cmd.Dispose();
                // Runs even when no header matched, leaving both totals at zero.
                fis.TotalCal();
                return fis;
            }
            catch (Exception ex)
            {
                // Any database or cast error ends here, so callers must check for null.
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
