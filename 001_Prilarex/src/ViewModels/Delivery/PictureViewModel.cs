/*
 * Holds an image string for a picture page; navigation passes it as data, and InitializeAsync
 * stores it in ImageFull through the base SetValue.
 */
using Prilarex.Contracts.Services.General;
using Prilarex.ViewModels.Base;
using System.Threading.Tasks;

namespace Prilarex.ViewModels.Delivery
{
    public class PictureViewModel : ViewModelBase
    {
        private string _imagefull;
        public string ImageFull
        {
            get { return _imagefull; }
            set { SetValue(ref _imagefull, value); }
        }
        public PictureViewModel(IConnectionService connectionService, INavigationService navigationService, IDialogService dialogService)
            : base(connectionService, navigationService, dialogService)
        {
        }

        public async override Task InitializeAsync(object data)
        {
            // The caller must pass non-null data, because calling ToString on null throws.
            ImageFull = data.ToString();
        }
    }
}
