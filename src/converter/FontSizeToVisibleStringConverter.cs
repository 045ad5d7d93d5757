/*
 * Shows a stored font size step from 1 to 9 as a text label giving its offset from the middle
 * step.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace RalneTec.converter
{
    [ValueConversion(typeof(byte), typeof(string))]
    internal class FontSizeToVisibleStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Step 5 is offset 0, so the label is the step minus 5; for example, 2 gives "Offset:
            // -3". Null converts to 0, which, like any step outside 1 to 9, reads UNDEFINED.
            return System.Convert.ToInt32(value) switch
            {
                1 => "Offset: -4",
                2 => "Offset: -3",
                3 => "Offset: -2",
                4 => "Offset: -1",
                5 => "Offset: 0",
                6 => "Offset: 1",
                7 => "Offset: 2",
                8 => "Offset: 3",
                9 => "Offset: 4",
                _ => "UNDEFINED"
            };
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Writing back is not supported, so a binding that pushes a value back raises here.
            throw new NotImplementedException();
        }
    }
}
