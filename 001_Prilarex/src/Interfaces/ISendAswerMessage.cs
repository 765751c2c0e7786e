/*
 * One method that takes a message text; each implementation decides how to handle it.
 */
namespace Prilarex.Interfaces
{
    public interface ISendAswerMessage
    {
        void MessageAswer(string message);
    }
}
