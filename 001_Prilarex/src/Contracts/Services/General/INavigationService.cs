/*
 * Navigation is addressed by view model type, with an optional parameter for the target, plus
 * back-stack control. App calls InitializeAsync at start-up.
 */
using System;
using System.Threading.Tasks;

namespace Prilarex.Contracts.Services.General
{
    public interface INavigationService
    {
        Task InitializeAsync();
        Task NavigateToAsync<TViewModel>();
        Task NavigateToAsync<TViewModel>(object parameter);
        Task NavigateToAsync(Type viewModelType);
        Task NavigateBackAsync();
        Task PopToRootAsync();
        Task ClearBackStack();
    }
}
