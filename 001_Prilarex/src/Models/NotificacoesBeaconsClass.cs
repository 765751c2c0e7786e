/*
 * Carries two strings, Notificacao and Mensagem, with no serializer attributes.
 */
namespace Prilarex.Models
{
    public class NotificacoesBeaconsClass
    {
        public string Notificacao { get; set; }
        public string Mensagem { get; set; }
    }
}
