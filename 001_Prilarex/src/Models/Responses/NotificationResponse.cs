/*
 * Collects the result of a service call into one object: a success flag, message text, and many
 * optional typed or object-valued collections, of which a caller fills only those it needs. It has
 * no JSON attributes, so any serialization uses the property names as they stand.
 */
using Prilarex.Models.Delivery;
using System.Collections.Generic;
using static Prilarex.Models.ProductsList;

namespace Prilarex.Models.Responses
{
    public class NotificationResponse
    {
        /// <summary>
        /// Defaults to false until a caller sets it.
        /// </summary>
        public bool IsSuccess { get; set; }
        public string Id_cript { get; set; }
        public string Message { get; set; }
        /// <summary>
        /// Message and Mensagem are separate properties, so setting one leaves the other null.
        /// </summary>
        public string Mensagem { get; set; }
        public OfertasVoceClass.Destaques Destaque { get; set; }
        public List<OfertasVoceClass.ProdutosAll> ProdutosParaVoce { get; set; }
        /// <summary>
        /// Object-typed members such as this one, Banner, ProfileTeste and ProdutosListaCompras
        /// must be cast by the reader to their real type.
        /// </summary>
        public object Result { get; set; }
        public string Count { get; set; }
        public string Total { get; set; }
        public string Retorno { get; set; }
        public string Codigo { get; set; }
        public object Banner { get; set; }
         public List<PontuacaoClasses> Compras { get; set; }
        public List<UserClass> Usuario { get; set; }
        public List<MercadosClass.Mercado> MarketCollection { get; set; }
        public List<MercadosLocation> MarketLocationCollection { get; set; }
        public List<NotificationClasses> NotificationCollection { get; set; }
         public ProfileClass ProfileCollection { get; set; }
        public object ProfileTeste { get; set; }
        public ProfileClass TaskModel { get; set; }
        public List<Encarte> EncartesCollection { get; set; }
        public List<OfertasClasses> Ofertas { get; set; }
        public object ProdutosListaCompras { get; set; }
        public List<ProdutoListaCompras> ResultListaCompras { get; set; }
    }
}
