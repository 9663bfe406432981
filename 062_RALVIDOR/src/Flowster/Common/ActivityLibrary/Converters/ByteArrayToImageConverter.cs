/*
 * Turns a Base64 string into a WPF BitmapImage for display. Any value that is not a string,
 * including null, yields null, and ConvertBack returns its input untouched.
 */
using System;
using System.Globalization;
using System.IO;
using System.Windows.Data;
using System.Windows.Media.Imaging;

namespace RALVIDOR.Flowster.Common.ActivityLibrary.Converters
{
    public class ByteArrayToImageConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            object result;
            if (value is string)
            {
                // Text that is not valid Base64 makes FromBase64String throw a FormatException,
                // and this method does not catch it.
                MemoryStream memoryStream = new MemoryStream(System.Convert.FromBase64String(value as string));
                memoryStream.Seek(0L, SeekOrigin.Begin);
                BitmapImage bitmapImage = new BitmapImage();
                bitmapImage.BeginInit();
                bitmapImage.StreamSource = memoryStream;
                // EndInit decodes the image from the stream that was set as StreamSource.
                bitmapImage.EndInit();
                result = bitmapImage;
            }
            else
            {
                result = null;
            }
            return result;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value;
        }
    }
}
