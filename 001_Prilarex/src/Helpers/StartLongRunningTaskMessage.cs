/*
 * Three empty classes with only parameterless constructors; they carry no data, so only their type
 * tells them apart.
 */
namespace Prilarex.Helpers
{
    public class StartLongRunningTaskMessage
    {
        public StartLongRunningTaskMessage()
        {
        }
    }
    public class StopLoader
    {
        public StopLoader()
        {
        }
    }
    public class StopLongRunningTaskMessage
    {
        public StopLongRunningTaskMessage()
        {
        }
    }
}
