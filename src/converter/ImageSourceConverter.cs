/*
 * Builds the tile image for an entry. The multi-value form takes a path and an ApplicationType.
 * Depending on the type, it shows a picture file, the file's associated icon, a fixed folder
 * image, or the path loaded as a web image. A bundled 404 image is the fallback. The single-value
 * form just loads a path as a bitmap, and both forms are one-way.
 */
using RalneTec.model;
using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows;
using System.Windows.Data;
using System.Windows.Interop;
using System.Windows.Media.Imaging;

namespace RalneTec.converter
{
    internal class ImageSourceConverter : IMultiValueConverter, IValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // values[0] must be a string or null, and values[1] must be an ApplicationType; any
            // other boxed value makes these casts throw.
            string imagepath = (string)values[0];
            ApplicationType type = (ApplicationType)values[1];

            // Unknown, Undefined and InternetExplorer match no branch and reach the final 404
            // image.
            if (type == ApplicationType.Application)
            {
                // Only files with one of four picture extensions are shown as themselves; any
                // other path gets its associated icon.
                if (IsPicture(imagepath))
                    return new BitmapImage(new Uri(imagepath));
                else
                {
                    try
                    {
                        using (Icon icon = Icon.ExtractAssociatedIcon(imagepath))
                        {
                            // The bitmap source is built from the icon handle inside the using
                            // block, before the icon is disposed.
                            return Imaging.CreateBitmapSourceFromHIcon(icon.Handle, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());
                        }
                    }
                    catch (FileNotFoundException)
                    {
                        // Only a missing file is caught here; other exceptions from the icon
                        // extraction pass to the caller.
                        return new BitmapImage(new Uri("pack://application:,,,/images/other/404.png"));
                    }
                }
            }
            else if (type == ApplicationType.Folder)
            {
                return new BitmapImage(new Uri("pack://application:,,,/images/programmanager/foldermanager.png"));
            }
            else if (type == ApplicationType.Chrome || type == ApplicationType.Edge || type == ApplicationType.Firefox || type == ApplicationType.Website)
            {
                // Any exception thrown while building the image from the path, such as one for a
                // malformed URI, yields the 404 image.
                try
                {
                    return new BitmapImage(new Uri(imagepath));
                }
                catch (Exception)
                {
                    return new BitmapImage(new Uri("pack://application:,,,/images/other/404.png"));
                }
            }
            else
                return new BitmapImage(new Uri("pack://application:,,,/images/other/404.png"));
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // RelativeOrAbsolute lets both absolute and relative strings through; null gives an
            // empty BitmapImage.
            if (value != null)
                return new BitmapImage(new Uri((string)value, UriKind.RelativeOrAbsolute));

            return new BitmapImage();
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            // Writing back is not supported in either form.
            throw new NotImplementedException();
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        private bool IsPicture(string path)
        {
            // GetExtension keeps the dot and the case, so the test is case-sensitive: "logo.PNG"
            // or "photo.jpeg" are not pictures and take the icon route.
            string ext = System.IO.Path.GetExtension(path);
            if (ext == ".png" || ext == ".jpg" || ext == ".gif" || ext == ".bmp")
                return true;

            return false;
        }
    }
}
