/*
 * Shows user prompts: dialogs, short toasts, messages, yes/no confirmations and an image-source
 * picker.
 */
using System.Threading.Tasks;

namespace Prilarex.Contracts.Services.General
{
    public interface IDialogService
    {
        Task ShowDialog(string message, string title, string buttonLabel);
        void ShowToast(string message);
        Task ShowMessage(string title, string message);
        /// <summary>
        /// Resolves to the user's yes or no answer.
        /// </summary>
        Task<bool> ShowConfirm(string title, string message);
        Task<string> ShowImageOptions();
    }
}
