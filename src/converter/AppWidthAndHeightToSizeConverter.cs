using System;
using System.Globalization;
using System.Windows.Data;

namespace RalneTec.converter
{
    /// <summary>
    /// Maps a stored size step to a tile edge length and back. Step 4 has no entry of its own, so
    /// it and any unknown step fall to 150 and come back as 4. The length is a double, the type of a
    /// WPF size.
    /// </summary>
    internal class AppWidthAndHeightToSizeConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return System.Convert.ToInt32(value) switch
            {
                1 => 80,
                2 => 100,
                3 => 130,
                5 => 180,
                6 => 210,
                7 => 240,
                8 => 280,
                _ => 150d
            };
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Only exact sizes from Convert map back. Any other number, for example 150 or 200,
            // becomes step 4.
            return System.Convert.ToInt32(value) switch
            {
                280 => 8,
                240 => 7,
                210 => 6,
                180 => 5,
                130 => 3,
                100 => 2,
                80 => 1,
                _ => 4
            };
        }
    }
}
