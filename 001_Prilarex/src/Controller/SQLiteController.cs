using System.Collections.Generic;
using Prilarex.GlobalClasses;
using Prilarex.Views;

namespace Prilarex.Controller
{
    /// <summary>
    /// The customer's saved preferences: the store is the menu's market (IdMercadoSelected).
    /// </summary>
    public class SQLiteController
    {
        public List<SearchAllOffersView.Preferences> getPreferences() =>
            new List<SearchAllOffersView.Preferences> { new SearchAllOffersView.Preferences { store = "LJ" + GlobalVariablesClass.IdMercadoSelected } };
    }
}
