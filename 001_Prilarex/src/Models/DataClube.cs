/*
 * One reply type serves ClubesManager's info, join and leave calls. It holds a message, the club's
 * own details and the related clubs. Each property is mapped from the lower-case JSON key in its
 * attribute.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Prilarex.Models
{
    /// <summary>
    /// Resposta dos serviços de um clube (informações, participar, remover) com os clubes relacionados.
    /// </summary>
    public class DataClube
    {
        [JsonProperty(PropertyName = "mensagem")]
        public string Mensagem { get; set; }

        [JsonProperty(PropertyName = "nome")]
        public string Nome { get; set; }

        [JsonProperty(PropertyName = "foto")]
        public string Foto { get; set; }

        [JsonProperty(PropertyName = "descricao")]
        public string Descricao { get; set; }

        /// <summary>
        /// An int here, unlike the string in ClubeClasses. Json.NET also converts a numeric string
        /// such as "1" into it.
        /// </summary>
        [JsonProperty(PropertyName = "participando")]
        public int Participando { get; set; }

        /// <summary>
        /// Null when the reply has no "relacionados" key, so callers have to check it before
        /// iterating.
        /// </summary>
        [JsonProperty(PropertyName = "relacionados")]
        public List<DadosClube> Relacionados { get; set; }

        public class DadosClube
        {
            [JsonProperty(PropertyName = "id")]
            public string Id { get; set; }

            [JsonProperty(PropertyName = "nome")]
            public string Nome { get; set; }

            [JsonProperty(PropertyName = "foto")]
            public string Foto { get; set; }

            [JsonProperty(PropertyName = "participando")]
            public int Participando { get; set; }
        }

        /// <summary>
        /// Has no JSON keys; it pairs a title with a list of clubs.
        /// </summary>
        public class Adjusts
        {
            public string Titulo { get; set; }

            public List<DadosClube> ClubesAll { get; set; }
        }
    }
}
