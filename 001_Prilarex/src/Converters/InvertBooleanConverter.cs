/*
 * Negates a bool in both directions, so it also works in two-way bindings.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace Prilarex.Converters
{
    /// <summary>
    /// The opposite of a bool.
    /// </summary>
    public class InvertBooleanConverter : IValueConverter
    {
        /// <summary>
        /// A null or non-bool value throws on the cast.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) => !(bool)value;

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => !(bool)value;
    }
}
