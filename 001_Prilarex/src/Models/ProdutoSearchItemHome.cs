using System.Collections.Generic;
using Newtonsoft.Json;

namespace Prilarex.Models
{
    /// <summary>
    /// Classe de resposta do serviço de busca produto, nessa classe é declarado como 
    /// será idendificado o objeto
    /// </summary>
    public class ProdutoSearchItemHome
    {
        /// <summary>
        /// Mostra se foi gravado com sucesso na tabela de liga produto
        /// </summary>
        [JsonProperty(PropertyName = "mensagem")]
        public string Mensagem { get; set; }

        /// <summary>
        /// Mostra os dados que existe no <seealso cref="ProdutoSearchHome"/>
        /// </summary>
        [JsonProperty(PropertyName = "produtos")]  
        public List<ProdutoSearchHome> Produtos { get; set; }

        /// <summary>
        /// Mostra os dados que existe no <seealso cref="BannerData"/>
        /// </summary>
        [JsonProperty(PropertyName = "banner")]
        public BannerData Banner { get; set; }

        /// <summary>
        /// Mostra a quantidade de ofertas que foi retornada no serviço
        /// </summary>
        [JsonProperty(PropertyName = "count")]
        public int Count { get; set; }

        /// <summary>
        /// Classe de resposta do serviço de busca produto, nessa classe é declarado como 
        /// será idendificado o objeto <seealso cref="Banner"/>
        /// </summary>
        public class BannerData
        {
            /// <summary>
            /// Guarda a foto do banner que e colocado no app
            /// </summary>
            [JsonProperty(PropertyName = "foto")]
            public string Foto { get; set; }
            
            /// <summary>
            /// Mostra o Login/Delivery/ModalOferta que vai o banner
            /// </summary>
            [JsonProperty(PropertyName = "tipo")]
            public string Tipo { get; set; }

            /// <summary>
            /// Guarda o direcionamento na pagina do app que o usuário vai clicar.
            /// </summary>
            [JsonProperty(PropertyName = "valor")]
            public string Valor { get; set; }   
        }
        
        /// <summary>
        /// Classe de resposta do serviço de busca produto, nessa classe é declarado como 
        /// será idendificado o objeto <seealso cref="Produtos"/>
        /// </summary>
        public class ProdutoSearchHome
        {
            /// <summary>
            /// Guarda o id da tabela mpm_tabela_magento no magento
            /// </summary>
            [JsonProperty(PropertyName = "id1")]
            public string Id1 { get; set; }

            /// <summary>
            /// Guarda o codigo que existe na mpm_tabela_magento
            /// </summary>
            [JsonProperty(PropertyName = "codigo1")]
            public string Codigo1 { get; set; }

            /// <summary>
            /// Guarda o nome do Produto
            /// </summary>
            [JsonProperty(PropertyName = "nome1")]
            public string Nome1 { get; set; }

            /// <summary>
            /// Guarda o preço do atual do produto
            /// </summary>
            [JsonProperty(PropertyName = "de_preco1")]
            public string De_preco1 { get; set; }

            /// <summary>
            /// Guarda o novo preço do produto
            /// </summary>
            [JsonProperty(PropertyName = "por_preco1")]
            public string Por_preco1 { get; set; }

            /// <summary>
            /// Guarda a descrição do produto
            /// </summary>
            [JsonProperty(PropertyName = "observacao1")]
            public string Observacao1 { get; set; }

            /// <summary>
            /// Guarda desconto do produto, USADO SÓ SE FOR DESTAQUE
            /// </summary>
            [JsonProperty(PropertyName = "destaque1")]
            public string Destaque1 { get; set; }

            /// <summary>
            /// Guarda a foto de destaque do produto, USADO SÓ SE FOR DESTAQUE
            /// </summary>
            [JsonProperty(PropertyName = "destaque_foto1")]
            public string Destaque_foto1 { get; set; }

            /// <summary>
            /// Guarda a foto do produto
            /// </summary>
            [JsonProperty(PropertyName = "foto1")]
            public string Foto1 { get; set; }

            /// <summary>
            /// Guarda se o produto está no carrinho, se for null o produto não está no carrinho,
            /// se for diferente de null, o produto está no carrinho
            /// </summary>
            [JsonProperty(PropertyName = "carrinho1")]
            public string Carrinho1 { get; set; }
            
            /// <summary>
            /// Guarda a quantidade do produto no carrinho, acrecenta ou diminui a quantidade, 
            /// ela vai somando se for um produto de entrega
            /// </summary>
            [JsonProperty(PropertyName = "quantidade_carrinho1")]
            public double Quantidade_Carrinho1 { get; set; }

            /// <summary>
            /// Guarda o id da tabela mpm_tabela_magento no magento
            /// </summary>
            [JsonProperty(PropertyName = "id2")]
            public string Id2 { get; set; }

            /// <summary>
            /// Guarda o codigo que existe na mpm_tabela_magento
            /// </summary>
            [JsonProperty(PropertyName = "codigo2")]
            public string Codigo2 { get; set; }

            /// <summary>
            /// Guarda o nome do Produto
            /// </summary>
            [JsonProperty(PropertyName = "nome2")]
            public string Nome2 { get; set; }

            /// <summary>
            /// Guarda o preço do atual do produto
            /// </summary>
            [JsonProperty(PropertyName = "de_preco2")]
            public string De_preco2 { get; set; }

            /// <summary>
            /// Guarda o novo preço do produto
            /// </summary>
            [JsonProperty(PropertyName = "por_preco2")]
            public string Por_preco2 { get; set; }

            /// <summary>
            /// Guarda a descrição do produto
            /// </summary>
            [JsonProperty(PropertyName = "observacao2")]
            public string Observacao2 { get; set; }

            /// <summary>
            /// Guarda desconto do produto, USADO SÓ SE FOR DESTAQUE
            /// </summary>
            [JsonProperty(PropertyName = "destaque2")]
            public string Destaque2 { get; set; }

            /// <summary>
            /// Guarda a foto de destaque do produto, USADO SÓ SE FOR DESTAQUE
            /// </summary>
            [JsonProperty(PropertyName = "destaque_foto2")]
            public string Destaque_foto2 { get; set; }

            /// <summary>
            /// Guarda a foto do produto
            /// </summary>
            [JsonProperty(PropertyName = "foto2")]
            public string Foto2 { get; set; }

            /// <summary>
            /// Guarda se o produto está no carrinho, se for null o produto não está no carrinho,
            /// se for diferente de null, o produto está no carrinho
            /// </summary>
            [JsonProperty(PropertyName = "carrinho2")]
            public string Carrinho2 { get; set; }
            
            /// <summary>
            /// Guarda a quantidade do produto no carrinho
            /// </summary>
            [JsonProperty(PropertyName = "quantidade_carrinho2")]
            public double Quantidade_Carrinho2 { get; set; }

            /// <summary>
            /// Mostra caso seja destaque se o preço por preço deve ser mostrado ou não
            /// </summary>
            public bool VisibilidadeDePreco1 { get; set; }

            /// <summary>
            /// Mostra caso seja destaque se o preço por preço deve ser mostrado ou não
            /// </summary>
            public bool VisibilidadeDePreco2 { get; set; }

            /// <summary>
            /// Mostra casa o produto seja destaque se o de preço deve ser visivel ou não
            /// </summary>
            public bool VisivelDestaqueFoto1 { get; set; }

            /// <summary>
            /// Mostra casa o produto seja destaque se o de preço deve ser visivel ou não
            /// </summary>
            public bool VisivelDestaqueFoto2 { get; set; }

            /// <summary>
            /// Demonstra se a coluna deve ser visível ou não
            /// </summary>
            public bool Coluna1Visivel { get; set; }

            /// <summary>
            /// Demonstra se a coluna deve ser visível ou não
            /// </summary>
            public bool Coluna2Visivel { get; set; }

            /// <summary>
            /// Mostra a cor que o botão de voltar no inicio da pagina deve ser mostrado
            /// </summary>
            public string ColorBackButton { get; set; }

            /// <summary>
            /// Mostra a imagem do Like do protudo se for vermelho ele está curtido, 
            /// se for vazio ele não foi curtido.
            /// </summary>
            public string ImageLike { get; set; }

            /// <summary>
            /// Mostra se o botão de carrinho do produto 1 será visível ou não, será false quando não tiver cadastrado
            /// em tipo de entrega com DEL.
            /// </summary>
            public bool VisivelBtnCarrinho1 { get; set; }

            /// <summary>
            /// Mostra se o botão de carrinho do produto 2 será visível ou não, será false quando não tiver cadastrado
            /// em tipo de entrega com DEL.
            /// </summary>
            public bool VisivelBtnCarrinho2 { get; set; }
        }
    }
}
