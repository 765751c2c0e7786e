using Xamarin.Forms;

namespace Prilarex.Views
{
    /// <summary>
    /// Shows the text it is given.
    /// </summary>
    public class VoteEncarte : ContentPage
    {
        public VoteEncarte(string text)
        {
            Content = new Label { Text = text };
        }
    }
}
