/*
 * Reformats an Entry's text as it changes: non-digits are stripped, and the digits are laid into a
 * mask chosen by Tipo and cut at MaxLength. Attaching subscribes the handler and detaching removes
 * it. The handler writes back only text that changed, so the TextChanged raised by that write ends
 * without another write.
 */
using System.Linq;
using Xamarin.Forms;

namespace Prilarex.Behaviors
{
    /// <summary>
    /// Formats an entry's digits as they are typed: Tipo "Data" as 00/00/0000, "Cpf" and "Cpf2" as
    /// 000.000.000-00, "Telefone" as (00)00000-0000 or (00)0000-0000, "TelefoneL" (a mobile) as
    /// (00)00000-0000, "DataValidadeCartaoCredito" as 00/0000 and
    /// "Cep" as 00000-000, cut at MaxLength.
    /// </summary>
    public class MaskBehaviorEntry : Behavior<Entry>
    {
        /// <summary>
        /// Caps the length of the result. Left at the default 0, any non-empty text formats to an
        /// empty string, so subclasses set it.
        /// </summary>
        public int MaxLength { get; set; }
        public string Tipo { get; set; }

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

        private void OnTextChanged(object sender, TextChangedEventArgs e)
        {
            var entry = (Entry)sender;
            var formatted = Format(e.NewTextValue);
            if (formatted != e.NewTextValue)
                entry.Text = formatted;
        }

        public string Format(string text)
        {
            if (string.IsNullOrEmpty(text))
                return text;
            var digits = new string(text.Where(char.IsDigit).ToArray());
            string mask;
            switch (Tipo)
            {
                case "Data": mask = "##/##/####"; break;
                case "Cpf":
                case "Cpf2": mask = "###.###.###-##"; break;
                case "DataValidadeCartaoCredito": mask = "##/####"; break;
                case "Cep": mask = "#####-###"; break;
                // Eleven digits take the five-digit prefix: 11988000088 gives (11)98800-0088,
                // while 1138000088 gives (11)3800-0088.
                case "Telefone": mask = digits.Length > 10 ? "(##)#####-####" : "(##)####-####"; break;
                case "TelefoneL": mask = "(##)#####-####"; break;
                // An unknown Tipo keeps every character, digits or not, and only truncates.
                default: return text.Length > MaxLength ? text.Substring(0, MaxLength) : text;
            }
            return Apply(mask, digits, MaxLength);
        }

        /// <summary>
        /// Puts the digits into the mask's # places, stopping where the digits end.
        /// </summary>
        private static string Apply(string mask, string digits, int maxLength)
        {
            var result = "";
            int d = 0;
            foreach (var c in mask)
            {
                // Stopping after the last digit keeps trailing separators out: for Cep, 12345
                // gives 12345 and 123456 gives 12345-6.
                if (d >= digits.Length || result.Length >= maxLength)
                    break;
                result += c == '#' ? digits[d++] : c;
            }
            return result;
        }
    }
}
