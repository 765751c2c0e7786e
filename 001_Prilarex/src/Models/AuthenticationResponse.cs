namespace Prilarex.Models
{
    /// <summary>
    /// Resposta de IAuthenticationService.Authenticate/Register/RegisterAgain; nenhum membro é lido pelo app.
    /// </summary>
    public class AuthenticationResponse
    {
    }
}
