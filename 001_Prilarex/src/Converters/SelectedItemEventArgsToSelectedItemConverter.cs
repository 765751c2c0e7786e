/*
 * Hands EventToCommandBehavior the selected item instead of the whole event arguments.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace Prilarex.Converters
{
    /// <summary>
    /// The selected item of a list's ItemSelected event.
    /// </summary>
    public class SelectedItemEventArgsToSelectedItemConverter : IValueConverter
    {
        /// <summary>
        /// A cleared selection, or arguments of any other type, give null instead of throwing.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) => (value as SelectedItemChangedEventArgs)?.SelectedItem;

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }
}
