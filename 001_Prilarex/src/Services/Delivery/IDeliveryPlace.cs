/*
 * Manages the delivery address. It looks up by CEP, reads the saved address, lists shops, and
 * saves address and shop choices. Save takes every field as a string.
 */
using System.Threading.Tasks;
using Prilarex.Models;
using Prilarex.Models.Delivery;

namespace Prilarex.Services.Delivery
{
    public interface IDeliveryPlace
    {
        Task<Response> GetSearchCep(string urlBase, string id_cript, string cep);
        Task<ReturnAddressClass> ReturnAddress(string urlBase, string id_cript);
        Task<Response> GetSearchShops(string urlBase, string idCript);
        /// <summary>
        /// retirar_na_loja is passed as a string, not a bool, so callers must format it themselves.
        /// </summary>
        Task<Response> DeliveryPlaceSave(string urlBase, string id_cript, string cep, string estado, string cidade, string bairro, string endereco, string numero, string complemento, string ponto_referencia, string loja_preferencia, string retirar_na_loja);
    }
}
