using System.Text.RegularExpressions;

namespace Prilarex.Behaviors.Regexs
{
    public static class RegexUtilities
    {
        /// <summary>
        /// A phone with its area code in brackets, for example (11)98800-0088 or (11)3800-0088.
        /// </summary>
        public static bool ValidaTelefone(string telefone) =>
            Regex.IsMatch(telefone, @"^\(\d{2}\) ?\d{4,5}-\d{4}$");
    }
}
