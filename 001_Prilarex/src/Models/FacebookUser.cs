namespace Prilarex.Models
{
    /// <summary>
    /// The user a Facebook login hands back.
    /// </summary>
    public class FacebookUser
    {
    }
}
