using System;
using Prilarex.Enumerations;
using Xamarin.Forms;

namespace Prilarex.Models
{
    /// <summary>
    /// Bindable entry of the registered customer's side menu.
    /// </summary>
    public class MainMenuItem : BindableObject
    {

        #region Private variables

        string _menuText;
        MenuItemType _menuItemType;
        Type _viewModelToLoad;

        #endregion

        #region Properties

        public MenuItemType MenuItemType
        {
            get { return _menuItemType; }
            set
            {
                _menuItemType = value;
                OnPropertyChanged(nameof(MenuItemType));
            }
        }

        public string MenuText
        {
            get { return _menuText; }
            set
            {
                _menuText = value;
                OnPropertyChanged(nameof(MenuText));
            }
        }

        public Type ViewModelToLoad
        {
            get { return _viewModelToLoad; }
            set
            {
                _viewModelToLoad = value;
                OnPropertyChanged(nameof(ViewModelToLoad));
            }
        }

        #endregion
    }
}
