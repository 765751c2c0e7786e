using SQLite;

namespace Prilarex.Sqlite.Models
{
    /// <summary>
    /// An item of the local shopping list.
    /// </summary>
    [Table("ListShop")]
    public class ListShop
    {
        [PrimaryKey, AutoIncrement]
        public int ID { get; set; }
        public string Name { get; set; }
        public string Quantity { get; set; }
        public string CodeNumber { get; set; }
        public string ProductImage { get; set; }
        public string Imagem_check { get; set; }
    }
}
