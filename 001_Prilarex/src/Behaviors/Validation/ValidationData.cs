using System.Linq;

namespace Prilarex.Behaviors.Validation
{
    /// <summary>
    /// Checks of the values typed into the sign-up forms.
    /// </summary>
    public class ValidationData
    {
        /// <summary>
        /// A CPF is valid when it has 11 digits, not all equal, and its last two digits are the
        /// check digits of the first nine.
        /// </summary>
        public bool IsCpf(string cpf)
        {
            if (cpf == null || cpf.Length != 11 || !cpf.All(char.IsDigit) || cpf.Distinct().Count() == 1)
                return false;
            return CheckDigit(cpf, 9) == cpf[9] - '0' && CheckDigit(cpf, 10) == cpf[10] - '0';
        }

        private static int CheckDigit(string cpf, int length)
        {
            int sum = 0;
            for (int i = 0; i < length; i++)
                sum += (cpf[i] - '0') * (length + 1 - i);
            int rest = sum % 11;
            return rest < 2 ? 0 : 11 - rest;
        }
    }
}
