using Newtonsoft.Json;

namespace Prilarex.Models
{
    /// <summary>
    /// Classe de resposta do serviço registro, nessa classe é declarado como 
    /// será idendificado o objeto
    /// </summary>
    public class RegisterClass
    {
        /// <summary>
        /// Nome guardado na tabela mpm_cliente entra na primeira página
        /// </summary>
        [JsonProperty(PropertyName = "mensagem")]
        public string Mensagem { get; set; }

        /// <summary>
        /// Chave criptografada que guarda referência do cliente na mpm_cliente entra na primeira página
        /// </summary>
        [JsonProperty(PropertyName = "id_cript")]
        public string Id_cript { get; set; }

        /// <summary>
        /// Nome guardado na tabela mpm_cliente, esse valor entra na pagina do perfil
        /// </summary>
        [JsonProperty(PropertyName = "nome")]
        public string Nome { get; set; }

        /// <summary>
        /// Email guardado na tabela mpm_cliente, esse valor entra na pagina do perfil
        /// </summary>
        [JsonProperty(PropertyName = "email")]
        public string Email { get; set; }

        /// <summary>
        /// CPF guardado na tabela mpm_cliente, esse valor entra na pagina do perfil
        /// </summary>
        [JsonProperty(PropertyName = "cpf")]
        public string Cpf { get; set; }

        /// <summary>
        /// Celular guardado na tabela mpm_cliente, esse valor entra na pagina do perfil
        /// </summary>
        [JsonProperty(PropertyName = "celular")]
        public string Celular { get; set; }

        /// <summary>
        /// Data de nascimento guardado na tabela mpm_cliente, esse valor entra na pagina do perfil
        /// </summary>
        [JsonProperty(PropertyName = "data_nasc")]
        public string Data_nasc { get; set; }

        /// <summary>
        /// Genero guardado na tabela mpm_cliente, esse valor entra na pagina do perfil
        /// </summary>
        [JsonProperty(PropertyName = "genero")]
        public string Genero { get; set; }

        /// <summary>
        /// Se existir o valor de ERRO, popup será mostrado e os dados serão limpos, no retorno 
        /// vai vir a mesagem "ERRO"
        /// </summary>
        [JsonProperty(PropertyName = "codigo")]
        public string Codigo { get; set; }

        /// <summary>
        /// Se existir o valor de ERRO, popup será mostrado e os dados serão limpos, no retorno 
        /// vai vir a mesagem "ERRO"
        /// </summary>
        [JsonProperty(PropertyName = "retorno")]
        public string Retorno { get; set; }
    }
}
