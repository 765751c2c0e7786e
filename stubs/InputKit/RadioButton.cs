// Stand-in for Plugin.InputKit's RadioButton: a dot and a label; a tap checks it, runs ClickCommand with CommandParameter, and unchecks the other radio buttons of its group.
using System.Linq;
using System.Windows.Input;
using Xamarin.Forms;

namespace Plugin.InputKit.Shared.Controls
{
    public enum LabelPosition
    {
        Before,
        After
    }

    public class RadioButton : StackLayout
    {
        public static readonly BindableProperty IsCheckedProperty =
            BindableProperty.Create(nameof(IsChecked), typeof(bool), typeof(RadioButton), false, BindingMode.TwoWay,
                propertyChanged: (bindable, oldValue, newValue) => ((RadioButton)bindable).OnIsCheckedChanged());

        public static readonly BindableProperty TextProperty =
            BindableProperty.Create(nameof(Text), typeof(string), typeof(RadioButton), null,
                propertyChanged: (bindable, oldValue, newValue) => ((RadioButton)bindable).textLabel.Text = (string)newValue);

        public static readonly BindableProperty ColorProperty =
            BindableProperty.Create(nameof(Color), typeof(Color), typeof(RadioButton), Color.Default,
                propertyChanged: (bindable, oldValue, newValue) => ((RadioButton)bindable).dotLabel.TextColor = (Color)newValue);

        public static readonly BindableProperty LabelPositionProperty =
            BindableProperty.Create(nameof(LabelPosition), typeof(LabelPosition), typeof(RadioButton), LabelPosition.After,
                propertyChanged: (bindable, oldValue, newValue) => ((RadioButton)bindable).PlaceLabel());

        public static readonly BindableProperty TextFontSizeProperty =
            BindableProperty.Create(nameof(TextFontSize), typeof(double), typeof(RadioButton), -1d,
                propertyChanged: (bindable, oldValue, newValue) => ((RadioButton)bindable).textLabel.FontSize = (double)newValue);

        public static readonly BindableProperty CommandParameterProperty =
            BindableProperty.Create(nameof(CommandParameter), typeof(object), typeof(RadioButton));

        public static readonly BindableProperty ClickCommandProperty =
            BindableProperty.Create(nameof(ClickCommand), typeof(ICommand), typeof(RadioButton));

        readonly Label dotLabel = new Label { Text = "○", VerticalTextAlignment = TextAlignment.Center };
        readonly Label textLabel = new Label { VerticalTextAlignment = TextAlignment.Center };

        public RadioButton()
        {
            Orientation = StackOrientation.Horizontal;
            PlaceLabel();
            var tap = new TapGestureRecognizer();
            tap.Tapped += (sender, e) =>
            {
                IsChecked = true;
                if (ClickCommand?.CanExecute(CommandParameter) == true)
                    ClickCommand.Execute(CommandParameter);
            };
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

        public Color Color
        {
            get => (Color)GetValue(ColorProperty);
            set => SetValue(ColorProperty, value);
        }

        public LabelPosition LabelPosition
        {
            get => (LabelPosition)GetValue(LabelPositionProperty);
            set => SetValue(LabelPositionProperty, value);
        }

        public double TextFontSize
        {
            get => (double)GetValue(TextFontSizeProperty);
            set => SetValue(TextFontSizeProperty, value);
        }

        public object CommandParameter
        {
            get => GetValue(CommandParameterProperty);
            set => SetValue(CommandParameterProperty, value);
        }

        public ICommand ClickCommand
        {
            get => (ICommand)GetValue(ClickCommandProperty);
            set => SetValue(ClickCommandProperty, value);
        }

        void PlaceLabel()
        {
            Children.Clear();
            if (LabelPosition == LabelPosition.Before)
                Children.Add(textLabel);
            Children.Add(dotLabel);
            if (LabelPosition == LabelPosition.After)
                Children.Add(textLabel);
        }

        void OnIsCheckedChanged()
        {
            dotLabel.Text = IsChecked ? "◉" : "○";
            if (IsChecked && Parent is RadioButtonGroupView group)
                foreach (var other in group.Children.OfType<RadioButton>().Where(radioButton => radioButton != this))
                    other.IsChecked = false;
        }
    }
}
