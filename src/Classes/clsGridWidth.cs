/*
 * Stores a list of column names with widths; the column entries raise no change notifications.
 */
using System.ComponentModel;
using GalneNor.General;

namespace GalneNor.Classes
{
    public class clsGridWidth : ClassFiche
    {
        public BindingList<clsColumn> columns = new BindingList<clsColumn>();
        public class clsColumn
        {
            public string name { get; set; }
            public int width { get; set; }
        }
    }
}
