using Newtonsoft.Json;
using System.Collections.Generic;

namespace Prilarex.Models
{
    /// <summary>
    /// Definição da Class <seealso cref="StatesAndCities"/> que serve para mostrar os estados existentes 
    /// e suas cidades no Json do App
    /// que serão usados como fonte para outras aplicações
    /// </summary>
    public class StatesAndCities
    {
        /// <summary>
        /// Foi criado uma collection que dentro dela tem os estados e dentro de cada estado as cidades que serão armazenadas 
        /// com o nome da cidade e do estado nessa collection 
        /// com isso cada vez que o json é recebido a lista 
        /// </summary>
        [JsonProperty(PropertyName = "estados")]
        public List<Estado> Estados { get; set; }

        /// <summary>
        /// Definição da Class <seealso cref="Estado"/> que serve para mostrar os estados existentes 
        /// e suas cidades no Json do App
        /// que serão usados como fonte para outras aplicações
        /// </summary>
        public class Estado
        {
            /// <summary>
            /// Mostra apenas a sigla dos estados na tela
            /// </summary>
            [JsonProperty(PropertyName = "sigla")]
            public string Sigla { get; set; }

            /// <summary>
            /// Mostra o nome dos estados na tela
            /// </summary>
            [JsonProperty(PropertyName = "nome")]
            public string Nome { get; set; }

            /// <summary>
            /// Mostra apenas o nome das cidades de um respectivo estado
            /// na collection Cidades que esta dentro da lista de Estados
            /// </summary>
            [JsonProperty(PropertyName = "cidades")]
            public List<string> Cidades { get; set; }
        }
    }
}
