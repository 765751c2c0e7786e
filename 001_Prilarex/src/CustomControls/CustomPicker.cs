/*
 * Picker with an extra bindable string property, Image, backed by ImageProperty and defaulting to
 * an empty string.
 */
using Xamarin.Forms;

namespace Prilarex.CustomControls
{
    public class CustomPicker : Picker
    {
        public static readonly BindableProperty ImageProperty = BindableProperty.Create("Image", typeof(string), typeof(CustomPicker), string.Empty);
        public string Image
        {
            get { return (string)base.GetValue(ImageProperty); }
            set { base.SetValue(ImageProperty, value); }
        }
    }
}
