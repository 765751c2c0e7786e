namespace Prilarex.Models
{
    /// <summary>
    /// Opções de entrega do carrinho: retirar na loja (1) ou entregar em casa (2).
    /// </summary>
    public class DeliveryCartOptions
    {
        public string Id1 { get; set; }

        public string TextOptions1 { get; set; }

        public string AddressShop { get; set; }

        public string Id2 { get; set; }

        public string TextOptions2 { get; set; }

        public string AddressHome { get; set; }
    }
}
