namespace Prilarex.Models
{
    /// <summary>
    /// Fazendo o upload da foto de perfil no sistema
    /// </summary>
    public class UploadFotoClass
    {
        /// <summary>
        /// O campo foto é preenchido com o nome da foto que é recebido em um caminho BASE para busca 
        /// no servidor.
        /// </summary>
        public string Foto { get; set; }

        /// <summary>
        /// O campo image é o byte[] da foto em si, que será transformada em base 64 para envio para o banco de dados.
        /// </summary>
        public byte[] Image { get; set; }

        /// <summary>
        /// O campo mensagem demonstrará qualquer retorno do serviço.
        /// </summary>
        public string Mensagem { get; set; }
    }
}
