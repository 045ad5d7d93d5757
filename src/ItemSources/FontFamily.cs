/*
 * Holds one shared instance for binding. Its Values lists the three FontArt choices Calibri,
 * CourierNew and TimesNewRoman, and each read builds a fresh array.
 */
namespace RalneTec.ItemSources
{
    //Source, um FontFamily für Combobox darzustellen
    public class FontFamily
    {
        public static FontFamily Fonts { get; private set; }

        static FontFamily()
        {
            Fonts = new FontFamily();
        }

        public FontArt[] Values
        {
            get { return ValueArray(); }
        }

        public FontArt[] ValueArray()
        {
            return new FontArt[]
            {
                FontArt.Calibri, FontArt.CourierNew, FontArt.TimesNewRoman
            };
        }
    }
}
