/*
 * Holds the login or sign-in-again reply; RegisterAgain deserializes it and stores the whole
 * object in Response.Result.
 */
using Newtonsoft.Json;

namespace Prilarex.Models
{
    /// <summary>
    /// Resposta do serviço de login.
    /// </summary>
    public class LoginClass
    {
        /// <summary>
        /// RegisterAgain copies this into Response.Mensagem.
        /// </summary>
        [JsonProperty(PropertyName = "mensagem")]
        public string Mensagem { get; set; }

        [JsonProperty(PropertyName = "retorno")]
        public string Retorno { get; set; }

        [JsonProperty(PropertyName = "id_cript")]
        public string Id_cript { get; set; }

        [JsonProperty(PropertyName = "nome")]
        public string Nome { get; set; }

        [JsonProperty(PropertyName = "email")]
        public string Email { get; set; }

        /// <summary>
        /// The birth date stays the string sent; nothing here parses it as a date.
        /// </summary>
        [JsonProperty(PropertyName = "data_nasc")]
        public string Data_nasc { get; set; }
    }
}
