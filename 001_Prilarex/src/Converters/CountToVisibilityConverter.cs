/*
 * Turns a count into a bool for IsVisible bindings.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace Prilarex.Converters
{
    /// <summary>
    /// Visible when a count is above zero.
    /// </summary>
    public class CountToVisibilityConverter : IValueConverter
    {
        /// <summary>
        /// Anything that is not a boxed int, null included, gives false, just as a count of 0 does.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) => value is int count && count > 0;

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }
}
