/*
 * Reads delivery information and time slots, then saves order preferences. The temporary order id,
 * id_pedido_temporario, ties these calls together.
 */
using System.Threading.Tasks;
using Prilarex.Models;

namespace Prilarex.Services.Delivery
{
    public interface IInformations
    {
        Task<Response> GetReturnInformation(string urlBase, string idCript);
        /// <summary>
        /// dataEntrega selects the day whose delivery times are returned.
        /// </summary>
        Task<Response> GetReturnTime(string urlBase, string idCript,string dataEntrega, string id_pedido_temporario);
        Task<Response> InformationSave(string urlBase, string id_cript, string id_pedido_temporario, string substituicao_produtos, string data_entrega, string horario_entrega, string observacao);
    }

}
