/*
 * Maps a bound height to a Thickness with only a negative bottom margin; converting back is not
 * supported.
 */
using System.Windows;

namespace RalneTec.converter
{
    class ActualHeightToMarginConverter : System.Windows.Data.IValueConverter
    {
        public object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // A height of 40.0 gives a bottom margin of -40; the cast requires a boxed double.
            return new Thickness(0, 0, 0, -1 * ((double)(value)));
        }

        public object ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new System.NotSupportedException();
        }
    }
}
