/*
 * Lists four fixed delivery categories and opens the sub-category page for the one tapped. The
 * constructor fills the collection once, and the refresh command clears it and adds the same four
 * again, so the two sets of entries must be kept alike.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows.Input;
using Prilarex.ViewModels.Base;
using Prilarex.Contracts.Services.General;
using GalaSoft.MvvmLight.Command;
using Prilarex.Models;
using Xamarin.Forms;

namespace Prilarex.ViewModels
{
    public class DeliveryCategoryViewModel : ViewModelBase
    {

        #region Fields

        bool isRefreshing;

        //Categorias para o delivery
        ObservableCollection<CategoriesDelivery> listCategories;
        #endregion

        #region props
        public bool IsRefreshing
        {
            get
            {
                return isRefreshing;
            }
            set
            {
                SetValue(ref isRefreshing, value);
            }
        }
        public ObservableCollection<CategoriesDelivery> Categories
        {
            get
            {
                return listCategories;
            }
            set
            {
                SetValue(ref listCategories, value);
            }
        }

        #endregion

        #region Commands properts
        /// <summary>
        /// RefreshCommand rebuilds the list from the fixed entries; no service is called.
        /// </summary>
        public ICommand RefreshCommand => new RelayCommand(LoadCategoriesDelivery);
        public ICommand ListItemCategoriesCommand => new RelayCommand<CategoriesDelivery>(GoToSubCategoryPage);
        #endregion Commands

        #region constructor
        /// <summary>
        /// IsRefreshing is set and cleared inside the constructor with no await between them, so
        /// the indicator is already off when the constructor returns.
        /// </summary>
        public DeliveryCategoryViewModel(
            IConnectionService connectionService,
            INavigationService navigationService,
            IDialogService dialogService) : base(connectionService, navigationService, dialogService)
        {

            Categories = new ObservableCollection<CategoriesDelivery>();
            IsRefreshing = true;

            // The Id values are the strings "1" to "4", and every entry uses LightGray as its
            // background.
            Categories.Add(new CategoriesDelivery { Nome = "Bebidas", BackgroundColor = Color.LightGray, Id = "1"});
            Categories.Add(new CategoriesDelivery { Nome = "Carnes", BackgroundColor = Color.LightGray, Id = "2" });
            Categories.Add(new CategoriesDelivery { Nome = "Congelados", BackgroundColor = Color.LightGray, Id = "3" });
            Categories.Add(new CategoriesDelivery { Nome = "Higiene", BackgroundColor = Color.LightGray, Id = "4" });

            IsRefreshing = false;
        }
        #endregion constructor

        /// <summary>
        /// Clears and adds the four categories again.
        /// </summary>
        void LoadCategoriesDelivery()
        {
            IsRefreshing = true;
            // Clearing before adding keeps exactly four rows after each refresh rather than four
            // more each time.
            Categories.Clear();

            Categories.Add(new CategoriesDelivery { Nome = "Bebidas", BackgroundColor = Color.LightGray, Id = "1" });
            Categories.Add(new CategoriesDelivery { Nome = "Carnes", BackgroundColor = Color.LightGray, Id = "2" });
            Categories.Add(new CategoriesDelivery { Nome = "Congelados", BackgroundColor = Color.LightGray, Id = "3" });
            Categories.Add(new CategoriesDelivery { Nome = "Higiene", BackgroundColor = Color.LightGray, Id = "4" });

            IsRefreshing = false;
        }

        private async void GoToSubCategoryPage(CategoriesDelivery data)
        {

            // The tapped CategoriesDelivery goes along as the navigation data, so the sub-category
            // page gets the category's Id and name.
            await _navigationService.NavigateToAsync<SubCategoriesDeliveryViewModel>(data);

        }

    }
}
