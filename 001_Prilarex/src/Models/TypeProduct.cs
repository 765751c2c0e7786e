namespace Prilarex.Models
{
    /// <summary>
    /// Definição da Class <seealso cref="TypeProduct"/> que serve para mostrar os tipos de produto no App
    /// </summary>
    public class TypeProduct
    {
        /// <summary>
        /// Id do tipo de produto
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// Nome do tipo de produto
        /// </summary>
        public string TypeProductName { get; set; }
    }
}
