/*
 * Declares asynchronous message, confirm, dialog and image-option prompts, plus a synchronous
 * ShowToast that gives nothing to await.
 */
using System.Threading.Tasks;

namespace Prilarex.Services.Services.DialogService
{
    public interface IDialogold
    {
        Task ShowMessage(string title, string message);

        Task<bool> ShowConfirm(string title, string message);

        Task<string> ShowImageOptions();
        Task ShowDialog(string message, string title, string buttonLabel);

        void ShowToast(string message);
    }
}
