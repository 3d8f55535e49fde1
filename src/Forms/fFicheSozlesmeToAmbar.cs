/*
 * Form that only sets up a main menu, title and auto-scrolling.
 */
using System.Windows.Forms;
using System.Data.SqlClient;


using GalneNor.General;

namespace GalneNor.Forms
{
    public partial class fFicheSozlesmeToAmbar : Form
    {
        public fFicheSozlesmeToAmbar()
        {
            InitializeComponent();
        }
    }
}
