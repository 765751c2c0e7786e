using Newtonsoft.Json;

namespace Prilarex.Models
{
    /// <summary>
    /// Classe de resposta para o perfil do usuário através do serviço.
    /// </summary>
    public class ProfileClass
    {
        /// <summary>
        /// Mostra somente no erro,
        /// </summary>
        [JsonProperty(PropertyName = "mensagem")]
        public string Mensagem { get; set; }

        /// <summary>
        /// Codigo do cliente no magento , no qual existe a tabela mpm_cliente 
        /// </summary>
        [JsonProperty(PropertyName = "codigo")]
        public string Codigo { get; set; }

        /// <summary>
        /// Se existir o valor de ERRO, popup será mostrado, no retorno vai vir a mesagem "ERRO"
        /// </summary>
        [JsonProperty(PropertyName = "retorno")]
        public string Retorno { get; set; }

        /// <summary>
        /// Guarda o primeiro e o ultimo nome do cliente que 
        /// </summary>
        [JsonProperty(PropertyName = "nome")]
        public string Nome { get; set; }

        /// <summary>
        /// Guarda o numero de celular do cliente que vai consultar.
        /// </summary>
        [JsonProperty(PropertyName = "celular")]
        public string Celular { get; set; }

        /// <summary>
        /// Guarda o email do cliente que vai consultar.
        /// </summary>
        [JsonProperty(PropertyName = "email")]
        public string Email { get; set; }

        /// <summary>
        /// Dia que o cliente completa 
        /// </summary>
        [JsonProperty(PropertyName = "data_nasc")]
        public string Data_nasc { get; set; }

        /// <summary>
        /// Guarda o genero do cliente que vai ser consultado.
        /// </summary>
        [JsonProperty(PropertyName = "genero")]
        public string Genero { get; set; }

        /// <summary>
        /// Guarda o cep do cliente que vai ser consultado.
        /// </summary>
        [JsonProperty(PropertyName = "cep")]
        public string Cep { get; set; }

        /// <summary>
        /// Guarda o estado do cliente que vai ser consultado.
        /// </summary>
        [JsonProperty(PropertyName = "estado")]
        public string Estado { get; set; }

        /// <summary>
        /// Guarda a cidade do cliente que vai ser consultado.
        /// </summary>
        [JsonProperty(PropertyName = "cidade")]
        public string Cidade { get; set; }

        /// <summary>
        /// Guarda a data que o cliente fez cadastro.
        /// </summary>
        [JsonProperty(PropertyName = "data_cadastro")]
        public string Data_cadastro { get; set; }

        /// <summary>
        /// Guarda o total de pontos que o cliente ;
        /// </summary>
        [JsonProperty(PropertyName = "pontuacao")]
        public string Pontuacao { get; set; }

        /// <summary>
        /// Guarda o caminho da foto do usuário
        /// </summary>
        [JsonProperty(PropertyName = "foto")]
        public string Foto { get; set; }

        /// <summary>
        /// Guarda o nome do bairro do usuário, não é usado no momento, foi preparado para o futuro.
        /// </summary>
        [JsonProperty(PropertyName = "bairro")]
        public string Bairro { get; set; }
    }
}
