using Xamarin.Forms;

namespace Prilarex.Behaviors
{
    /// <summary>
    /// Formats a CEP as 00000-000 while it is typed.
    /// </summary>
    public class EntryCepFormatterBehavior : MaskBehaviorEntry
    {
        public EntryCepFormatterBehavior()
        {
            Tipo = "Cep";
            MaxLength = 9;
        }
    }
}
