// Stand-in for FFImageLoading.Svg.Forms' SvgImageSourceConverter: turns an SVG file name or address into an ImageSource.
using System;
using System.Globalization;
using Xamarin.Forms;

namespace FFImageLoading.Svg.Forms
{
    public class SvgImageSourceConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) =>
            value is string text && text.Length > 0 ? (ImageSource)text : null;

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }
}
