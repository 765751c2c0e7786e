namespace Prilarex.Sqlite.Models
{
    /// <summary>
    /// An item of the local shopping list as it is sent to the back end.
    /// </summary>
    public class ListShopOnline
    {
        public int id { get; set; }
        public string quantity { get; set; }
        public string codeNumber { get; set; }
        public string imagem_check { get; set; }
        public string productImage { get; set; }
    }
}
