/*
 * A notification reply read by Json.NET: a message, a count and a list of NotificationClasses
 * items.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Prilarex.Models
{
    public class NotificationClass
    {
        [JsonProperty(PropertyName = "mensagem")]
        public string Mensagem { get; set; }
        /// <summary>
        /// This has no JsonProperty, so Json.NET binds it by its own name.
        /// </summary>
        public List<NotificationClasses> Notificacoes { get; set; }
        [JsonProperty(PropertyName = "count")]
        public int Count { get; set; }
    }
}
