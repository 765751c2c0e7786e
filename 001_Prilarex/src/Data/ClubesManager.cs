namespace Prilarex.Data
{
    /// <summary>
    /// The clubs' data calls; the club screens add the members they call.
    /// </summary>
    public class ClubesManager
    {
    }
}
