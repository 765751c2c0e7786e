/*
 * Three calls to the payment back end, each posting form fields built from its arguments. The
 * method list goes through GenericRepository.PostOrNullAsync, with a mapper that turns the JSON
 * answer into a Response. Selecting a method and saving a card share PostAsync, which reads the
 * answer as AddCardCreditClass and catches every exception itself.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.AppCenter.Crashes;
using Newtonsoft.Json.Linq;
using Prilarex.Models;
using Prilarex.Models.Delivery;
using Prilarex.Repository;

namespace Prilarex.Services.Delivery
{
    /// <summary>
    /// Payment methods, card save and the method chosen for the order. The methods' list is null
    /// on any failure; the other two answer a Response with the error's text in Retorno.
    /// </summary>
    public class PaymentService : IPayment
    {
        /// <summary>
        /// A missing "mensagem" or "retorno" key gives null. A missing or null "metodos" gives an
        /// empty MetodoCollection, so callers can loop over it without a null check.
        /// </summary>
        public Task<Response> GetReturnMethodPayment(string urlBase, string idCript) =>
            GenericRepository.PostOrNullAsync("PaymentService", urlBase,
                (JObject result) => new Response { IsSuccess = true, Mensagem = (string)result["mensagem"], Retorno = (string)result["retorno"], MetodoCollection = result["metodos"]?.ToObject<List<Metodo>>() ?? new List<Metodo>() },
                ("id_cript", idCript));

        public Task<Response> GetSelectMethodPayment(string urlBase, string idCript, string id_pedido_temporario, string metodo_pagamento) =>
            PostAsync(urlBase, ("id_cript", idCript), ("id_pedido_temporario", id_pedido_temporario), ("metodo_pagamento", metodo_pagamento));

        public Task<Response> AddCardCredit(string urlBase, string id_cript, string nome, string cpf, string numero, string validade, string cvc) =>
            PostAsync(urlBase, ("id_cript", id_cript), ("nome", nome), ("cpf", cpf), ("numero", numero), ("validade", validade), ("cvc", cvc));

        private static async Task<Response> PostAsync(string url, params (string Key, string Value)[] fields)
        {
            try
            {
                var result = await GenericRepository.PostFormAsync<AddCardCreditClass>(url, fields);
                // IsSuccess holds only for the exact, case-sensitive text "true". On this path
                // Mensagem is set and Message is not.
                return new Response { IsSuccess = result.Mensagem == "true", Result = result, Mensagem = result.Mensagem, Retorno = result.Retorno };
            }
            catch (Exception ex)
            {
                // The failing url is reported to App Center under the key PaymentService.
                Crashes.TrackError(ex, new Dictionary<string, string> { { "PaymentService", url } });
                // The error path puts the exception text in Message and Retorno and leaves
                // Mensagem unset.
                return new Response { IsSuccess = false, Message = ex.Message, Retorno = ex.Message };
            }
        }
    }
}
