using System.Linq;
using Xamarin.Forms;

namespace Prilarex.Behaviors
{
    /// <summary>
    /// Formats a CEP as 00000-000 while it is typed.
    /// </summary>
    public class EntryCepFormatterBehavior : Behavior<Entry>
    {
        protected override void OnAttachedTo(Entry entry)
        {
            entry.TextChanged += OnTextChanged;
            base.OnAttachedTo(entry);
        }

        protected override void OnDetachingFrom(Entry entry)
        {
            entry.TextChanged -= OnTextChanged;
            base.OnDetachingFrom(entry);
        }

        private static void OnTextChanged(object sender, TextChangedEventArgs e)
        {
            if (string.IsNullOrEmpty(e.NewTextValue))
                return;
            var formatted = MaskBehaviorEntry.Apply("#####-###", new string(e.NewTextValue.Where(char.IsDigit).ToArray()), 9);
            if (formatted != e.NewTextValue)
                ((Entry)sender).Text = formatted;
        }
    }
}
