/*
 * Holds the markets reply: a message and a list of Mercado entries, which GetMarkets exposes both
 * as the whole object in Result and as MarketCollection. The nested Mercado is also the whole
 * reply type of AddMarket, which reads its Mensagem, so it carries its own mensagem, codigo and
 * retorno fields.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Prilarex.Models
{
    /// <summary>
    /// Resposta do serviço de mercados; cada mercado vem como <seealso cref="Mercado"/>.
    /// </summary>
    public class MercadosClass
    {
        [JsonProperty(PropertyName = "mensagem")]
        public string Mensagem { get; set; }

        /// <summary>
        /// Null when the reply has no mercados key; GetMarkets passes it on unchanged.
        /// </summary>
        [JsonProperty(PropertyName = "mercados")]
        public List<Mercado> Mercados { get; set; }

        public class Mercado
        {
            [JsonProperty(PropertyName = "id")]
            public string Id { get; set; }

            [JsonProperty(PropertyName = "nome")]
            public string Nome { get; set; }

            [JsonProperty(PropertyName = "endereco")]
            public string Endereco { get; set; }

            [JsonProperty(PropertyName = "cidade")]
            public string Cidade { get; set; }

            [JsonProperty(PropertyName = "site")]
            public string Site { get; set; }

            [JsonProperty(PropertyName = "email")]
            public string Email { get; set; }

            [JsonProperty(PropertyName = "telefone")]
            public string Telefone { get; set; }

            [JsonProperty(PropertyName = "foto")]
            public string Foto { get; set; }

            /// <summary>
            /// One string per weekday, kept as sent; nothing here parses them.
            /// </summary>
            [JsonProperty(PropertyName = "segunda")]
            public string Segunda { get; set; }

            [JsonProperty(PropertyName = "terca")]
            public string Terca { get; set; }

            [JsonProperty(PropertyName = "quarta")]
            public string Quarta { get; set; }

            [JsonProperty(PropertyName = "quinta")]
            public string Quinta { get; set; }

            [JsonProperty(PropertyName = "sexta")]
            public string Sexta { get; set; }

            [JsonProperty(PropertyName = "sabado")]
            public string Sabado { get; set; }

            [JsonProperty(PropertyName = "domingo")]
            public string Domingo { get; set; }

            /// <summary>
            /// The holiday value is kept as the raw string sent.
            /// </summary>
            [JsonProperty(PropertyName = "feriados")]
            public string Feriados { get; set; }

            /// <summary>
            /// Latitude and Longitude are doubles, unlike most fields, so a value Json.NET cannot
            /// convert to a number fails the whole deserialization, which PostOrNullAsync turns
            /// into a null Response.
            /// </summary>
            [JsonProperty(PropertyName = "latitude")]
            public double Latitude { get; set; }

            [JsonProperty(PropertyName = "longitude")]
            public double Longitude { get; set; }

            /// <summary>
            /// Distancia is a string, unlike the coordinates.
            /// </summary>
            [JsonProperty(PropertyName = "distancia")]
            public string Distancia { get; set; }

            /// <summary>
            /// Ativo and Codigo are typed as bool and int; a missing key leaves false or 0.
            /// </summary>
            [JsonProperty(PropertyName = "ativo")]
            public bool Ativo { get; set; }

            [JsonProperty(PropertyName = "mensagem")]
            public string Mensagem { get; set; }

            [JsonProperty(PropertyName = "codigo")]
            public int Codigo { get; set; }

            [JsonProperty(PropertyName = "retorno")]
            public string Retorno { get; set; }
        }
    }
}
