namespace Prilarex.Constants
{
    /// <summary>
    /// Values of GlobalVariablesClass.statusTypeNavigation: whether the customer signed up.
    /// </summary>
    public static class CheckRegisterPageActive
    {
        public const int NotRegistered = 0;
        public const int RegisterClient = 1;
    }
}
