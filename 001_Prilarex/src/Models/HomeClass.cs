namespace Prilarex.Models
{
    /// <summary>
    /// Ofertas e banners da home guardados na resposta; nenhum membro é lido pelo app.
    /// </summary>
    public class HomeClass
    {
        public class Ofertas
        {
        }

        public class BannerHome
        {
        }
    }
}
