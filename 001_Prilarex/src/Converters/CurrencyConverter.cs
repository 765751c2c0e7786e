/*
 * Formats prices for display only.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace Prilarex.Converters
{
    /// <summary>
    /// A price shown in reais.
    /// </summary>
    public class CurrencyConverter : IValueConverter
    {
        /// <summary>
        /// The pt-BR culture is fixed, so 12.5 shows as "R$ 12,50" whatever the device language. A
        /// string value is not formatted and is shown as it is.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) => string.Format(new CultureInfo("pt-BR"), "{0:C}", value);

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }
}
