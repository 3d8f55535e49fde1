/*
 * Holds a wastage slip's header, project details and bindable lines, and can rebuild itself from a
 * local SQL Server Compact database. Load reads the header row by id through the shared
 * clsGeneral.ceConn connection, then fills the header fields and project names. It reads every
 * matching sub row into a clsDetay, looking up item and variant names per line. TotalCal prices
 * each line as price times quantity rounded to two decimals and sums quantity and amount. Load
 * runs it last, so a loaded slip arrives with its totals set.
 */
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using GalneNor.General;

namespace GalneNor.Classes
{
    public class ClassWastageFiche : ClassFiche
    {
        public int fireFisiID { get; set; }
        /// <summary>
        /// Plain field, set by Load from createTarih; assigning it raises no notification.
        /// </summary>
        public DateTime Credate;

        private double _toplamMiktar;
        public double toplamMiktar
        {
            get { return _toplamMiktar; }
            set
            {
                _toplamMiktar = value;
                OnPropertyChanged("toplamMiktar");
            }
        }

        private double _toplamTutar;
        public double toplamTutar
        {
            get { return _toplamTutar; }
            set
            {
                _toplamTutar = value;
                OnPropertyChanged("toplamTutar");
                OnPropertyChanged("Net");
            }
        }

        private string _DoCode = "";

        #region ##### Project #####

        public int ProjectRef { get; set; }

        private string _ProjectCode;
        public string ProjectCode
        {
            get { return _ProjectCode; }
            set
            {
                _ProjectCode = value;
                OnPropertyChanged("ProjectCode");
            }
        }

        private string _ProjectName;
        public string ProjectName
        {
            get { return _ProjectName; }
            set
            {
                _ProjectName = value;
                OnPropertyChanged("ProjectName");
            }
        }

        #endregion

        #region ##### ORDER #####

        /// <summary>
        /// Filled by Load in reader order; TotalCal overwrites each line's tutar.
        /// </summary>
        public BindingList<clsDetay> detay = new BindingList<clsDetay>();
        public class clsDetay : ClassFicheLines
        {
        }

        private DateTime _Dates = DateTime.Now;
        public DateTime Dates
        {
            get { return _Dates; }
            set
            {
                _Dates = value;
                OnPropertyChanged("Dates");
            }
        }

        public string DoCode
        {
            get { return _DoCode; }
            set
            {
                _DoCode = value;
                OnPropertyChanged("DoCode");
            }
        }

        public int SourceIndex { get; set; }

        #endregion



        public void TotalCal()
        {
            try
            {
                toplamMiktar = 0;
                toplamTutar = 0;
                // Example: price 4 and quantity 2.5 give a line amount of 10, added to
                // toplamTutar, while 2.5 goes to toplamMiktar.
                for (int i = 0; i < this.detay.Count; i++)
                {
                    this.detay[i].tutar = Math.Round(this.detay[i].Price * this.detay[i].Amount, 2);
                    this.toplamMiktar += this.detay[i].Amount;
                    this.toplamTutar += this.detay[i].tutar;
                }
            }
            catch { }
        }

        /// <summary>
        /// Reads the slip and its lines from fireFisi/fireFisiSub; an empty slip if no header row
        /// matches, null if any step throws.
        /// </summary>
        public static ClassWastageFiche Load(int ID)
        {
            try
            {
                ClassWastageFiche _temp = new ClassWastageFiche();
                // ID goes in as a query parameter, not concatenated into the SQL text.
                System.Data.SqlServerCe.SqlCeCommand Komut = new System.Data.SqlServerCe.SqlCeCommand("SELECT * FROM fireFisi WHERE id=@id", General.clsGeneral.ceConn);
                Komut.Parameters.AddWithValue("@id", ID);
                System.Data.SqlServerCe.SqlCeDataReader Okuyucu = Komut.ExecuteReader();
                if (Okuyucu.Read())
                {
                    // Direct casts throw if a column holds a database null or another type; the
                    // catch below then turns the whole load into null.
                    _temp.Dates = (DateTime)Okuyucu["tarih"];
                    _temp.Credate = (DateTime)Okuyucu["createTarih"];
                    _temp.DoCode = Okuyucu["belgeNo"].ToString();
                    _temp.Explanation1 = Okuyucu["aciklama1"].ToString();
                    _temp.Explanation2 = Okuyucu["aciklama2"].ToString();
                    _temp.SourceIndex = (Int32)Okuyucu["depoID"];
                    _temp.ProjectRef = (Int32)Okuyucu["projeID"];
                    // Project code and name stay null when the lookup returns null; ProjectRef is
                    // kept either way.
                    General.clsDatabase.clsProjectBilgi projeBilgi = General.clsDatabase.projeBilgisiAl(_temp.ProjectRef);
                    if (projeBilgi != null)
                    {
                        _temp.ProjectCode = projeBilgi.projeKod;
                        _temp.ProjectName = projeBilgi.projeAdi;
                    }
                    // Lines are queried only when the header row exists, so a missing header
                    // yields a slip with no lines.
                    System.Data.SqlServerCe.SqlCeCommand Komut2 = new System.Data.SqlServerCe.SqlCeCommand("SELECT * FROM fireFisiSub WHERE fireFisiID=@id", General.clsGeneral.ceConn);
                    Komut2.Parameters.AddWithValue("@id", ID);
                    System.Data.SqlServerCe.SqlCeDataReader Okuyucu2 = Komut2.ExecuteReader();
                    while (Okuyucu2.Read())
                    {
                        // The line is added to detay before its fields are filled, so a row that
                        // fails mid-way leaves a partial line, though the catch then discards the
                        // whole slip.
                        clsDetay T = new clsDetay();
                        _temp.detay.Add(T);
                        T.ItemRef = (Int32)Okuyucu2["stokID"];
                        T.VariantRef = (Int32)Okuyucu2["varyantID"];
                        General.clsDatabase.clsStokBilgi stokBilgi = General.clsDatabase.stokBilgisiAl(T.ItemRef, T.VariantRef);
                        // Item and variant codes and names stay null when the lookup returns null.
                        if (stokBilgi != null)
                        {
                            T.ItemCode = stokBilgi.stokKod;
                            T.ItemName = stokBilgi.stokAdi;
                            T.VariantCode = stokBilgi.varyantKod;
                            T.VariantName = stokBilgi.varyantAdi;
                        }
                        T.Price = (Double)Okuyucu2["birimFiyat"];
                        T.Amount = (Double)Okuyucu2["miktar"];
                        T.UnitCode = Okuyucu2["birim"].ToString();
                        T.Conv1 = (Double)Okuyucu2["CON1"];
                        T.Conv2 = (Double)Okuyucu2["CON2"];
                        T.Usref = (Int32)Okuyucu2["USREF"];
                        T.Uomref = (Int32)Okuyucu2["UOMREF"];
                    }
                    Okuyucu2.Close();
                    Komut2.Dispose();
                }
                Okuyucu.Close();
                Komut.Dispose();
                // Runs even when no header matched, giving zero totals on the empty slip.
                _temp.TotalCal();
                return _temp;
            }
            catch (Exception err)
            {
                return null;
            }
        }
    }
}
