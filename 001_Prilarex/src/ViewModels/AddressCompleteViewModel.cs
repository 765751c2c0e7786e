/*
 * A form for one delivery address. The constructor fills every field with fixed sample values, and
 * the save button starts enabled only when the postal-code field is non-empty. The save command
 * checks the eight fields in a fixed order and reports only the first empty one. When all eight
 * are filled it greys the button, shows a toast and navigates back, and only then disables saving.
 */
using System;
using System.Windows.Input;
using Prilarex.Contracts.Services.General;
using Prilarex.ViewModels.Base;
using GalaSoft.MvvmLight.Command;
using Xamarin.Essentials;

namespace Prilarex.ViewModels
{
    /// <summary>
    /// Exposes each address part as a bindable string through SetValue, so the form and this view
    /// model stay in sync in both directions.
    /// </summary>
    public class AddressCompleteViewModel : ViewModelBase
    {
        private string _streetName;
        public string StreetName
        {
            get { return _streetName; }
            set { SetValue(ref _streetName, value); }
        }


        private string _numberHome;
        public string NumberHome
        {
            get { return _numberHome; }
            set { SetValue(ref _numberHome, value); }
        }

        private string _cep;
        public string Cep
        {
            get { return _cep; }
            set { SetValue(ref _cep, value); }
        }

        private string _complement;
        public string Complement
        {
            get { return _complement; }
            set { SetValue(ref _complement, value); }
        }

        private string _referencePlace;
        public string ReferencePlace
        {
            get { return _referencePlace; }
            set { SetValue(ref _referencePlace, value); }
        }

        private string _neightborhood;
        public string Neightborhood
        {
            get { return _neightborhood; }
            set { SetValue(ref _neightborhood, value); }
        }

        private string _city;
        public string City
        {
            get { return _city; }
            set { SetValue(ref _city, value); }
        }

        private string _state;
        public string State
        {
            get { return _state; }
            set { SetValue(ref _state, value); }
        }

        /// <summary>
        /// Color name as plain text: "Green" after loading, switched to "Gray" once a save passes
        /// validation.
        /// </summary>
        private string _colorBtnBackground;
        public string ColorBtnBackground
        {
            get { return _colorBtnBackground; }
            set { SetValue(ref _colorBtnBackground, value); }
        }

        /// <summary>
        /// Becomes true only if Cep is non-empty at load time, and becomes false again after a
        /// successful save has navigated back.
        /// </summary>
        private bool _isEnabledSave;
        public bool IsEnabledSave
        {
            get { return _isEnabledSave; }
            set { SetValue(ref _isEnabledSave, value); }
        }


        /// <summary>
        /// Every read of this property builds a new RelayCommand. It has no CanExecute predicate,
        /// so IsEnabledSave affects only what the view binds to it, not whether SaveAddressMethod
        /// can run.
        /// </summary>
        public ICommand SaveAddressCommand => new RelayCommand(SaveAddressMethod);

        public AddressCompleteViewModel(IConnectionService connectionService,
                                INavigationService navigationService,
                                IDialogService dialogService)
        : base(connectionService,
            navigationService,
            dialogService)
        {
            // LoadAddressPre contains no await, so it runs to completion before the constructor
            // returns, even though it is declared async void.
            LoadAddressPre();
        }

        async void LoadAddressPre()
        {
            StreetName = "Rua Exemplo";
            NumberHome = "100";
            Cep = "00000-000";
            Complement = "Casa";
            ReferencePlace = "Próximo à praça";
            Neightborhood = "Centro";
            City = "Cidade Exemplo";
            State = "Estado Exemplo";
            ColorBtnBackground = "Green";

            // Cep has just been set to a non-empty literal, so this branch is taken at load. An
            // empty value would leave IsEnabledSave at its default of false.
            if (!String.IsNullOrEmpty(Cep))
            {
                IsEnabledSave = true;
            }
           
        }

        async void SaveAddressMethod()
        {

            // Each field is checked in declaration order and the method returns at the first empty
            // one. For example, if NumberHome and City are both empty, only the Numero message
            // appears. Null and "" both count as missing, while a whitespace-only value passes.
            if (String.IsNullOrEmpty(StreetName))
            {
                await _dialogService.ShowMessage("Ops!", "Você deve inserir sua Rua");
                return;
            }
            if (String.IsNullOrEmpty(NumberHome))
            {
                await _dialogService.ShowMessage("Ops!", "Você deve inserir seu Numero");
                return;
            }
            if (String.IsNullOrEmpty(Cep))
            {
                await _dialogService.ShowMessage("Ops!", "Você deve inserir seu Cep");
                return;
            }
            if (String.IsNullOrEmpty(Complement))
            {
                await _dialogService.ShowMessage("Ops!", "Você deve inserir seu Complemento");
                return;
            }
            if (String.IsNullOrEmpty(ReferencePlace))
            {
                await _dialogService.ShowMessage("Ops!", "Você deve inserir sua Referencia");
                return;
            }
            if (String.IsNullOrEmpty(Neightborhood))
            {
                await _dialogService.ShowMessage("Ops!", "Você deve inserir seu Bairro");
                return;
            }
            if (String.IsNullOrEmpty(City))
            {
                await _dialogService.ShowMessage("Ops!", "Você deve inserir sua Cidade");
                return;
            }
            if (String.IsNullOrEmpty(State))
            {
                await _dialogService.ShowMessage("Ops!", "Você deve inserir sua Estado");
                return;
            }


            // Reached only when all eight fields are non-null and non-empty.
            ColorBtnBackground = "Gray";

            
            // The toast is not awaited, but the navigation is. IsEnabledSave is cleared only after
            // NavigateBackAsync finishes, so if that call throws, the flag stays true.
            _dialogService.ShowToast("Save Succcess");
            await _navigationService.NavigateBackAsync();
            IsEnabledSave = false;
        }
       
    }
}
