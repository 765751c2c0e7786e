using System;
using System.Globalization;
using Xamarin.Forms;

namespace Prilarex.Converters
{
    /// <summary>
    /// An image path of the back end as a full address.
    /// </summary>
    public class AddBaseUrlConverterImageSmall : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) => value == null ? null : GlobalClasses.GlobalVariablesClass.urlPrilarex + value;

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }
}
