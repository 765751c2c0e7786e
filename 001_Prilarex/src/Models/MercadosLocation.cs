namespace Prilarex.Models
{
    /// <summary>
    /// Item da coleção de endereços de mercados da resposta; nenhum membro é lido pelo app.
    /// </summary>
    public class MercadosLocation
    {
    }
}
