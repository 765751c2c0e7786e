using System.Collections.Generic;
using Newtonsoft.Json;

namespace Prilarex.Models
{
    /// <summary>
    /// Classe de resposta do serviço de busca produto, nessa classe é declarado como 
    /// será idendificado o objeto <seealso cref="SearchClass.ProdutoSearch"/>
    /// </summary>
    public class SearchClass
    {
        /// <summary>
        /// Mostra mensagem caso dê algum problema na hora da busca, "SEM RESULTADOS"
        /// </summary>
        [JsonProperty(PropertyName = "mensagem")]
        public string Mensagem { get; set; }

        /// <summary>
        /// Guarda no campo produtos os produtos que estão no magento, 
        /// e os dados que carrega na busca
        /// </summary>
        [JsonProperty(PropertyName = "produtos")]
        public List<ProdutoSearch> Produtos { get; set; }
        
        /// <summary>
        /// Guarda os dados do banner de search.
        /// </summary>
        [JsonProperty(PropertyName = "banner")]
        public BannerData Banner { get; set; }

        /// <summary>
        /// Carrega a quantidade de produtos na busca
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
            /// Mostra o Login/Delivery/ModalOferta/note/url que vai o banner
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
        /// será idendificado o objeto <seealso cref="ProdutoSearch"/>
        /// </summary>
        public class ProdutoSearch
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
            /// Guarda a unidade do produto entre "GR ou UN ou KG"
            /// </summary>
            [JsonProperty(PropertyName = "unidade1")]
            public string Unidade1 { get; set; }

            /// <summary>
            /// Guarda a descrição do produto
            /// </summary>
            [JsonProperty(PropertyName = "observacao1")]
            public string Observacao1 { get; set; }

            /// <summary>
            /// Guarda a data de termino de um produto destaque
            /// </summary>
            [JsonProperty(PropertyName = "data_termino1")]
            public string Data_Termino1 { get; set; }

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
            /// Guarda a foto em alta resolução
            /// </summary>
            [JsonProperty(PropertyName = "foto_alta1")]
            public string Foto_Alta1 { get; set; }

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
            /// Guarda o link de compartilhamento do produto
            /// </summary>
            [JsonProperty(PropertyName = "link1")]
            public string Link1 { get; set; }

            /// <summary>
            /// Guarda se er já foi compartilhado ou não null é que não foi compartilhado
            /// e diferente de null é que ele já foi compartilhado
            /// </summary>
            [JsonProperty(PropertyName = "compartilhar1")]
            public string Compartilhar1 { get; set; }


                // *************  Produto 2   ***************//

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
            /// Guarda a unidade do produto entre "GR ou UN ou KG"
            /// </summary>
            [JsonProperty(PropertyName = "unidade2")]
            public string Unidade2 { get; set; }

            /// <summary>
            /// Guarda a descrição do produto
            /// </summary>
            [JsonProperty(PropertyName = "observacao2")]
            public string Observacao2 { get; set; }

            /// <summary>
            /// Guarda a data de termino de um produto destaque
            /// </summary>
            [JsonProperty(PropertyName = "data_termino2")]
            public string Data_Termino2 { get; set; }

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
            /// Guarda a foto em alta resolução
            /// </summary>
            [JsonProperty(PropertyName = "foto_alta2")]
            public string Foto_Alta2 { get; set; }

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
            /// Guarda o link de compartilhamento do produto
            /// </summary>
            [JsonProperty(PropertyName = "link2")]
            public string Link2 { get; set; }

            /// <summary>
            /// Guarda se er já foi compartilhado ou não null é que não foi compartilhado
            /// e diferente de null é que ele já foi compartilhado
            /// </summary>
            [JsonProperty(PropertyName = "compartilhar2")]
            public string Compartilhar2 { get; set; }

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
            /// Mostra a imagem do Like do protudo se for vermelho ele está curtido, 
            /// se for vazio ele não foi curtido.
            /// </summary>
            public string LikeOne { get; set; }

            /// <summary>
            /// Mostra a imagem do Like do protudo se for vermelho ele está curtido, 
            /// se for vazio ele não foi curtido.
            /// </summary>
            public string LikeSecond { get; set; }

            /// <summary>
            /// Mostra a imagem do share do protudo se for vermelho ele está compartilhado, 
            /// se for vazio ele não foi compartilhado.
            /// </summary>
            public string ShareGray1 { get; set; }

            /// <summary>
            /// Mostra a imagem do share do protudo se for vermelho ele está compartilhado, 
            /// se for vazio ele não foi compartilhado.
            /// </summary>
            public string ShareGray2 { get; set; }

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

            /// <summary>
            /// Mostra o botão - e + do carrinho para adicionar a quantidade na tela.
            /// </summary>
            public bool VisivelBtnQuantidade1 { get; set; }

            /// <summary>
            /// Mostra o botão - e + do carrinho para adicionar a quantidade na tela.
            /// </summary>
            public bool VisivelBtnQuantidade2 { get; set; }
        }
    }
}
