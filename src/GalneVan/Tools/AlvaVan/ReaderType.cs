/*
 * Tells Windows Live Mail readers apart from all others; Others is zero, so it is the default.
 */
namespace GalneVan.Tools.AlvaVan
{
    public enum ReaderType
    {
        Others,

        WindowsLiveMail
    }
}
