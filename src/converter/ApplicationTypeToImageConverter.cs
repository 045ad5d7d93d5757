/*
 * Picks a pack URI string for an icon image from the bound ApplicationType; it works one way only.
 */
using RalneTec.model;
using System.Windows.Data;

namespace RalneTec.converter
{
	[ValueConversion(typeof(ApplicationType), typeof(string))]
	class ApplicationTypeToImageConverter : System.Windows.Data.IValueConverter
	{
		/// <summary>
		/// Converts ApplicationType to an image path
		/// </summary>
		/// <param name="value"></param>
		/// <param name="targetType"></param>
		/// <param name="parameter"></param>
		/// <param name="culture"></param>
		/// <returns></returns>
		public object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			// The switch matches the boxed value against each constant, so null or an unlisted
			// value falls through to the fallback image.
			switch (value)
			{
				case ApplicationType.Application:
					return "pack://application:,,,/images/programmanager/programmanager.png";
				case ApplicationType.Chrome:
					return "pack://application:,,,/images/web/chrome.png";
				case ApplicationType.Edge:
					return "pack://application:,,,/images/web/edge.png";
				case ApplicationType.Firefox:
					return "pack://application:,,,/images/web/firefox.png";
				case ApplicationType.Folder:
					return "pack://application:,,,/images/programmanager/foldermanager.png";
				// InternetExplorer reuses the Edge icon.
				case ApplicationType.InternetExplorer:
					return "pack://application:,,,/images/web/edge.png";
				case ApplicationType.Website:
					return "pack://application:,,,/images/web/web.png";
			}
			// This is the fallback for any value not matched above, including null.
			return "pack://application:,,,/images/other/404.png";
		}

		public object ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			throw new System.NotSupportedException();
		}
	}
}
