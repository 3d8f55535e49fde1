/*
 * Represents a stock transfer slip in the local SQL Server Compact database. Load reads one header
 * row from ambarFisi by id and fills the project code and name through a lookup. It then reads
 * every matching ambarFisiSub row into detay, adding stock codes and names and a DivUnit from
 * Barcodes for each line. Header setters raise change notifications through the inherited
 * OnPropertyChanged. TotalCal rebuilds the line values and both totals from detay, so it has to be
 * called again after lines are loaded or edited.
 */
using System;
using System.Windows.Forms;
using GalneNor.General;
using ICSharpCode.SharpZipLib.Zip;
using System.ComponentModel;

namespace GalneNor.Classes
{
    public class ClassWarehouseTransfer : ClassFiche
    {
        #region Variables
        /// <summary>
        /// Primary key of the header row; Load copies it from the id column, and it stays 0 when no
        /// header row matched.
        /// </summary>
        private int _ambarFisiID;
        /// <summary>
        /// Sum of the line Amount values; only TotalCal rebuilds it, and edits to detay do not
        /// update it.
        /// </summary>
        private double _toplamMiktar;
        /// <summary>
        /// Sum of the rounded line values, also rebuilt only by TotalCal.
        /// </summary>
        private double _toplamTutar;
        private int _ProjectRef;
        private string _ProjectCode;
        private string _ProjectName;
        /// <summary>
        /// Public field rather than a property, so assigning it raises no change notification; Load
        /// fills it from the Credate column.
        /// </summary>
        public DateTime Credate;
        private int _SourceIndex;
        private int _DestIndex;
        #endregion

        #region Properties
        public int ambarFisiID
        {
            set
            {
                // A notification is raised only when the value actually changes, and every setter
                // in this class uses the same pattern, so assigning an equal value is silent.
                if (_ambarFisiID != value)
                {
                    _ambarFisiID = value;
                    OnPropertyChanged("ambarFisiID");
                }
            }
            get
            {
                return _ambarFisiID;
            }
        }
        public double toplamMiktar
        {
            set
            {
                if (_toplamMiktar != value)
                {
                    _toplamMiktar = value;
                    OnPropertyChanged("toplamMiktar");
                }
            }
            get
            {
                return _toplamMiktar;
            }
        }
        public double toplamTutar
        {
            set
            {
                if (_toplamTutar != value)
                {
                    _toplamTutar = value;
                    OnPropertyChanged("toplamTutar");
                }
            }
            get
            {
                return _toplamTutar;
            }
        }
        public int ProjectRef
        {
            set
            {
                if (_ProjectRef != value)
                {
                    _ProjectRef = value;
                    OnPropertyChanged("ProjectRef");
                }
            }
            get
            {
                return _ProjectRef;
            }
        }
        public string ProjectCode
        {
            set
            {
                if (_ProjectCode != value)
                {
                    _ProjectCode = value;
                    OnPropertyChanged("ProjectCode");
                }
            }
            get
            {
                return _ProjectCode;
            }
        }
        public string ProjectName
        {
            set
            {
                if (_ProjectName != value)
                {
                    _ProjectName = value;
                    OnPropertyChanged("ProjectName");
                }
            }
            get
            {
                return _ProjectName;
            }
        }
        public string DoCode
        {
            get
            {
                return _DoCode;
            }
            set
            {
                if (_DoCode != value)
                {
                    _DoCode = value;
                    OnPropertyChanged("DoCode");
                }
            }
        }
        /// <summary>
        /// Backed by _Dates, declared at the end of the class, which starts at the construction
        /// time until Load overwrites it from the Dates column.
        /// </summary>
        public DateTime Dates
        {
            get
            {
                return _Dates;
            }
            set
            {
                if (_Dates != value)
                {
                    _Dates = value;
                    OnPropertyChanged("Dates");
                }
            }
        }
        public int SourceIndex
        {
            set
            {
                if (_SourceIndex != value)
                {
                    _SourceIndex = value;
                    OnPropertyChanged("SourceIndex");
                }
            }
            get
            {
                return _SourceIndex;
            }
        }
        public int DestIndex
        {
            set
            {
                if (_DestIndex != value)
                {
                    _DestIndex = value;
                    OnPropertyChanged("DestIndex");
                }
            }
            get
            {
                return _DestIndex;
            }
        }
        #endregion

        #region Constuctors
        /// <summary>
        /// Sets each line's tutar to Price times Amount rounded to two decimals and sums both
        /// totals; for example, lines of 2.5 x 3 and 1.333 x 2 give tutar 7.5 and 2.67,
        /// toplamMiktar 5 and toplamTutar 10.17.
        /// </summary>
        public void TotalCal()
        {
            // An exception inside the loop is caught and dropped, leaving the totals with whatever
            // was summed before it.
            try
            {
                // The totals are reset first so that repeated calls do not accumulate; each
                // running assignment goes through the setter and can notify once per line.
                toplamMiktar = 0;
                toplamTutar = 0;
                for (int i = 0; i < detay.Count; i++)
                {
                    detay[i].tutar = Math.Round(detay[i].Price * detay[i].Amount, 2);
                    toplamMiktar = toplamMiktar + detay[i].Amount;
                    toplamTutar = toplamTutar + detay[i].tutar;
                }
            }
            catch
            {
            }

        }
        /// <summary>
        /// Returns true as soon as one line has an Amount above zero; an empty list, or lines with
        /// only zero or negative amounts, give false.
        /// </summary>
        public bool GirelenBilgiVarmi
        {
            get
            {
                for (int i = 0; i < detay.Count; i++)
                {
                    if (detay[i].Amount > 0)
                    {
                        return true;
                    }
                }
                return false;
            }
        }
        #endregion

        #region Functions
        /// <summary>
        /// Returns an object with default values when no header row exists, and null after showing
        /// an error box when any query, cast or lookup throws.
        /// </summary>
        public static ClassWarehouseTransfer Load(int ID)
        {
            try
            {
                ClassWarehouseTransfer New = new ClassWarehouseTransfer();
                System.Data.SqlServerCe.SqlCeCommand Komutccm = new System.Data.SqlServerCe.SqlCeCommand();
                System.Data.SqlServerCe.SqlCeCommand Komut = new System.Data.SqlServerCe.SqlCeCommand();
                System.Data.SqlServerCe.SqlCeCommand Komut2 = new System.Data.SqlServerCe.SqlCeCommand();
                Komut.Connection = General.clsGeneral.ceConn;
                Komutccm.Connection = General.clsGeneral.ceConn;
                Komut2.Connection = General.clsGeneral.ceConn;

                Komutccm.CommandText = "SELECT * FROM ambarFisi WHERE id=" + ID.ToString();
                System.Data.SqlServerCe.SqlCeDataReader Okuyucu = Komutccm.ExecuteReader();
                if (Okuyucu.Read())
                {
                    // Each cast expects a non-null column of exactly that type; a DBNull or
                    // another type throws, which the outer catch turns into a null result for the
                    // whole load.
                    New.ambarFisiID = (Int32)Okuyucu["id"];
                    New.Dates = (DateTime)Okuyucu["Dates"];
                    New.Credate = (DateTime)Okuyucu["Credate"];
                    New.DoCode = (Okuyucu["DoCode"]).ToString();
                    New.Explanation1 = (Okuyucu["Explanation1"]).ToString();
                    New.Explanation2 = (Okuyucu["Explanation2"]).ToString();
                    New.SourceIndex = (Int32)Okuyucu["SourceIndex"];
                    New.DestIndex = (Int32)Okuyucu["DestIndex"];
                    New.ProjectRef = (Int32)Okuyucu["ProjectRef"];
                    General.clsDatabase.clsProjectBilgi projeBilgi = General.clsDatabase.projeBilgisiAl(New.ProjectRef);
                    // When the lookup returns null, ProjectRef is kept but the project code and
                    // name stay unset.
                    if (projeBilgi != null)
                    {
                        New.ProjectCode = projeBilgi.projeKod;
                        New.ProjectName = projeBilgi.projeAdi;
                    }

                    // Lines are read only when a header row was found, and every row sharing the
                    // header id becomes an entry of detay in reader order.
                    Komut.CommandText = "SELECT * FROM ambarFisiSub WHERE ambarFisiID=" + ID.ToString();
                    System.Data.SqlServerCe.SqlCeDataReader OkuyucuSIP = Komut.ExecuteReader();
                    while (OkuyucuSIP.Read())
                    {
                        clsDetay T = new clsDetay();
                        // The line is added to detay before its fields are set, so a ListChanged
                        // listener on detay first sees it with default values.
                        New.detay.Add(T);
                        T.ItemRef = (Int32)OkuyucuSIP["ItemRef"];
                        T.VariantRef = (Int32)OkuyucuSIP["VariantRef"];
                        General.clsDatabase.clsStokBilgi stokBilgi = General.clsDatabase.stokBilgisiAl(T.ItemRef, T.VariantRef);
                        // Without stock details, the line keeps its refs and quantities but gets
                        // no codes or names.
                        if (stokBilgi != null)
                        {
                            T.ItemCode = stokBilgi.stokKod;
                            T.ItemName = stokBilgi.stokAdi;
                            T.VariantCode = stokBilgi.varyantKod;
                            T.VariantName = stokBilgi.varyantAdi;
                        }
                        T.Price = (Double)OkuyucuSIP["Price"];
                        T.Amount = (Double)OkuyucuSIP["Amount"];
                        T.UnitCode = (OkuyucuSIP["UnitCode"]).ToString();
                        T.Conv1 = (Double)OkuyucuSIP["Conv1"];
                        T.Conv2 = (Double)OkuyucuSIP["Conv2"];
                        T.Usref = (Int32)OkuyucuSIP["Usref"];
                        T.Uomref = (Int32)OkuyucuSIP["Uomref"];
                        // DivUnit stays 0 when Barcodes has no row for the item.
                        T.DivUnit = 0;


                        System.Data.SqlServerCe.SqlCeCommand Komut3 = new System.Data.SqlServerCe.SqlCeCommand();
                        Komut3.Connection = General.clsGeneral.ceConn;
                        // Only the first Barcodes row for the item is used, whatever its variant,
                        // and the column must read as a 16-bit integer or the cast throws.
                        Komut3.CommandText = "select DivUnit from Barcodes where ItemRef=" + T.ItemRef.ToString();
                        System.Data.SqlServerCe.SqlCeDataReader Oku1 = Komut3.ExecuteReader();
                        if (Oku1 != null)
                        {
                            if (Oku1.Read())
                            {
                                T.DivUnit = (Int16)Oku1["DivUnit"];
                            }
                        }
                        // A new command and reader are created for each line and closed here
                        // before the next line is read.
                        Oku1.Close();
                        Oku1.Dispose();
                        Komut3.Dispose();
                    }
                    OkuyucuSIP.Close();

                }

                Okuyucu.Close();
                Okuyucu.Dispose();
                if (Komut != null)
                {
                    Komut.Dispose();
                }
                if (Komut2 != null)
                {
                    Komut2.Dispose();
                }
                if (Komutccm != null)
                {
                    Komutccm.Dispose();
                }
                return New;
            }
            catch (Exception hata)
            {
                // Errors reach the user as a message box tagged #2, and the caller receives null,
                // so callers need a null check.
                MessageBox.Show("Hata (#2): " + hata.Message);
                return null;
            }
        }
        #endregion

        /// <summary>
        /// BindingList raises ListChanged on add and remove, so controls bound to the lines follow
        /// those changes.
        /// </summary>
        public BindingList<clsDetay> detay = new BindingList<clsDetay>();

        /// <summary>
        /// Adds nothing to ClassFicheLines; Price, Amount, tutar and the item fields used by Load
        /// and TotalCal come from that base.
        /// </summary>
        public class clsDetay : ClassFicheLines
        {

        }

        /// <summary>
        /// Starts empty rather than null, so DoCode can be compared and shown before Load sets it.
        /// </summary>
        private string _DoCode = "";
        private DateTime _Dates = DateTime.Now;
    }
}
