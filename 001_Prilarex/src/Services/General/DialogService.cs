/*
 * Thin wrappers that show dialogs on Application.Current.MainPage, so a main page must be set
 * before any of them is called. The toast goes through Acr.UserDialogs instead.
 */
using System.Threading.Tasks;
using Acr.UserDialogs;
using Prilarex.Contracts.Services.General;
using Xamarin.Forms;

namespace Prilarex.Services.General
{
    /// <summary>
    /// Alerts and confirms on the current page; toasts through UserDialogs.
    /// </summary>
    public class DialogService : IDialogService
    {
        public Task ShowDialog(string message, string title, string buttonLabel) =>
            Application.Current.MainPage.DisplayAlert(title, message, buttonLabel);

        public void ShowToast(string message) => UserDialogs.Instance.Toast(message);

        public Task ShowMessage(string title, string message) =>
            Application.Current.MainPage.DisplayAlert(title, message, "OK");

        /// <summary>
        /// The result is true when the user taps "Sim" and false for "Não".
        /// </summary>
        public Task<bool> ShowConfirm(string title, string message) =>
            Application.Current.MainPage.DisplayAlert(title, message, "Sim", "Não");

        /// <summary>
        /// Answers the text of the tapped button: "Câmera", "Galeria", or the cancel button's
        /// "Cancelar".
        /// </summary>
        public Task<string> ShowImageOptions() =>
            Application.Current.MainPage.DisplayActionSheet("Foto", "Cancelar", null, "Câmera", "Galeria");
    }
}
