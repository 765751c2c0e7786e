namespace Prilarex.Models.CachesClass.Caches
{
    /// <summary>
    /// The customer's profile as cached for offline starts.
    /// </summary>
    public class UserCache
    {
        public string Nome { get; set; }
        public string Foto { get; set; }
        public string Email { get; set; }
        public string Celular { get; set; }
        public string Cep { get; set; }
        public string Cidade { get; set; }
        public string Estado { get; set; }
        public string Bairro { get; set; }
        public string Genero { get; set; }
        public string Data_nasc { get; set; }
        public string Data_cadastro { get; set; }
        public string Pontuacao { get; set; }
    }

    /// <summary>
    /// A club's details as cached.
    /// </summary>
    public class ClubesCache
    {
        public string Nome { get; set; }
        public string Descricao { get; set; }
        public string Foto { get; set; }
        public int Participando { get; set; }
    }

    /// <summary>
    /// An item of the shopping list as cached.
    /// </summary>
    public class ProdutoListaComprasCache
    {
    }
}
