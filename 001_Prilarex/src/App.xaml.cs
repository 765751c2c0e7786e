using Prilarex.Bootstrap;
using Prilarex.Contracts.Services.General;
using Prilarex.GlobalClasses;
using Prilarex.Helpers;
using Prilarex.Sqlite.ShopListRepository;
using Xamarin.Forms;

namespace Prilarex
{
    /// <summary>
    /// The shared app: its resources, the container, the local shopping list and the first page,
    /// chosen by what the customer stored on earlier runs.
    /// </summary>
    public partial class App : Application
    {
        public static ShopRepository ShopRepository { get; private set; }

        public App(string dbPath, string tag)
        {
            InitializeComponent();
            GlobalVariablesClass.ActivityMaster = tag;
            AppContainer.RegisterDependencies();
            ShopRepository = new ShopRepository(dbPath);

            var registered = Properties.ContainsKey("idcript");
            GlobalVariablesClass.id_criptGlobal = registered ? Properties["idcript"] as string : Settings.IdCripCad;
            GlobalVariablesClass.statusTypeNavigation = registered ? Constants.CheckRegisterPageActive.RegisterClient : Constants.CheckRegisterPageActive.NotRegistered;

            AppContainer.Resolve<INavigationService>().InitializeAsync();
        }
    }
}
