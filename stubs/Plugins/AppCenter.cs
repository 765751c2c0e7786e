// Stand-in for Microsoft.AppCenter's Analytics and Crashes: events and handled errors go to the device log (the console's error stream).
using System;
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.AppCenter.Analytics
{
    public static class Analytics
    {
        /// <summary>
        /// Nothing is truncated here; App Center cuts long names and values and keeps at most
        /// twenty properties.
        /// </summary>
        public static void TrackEvent(string name, IDictionary<string, string> properties = null) =>
            Console.Error.WriteLine("I/Analytics: " + name + Log.Format(properties));
    }
}

namespace Microsoft.AppCenter.Crashes
{
    public static class Crashes
    {
        public static void TrackError(Exception exception, IDictionary<string, string> properties = null) =>
            Console.Error.WriteLine("E/Crashes: " + exception.GetType().FullName + ": " + exception.Message + Log.Format(properties));
    }
}

namespace Microsoft.AppCenter
{
    static class Log
    {
        internal static string Format(IDictionary<string, string> properties) =>
            properties == null || properties.Count == 0
                ? string.Empty
                : " {" + string.Join(", ", properties.Select(property => property.Key + "=" + property.Value)) + "}";
    }
}
