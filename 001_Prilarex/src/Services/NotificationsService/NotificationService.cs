/*
 * Fetches the customer's notifications through the instance's own GenericRepository, whose method
 * carries the same name, GelAllNotifications. The result passes through unchanged.
 */
using System.Threading.Tasks;
using Prilarex.Contracts.Repository;
using Prilarex.Models;
using Prilarex.Repository;

namespace Prilarex.Services.NotificationsService
{
    /// <summary>
    /// The customer's notifications, forwarded to the repository.
    /// </summary>
    public class NotificationService : INotification
    {
        private readonly IGenericRepository _genericRepository;

        public NotificationService()
        {
            _genericRepository = new GenericRepository();
        }

        public Task<Response> GelAllNotifications(string urlbase, string idCript) =>
            _genericRepository.GelAllNotifications(urlbase, idCript);
    }
}
