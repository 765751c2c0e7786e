using Xamarin.Forms;

namespace Prilarex.Models
{
    /// <summary>
    /// Categoria do delivery mostrada na tela de categorias.
    /// </summary>
    public class CategoriesDelivery
    {
        public string Id { get; set; }

        public string Nome { get; set; }

        public Color BackgroundColor { get; set; }
    }
}
