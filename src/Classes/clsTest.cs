/*
 * Declares an empty fiche type that adds nothing to ClassFiche.
 */
namespace GalneNor.Classes
{
    public class clsTest : ClassFiche
    {
    }
}
