/*
 * Holds one main-menu entry as a bindable object: its display text, its MenuItemType and the Type
 * of view model linked to it. Each setter stores the new value and then raises a property-change
 * notification named after the property, so any binding to it refreshes.
 */
using System;
using Prilarex.Enumerations;
using Xamarin.Forms;

namespace Prilarex.Models
{
    public class MainMenuItemNoRegister : BindableObject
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
                // The notification is raised even when the new value equals the old one.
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
