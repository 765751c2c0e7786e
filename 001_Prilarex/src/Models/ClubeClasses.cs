/*
 * Maps one entry of the club list from JSON, using the lower-case keys in its attributes.
 */
using Newtonsoft.Json;

namespace Prilarex.Models.ClubesLista
{
    /// <summary>
    /// Clube da lista de todos os clubes; Participando vem como "0" ou "1".
    /// </summary>
    public class ClubeClasses
    {
        [JsonProperty(PropertyName = "id")]
        public string Id { get; set; }

        [JsonProperty(PropertyName = "nome")]
        public string Nome { get; set; }

        [JsonProperty(PropertyName = "data")]
        public string Data { get; set; }

        [JsonProperty(PropertyName = "descricao")]
        public string Descricao { get; set; }

        [JsonProperty(PropertyName = "foto")]
        public string Foto { get; set; }

        /// <summary>
        /// This is a string here, unlike the int Participando of DataClube, so a membership check
        /// compares it with "1".
        /// </summary>
        [JsonProperty(PropertyName = "participando")]
        public string Participando { get; set; }
    }
}
