using System.Linq;
using Xamarin.Forms;

namespace Prilarex.Behaviors
{
    /// <summary>
    /// Formats a date as 00/00/0000 while it is typed.
    /// </summary>
    public class EntryDateFormatterBehavior : Behavior<Entry>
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
            var formatted = MaskBehaviorEntry.Apply("##/##/####", new string(e.NewTextValue.Where(char.IsDigit).ToArray()), 10);
            if (formatted != e.NewTextValue)
                ((Entry)sender).Text = formatted;
        }
    }
}
