/*
 * Drives the re-registration screen, where an existing user identifies themselves by e-mail, CPF
 * and an optional birth date. The register command checks that e-mail and CPF are filled and that
 * the network is reachable. It then posts the data through the authentication service and branches
 * on the string message returned. On "true" it records an analytics event, persists the returned
 * id to application properties and Settings, marks navigation as a registered client and opens the
 * help guide. VisibilityActivity and IsRunning act as a busy-indicator pair that the command
 * raises first and lowers before its alerts or after navigating.
 */
using System;
using System.Collections.Generic;
using System.Windows.Input;
using FFImageLoading;
using GalaSoft.MvvmLight.Command;
using Xamarin.Essentials;
using Xamarin.Forms;
using Akavache;
using Prilarex.Behaviors.Validation;
using Prilarex.Constants;
using Prilarex.Contracts.Services.General;
using Prilarex.Contracts.Services.Data;
using Prilarex.GlobalClasses;
using Prilarex.Helpers;
using Prilarex.Models;
using Prilarex.Services.Data;
using Prilarex.Services.General;
using Prilarex.ViewModels.Base;
using Newtonsoft.Json.Linq;
using Polly;
using Autofac;
using Microsoft.AppCenter.Analytics;
using Prilarex.Behaviors.Regexs;

namespace Prilarex.ViewModels
{
    public class RegisterAgainViewModel : ViewModelBase
    {
        
        /// <summary>
        /// Only service this view model calls for the server request.
        /// </summary>
        private readonly IAuthenticationService _authentication;
        private string _dataBirth;
        private string _cpf;
        private string _email;
        /// <summary>
        /// Holds the Id_cript from the last successful response; it is copied into application
        /// properties and Settings.
        /// </summary>
        public string idcript;
        /// <summary>
        /// Public backing fields; write them through VisibilityActivity and IsRunning so SetValue
        /// notifies the bound view.
        /// </summary>
        public bool visibilityActivity;
        public bool isRunning;
       
        #region Variaveis Publicas

        public string Email
        {
            get { return _email; }
            set
            {
                SetValue(ref _email, value);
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
        /// <summary>
        /// Optional field; a null or empty value is sent as an empty string.
        /// </summary>
        public string DataOfBirth
        {
            get { return _dataBirth; }
            set
            {
                SetValue(ref _dataBirth, value);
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
        #endregion


        public RegisterAgainViewModel(
          IConnectionService connectionService,
          INavigationService navigationService,
          IDialogService dialogService,
          IAuthenticationService authenticationService,
          ISettingsService settingsService) : base(connectionService, navigationService, dialogService)
        {
            // Starts with the busy indicator hidden until a command raises it.
            VisibilityActivity = false;
            IsRunning = false;
           
            _authentication = authenticationService;
            
           
        }

        /// <summary>
        /// Each getter builds a new RelayCommand, so every read of the property returns a different
        /// command instance.
        /// </summary>
        public ICommand UseTermsCommand => new RelayCommand(GoToUseTerms);
        public ICommand RegisterCommand => new RelayCommand(GoToRegisterAgain);
        public ICommand UsePolicyCommand => new RelayCommand(GoToPolicyTerms);

        public ICommand BackToRegisterCommand => new RelayCommand(BackRegisterView);
        /// <summary>
        /// Runs as async void from the command, so callers cannot await it or catch its exceptions.
        /// </summary>
        private async void GoToRegisterAgain()
        {

            // The indicator is raised before validation, so each exit path below lowers it again
            // before or after its alert.
            VisibilityActivity = true;
            IsRunning = true;
            // Only e-mail and CPF are required here; the birth date may be blank.
            if (!string.IsNullOrWhiteSpace(Email)&&!string.IsNullOrWhiteSpace(Cpf))
            {
                var connectionService = new ConnectionService();
                // Stops before contacting the server when there is no connection, showing the
                // message that CheckConnection returned.
                var response = await connectionService.CheckConnection();
                if (!(response.IsSuccess))
                {
                    VisibilityActivity = false;
                    IsRunning = false;
                    await Application.Current.MainPage.DisplayAlert("Conexão de Rede", response.Message, "OK");
                    return;
                }
                if (string.IsNullOrEmpty(DataOfBirth))
                {
                    DataOfBirth = string.Empty;
                }
                // The endpoint is the shared base URL plus "login". A null result is treated as
                // the server being unreachable and handled by the else branch.
                var result = await _authentication.RegisterAgainOld(GlobalVariablesClass.urlPrilarex + "login", Email, Cpf, DataOfBirth);
                if (result != null)
                {
                    var message = result.Mensagem;
                    // Retorno is read before the branch because the "false" case shows it as the
                    // error text.
                    var retobj = result.Result as LoginClass;


                    var ret = retobj.Retorno;
                    
                    // Mensagem is compared as text; a value other than "true" or "false" matches
                    // neither branch and shows no alert.
                    if (message == "true")
                    {
                        await Application.Current.MainPage.DisplayAlert("Login realizado com sucesso!", "", "OK");

                        Dictionary<string, string> data = new Dictionary<string, string>
                        {
                            { "Nome", retobj.Nome }, {"Email", retobj.Email}, {"DataNascimento", retobj.Data_nasc}

                        };

                        // Sends the name, e-mail and birth date from the server response, not the
                        // typed values.
                        Analytics.TrackEvent("RecadastroButton", data);

                        idcript = retobj.Id_cript;
                       
                        Application.Current.Properties["idcript"] = idcript;
                        Application.Current.Properties["Logado"] = true;
                        Application.Current.Properties["Cadastrado"] = "1";
                        // Shared global flag that RegistrationViewModel also sets, marking the
                        // session as a registered client.
                        GlobalVariablesClass.statusTypeNavigation = CheckRegisterPageActive.RegisterClient;


                        // Properties are saved before navigating, so the login state is stored
                        // even if the next page fails.
                        await Application.Current.SavePropertiesAsync();

                        Settings.IdCripCad = idcript;

                        // The indicator is lowered only after navigation completes.
                        await _navigationService.NavigateToAsync<HelpGuideViewModel>();
                        VisibilityActivity = false;
                        IsRunning = false;
                    }
                    if (message == "false")
                    {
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
            else
            {
                
                VisibilityActivity = false;
                IsRunning = false;
                await Application.Current.MainPage.DisplayAlert("Campo(s) Vazio(s)", "Preencher todos os campos", "OK");
            }
        }

        private async void BackRegisterView()
        {
            // Returns to the full registration screen.
            await _navigationService.NavigateToAsync<RegistrationViewModel>();
        }

        private void GoToUseTerms()
        {
            Analytics.TrackEvent("Visualizou Termos de Uso", null);
            // Records the view in analytics, then opens the fixed terms page through
            // Device.OpenUri.
            Device.OpenUri(new Uri("https://portal.example/termos/visualizar"));
        }

        private void GoToPolicyTerms()
        {
            Analytics.TrackEvent("Visualizou Política de Privacidade", null);
            Device.OpenUri(new Uri("https://portal.example/termos/privacidade"));
        }

    }
}
