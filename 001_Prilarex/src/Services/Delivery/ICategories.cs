/*
 * Fetches the categories of one insert, identified by idEnc, for a user.
 */
using System.Threading.Tasks;
using Prilarex.GlobalClasses;
using Prilarex.Models;


namespace Prilarex.Services.Delivery
{
    public interface ICategories
    {
        Task<Response> GetCategories(string urlBase, string id_cript, string idEnc);
    }
}
