/*
 * Holds the border settings as bindable properties so XAML can set or bind them. The platform
 * renderer reads them to draw the border.
 */
using Xamarin.Forms;

namespace Prilarex.CustomControls
{
    /// <summary>
    /// An entry with rounded, coloured borders; the platform renderer draws them.
    /// </summary>
    public class RoundedEntry : Entry
    {
        /// <summary>
        /// The default is given as 0d because a bindable property's default must match its declared
        /// type. An int 0 would fail when the property is created.
        /// </summary>
        public static readonly BindableProperty CornerRadiusProperty =
            BindableProperty.Create(nameof(CornerRadius), typeof(double), typeof(RoundedEntry), 0d);

        /// <summary>
        /// False unless set.
        /// </summary>
        public static readonly BindableProperty IsCurvedCornersEnabledProperty =
            BindableProperty.Create(nameof(IsCurvedCornersEnabled), typeof(bool), typeof(RoundedEntry), false);

        /// <summary>
        /// Color.Default is the unset colour until a border colour is given.
        /// </summary>
        public static readonly BindableProperty BorderColorProperty =
            BindableProperty.Create(nameof(BorderColor), typeof(Color), typeof(RoundedEntry), Color.Default);

        public double CornerRadius
        {
            get => (double)GetValue(CornerRadiusProperty);
            set => SetValue(CornerRadiusProperty, value);
        }

        public bool IsCurvedCornersEnabled
        {
            get => (bool)GetValue(IsCurvedCornersEnabledProperty);
            set => SetValue(IsCurvedCornersEnabledProperty, value);
        }

        public Color BorderColor
        {
            get => (Color)GetValue(BorderColorProperty);
            set => SetValue(BorderColorProperty, value);
        }
    }
}
