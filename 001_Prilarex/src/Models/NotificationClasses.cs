/*
 * One notification record as Json.NET reads it, with each property mapped to a lowercase
 * snake_case key. Every field is kept as a string, including id, data and foto, so no date or
 * number parsing happens here.
 */
using Newtonsoft.Json;

namespace Prilarex.Models
{
    public class NotificationClasses
    {
        [JsonProperty(PropertyName = "id")]
        public string Id { get; set; }
        [JsonProperty(PropertyName = "status")]
        public string Status { get; set; }
        [JsonProperty(PropertyName = "id_cliente")]
        public string Id_cliente { get; set; }
        [JsonProperty(PropertyName = "titulo")]
        public string Titulo { get; set; }
        [JsonProperty(PropertyName = "mensagem")]
        public string Mensagem { get; set; }
        [JsonProperty(PropertyName = "data")]
        public string Data { get; set; }
        [JsonProperty(PropertyName = "foto")]
        public string Foto { get; set; }
    }
}
