using System.Collections.Generic;
namespace Prilarex.Models.Responses
{
    /// <summary>
    /// Classe reponsável por receber os dados vindos do serviço
    /// com os nomes dos supermercados
    /// </summary>
    public class MarketResponse
    {
        /// <summary>
        /// Guarda a mensagem de retorno do serviço
        /// </summary>
        public string Message { get; set; }

        /// <summary>
        /// Mensagem de resposta caso o serviço retorne algo diferente de SUCESSO
        /// </summary>
        public string Mensagem { get; set; }

        /// <summary>
        /// O campo "IsSuccess" recebe TRUE caso o serviço seja respondido com Sucesso e false caso seja respondido com Erro
        /// </summary>
        public bool IsSuccess { get; set; }

        /// <summary>
        /// É criado uma coleção para extrair os valores respondidos do serviço
        /// </summary>
        public List<MercadosClass.Mercado> MarketCollection { get; set; }

        /// <summary>
        /// Cria uma coleção para extrair os valores do novo serviço que envia os endereços com os mercados.
        /// </summary>
        public List<MercadosLocation> MarketLocationCollection { get; set; }
    }
}
