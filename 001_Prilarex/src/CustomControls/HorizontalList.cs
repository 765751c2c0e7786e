/*
 * Builds its children eagerly from a template instead of virtualising them as a ListView does.
 * Setting ItemsSource or ItemTemplate rebuilds every child through Fill. Changes made inside the
 * collection are not observed, so only assigning ItemsSource again redraws the list.
 */
using System.Collections;
using Xamarin.Forms;

namespace Prilarex.CustomControls
{
    /// <summary>
    /// A stack of views made from ItemTemplate, one for each item of ItemsSource, laid out in
    /// ListOrientation.
    /// </summary>
    public class HorizontalList : StackLayout
    {
        public static readonly BindableProperty ItemsSourceProperty =
            BindableProperty.Create(nameof(ItemsSource), typeof(IEnumerable), typeof(HorizontalList), propertyChanged: (bindable, oldValue, newValue) => ((HorizontalList)bindable).Fill());

        public static readonly BindableProperty ItemTemplateProperty =
            BindableProperty.Create(nameof(ItemTemplate), typeof(DataTemplate), typeof(HorizontalList), propertyChanged: (bindable, oldValue, newValue) => ((HorizontalList)bindable).Fill());

        public IEnumerable ItemsSource
        {
            get { return (IEnumerable)GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }

        public DataTemplate ItemTemplate
        {
            get { return (DataTemplate)GetValue(ItemTemplateProperty); }
            set { SetValue(ItemTemplateProperty, value); }
        }

        /// <summary>
        /// Forwards to the stack's Orientation, so it is vertical unless set.
        /// </summary>
        public StackOrientation ListOrientation
        {
            get { return Orientation; }
            set { Orientation = value; }
        }

        private void Fill()
        {
            // Clearing first means a second call replaces the views instead of stacking
            // duplicates.
            Children.Clear();
            // While either property is still null, the list stays empty. This covers whichever of
            // the two is set first from XAML.
            if (ItemsSource == null || ItemTemplate == null)
                return;
            foreach (var item in ItemsSource)
            {
                // The template's root must be a View, or the cast throws.
                var view = (View)ItemTemplate.CreateContent();
                // Each child binds to its own item, so the template's bindings are relative to
                // that item.
                view.BindingContext = item;
                Children.Add(view);
            }
        }
    }
}
