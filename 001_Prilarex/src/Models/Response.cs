using System.Collections.Generic;
using Prilarex.Models.Delivery;

namespace Prilarex.Models
{
    /// <summary>
    /// Classe de resposta para os serviços.
    /// </summary>
    public class Response
    {
        /// <summary>
        /// Se foi feito com sucesso true e se não seria false.
        /// </summary>
        public bool IsSuccess { get; set; }
        
        /// <summary>
        /// Chave criptografada que guarda referência do cliente na mpm_cliente entra na primeira página
        /// </summary>
        public string Id_cript { get; set; }

        /// <summary>
        /// Guarda a mensagem de retorno 
        /// </summary>
        public string Message { get; set; }

        /// <summary>
        /// Guarda o campo mensagem que retorna de alguns serviços por exemplo o de resetar senha.
        /// </summary>
        public string Mensagem { get; set; }

        /// <summary>
        /// Guarda o texto que vai ser mostrado no modal, em
        /// <seealso cref="Waiver"/> Tela de termos de uso da plataforma.
        /// </summary>
        public string TextoImportante { get; set; }

        /// <summary>
        /// Guarda o dado de produtos para você que vai aparecer no modal
        /// symbols.
        /// </summary>
        public OfertasVoceClass.Destaques Destaque { get; set; }

        /// <summary>
        /// Guarda a lista do produtos para você que vai aparecer no modal
        /// symbols.
        /// </summary>
        public List<OfertasVoceClass.ProdutosAll> ProdutosParaVoce { get; set; }

        /// <summary>
        /// Guarda o resultado de um serviço.
        /// </summary>
        public object Result { get; set; }

        /// <summary>
        /// Guarda a contagem de produtos na formatação text.
        /// </summary>
        public string Count { get; set; }

        /// <summary>
        /// Guarda a contagem de produtos na formatação text.
        /// </summary>
        public string Total { get; set; }

        /// <summary>
        /// Guarda o valor que existe no campo retorno.
        /// </summary>
        public string Retorno { get; set; }

        /// <summary>
        /// Campo demonstrativo.
        /// </summary>
        public string Codigo { get; set; }

        /// <summary>
        /// Guarda os dados do banner do modal symbols.
        /// </summary>
        public object Banner { get; set; }
        
        /// <summary>
        /// Guarda os dados de QR-CODE.
        /// </summary>
        public string LinkQR { get; set; }

        /// <summary>
        /// Guarda a consulta de pontuação.
        /// </summary>
        public List<PontuacaoClasses> Compras { get; set; }

        /// <summary>
        /// Guarda o perfil do cliente.
        /// </summary>
        public List<UserClass> Usuario { get; set; }

        /// <summary>
        /// Guarda a coleção de Mercados.
        /// </summary>
        public List<MercadosClass.Mercado> MarketCollection { get; set; }

        /// <summary>
        /// Guarda a coleção de lojas.
        /// </summary>
        public List<DeliveryPlaceShopsClass.Loja> ShopsCollection { get; set; }

        /// <summary>
        /// Guarda a lista de substituições de produto.
        /// </summary>
        public List<SubstituicaoProduto> SubstituicaoProdutoCollection { get; set; }

        /// <summary>
        /// Guarda a lista de datas de entrega.
        /// </summary>
        public List<DataEntrega> DataEntregaCollection { get; set; }

        /// <summary>
        /// Guarda a lista de datas de horários.
        /// </summary>
        public List<Horario> HorarioCollection { get; set; }

        /// <summary>
        /// Guarda a lista de métodos de entrega.
        /// </summary>
        public List<Metodo> MetodoCollection { get; set; }

        /// <summary>
        /// Guarda a lista de endereços.
        /// </summary>
        public List<MercadosLocation> MarketLocationCollection { get; set; }

        /// <summary>
        /// Guarda a lista de notificações.
        /// </summary>
        public List<NotificationClasses> NotificationCollection { get; set; }
        
        /// <summary>
        /// Guarda o perfil do usuário.
        /// </summary>
        public ProfileClass ProfileCollection { get; set; }
        
        /// <summary>
        /// Guarda o perfil do usuário.
        /// </summary>
        public object ProfileTeste { get; set; }

        /// <summary>
        /// Guarda a lista de Itens do perfil.
        /// </summary>
        public ProfileClass TaskModel { get; set; }

        /// <summary>
        /// Guarda a lista de encartes.
        /// </summary>
        public List<Encarte> EncartesCollection { get; set; }

        /// <summary>
        /// Guarda a lista de categorias.
        /// </summary>
        public List<Categorias> CategoriasCollection { get; set; }

        /// <summary>
        /// Guarda a lista de pedidos.
        /// </summary>
        public List<Pedidos> RequestCollection { get; set; }
        
        /// <summary>
        /// Guarda os dados do acompanhamento do pedido.
        /// </summary>
        public List<Informacoes> FollowYourOrderCollection { get; set; }

        /// <summary>
        /// Guarda os dados do histórico do pedido.
        /// </summary>
        public List<Produto> OrderHistoryCollection { get; set; }

        /// <summary>
        /// Guarda se o campo produtos na api de busca.
        /// </summary>
        public List<OfertasClasses> Ofertas { get; set; }

        /// <summary>
        /// Guarda se o campo produtos na api de lista.
        /// </summary>
        public object ProdutosListaCompras { get; set; }

        /// <summary>
        /// Guarda se o campo produtos na api de lista.
        /// </summary>
        public List<ProductsList.ProdutoListaCompras> ResultListaCompras { get; set; }

        /// <summary>
        /// Guarda a coleção de cupons.
        /// </summary>
        public List<Cupon> Cupons { get; set; }

        /// <summary>
        /// Guarda a quantidade total de cupons.
        /// </summary>
        public string TotalCupons { get; set; }

        /// <summary>
        /// Guarda as ofertas da home.
        /// </summary>
        public List<HomeClass.Ofertas> OfertasList { get; set; }

        /// <summary>
        /// Guarda o banner da ofertas da home.
        /// </summary>
        public List<HomeClass.BannerHome> BannerHomeCollection { get; set; }

    }
}
