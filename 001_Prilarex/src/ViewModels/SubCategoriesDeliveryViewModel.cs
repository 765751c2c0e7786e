/*
 * Shows a fixed list of four delivery subcategories with Ids "1" to "4" and opens the products
 * view for the one chosen. The constructor and RefreshCommand fill the same four entries in code;
 * no service is called. Refresh clears the list first, so it always ends with exactly four
 * entries.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows.Input;
using Prilarex.GlobalClasses;
using GalaSoft.MvvmLight.Command;
using Prilarex.Services.BaseChacheService;
using Prilarex.Views;
using Prilarex.Services.Delivery;
using Prilarex.Contracts.Services.General;
using Prilarex.Models;
using Xamarin.Forms;
using Prilarex.ViewModels.Base;

namespace Prilarex.ViewModels
{
    public class SubCategoriesDeliveryViewModel : ViewModelBase
    {
        private bool isRefreshing;
        private ObservableCollection<SubCategoriesDelivery> listSubCategories;

        public bool IsRefreshing
        {
            get { return isRefreshing; }
            set { SetValue(ref isRefreshing, value); }
        }

        public ObservableCollection<SubCategoriesDelivery> SubCategories
        {
            get { return listSubCategories; }
            set { SetValue(ref listSubCategories, value); }
        }
        /// <summary>
        /// Each read builds a new RelayCommand bound to the synchronous load.
        /// </summary>
        public ICommand RefreshCommand
        {
            get { return new RelayCommand(LoadSubCategoriesDelivery); }
        }
        public ICommand ListItemSubCategoriesCommand
        {
            get { return new RelayCommand<SubCategoriesDelivery>(GoToSubCategoryPage); }
        }

        public SubCategoriesDeliveryViewModel(IConnectionService connectionService,
            INavigationService navigationService,
            IDialogService dialogService) : base(connectionService, navigationService, dialogService)
        {

            // Must exist before the adds below and before any refresh, because
            // LoadSubCategoriesDelivery clears and fills this same instance.
            SubCategories = new ObservableCollection<SubCategoriesDelivery>();

            // True and false are set within one synchronous run, so a bound indicator gets both
            // notifications back to back.
            IsRefreshing = true;

            SubCategories.Add(new SubCategoriesDelivery()
            {
                Nome = "Mercearia",
                BackgroundColor = Color.White,
                Id = "1",
            });

            SubCategories.Add(new SubCategoriesDelivery()
            {
                Nome = "Limppeza",
                BackgroundColor = Color.White,
                Id = "2",
            });

            SubCategories.Add(new SubCategoriesDelivery()
            {
                Nome = "Açougue",
                BackgroundColor = Color.White,
                Id = "3",
            });

            SubCategories.Add(new SubCategoriesDelivery()
            {
                Nome = "Bebidas",
                BackgroundColor = Color.White,
                Id = "4",
            });

            // Every entry uses Color.White, so the list starts with no entry marked apart.
            IsRefreshing = false;
        }

        void LoadSubCategoriesDelivery()
        {
            IsRefreshing = true;
            // Without this clear, each pull-to-refresh would append another four entries, giving
            // eight after the first refresh.
            SubCategories.Clear();
            // Duplicates the constructor's entries, so a change to the names or Ids must be made
            // in both places.
            SubCategories.Add(new SubCategoriesDelivery()
            {
                Nome = "Mercearia",
                BackgroundColor = Color.White,
                Id = "1",
            });

            SubCategories.Add(new SubCategoriesDelivery()
            {
                Nome = "Limppeza",
                BackgroundColor = Color.White,
                Id = "2",
            });

            SubCategories.Add(new SubCategoriesDelivery()
            {
                Nome = "Açougue",
                BackgroundColor = Color.White,
                Id = "3",
            });

            SubCategories.Add(new SubCategoriesDelivery()
            {
                Nome = "Bebidas",
                BackgroundColor = Color.White,
                Id = "4",
            });
            IsRefreshing = false;

        }

        private async void GoToSubCategoryPage(SubCategoriesDelivery data)
        {
            // The tapped entry is passed on as the navigation parameter; a null entry is not
            // filtered out here.
            await _navigationService.NavigateToAsync<ProductsDeliveryViewModel>(data);
        }
    }
}
