/*
 * Holds one shared instance for binding, whose ArraySource builds a fresh 20-element array of font
 * sizes on every read.
 */
namespace RalneTec.ItemSources
{
    //Item source um die Schriftsize in Combobox darzustellen
    public class FontSize
    {
        public static FontSize Values { get; private set; }
        static FontSize()
        {
            Values = new FontSize();
        }

        public int[] ArraySource
        {
            get { return ComboBoxArray(); }
        }

        public int Test { get; }

        private int[] ComboBoxArray()
        {
            int[] tempArr = new int[20];
            for (int i = 0; i < tempArr.Length; i++)
            {
                // Index 0 gives 8 and index 19 gives 27, so the sizes run from 8 to 27.
                tempArr[i] = i + 8;
            }
            return tempArr;
        }

    }
}
