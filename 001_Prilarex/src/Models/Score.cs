using System.Collections.Generic;
using Newtonsoft.Json;

namespace Prilarex.Models
{
    /// <summary>
    /// Classe de resposta do serviço de pontuação, nessa classe é declarado como 
    /// será idendificado o objeto.
    /// </summary>
    public class ScoreClass
    {
        /// <summary>
        /// Guarda os objetos que aparecendno campo compras na api da pontuação.
        /// </summary>
        public List<PontuacaoClasses> Compras { get; set; }

        /// <summary>
        /// Guarda os objetos que aparecendno campo usuario na api da pontuação.
        /// </summary>
        public List<UserClass> Usuario { get; set; }

        /// <summary>
        /// Guarda os objetos que aparecendno campo mensagem na api da pontuação.
        /// </summary>
        [JsonProperty(PropertyName = "mensagem")]
        public string Mensagem { get; set; }
    }

    /// <summary>
    /// Classe de resposta do serviço de pontuação, nessa classe é declarado como 
    /// será idendificado o objeto <seealso cref="PontuacaoClasses"/>
    /// </summary>
    public class PontuacaoClasses
    {
        /// <summary>
        /// Guarda o valor total da pontuação
        /// </summary>
        [JsonProperty(PropertyName = "valor")]
        public string Valor { get; set; }

        /// <summary>
        /// Guarda cada data de cada pontuação.
        /// </summary>
        [JsonProperty(PropertyName = "data")]
        public string Data { get; set; }

        /// <summary>
        /// Guarda o caminho da foto do cliente que vem do magento através do campo foto.
        /// </summary>
        [JsonProperty(PropertyName = "foto")]
        public string Foto { get; set; }

        /// <summary>
        /// Guarda o nome do cliente que vem do campo nome.
        /// </summary>
        [JsonProperty(PropertyName = "nome")]
        public string Nome { get; set; }

        /// <summary>
        /// Guarda os valor total da pontuação que 
        /// </summary>
        [JsonProperty(PropertyName = "pontuacao")]
        public string Pontuacao { get; set; }

        /// <summary>
        /// Guarda a cada linha da pontuação gerada pelas compras 
        /// </summary>
        [JsonProperty(PropertyName = "economia")]
        public string Economia { get; set; }

        /// <summary>
        /// Guarda a cada linha da pontuação gerada pelas compras 
        /// </summary>
        [JsonProperty(PropertyName = "id")]
        public string Id { get; set; }

        /// <summary>
        /// Só vai se tornar visivel se o id do magento for diferente de null, usado para ocultar as outras 
        /// colunas no layout, pois ele é dependente
        /// </summary>
        public bool VisibilidadeEconomia { get; set; }
    }

    /// <summary>
    /// Classe de resposta do serviço de pontuação, nessa classe é declarado como 
    /// será idendificado o objeto <seealso cref="UserClass"/>
    /// </summary>
    public class UserClass
    {
        /// <summary>
        /// Guarda o caminho da foto do magento
        /// </summary>
        [JsonProperty(PropertyName = "foto")]
        public string Foto { get; set; }

        /// <summary>
        /// Guarda o nome do cliente/usuario
        /// </summary>
        [JsonProperty(PropertyName = "nome")]
        public string Nome { get; set; }

        /// <summary>
        /// Guarda a pontuação total do cliente/usuario
        /// </summary>
        [JsonProperty(PropertyName = "pontuacao")]
        public string Pontuacao { get; set; }

        /// <summary>
        /// Guarda a economia total formatada em text do cliente/usuario.
        /// </summary>
        [JsonProperty(PropertyName = "economia")]
        public string Economia { get; set; }
    }
}
