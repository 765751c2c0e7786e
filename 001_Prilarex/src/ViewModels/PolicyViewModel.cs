/*
 * Declares an empty view model whose only constructor does nothing.
 */
namespace Prilarex.ViewModels
{
    public class PolicyViewModel
    {
        public PolicyViewModel()
        {
        }
    }
}
