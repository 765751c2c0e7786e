/*
 * Backs the user profile screen: it loads the user's data, lets the user edit and send it, uploads
 * a profile photo and deletes the account. The constructor builds the gender list and starts
 * LoadDataPerson, which fills the bindable properties from the server when online and refreshes a
 * local cache entry, or from that cache entry when offline. The field keyGenero is shared state:
 * loading sets it from the stored gender code, the SelectedGenre setter sets it to "0", and
 * UpdateProfile reads it to decide which gender code to send. Each server call is preceded by a
 * connectivity check and addresses GlobalVariablesClass.urlPrilarex plus an endpoint name, passing
 * GlobalVariablesClass.id_criptGlobal as the user identifier.
 */
using Akavache;
using Prilarex.Behaviors.Regexs;
using Prilarex.Contracts.Services.General;
using Prilarex.GlobalClasses;
using Prilarex.Models;
using Prilarex.Models.CachesClass.Caches;
using Prilarex.Services.BaseChacheService;
using Prilarex.Services.Connection;
using Prilarex.Services.Profile;
using Prilarex.Services.Register;
using Prilarex.ViewModels.Base;
using GalaSoft.MvvmLight.Command;
using Plugin.Media;
using Plugin.Permissions;
using Plugin.Permissions.Abstractions;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Input;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace Prilarex.ViewModels
{
    public class ProfileViewModel : ViewModelBase
    {
        /// <summary>
        /// Created in the constructor and used by LoadDataPerson for every cache read and write
        /// under the "CustomerProfileCache" key.
        /// </summary>
        BaseService baseService;
        #region atributoComposite

        /// <summary>
        /// Public fields, some of which back the bindable properties below. UpdateProfile writes
        /// several of them directly (namesec, gender, email), and that path does not go through
        /// SetValue.
        /// </summary>
        public string name;
        public string namesec;
        public string mensagem;
        public string nome;
        public string cpf;
        public string telephone;
        public string dataBirth;
        public string cep;
        public string data_cadastro;
        public bool termsAccept;

        public string pontuacao;

        public string city;
        public string state;
        public ImageSource photo;
        public string email;
        public string neighborhood;
        public string gender;

        public string nationality;
        public string foto1Default;
        public string estadoEsc;
        public string id_cript;
        public string nacionalidadeTitle;

        public string celular;
        public string ano_nasc;
        public string genero;
        public string desde;
      
        public string endereco;
        public string cidade;
        public string bairro;
        public string estado;
        public string foto;

        public string generoIndex;
        public string cidadeIndex;
        public string estadoIndex;
        public string cidadeBanco;
        public string nacionalidadeIndex;

        /// <summary>
        /// Rebuilt from GetGeneros and sorted by Value, so the order is Feminino (Key 2), Masculino
        /// (Key 1), Outros (Key 3) rather than key order.
        /// </summary>
        public List<Generos> GenerosList { get; set; }
        public List<Nacionalidades> NacionalidadesList { get; set; }
        public string genderTitle;
        /// <summary>
        /// Holds a gender code as text. It stays null until LoadDataPerson finds a stored code of
        /// "1", "2" or "3", or until the SelectedGenre setter runs and writes "0". UpdateProfile
        /// refuses to send while it is null, and it treats "0" as "take the key from
        /// SelectedGenre".
        /// </summary>
        public string keyGenero;
        private Generos _selectedGenre { get; set; }
        private Nacionalidades _selectedNacionalidade { get; set; }

        #endregion

        private string caixaPostal;
        private ImageSource _imageSource;
        private ProfileClass profileClass;
        public string Name { get => name; set => SetValue(ref name, value); }
        public string NomeSec { get => namesec; set => SetValue(ref namesec, value); }
        public string Gender { get => gender; set => SetValue(ref gender, value); }
        public string Telephone { get => telephone; set => SetValue(ref telephone, value); }
        public string DataBirth { get => dataBirth; set => SetValue(ref dataBirth, value); }
        public string State { get => state; set => SetValue(ref state, value); }
        public string City { get => city; set => SetValue(ref city, value); }
        public string Nationality { get => nationality; set => SetValue(ref nationality, value); }
        public string Neighborhood { get => neighborhood; set => SetValue(ref neighborhood, value); }
        public ImageSource Photo { get => photo; set => SetValue(ref photo, value); }
        public string CaixaPostal { get => caixaPostal; set => SetValue(ref caixaPostal, value); }
        public string Email { get => email; set => SetValue(ref email, value); }
        public string GenderTitle { get => genderTitle; set => SetValue(ref genderTitle, value); }
        public string NacionalidadeTitle { get => nacionalidadeTitle; set => SetValue(ref nacionalidadeTitle, value); }
      

        /// <summary>
        /// Gender picked in the view. The getter and setter raise no change notification; the value
        /// only matters later, when UpdateProfile runs.
        /// </summary>
        public Generos SelectedGenre
        {
            get
            {
                return _selectedGenre;
            }
            set
            {
                // The block runs only when a different item is assigned, so re-setting the same
                // item leaves keyGenero unchanged. Writing "0" makes UpdateProfile send
                // SelectedGenre.Key instead of the code loaded from the profile.
                if (_selectedGenre != value)
                {
                    _selectedGenre = value;
                    keyGenero = "0";
                }
            }
        }

        /// <summary>
        /// Stores a new selection only when it differs from the current one, and raises no change
        /// notification.
        /// </summary>
        public Nacionalidades SelectedNacionalidade
        {
            get
            {
                return _selectedNacionalidade;
            }
            set
            {
                if (_selectedNacionalidade != value)
                {
                    _selectedNacionalidade = value;
                }
            }
        }

        /// <summary>
        /// Each getter builds a new RelayCommand. ButtonPermission_OnClickedCommand offers camera
        /// and gallery through OpenCamera; CameraCommand runs OpenCameraOnly.
        /// </summary>
        public ICommand ButtonPermission_OnClickedCommand => new RelayCommand(OpenCamera);
        public ICommand CameraCommand => new RelayCommand(OpenCameraOnly);
        public ICommand UpdateProfileCommand => new RelayCommand(UpdateProfile);
        public ICommand DeleteProfileCommand => new RelayCommand(DeleteProfile);
        private IBlobCache _cache = BlobCache.LocalMachine;
        private readonly IProfile _profile;
        private readonly IRegister _register;

        /// <summary>
        /// Stores the services and builds the gender list, then starts LoadDataPerson. Because
        /// LoadDataPerson is async void, the constructor returns before the data arrives, and the
        /// properties fill in later through their change notifications.
        /// </summary>
        public ProfileViewModel(IConnectionService connectionService, INavigationService navigationService, IDialogService dialogService, IProfile profileService, IRegister registerService) : base(connectionService, navigationService, dialogService)
        {
            _profile = profileService;
            _register = registerService;
            baseService = new BaseService();
            GenerosList = GetGeneros().OrderBy(t => t.Value).ToList();
            LoadDataPerson();
        }

        #region metodoClicked

        /// <summary>
        /// Requires a connection and an explicit confirmation in the alert before anything is sent.
        /// A null answer from DeleteAccount counts as a server error.
        /// </summary>
        private async void DeleteProfile()
        {
            if (!(await _connectionService.CheckConnection()).IsSuccess)
            {
                Acr.UserDialogs.UserDialogs.Instance.Toast("Sem Conexão com a Internet !",
                    TimeSpan.FromSeconds(10));
                return;
            }

            if (await Application.Current.MainPage.DisplayAlert("Excluir Conta", "Ao aceitar a exclusão de conta, todos os seus dados referentes a cadastro e informações pessoais serão removidos do sistema. Você realmente deseja efetuar esta ação?", "Excluir Conta", "Cancelar"))
            {
                // Local properties are cleared and saved only once the delete request has an
                // answer, so a failed call keeps them and shows the error alert.
                var resultado = await _register.DeleteAccount(GlobalVariablesClass.urlPrilarex + "excluir_conta", GlobalVariablesClass.id_criptGlobal);
                if (resultado != null)
                {
                    // Clears every entry in Application.Current.Properties, not only profile data,
                    // and persists the empty set before moving to the registration screen.
                    Application.Current.Properties.Clear();
                    await Application.Current.SavePropertiesAsync();
                    await _navigationService.NavigateToAsync<RegistrationViewModel>();
                }
                else
                {
                    await Application.Current.MainPage.DisplayAlert("Erro", $"Erro de Conexao com o Servidor, por favor tente novamente", "OK");
                }

            }

        }
        /// <summary>
        /// Checks the fields in a fixed order and stops at the first failure with its own message:
        /// name, birth date, telephone present, telephone format, email, gender chosen. Only after
        /// all checks pass does it copy the values into the fields and call the server. Any
        /// exception thrown inside the method ends the command with no message shown to the user.
        /// </summary>
        private async void UpdateProfile()
        {
            try
            {
                if (string.IsNullOrEmpty(NomeSec))
                {
                    await _dialogService.ShowMessage("Erro", "Você deve inserir seu Nome.");
                    return;
                }

                if (string.IsNullOrEmpty(DataBirth))
                {
                    await _dialogService.ShowMessage("Erro", "Você deve inserir sua data de Nascimento");
                    return;
                }

                if (string.IsNullOrEmpty(Telephone))
                {
                    await _dialogService.ShowMessage("Erro", "Você deve inserir seu Telefone");
                    return;
                }

                // A telephone that is present must also pass RegexUtilities.ValidaTelefone; the
                // error message shows the expected shape, for example (11)98800-0088.
                if (!RegexUtilities.ValidaTelefone(Telephone))
                {
                    await _dialogService.ShowMessage("Erro", "Digite um telefone válido, ex:(11)98800-0088");
                    return;
                }


                if (string.IsNullOrEmpty(Email))
                {
                    await _dialogService.ShowMessage("Erro", "Você deve inserir seu Email");
                    return;
                }

                 // This is null only when the loaded profile had no recognised code and the user
                 // has not picked a gender yet.
                 if (keyGenero == null)
                 {
                     await Application.Current.MainPage.DisplayAlert("Erro", "Você deve escolher o Genero", "OK"); ;
                     return;
                 }

                // State, city and neighbourhood are always sent empty from here, and the postal
                // code comes from CaixaPostal.
                namesec = NomeSec;
                celular = Telephone;
                ano_nasc = DataBirth;
                estado = string.Empty;
                cidade = string.Empty;
                bairro = string.Empty;
                email = Email;
                cep = CaixaPostal;
                // This picks the gender code to send. Suppose the profile loaded with "2" and the
                // picker was never touched: keyGenero stays "2", so "2" is sent. If the user then
                // picks Masculino, the setter sets keyGenero to "0", and SelectedGenre.Key (1) is
                // sent as "1". The Int16 round trip also turns a loaded code such as "02" into
                // "2".
                if (Convert.ToInt16(keyGenero) == 0)
                {
                    gender = SelectedGenre.Key.ToString();
                }
                else
                {
                    gender = Convert.ToInt16(keyGenero).ToString();
                }
                // The connection is checked only after validation, so validation messages still
                // appear when offline.
                if (!(await _connectionService.CheckConnection()).IsSuccess)
                {
                    Acr.UserDialogs.UserDialogs.Instance.Toast("Sem Conexão com a Internet !",
                        TimeSpan.FromSeconds(10));
                    return;
                }
                // The arguments go in this order: endpoint, user id, name, phone, email, birth
                // date, gender code, state, city, neighbourhood, postal code.
                var resultado = await _profile.Update(GlobalVariablesClass.urlPrilarex + "editar_perfil", GlobalVariablesClass.id_criptGlobal, namesec, celular, email, ano_nasc, gender, estado, cidade, bairro, cep);

                if (resultado != null)
                {
                    // The server signals success with the exact text "true" in Mensagem. Any other
                    // value is treated as a refusal, and the text in Retorno is shown to the user.
                    if (resultado.Mensagem == "true")
                    {

                        var properties = new Dictionary<string, string>
                        {
                            { "Nome", namesec }
                        };
                        // Records an App Center Analytics event with the saved name as its only
                        // property.
                        Microsoft.AppCenter.Analytics.Analytics.TrackEvent("Atualizou os Dados", properties);
                        await Application.Current.MainPage.DisplayAlert("", $"Atualizado com Sucesso!", "OK");
                    }
                    else
                    {
                        await Application.Current.MainPage.DisplayAlert("", resultado.Retorno, "OK");
                    }
                }
                else
                {
                    await Application.Current.MainPage.DisplayAlert("Erro", $"Erro de Conexao com o Servidor, por favor tente novamente", "OK");
                }
            }
            catch (Exception ex)
            {
                var mesax = ex.Message;
            }

        }

        /// <summary>
        /// Opens the same action sheet as OpenCamera, but only the "Câmera" answer leads to any
        /// action here.
        /// </summary>
        private async void OpenCameraOnly()
        {
            var action = await Application.Current.MainPage.DisplayActionSheet("Acesso", "Cancel", null, "Câmera", "Galeria");
            // DisplayActionSheet returns null if the sheet is dismissed without a choice, which
            // matches no choice.
            if (action == "Câmera")
            {
                try
                {
                    // The permission flow is: check the status; if it is not granted, show a
                    // rationale alert when the platform asks for one, then request the permission
                    // and use the status it returns. A final status of Unknown ends silently, and
                    // any other refusal shows the "Acesso Negado" alert.
                    var status = await CrossPermissions.Current.CheckPermissionStatusAsync(Permission.Camera);
                    if (status != PermissionStatus.Granted)
                    {
                        if (await CrossPermissions.Current.ShouldShowRequestPermissionRationaleAsync(Permission.Camera))
                        {
                            await Application.Current.MainPage.DisplayAlert("Permitir acesso a camera", "Prilarex precisa da camera", "OK");
                        }

                        var results = await CrossPermissions.Current.RequestPermissionsAsync(Permission.Camera);
                        status = results[Permission.Camera];
                    }

                    if (status == PermissionStatus.Granted)
                    {
                        // The media plugin is initialised before IsCameraAvailable and
                        // IsTakePhotoSupported are read, so the checks use its current state.
                        await CrossMedia.Current.Initialize();

                        if (!CrossMedia.Current.IsCameraAvailable || !CrossMedia.Current.IsTakePhotoSupported)
                        {
                            await Application.Current.MainPage.DisplayAlert("No Camera", ":( No camera avaialble.", "OK");
                            return;
                        }

                        var file = await CrossMedia.Current.TakePhotoAsync(new Plugin.Media.Abstractions.StoreCameraMediaOptions
                        {
                            PhotoSize = Plugin.Media.Abstractions.PhotoSize.Medium,

                        });
                        // A null file means the user left the camera without taking a picture, and
                        // nothing is uploaded.
                        if (file == null)
                            return;
                        // The whole photo is read into memory before the connection check, so the
                        // upload sends a complete byte array.
                        var data = ReadFully(file.GetStream());
                        
                        if (!(await _connectionService.CheckConnection()).IsSuccess)
                        {
                            Acr.UserDialogs.UserDialogs.Instance.Toast("Sem Conexão com a Internet !",
                                TimeSpan.FromSeconds(10));
                            return;
                        }
                        // The result of AddPhoto is not inspected; the preview below is set
                        // whenever the call completes without throwing.
                        await _profile.AddPhoto(GlobalVariablesClass.urlPrilarex + "upload_foto", GlobalVariablesClass.id_criptGlobal, data);
                        // The factory opens a new stream from the media file each time the image
                        // source is loaded, and disposes the file object before returning that
                        // stream.
                        Photo = ImageSource.FromStream(() =>
                        {
                            var stream = file.GetStream();
                            file.Dispose();
                            return stream;
                        });
                    }

                    else if (status != PermissionStatus.Unknown)
                    {
                        await Application.Current.MainPage.DisplayAlert("Acesso Negado", "Nao Podemos continuar, tente novamente.", "OK");
                    }
                }
                catch (Exception ex)
                {
                    var mesaj = ex.Message;
                }
            }
        }


        /// <summary>
        /// Handles both choices from the action sheet. The camera branch follows the same steps as
        /// OpenCameraOnly, and the gallery branch uses the Photos permission and the picker
        /// instead. Each branch has its own try block, and exceptions end the branch without a
        /// message.
        /// </summary>
        private async void OpenCamera()
        {
            var action = await Application.Current.MainPage.DisplayActionSheet("Acesso", "Cancel", null, "Câmera", "Galeria");
            if (action == "Câmera")
            {
                try
                {
                    var status = await CrossPermissions.Current.CheckPermissionStatusAsync(Permission.Camera);
                    if (status != PermissionStatus.Granted)
                    {
                        if (await CrossPermissions.Current.ShouldShowRequestPermissionRationaleAsync(Permission.Camera))
                        {
                            await Application.Current.MainPage.DisplayAlert("Permitir acesso a câmera", "Prilarex precisa de acesso a câmera", "OK");
                        }

                        var results = await CrossPermissions.Current.RequestPermissionsAsync(Permission.Camera);
                        status = results[Permission.Camera];
                    }

                    if (status == PermissionStatus.Granted)
                    {
                        await CrossMedia.Current.Initialize();

                        if (!CrossMedia.Current.IsCameraAvailable || !CrossMedia.Current.IsTakePhotoSupported)
                        {
                            await Application.Current.MainPage.DisplayAlert("No Câmera", ":( No câmera available.", "OK");
                            return;
                        }

                        var file = await CrossMedia.Current.TakePhotoAsync(new Plugin.Media.Abstractions.StoreCameraMediaOptions
                        {
                            PhotoSize = Plugin.Media.Abstractions.PhotoSize.Medium,

                        });
                        if (file == null)
                            return;
                        var data = ReadFully(file.GetStream());
                        if (!(await _connectionService.CheckConnection()).IsSuccess)
                        {
                            Acr.UserDialogs.UserDialogs.Instance.Toast("Sem Conexão com a Internet !",
                                TimeSpan.FromSeconds(10));
                            return;
                        }

                        await _profile.AddPhoto(GlobalVariablesClass.urlPrilarex + "upload_foto", GlobalVariablesClass.id_criptGlobal, data);
                        Photo = ImageSource.FromStream(() =>
                        {
                            var stream = file.GetStream();
                            file.Dispose();
                            return stream;
                        });
                    }

                    else if (status != PermissionStatus.Unknown)
                    {
                        await Application.Current.MainPage.DisplayAlert("Acesso Negado", "Nao Podemos continuar, tente novamente.", "OK");
                    }
                }
                catch (Exception ex)
                {
                    var mesaj = ex.Message;
                }
            }

            // Uses the Photos permission, checks only IsPickPhotoSupported, and picks an existing
            // image at Medium size. The upload and the preview then work the same way as in the
            // camera branch.
            if (action == "Galeria")
            {
                try
                {
                    var status = await CrossPermissions.Current.CheckPermissionStatusAsync(Permission.Photos);
                    if (status != PermissionStatus.Granted)
                    {
                        if (await CrossPermissions.Current.ShouldShowRequestPermissionRationaleAsync(Permission.Photos))
                        {
                            await Application.Current.MainPage.DisplayAlert("Acesso a Galeria de Imagens", "Prilarex precisa de acesso a câmera", "OK");
                        }

                        var results = await CrossPermissions.Current.RequestPermissionsAsync(Permission.Photos);
                        status = results[Permission.Photos];
                    }

                    if (status == PermissionStatus.Granted)
                    {
                        await CrossMedia.Current.Initialize();

                        if (!CrossMedia.Current.IsPickPhotoSupported)
                        {
                            await Application.Current.MainPage.DisplayAlert("Photos Not Supported", ":( Permission not granted to photos.", "OK");
                            return;
                        }

                        var file = await CrossMedia.Current.PickPhotoAsync(new Plugin.Media.Abstractions.PickMediaOptions
                        {
                            PhotoSize = Plugin.Media.Abstractions.PhotoSize.Medium
                        });
                        // A null file means the picker was closed without a choice.
                        if (file == null)
                            return;
                        var data = ReadFully(file.GetStream());
                        if (!(await _connectionService.CheckConnection()).IsSuccess)
                        {
                            Acr.UserDialogs.UserDialogs.Instance.Toast("Sem Conexão com a Internet !",
                                TimeSpan.FromSeconds(10));
                            return;
                        }

                        await _profile.AddPhoto(GlobalVariablesClass.urlPrilarex + "upload_foto", GlobalVariablesClass.id_criptGlobal, data);

                        Photo = ImageSource.FromStream(() =>
                        {
                            var stream = file.GetStream();
                            file.Dispose();
                            return stream;
                        });
                    }
                    else if (status != PermissionStatus.Unknown)
                    {
                        await Application.Current.MainPage.DisplayAlert("Galeria Negada", "Nao podemos continuar, tente novamente.", "OK");
                    }
                }
                catch (Exception ex)
                {
                    var mesaj = ex.Message;
                }
            }

        }

        /// <summary>
        /// Copies the stream from its current position to the end in 16 KB chunks and stops when
        /// Read returns 0. A 40 KB stream, for example, takes reads of up to 16, 16 and 8 KB, then
        /// a final 0; an empty stream gives an empty array. The input stream is left open.
        /// </summary>
        public static byte[] ReadFully(Stream input)
        {
            byte[] buffer = new byte[16 * 1024];
            using (MemoryStream ms = new MemoryStream())
            {
                int read;
                while ((read = input.Read(buffer, 0, buffer.Length)) > 0)
                {
                    ms.Write(buffer, 0, read);
                }
                return ms.ToArray();
            }
        }

        #endregion

        #region metodoChamada
        /// <summary>
        /// When offline, it fills the properties from the cached list, if there is one, and always
        /// shows the no-connection toast. When online, it fetches the profile, writes it to the
        /// cache, then fills the same properties. The gender list is rebuilt here as well as in the
        /// constructor.
        /// </summary>
        private async void LoadDataPerson()
        {
            GenerosList = GetGeneros().OrderBy(t => t.Value).ToList();
          
            if (!(await _connectionService.CheckConnection()).IsSuccess)
            {
                // This reads the same key and type that the online branch writes below.
                var data = await baseService.GetFromCache<List<UserCache>>("CustomerProfileCache");
                if (data != null)
                {
                    // Each entry overwrites the same properties, so with several entries the last
                    // one wins; the online branch always writes a list with exactly one entry.
                    foreach (var UserCaches in data)
                    {
                        string[] delimitador = { ",", ".", "!", "?", ";", ":", " " };
                        // The greeting uses the first word of the name after splitting on
                        // punctuation and spaces. For example, "Ana Maria, Silva" gives the tokens
                        // Ana, Maria, Silva, and the greeting "Olá, Ana".
                        var tokens = UserCaches.Nome.Split(delimitador, StringSplitOptions.RemoveEmptyEntries);
                        Name = "Olá, " + tokens[0];
                        NomeSec = UserCaches.Nome;
                        DataBirth = UserCaches.Data_nasc;
                        Telephone = UserCaches.Celular;
                        CaixaPostal = UserCaches.Cep;
                        Email = UserCaches.Email;
                        // Codes "1" to "3" set both the title and keyGenero. "0" or empty only
                        // sets a prompt title and leaves keyGenero as it was, so UpdateProfile
                        // will ask for a gender. Any other code changes neither.
                        if (UserCaches.Genero == "0" || string.IsNullOrEmpty(UserCaches.Genero))
                        { GenderTitle = "Escolha o Gênero"; }
                        if (UserCaches.Genero == "1")
                        {
                            GenderTitle = "Masculino";
                            keyGenero = UserCaches.Genero;
                        }

                        if (UserCaches.Genero == "2")
                        {
                            GenderTitle = "Feminino";
                            keyGenero = UserCaches.Genero;
                        }

                        if (UserCaches.Genero == "3")
                        {
                            GenderTitle = "Outros";
                            keyGenero = UserCaches.Genero;
                        }
                        Neighborhood = UserCaches.Bairro;
                        if (!string.IsNullOrEmpty(UserCaches.Foto))
                        {
                            // The string converts implicitly to an ImageSource: an absolute URI
                            // loads from the web, and a plain name such as "userprofile.png" loads
                            // as a bundled file.
                            Photo = UserCaches.Foto;
                        }
                        else
                        {
                            Photo = "userprofile.png";
                        }

                    }
                    Acr.UserDialogs.UserDialogs.Instance.Toast("Sem Conexão com a Internet !",
                        TimeSpan.FromSeconds(10));
                    return;
                }
                else
                {
                    Acr.UserDialogs.UserDialogs.Instance.Toast("Sem Conexão com a Internet !",
                        TimeSpan.FromSeconds(10));
                    return;
                }

            }
            else
            {
                // A null result means the request failed, and it leads to the error alert at the
                // end of this method.
                var result = await _profile.GetPersonData(GlobalVariablesClass.urlPrilarex + "meu_perfil", GlobalVariablesClass.id_criptGlobal);

                if (result != null)
                {
                    // The payload is cast with as, so it becomes null if it is not a ProfileClass.
                    var userProfile = result.Result as ProfileClass;
                    var user = new List<UserCache>
                    {
                        new UserCache
                        {
                            Nome = userProfile.Nome,
                            Celular = userProfile.Celular,
                            Email = userProfile.Email,
                            Data_nasc = userProfile.Data_nasc,
                            Genero = userProfile.Genero,
                            Cep = userProfile.Cep,
                            Estado = userProfile.Estado,
                            Cidade = userProfile.Cidade,
                            Data_cadastro = userProfile.Data_cadastro,
                            Pontuacao = userProfile.Pontuacao,
                            Foto = userProfile.Foto,
                            Bairro = userProfile.Bairro
                        }
                    };
                    // The cached copy expires 10 minutes after this write. It is written before
                    // the properties are filled, so it can serve the offline branch on the next
                    // load.
                    await baseService.InsertObject<List<UserCache>>("CustomerProfileCache", user, DateTimeOffset.Now.AddMinutes(10));
                    string[] delimitador = { ",", ".", "!", "?", ";", ":", " " };
                    var tokens = userProfile.Nome.Split(delimitador, StringSplitOptions.RemoveEmptyEntries);
                    Name = "Olá, " + tokens[0];
                    NomeSec = userProfile.Nome;
                    DataBirth = userProfile.Data_nasc;
                    Telephone = userProfile.Celular;
                    CaixaPostal = userProfile.Cep;
                    Email = userProfile.Email;
                    if (userProfile.Genero == "0" || string.IsNullOrEmpty(userProfile.Genero))
                    { GenderTitle = "Escolha o Gênero"; }
                    if (userProfile.Genero == "1")
                    {
                        GenderTitle = "Masculino";
                        keyGenero = userProfile.Genero;
                    }

                    if (userProfile.Genero == "2")
                    {
                        GenderTitle = "Feminino";
                        keyGenero = userProfile.Genero;
                    }

                    if (userProfile.Genero == "3")
                    {
                        GenderTitle = "Outros";
                        keyGenero = userProfile.Genero;
                    }
                    // The mapping below repeats the offline branch exactly, so both paths leave
                    // GenderTitle and keyGenero in the same state.
                    Neighborhood = userProfile.Bairro;
                    if (!string.IsNullOrEmpty(userProfile.Foto))
                    {
                        Photo = userProfile.Foto;
                    }
                    else
                    {
                        Photo = "userprofile.png";
                    }
                }
                else
                {
                    // Shown when GetPersonData returns null; the properties keep whatever values
                    // they had.
                    await Application.Current.MainPage.DisplayAlert("Erro", $"Erro de Conexao com o Servidor, por favor tente novamente", "OK");
                }
            }
        }

        #endregion

        #region Decisao de genero
        /// <summary>
        /// Returns a new list on each call. Keys 1 to 3 match the codes that LoadDataPerson maps to
        /// titles and that UpdateProfile sends.
        /// </summary>
        public List<Generos> GetGeneros()
        {
            return new List<Generos>
            {
                new Generos
                {
                    Key = 1,
                    Value = "Masculino"
                },
                new Generos
                {
                    Key = 2,
                    Value = "Feminino"
                },
                new Generos
                {
                    Key = 3,
                    Value = "Outros"
                }
            };
        }
        #endregion

    }
}
