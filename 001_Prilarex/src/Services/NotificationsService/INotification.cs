/*
 * Declares one asynchronous fetch by urlbase and idCript, returning a Response.
 */
using System.Threading.Tasks;
using Prilarex.Models;

namespace Prilarex.Services.NotificationsService
{
    public interface INotification
    {
        Task<Response> GelAllNotifications(string urlbase, string idCript);
    }
}
