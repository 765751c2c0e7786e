namespace Prilarex.Models
{
    /// <summary>
    /// Definição da Classe de usuário.
    /// </summary>
    public class User
    {
        /// <summary>
        /// Id vem da pre tabela cadastro.
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// Nome de usuário
        /// </summary>
        public string UserName { get; set; }

        /// <summary>
        /// Primeiro nome do usuário
        /// </summary>
        public string FirstName { get; set; }

        /// <summary>
        /// Sobrenome do usuário
        /// </summary>
        public string LastName { get; set; }

        /// <summary>
        /// Email do usuário
        /// </summary>
        public string Email { get; set; }
    }
}
