/*
 * Ties a checked state to the enum value passed as the converter parameter, in both directions.
 */
namespace RalneTec.converter
{
    class ApplicationTypeToCheckedConverter : System.Windows.Data.IValueConverter
    {
        public object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // A null value yields null, not false.
            return value?.Equals(parameter);
        }

        public object ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Unchecking returns Binding.DoNothing, so the source keeps its value; only checking
            // writes the parameter back.
            return (value != null && value.Equals(true)) ? parameter : System.Windows.Data.Binding.DoNothing;
        }
    }
}
