namespace Prilarex.Models
{
    /// <summary>
    /// Bindable entry of the registered customer's side menu, the same shape as the other menu's.
    /// </summary>
    public class MainMenuItem : MainMenuItemNoRegister
    {
    }
}
