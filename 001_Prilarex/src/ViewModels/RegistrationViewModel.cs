/*
 * Backs the full sign-up form and submits it to the server. The register command checks the fields
 * in a fixed order: name, CPF, telephone format if one is given, e-mail, CEP, then terms
 * acceptance. Each failed check stops with a dialog. After a connectivity check it validates the
 * CPF digits, maps the chosen gender text to a numeric index, checks the connection again and
 * calls the authentication service's registration endpoint. A "true" reply stores the returned id
 * in a global, in application properties and in Settings, then opens the help guide and records
 * analytics. A "false" reply shows the server's text. The other commands open the terms and policy
 * pages, go to re-registration, or enter the main screen as not registered.
 */
using Acr.UserDialogs;
using Prilarex.Behaviors.Validation;
using Prilarex.Constants;
using Prilarex.Contracts.Services.Data;
using Prilarex.Contracts.Services.General;
using Prilarex.GlobalClasses;
using Prilarex.Helpers;
using Prilarex.Models;
using Prilarex.Services.General;
using Prilarex.ViewModels.Base;
using Prilarex.Views;
using FFImageLoading;
using GalaSoft.MvvmLight.Command;
using Microsoft.AppCenter.Analytics;
using Newtonsoft.Json.Linq;
using Polly;
using Rg.Plugins.Popup.Extensions;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Input;
using Xamarin.Essentials;
using Xamarin.Forms;
using Prilarex.Behaviors.Regexs;

namespace Prilarex.ViewModels
{
    public class RegistrationViewModel : ViewModelBase
    {

        private readonly IAuthenticationService _authenticationService;
        private readonly ISettingsService _settingsService;
        /// <summary>
        /// Created in the constructor and used for the CPF check-digit test on the digits-only CPF.
        /// </summary>
        private readonly ValidationData validationData;
        /// <summary>
        /// Both lists are created empty in the constructor so bindings never read null.
        /// </summary>
        public ObservableCollection<string> ListStates { get; set; }
        public ObservableCollection<string> ListCities { get; set; }
        public string estadoEsc;
        private string _title;
        private string _name;
        private string _dataBirth;
        private string _cpf;
        private string _telephone;
        private string _email;
        private string _gender;
        private string _nationality;
        private string _state;
        private string _city;
        private string _neighbourdhood;
        private bool _termsAccept;
        /// <summary>
        /// Id_cript from the last successful registration, also copied to GlobalVariablesClass and
        /// Settings.
        /// </summary>
        public string idcript;
        /// <summary>
        /// Gender code sent to the server as a string; an int field starts at 0 and keeps its last
        /// value if Gender matches none of the four texts.
        /// </summary>
        public int genderIndex;
        public string _cep;
        /// <summary>
        /// Public backing fields; change them through the properties so SetValue raises
        /// notifications.
        /// </summary>
        public bool visibilityActivity;
        public bool isRunning;
        private string _nomeWithComma;
        public string textEntryRegister;
        private bool _isLogedIn;

        #region Variaveis Públicas
        public string TextEntryRegister
        {
            get { return textEntryRegister; }
            set
            {
                SetValue(ref textEntryRegister, value);
            }
        }
        public string Name
        {
            get { return _name; }
            set
            {
                SetValue(ref _name, value);
            }
        }
        public string DataBirth
        {
            get { return _dataBirth; }
            set
            {
                SetValue(ref _dataBirth, value);
            }
        }
        public string Cpf
        {
            get { return _cpf; }
            set
            {
                SetValue(ref _cpf, value);
            }
        }
        public string Telephone
        {
            get { return _telephone; }
            set
            {
                SetValue(ref _telephone, value);
            }
        }
        public string Email
        {
            get { return _email; }
            set
            {
                SetValue(ref _email, value);
            }
        }
        public string Gender
        {
            get { return _gender; }
            set
            {
                SetValue(ref _gender, value);
            }
        }
        public string Nationality
        {
            get { return _nationality; }
            set
            {
                SetValue(ref _nationality, value);
            }
        }

        public string State
        {
            get { return _state; }
            set
            {
                SetValue(ref _state, value);
            }
        }
        public string City
        {
            get { return _city; }
            set
            {
                SetValue(ref _city, value);
            }
        }
        public string Neighbourdhood
        {
            get { return _neighbourdhood; }
            set
            {
                SetValue(ref _neighbourdhood, value);
            }
        }
        public bool TermsAccept
        {
            get { return _termsAccept; }
            set
            {
                SetValue(ref _termsAccept, value);
            }
        }
        public string Cep
        {
            get { return _cep; }
            set
            {
                SetValue(ref _cep, value);
            }
        }
        public bool VisibilityActivity
        {
            get { return visibilityActivity; }
            set
            {
                SetValue(ref visibilityActivity, value);
            }
        }
        public bool IsRunning
        {
            get { return isRunning; }
            set
            {
                SetValue(ref isRunning, value);
            }
        }
        public string NameWithComma
        {
            get { return _nomeWithComma; }
            set
            {
                SetValue(ref _nomeWithComma, value);
            }
        }
        public string Title
        {
            get { return _title; }
            set
            {
                SetValue(ref _title, value);
            }
        }
        #endregion

        #region Commands
        public ICommand RegisterAgain => new RelayCommand(GoToRegisterAgain);
        public ICommand RegisterCommand => new RelayCommand(Register);
        public ICommand UseTermsCommand => new RelayCommand(UseTerms);

        public ICommand UsePolicyCommand => new RelayCommand(UsePolicy);

        public ICommand NotRegisterCommand => new RelayCommand(NoRegisterPages);
        #endregion

        #region Construtor
        public RegistrationViewModel(
             IConnectionService connectionService,
             INavigationService navigationService,
             IDialogService dialogService,
             IAuthenticationService authenticationService,
             ISettingsService settingsService) : base(connectionService, navigationService, dialogService)
        {
            _authenticationService = authenticationService;
            _settingsService = settingsService;
            VisibilityActivity = false;
            IsRunning = false;
            validationData = new ValidationData();
            ListStates = new ObservableCollection<string>();
            ListCities = new ObservableCollection<string>();
            // Initial caption for the entry button bound to TextEntryRegister.
            TextEntryRegister = "Entrar";
            


        }
        #endregion






        #region Métodos

        private void UseTerms()
        {
            Device.OpenUri(new Uri("https://portal.example/termos/visualizar"));

        }

        private void UsePolicy()
        {
            Device.OpenUri(new Uri("https://portal.example/termos/privacidade"));
        }

        /// <summary>
        /// Runs as async void from RegisterCommand. The indicator is raised first, and every
        /// validation failure shows a dialog, lowers it and returns.
        /// </summary>
        private  async void Register()
        {
            VisibilityActivity = true;
            IsRunning = true;

            if (string.IsNullOrEmpty(Name))
            {
                await _dialogService.ShowMessage("Erro", "Você deve inserir seu Nome.");
                VisibilityActivity = false;
                IsRunning = false;
                return;
            }
            
            if (string.IsNullOrEmpty(Cpf))
            {
                await _dialogService.ShowMessage("Erro", "Você deve inserir seu CPF");
                VisibilityActivity = false;
                IsRunning = false;
                return;
            }

            // Telephone is optional; only a non-empty value must match
            // RegexUtilities.ValidaTelefone, in the format shown in the message.
            if (!string.IsNullOrEmpty(Telephone))
            {
               if(!RegexUtilities.ValidaTelefone(Telephone))
                {
                    await _dialogService.ShowMessage("Erro", "Digite um telefone válido, ex:(11)98800-0088");
                    IsRunning = false;
                    VisibilityActivity = false; 
                    return;
                }

            }

            if (string.IsNullOrEmpty(Email))
            {
                await _dialogService.ShowMessage("Erro", "Você deve inserir um E-mail.");
                VisibilityActivity = false;
                IsRunning = false;
                return;
            }

            if (string.IsNullOrEmpty(Cep))
            {
                await _dialogService.ShowMessage("Erro", "Você deve inserir seu Cep.");
                VisibilityActivity = false;
                IsRunning = false;
                return;
            }

            // Registration is refused unless TermsAccept is exactly true.
            if (!TermsAccept.Equals(true))
            {
                await _dialogService.ShowMessage("Erro", "Você deve aceitar o Termo de Uso");
                VisibilityActivity = false;
                IsRunning = false;
                return;
            }

            var connectionService = new ConnectionService();
            // Network check before the CPF test; on failure the message from CheckConnection is
            // shown and the method returns.
            var response = await connectionService.CheckConnection();
            if (!(response.IsSuccess))
            {
                await Application.Current.MainPage.DisplayAlert("Conexão de Rede", response.Message, "OK");
                VisibilityActivity = false;
                IsRunning = false;
                return;


            }

            // Dots and dashes are removed only for validation, for example "123.456.789-09"
            // becomes "12345678909". The punctuated Cpf is what RegisterOld receives.
            var cpfSemPontuacao = Cpf.Replace(".", "").Replace("-", "");


            if (!validationData.IsCpf(cpfSemPontuacao))
            {
                await Application.Current.MainPage.DisplayAlert("", "CPF Inválido", "OK");
                VisibilityActivity = false;
                IsRunning = false;
                return;

            }

            // Placeholder text maps to 0, Masculino to 1, Feminino to 2 and Outros to 3; choosing
            // "Feminino" sends "2".
            if (Gender == "Escolha o Gênero")
            {
                genderIndex = 0;

            }
            if (Gender == "Masculino")
            {
                genderIndex = 1;

            }
            if (Gender == "Feminino")
            {
                genderIndex = 2;

            }
            if (Gender == "Outros")
            {
                genderIndex = 3;

            }

            // Checks the connection a second time right before the request; the request runs only
            // in the else branch.
            var response2 = await connectionService.CheckConnection();
            if (!(response2.IsSuccess))
            {
                await Application.Current.MainPage.DisplayAlert("Conexão de Rede", response2.Message, "OK");
                VisibilityActivity = false;
                IsRunning = false;

            }
            else
            {

            // If either field is empty, both are cleared. A birth date entered without a telephone
            // is therefore sent as an empty string too.
            if (string.IsNullOrEmpty(DataBirth)|| string.IsNullOrEmpty(Telephone))
            {
                DataBirth = string.Empty;
                Telephone = string.Empty;
            }
            // The endpoint is the shared base URL plus "cadastro". A null result is treated as the
            // server being unreachable and leads to the "Ops!" alert.
            var registerResult = await _authenticationService.RegisterOld(GlobalVariablesClass.urlPrilarex + "cadastro", Name, Cpf, Email, DataBirth, Telephone, genderIndex.ToString(), Cep);
            if (registerResult != null)
            {
                var message = registerResult.Mensagem;
                // The payload is read as RegisterClass for both the success and failure branches.
                var retobj = registerResult.Result as RegisterClass;

                if (message == "true")
                {


                    idcript = retobj.Id_cript;
                        // Exposes the new id through the static global as well as the instance
                        // field.
                        GlobalVariablesClass.id_criptGlobal = idcript;

                        await Application.Current.MainPage.DisplayAlert("Cadastro efetuado com sucesso!", "", "OK");
                    
                    
                       // These properties mark the user as logged in and registered; here
                       // "Cadastrado" is stored as the int 1.
                       Application.Current.Properties["idcript"] = idcript;
                        Application.Current.Properties["Logado"] = true;
                        Application.Current.Properties["Cadastrado"] = 1;
                        GlobalVariablesClass.statusTypeNavigation = CheckRegisterPageActive.RegisterClient;


                        // Saved before navigating so the state is stored even if the next page
                        // fails.
                        await Application.Current.SavePropertiesAsync();

                        Settings.IdCripCad = idcript;

                        await _navigationService.NavigateToAsync<HelpGuideViewModel>();
                    VisibilityActivity = false;
                    IsRunning = false;
                    // Analytics runs after navigation and uses the name, CPF and e-mail from the
                    // server response.
                    Dictionary<string, string> data = new Dictionary<string, string>
                        {
                            { "Nome", retobj.Nome }, {"CPF", retobj.Cpf}, {"Email", retobj.Email}

                        };

                        Analytics.TrackEvent("RegisterButton", data);
                    }
                if (message == "false")
                {
                    // On "false", Retorno supplies the alert text; Codigo is read but not shown.
                    var codigo = retobj.Codigo;
                    string ret = retobj.Retorno;
                    VisibilityActivity = false;
                    IsRunning = false;
                    await Application.Current.MainPage.DisplayAlert("Erro", ret.ToString(), "OK");
                }
            }
            else
            {
                VisibilityActivity = false;
                IsRunning = false;
                await Application.Current.MainPage.DisplayAlert("Ops!", "Parece que estamos sem conexão com o Servidor, por favor tente mais tarde", "OK");
            }
        }
        }

        private async void GoToRegisterAgain()
        {

            // Opens the re-registration screen for users who already have an account.
            await _navigationService.NavigateToAsync<RegisterAgainViewModel>();

        }

        private async void NoRegisterPages()
        {
            // The shared flag is set to NotRegistered before navigation starts, so MainViewModel
            // runs with it already in place.
            GlobalVariablesClass.statusTypeNavigation = CheckRegisterPageActive.NotRegistered;
            await _navigationService.NavigateToAsync<MainViewModel>();
        }
        #endregion
    }
}
