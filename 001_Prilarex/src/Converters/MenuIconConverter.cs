/*
 * Turns a bound value into the SVG file name of a menu icon.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace Prilarex.Converters
{
    /// <summary>
    /// The SVG icon of a menu entry's type.
    /// </summary>
    public class MenuIconConverter : IValueConverter
    {
        /// <summary>
        /// Lower-cases the text invariantly and appends .svg, so Home gives home.svg. Null stays
        /// null.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) => value == null ? null : value.ToString().ToLowerInvariant() + ".svg";

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }
}
