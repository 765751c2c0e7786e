/*
 * Declares asynchronous payment calls, each taking a base URL and an id string and resolving to a
 * Response.
 */
using System.Threading.Tasks;
using Prilarex.Models;

namespace Prilarex.Services.Delivery
{
    public interface IPayment
    {
        Task<Response> GetReturnMethodPayment(string urlBase, string idCript);

        Task<Response> GetSelectMethodPayment(string urlBase, string idCript, string id_pedido_temporario, string metodo_pagamento);

        Task<Response> AddCardCredit(string urlBase, string id_cript, string nome, string cpf, string numero, string validade, string cvc);
    }
}
