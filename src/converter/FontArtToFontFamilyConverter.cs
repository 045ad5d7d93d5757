/*
 * Turns a stored FontArt choice into a WPF FontFamily for display, in one direction only.
 */
using RalneTec.ItemSources;
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;
using FontFamily = System.Windows.Media.FontFamily;

namespace RalneTec.converter
{
    [ValueConversion(typeof(FontArt), typeof(FontFamily))]
    internal class FontArtToFontFamilyConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Anything that is not a FontArt, null included, and any FontArt number outside the
            // three named ones falls back to Times New Roman.
            return value switch
            {
                FontArt item => item switch
                {
                    FontArt.Calibri => new FontFamily("Calibri"),
                    FontArt.CourierNew => new FontFamily("Courier New"),
                    _ => new FontFamily("Times New Roman"),
                },
                _ => new FontFamily("Times New Roman"),
            };
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Writing back is not supported, so a binding that pushes a value back raises here.
            throw new NotImplementedException();
        }
    }
}
