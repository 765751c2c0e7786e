using System.Collections.Generic;

namespace Prilarex.ModelApp
{
    /// <summary>
    /// A store's flyer and the offers in it.
    /// </summary>
    public class StoreEncartes
    {
        public int Id { get; set; }
        public string Referencia { get; set; }
        public bool Digital { get; set; }
        public int Filial { get; set; }
        public List<OfertaEncarte> SecondListData { get; set; }
    }

    public class OfertaEncarte
    {
        public int Id { get; set; }
    }

    /// <summary>
    /// The store whose offers are shown.
    /// </summary>
    public class Store
    {
        public int Id { get; set; }
        public bool Digital { get; set; }
        public string Secao { get; set; }
        public int Filial { get; set; }
    }

    /// <summary>
    /// An item of the store's cart.
    /// </summary>
    public class Carrinho
    {
    }
}
