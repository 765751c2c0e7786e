using System.Collections.Generic;
using Newtonsoft.Json;

namespace Prilarex.Models
{
    /// <summary>
    /// Classe de resposta do serviço de produtos para lista de compras, nessa classe é declarado como 
    /// será idendificado o objeto <seealso cref="ProdutoListaCompras"/>
    /// </summary>
    public class ProdutosLista
    {
        /// <summary>
        /// Mostra somente no erro.
        /// </summary>
        [JsonProperty(PropertyName = "mensagem")]
        public string Mensagem { get; set; }

        /// <summary>
        /// Se existir o valor de true, popup será mostrado e os dados serão gravados, no retorno vai vir a 
        /// mesagem "SUCESSO"
        /// </summary>
        [JsonProperty(PropertyName = "retorno")]
        public string Retorno { get; set; }

        /// <summary>
        /// Lista de produtos que aparecem na carrinho
        /// </summary>
        public List<ProdutoListaCompras> Produtos_lista { get; set; }

        /// <summary>
        /// Retorna a quantidade total de produtos que existem no carrinho
        /// </summary>
        [JsonProperty(PropertyName = "total_quantidade")]
        public int Total_Quantidade { get; set; }

        /// <summary>
        /// Retorna o valor de todos os produtos que estão no carrinho
        /// </summary>
        [JsonProperty(PropertyName = "total_valor")]
        public string Total_Valor { get; set; }

        /// <summary>
        /// Classe de resposta do serviço de produtos para lista de compras, nessa classe é declarado como 
        /// será idendificado o objeto <seealso cref="ProdutosLista"/>
        /// </summary>
        public class ProdutoListaCompras
        {
            /// <summary>
            /// Guarda o id da tabela mpm_tabela_magento no magento
            /// </summary>
            [JsonProperty(PropertyName = "id")]
            public string Id { get; set; }

            /// <summary>
            /// Guarda o codigo que existe na mpm_tabela_magento
            /// </summary>
            [JsonProperty(PropertyName = "codigo")]
            public string Codigo { get; set; }

            /// <summary>
            /// Guarda o nome do produto
            /// </summary>
            [JsonProperty(PropertyName = "nome")]
            public string Nome { get; set; }

            /// <summary>
            /// Guarda o id de qual cliente mpm_cliente no magento está
            /// </summary>
            [JsonProperty(PropertyName = "id_cliente")]
            public string Id_cliente { get; set; }

            /// <summary>
            /// Guarda o id de qual usuário mpm_usuario no magento está
            /// </summary>
            [JsonProperty(PropertyName = "id_usuario")]
            public string Id_usuario { get; set; }

            /// <summary>
            /// Guarda a quantidade do produto
            /// </summary>
            [JsonProperty(PropertyName = "quantidade")]
            public double Quantidade { get; set; }

            /// <summary>
            /// Mostra qual é unidade do produto, só serão tres unidade KG , UN ou GR
            /// </summary>
            [JsonProperty(PropertyName = "unidade")]
            public string Unidade { get; set; }

            /// <summary>
            /// Guarda o preco do produto.
            /// </summary>
            [JsonProperty(PropertyName = "preco")]
            public string Preco { get; set; }

            /// <summary>
            /// Mostra corresponde ao caminho da imagem.
            /// </summary>
            [JsonProperty(PropertyName = "foto")]
            public string Foto { get; set; }

            /// <summary>
            /// Vai mostra se o produto foi selecionado como true ou false
            /// </summary>
            [JsonProperty(PropertyName = "selecionado")]
            public string Selecionado { get; set; }

            /// <summary>
            /// Guarda a imagem de check do produto
            /// </summary>
            [JsonProperty(PropertyName = "imagem_check")]
            public string Imagem_check { get; set; }

            /// <summary>
            /// Quando o botao de - ou + é clicado essa quantidade muda para mostrar a nova quantidade na tela
            /// </summary>
            public int QuantidadeSaida { get; set; }

            /// <summary>
            /// Guarda a imagem que mostra o produto selecionado
            /// </summary>
            public string Check { get; set; }

            /// <summary>
            /// Guarda a imagem que mostra o produto que não foi selecionado
            /// </summary>
            public string CheckNo { get; set; }
        }
    }
}
