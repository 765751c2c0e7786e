namespace Prilarex.Views
{
    /// <summary>
    /// A new search from the results: SearchHomeView's page over SearchNewViewModel.
    /// </summary>
    public class SearchNewView : SearchHomeView
    {
    }
}
