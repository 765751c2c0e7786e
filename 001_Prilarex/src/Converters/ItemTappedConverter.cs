using System;
using System.Globalization;
using Xamarin.Forms;

namespace Prilarex.Converters
{
    /// <summary>
    /// The tapped item of a list's ItemTapped event.
    /// </summary>
    public class ItemTappedConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) => (value as ItemTappedEventArgs)?.Item;

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }
}
