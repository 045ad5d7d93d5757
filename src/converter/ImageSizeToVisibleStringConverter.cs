/*
 * Gives each stored image size step a text label and parses the label back, using the same steps
 * as AppWidthAndHeightToSizeConverter.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace RalneTec.converter
{
    [ValueConversion(typeof(byte), typeof(string))]
    internal class ImageSizeToVisibleStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Step 4 has no label of its own, so it and any unknown step show "normal".
            return System.Convert.ToInt32(value) switch
            {
                1 => "sehr klein",
                2 => "klein",
                3 => "kleiner",
                5 => "größer",
                6 => "groß",
                7 => "sehr groß",
                8 => "extra groß",
                _ => "normal"
            };
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A null string matches no label and gives 4, as "normal" and any other text do;
            // labels from Convert therefore round-trip to steps 1 to 8. A value that is not a
            // string makes the cast throw.
            return (string)value switch
            {
                "sehr klein" => 1,
                "klein" => 2,
                "kleiner" => 3,
                "größer" => 5,
                "groß" => 6,
                "sehr groß" => 7,
                "extra groß" => 8,
                _ => 4
            };
        }
    }
}
