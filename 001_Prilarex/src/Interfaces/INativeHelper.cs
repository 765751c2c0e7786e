/*
 * Lets shared code ask the platform to close the app.
 */
namespace Prilarex.Interfaces
{
    public interface INativeHelper
    {
        void CloseApp();
    }
}
