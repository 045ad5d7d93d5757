/*
 * Fixed numbers 0 to 2 pick a font; FontArtToFontFamilyConverter maps each one.
 */
namespace RalneTec.ItemSources
{
    public enum FontArt
    {
        CourierNew = 0,
        TimesNewRoman = 1,
        Calibri = 2
    }
}
