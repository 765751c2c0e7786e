using System.Linq;
using System.Windows.Input;
using Xamarin.Forms;

namespace Prilarex.ViewModels.Delivery
{
    /// <summary>
    /// Created by the buying-online page: each time that page shows again (back from the cart or a
    /// picture) its rows are reloaded, so the cart's quantities on them are current.
    /// </summary>
    public class ProductViewModel
    {
        public ICommand OnLoadCommand => new Command(() =>
        {
            var page = (Application.Current.MainPage as MasterDetailPage)?.Detail.Navigation.NavigationStack.LastOrDefault();
            if (page?.BindingContext is BuyOnlineViewModel viewModel && viewModel.EncarteIdSelected != null)
                viewModel.RefreshCommand.Execute(null);
        });
    }
}
