/*
 * Declares an empty class that derives from clsBaseClass and adds no members.
 */
using System.Data.SqlServerCe;
using GalneNor.General;
using System.Windows.Forms;
using System.Data.SqlClient;


namespace GalneNor.Siniflar
{
    public class clsTest : clsBaseClass
    {
    }
}
