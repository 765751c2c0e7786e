using Xamarin.Forms;

namespace Prilarex.Behaviors
{
    /// <summary>
    /// Formats a date as 00/00/0000 while it is typed.
    /// </summary>
    public class EntryDateFormatterBehavior : MaskBehaviorEntry
    {
        public EntryDateFormatterBehavior()
        {
            Tipo = "Data";
            MaxLength = 10;
        }
    }
}
