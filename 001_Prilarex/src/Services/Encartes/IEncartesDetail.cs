/*
 * Declares two asynchronous searches: one takes idEnc and returns a Response, the other omits it
 * and returns a SearchClass.
 */
using System.Threading.Tasks;
using Prilarex.Models;

namespace Prilarex.Services.Encartes
{
    public interface IEncartesDetail
    {
        Task<Response> GetListSearchEnc(string urlBase, string id_cript, string idEnc, string pesquisa);

        Task<SearchClass> GetListSearchEncHome(string urlBase, string id_cript, string pesquisa);
    }
}
