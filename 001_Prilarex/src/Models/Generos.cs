namespace Prilarex.Models
{
    /// <summary>
    /// Opção do seletor de gênero do perfil.
    /// </summary>
    public class Generos
    {
        public int Key { get; set; }

        public string Value { get; set; }
    }
}
