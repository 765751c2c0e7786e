// Stand-in for Plugin.InputKit's CheckBox: a box and a label; a tap toggles IsChecked, and every change of IsChecked raises CheckChanged.
using System;
using Xamarin.Forms;

namespace Plugin.InputKit.Shared.Controls
{
    public enum CheckType
    {
        Box
    }

    public class CheckBox : StackLayout
    {
        public static readonly BindableProperty IsCheckedProperty =
            BindableProperty.Create(nameof(IsChecked), typeof(bool), typeof(CheckBox), false, BindingMode.TwoWay,
                propertyChanged: (bindable, oldValue, newValue) => ((CheckBox)bindable).OnIsCheckedChanged());

        public static readonly BindableProperty TextProperty =
            BindableProperty.Create(nameof(Text), typeof(string), typeof(CheckBox), null,
                propertyChanged: (bindable, oldValue, newValue) => ((CheckBox)bindable).textLabel.Text = (string)newValue);

        /// <summary>
        /// Type is stored but never read, so the box is always drawn with the same two characters;
        /// InputKit draws each CheckType differently.
        /// </summary>
        public static readonly BindableProperty TypeProperty =
            BindableProperty.Create(nameof(Type), typeof(CheckType), typeof(CheckBox), CheckType.Box);

        public static readonly BindableProperty CommandParameterProperty =
            BindableProperty.Create(nameof(CommandParameter), typeof(object), typeof(CheckBox));

        readonly Label boxLabel = new Label { Text = "☐", VerticalTextAlignment = TextAlignment.Center };
        readonly Label textLabel = new Label { VerticalTextAlignment = TextAlignment.Center };

        public event EventHandler CheckChanged;

        public CheckBox()
        {
            Orientation = StackOrientation.Horizontal;
            Children.Add(boxLabel);
            Children.Add(textLabel);
            var tap = new TapGestureRecognizer();
            tap.Tapped += (sender, e) => IsChecked = !IsChecked;
            GestureRecognizers.Add(tap);
        }

        public bool IsChecked
        {
            get => (bool)GetValue(IsCheckedProperty);
            set => SetValue(IsCheckedProperty, value);
        }

        public string Text
        {
            get => (string)GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }

        public CheckType Type
        {
            get => (CheckType)GetValue(TypeProperty);
            set => SetValue(TypeProperty, value);
        }

        public object CommandParameter
        {
            get => GetValue(CommandParameterProperty);
            set => SetValue(CommandParameterProperty, value);
        }

        void OnIsCheckedChanged()
        {
            boxLabel.Text = IsChecked ? "☑" : "☐";
            CheckChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
