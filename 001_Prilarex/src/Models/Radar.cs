using System.Collections.Generic;
using Newtonsoft.Json;

namespace Prilarex.Models
{
    /// <summary>
    /// Classe de resposta do serviço ofertas, nessa classe é declarado como 
    /// será idendificado o objeto
    /// </summary>
    public class RadarOfferClass
    {
        /// <summary>
        /// Mostra mensagem caso dê algum problema.
        /// </summary>
        [JsonProperty(PropertyName = "mensagem")]
        public string Mensagem { get; set; }

        /// <summary>
        /// Guarda os valores do banner que fica no inicio da página Ofertas;
        /// </summary>
        [JsonProperty(PropertyName = "banner")]
        public Banners Banner { get; set; }

        /// <summary>
        /// Guarda as ofertas do radar;
        /// </summary>
        [JsonProperty(PropertyName = "ofertas")]
        public List<OfertasClasses> Ofertas { get; set; }

        /// <summary>
        /// Guarda a quantidade de ofertias.
        /// </summary>
        [JsonProperty(PropertyName = "count_ofertas")]
        public int Count_ofertas { get; set; }

        /// <summary>
        /// Guarda os produtos de para você no qual vai ser contado quntos vão ser mostrados.
        /// </summary>
        [JsonProperty(PropertyName = "produtos")]
        public List<OfertasProdutos> Produtos { get; set; }

        /// <summary>
        /// Guarda o titulo de para você.
        /// </summary>
        [JsonProperty(PropertyName = "titulo")]
        public string Titulo { get; set; }

        /// <summary>
        /// Maps the reply's "codigo" key; the attribute keeps the binding if this property is
        /// renamed, and the value stays null when the reply has no such key, so readers must allow
        /// for null.
        /// </summary>
        [JsonProperty(PropertyName = "codigo")]
        public string Codigo { get; set; }

    }

    /// <summary>
    /// Classe de resposta do serviço ofertas, nessa classe é declarado como 
    /// será idendificado o objeto <seealso cref="Banners"/>
    /// </summary>
    public class Banners
    {
        /// <summary>
        /// Código da foto do banner.
        /// </summary>
        [JsonProperty(PropertyName = "foto")]
        public string Foto { get; set; }

        /// <summary>
        /// Código do link que foi cadastrado no banner.
        /// </summary>
        [JsonProperty(PropertyName = "tipo")]
        public string Tipo { get; set; }

        /// <summary>
        /// Link do banner
        /// </summary>
        [JsonProperty(PropertyName = "valor")]
        public string Valor { get; set; }
    }

    /// <summary>
    /// Classe de resposta do serviço ofertas, nessa classe é declarado como 
    /// será idendificado o objeto <seealso cref="OfertasClasses"/>
    /// </summary>
    public class OfertasClasses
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
        /// Guarda a foto do produto
        /// </summary>
        [JsonProperty(PropertyName = "foto1")]
        public string Foto1 { get; set; }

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
        /// Guarda a foto do produto
        /// </summary>
        [JsonProperty(PropertyName = "foto2")]
        public string Foto2 { get; set; }

        /// <summary>
        /// Se for null o produto 1 não foi curtido, se for diferente de null 
        /// o produto 1 foi curtido
        /// </summary>
        [JsonProperty(PropertyName = "like1")]
        public string Like1 { get; set; }

        /// <summary>
        /// Se for null o produto 2 não foi curtido, se for diferente de null 
        /// o produto 2 foi curtido
        /// </summary>
        [JsonProperty(PropertyName = "like2")]
        public string Like2  { get; set; }

        /// <summary>
        /// Guarda a imagem do curtir que aparece na tela
        /// </summary>
        public string ImgLike { get; set; }

        /// <summary>
        /// Se for true mostra o preço por1 senão não mostra no radar ofertas
        /// </summary>
        public bool VisibilidadeDePreco1 { get; set; }

        /// <summary>
        /// Se for true mostra o preço por2 senão não mostra no radar ofertas
        /// </summary>
        public bool VisibilidadeDePreco2 { get; set; }

        /// <summary>
        /// Se for true coluna do produto 1 fica visivel e senão fica invisivel
        /// </summary>
        public bool Coluna1Visivel { get; set; }

        /// <summary>
        /// Se for true coluna do produto 2 fica visivel e senão fica invisivel
        /// </summary>
        public bool Coluna2Visivel { get; set; }

        /// <summary>
        /// Guarda a imagem que estará no botão comentário.
        /// </summary>
        public string StatusComentario { get; set; }
    }

    /// <summary>
    /// Classe de resposta da de produtos para você, nessa classe é declarado como 
    /// será idendificado o objeto <seealso cref="OfertasProdutos"/>
    /// </summary>
    public class OfertasProdutos
    {
        /// <summary>
        /// Guarda o id da tabela mpm_tabela_magento no magento
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// Guarda o codigo que existe na mpm_tabela_magento
        /// </summary>
        public string Codigo { get; set; }

        /// <summary>
        /// Guarda o nome do Produto
        /// </summary>
        public string Nome { get; set; }

        /// <summary>
        /// Guarda o preco do produto
        /// </summary>
        public string Preco { get; set; }

        /// <summary>
        /// Guarda a unidade do produto
        /// </summary>
        public string Unidade { get; set; }
    }
}
