/*
 * Reports true when the bound ApplicationType and the parameter fall in the same family.
 * Application and Folder form one family, and Website, Chrome, Firefox and Edge form the other.
 * Any other pairing, including InternetExplorer on either side, returns false, and converting back
 * is not supported.
 */
using RalneTec.model;
using System.Windows.Data;

namespace RalneTec.converter
{
    class ApplicationTypeToEnabledConverter : System.Windows.Data.IValueConverter
    {
        public object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Value and parameter are both unboxed directly, so each must be a boxed
            // ApplicationType or the cast throws. Example: Chrome with parameter Website passes
            // the second test and returns true; Folder with Chrome fails both tests and returns
            // false.
            if(((((ApplicationType)(value)) == ApplicationType.Application)
                || (ApplicationType)(value) == ApplicationType.Folder)
                && (((ApplicationType)(parameter) == ApplicationType.Application)
                || (ApplicationType)(parameter) == ApplicationType.Folder))
            {
                return true;
            }
            else if (((((ApplicationType)(value)) == ApplicationType.Website
                || (ApplicationType)(value) == ApplicationType.Chrome
                || (ApplicationType)(value) == ApplicationType.Firefox)
                || (ApplicationType)(value) == ApplicationType.Edge)
                && ((((ApplicationType)(parameter) == ApplicationType.Website
                || (ApplicationType)(parameter) == ApplicationType.Chrome)
                || (ApplicationType)(parameter) == ApplicationType.Firefox)
                || (ApplicationType)(parameter) == ApplicationType.Edge))
            {
                return true;
            }
            return false;
        }

        public object ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new System.NotSupportedException();
        }
    }
}
