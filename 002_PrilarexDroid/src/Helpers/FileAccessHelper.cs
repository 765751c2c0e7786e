using System.IO;

namespace Prilarex.Droid.Helpers
{
    public static class FileAccessHelper
    {
        /// <summary>
        /// A file in the app's own data folder.
        /// </summary>
        public static string GetLocalFilePath(string filename) =>
            Path.Combine(Android.App.Application.Context.FilesDir.AbsolutePath, filename);
    }
}
