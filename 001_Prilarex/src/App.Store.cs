using System.Collections.Generic;
using Prilarex.ModelApp;

namespace Prilarex
{
    /// <summary>
    /// The flyers, store and cart that the search page hands to the store's offers.
    /// </summary>
    public partial class App
    {
        public static string Url;
        public static List<StoreEncartes> FestivalEndcartes;
        public static List<StoreEncartes> modelEncartes;
        public static Store modelStore;
        public static List<Carrinho> listCarrinho;
    }
}
