using Xamarin.Forms;

namespace Prilarex.Models
{
    /// <summary>
    /// Definição da Class <seealso cref="SubCategoriesDelivery"/> que serve para mostrar as subcategorias
    /// do delivery no App
    /// </summary>
    public class SubCategoriesDelivery
    {
        /// <summary>
        /// Nome da subcategoria
        /// </summary>
        public string Nome { get; set; }

        /// <summary>
        /// Id da subcategoria
        /// </summary>
        public string Id { get; set; }

        public Color BackgroundColor { get; set; }
    }
}
