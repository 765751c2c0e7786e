namespace Prilarex.Interfaces
{
    /// <summary>
    /// The sender type of the "STT" message that carries recognised speech.
    /// </summary>
    public interface IMessageSender
    {
    }
}
