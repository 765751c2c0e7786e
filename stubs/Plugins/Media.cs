// Stand-in for Plugin.Media: the device's camera and gallery hand over the image file named by PRILAREX_PHOTO, or nothing (null) when it names none, as when the user cancels.
using System;
using System.IO;
using System.Threading.Tasks;
using Plugin.Media.Abstractions;

namespace Plugin.Media.Abstractions
{
    public enum PhotoSize
    {
        Medium
    }

    public class StoreCameraMediaOptions
    {
        public PhotoSize PhotoSize { get; set; }
    }

    public class PickMediaOptions
    {
        public PhotoSize PhotoSize { get; set; }
    }

    public class MediaFile : IDisposable
    {
        bool disposed;

        public MediaFile(string path)
        {
            Path = path;
        }

        public string Path { get; }

        public Stream GetStream()
        {
            if (disposed)
                throw new ObjectDisposedException(nameof(MediaFile));
            return File.OpenRead(Path);
        }

        public void Dispose() => disposed = true;
    }
}

namespace Plugin.Media
{
    public static class CrossMedia
    {
        public static MediaImplementation Current { get; } = new MediaImplementation();
    }

    public class MediaImplementation
    {
        public Task<bool> Initialize() => Task.FromResult(true);

        /// <summary>
        /// These are fixed at true here, whereas the plugin asks the device.
        /// </summary>
        public bool IsCameraAvailable => true;
        public bool IsTakePhotoSupported => true;
        public bool IsPickPhotoSupported => true;

        /// <summary>
        /// The options are ignored, so nothing is resized; the plugin shrinks a Medium photo to
        /// half its size.
        /// </summary>
        public Task<MediaFile> TakePhotoAsync(StoreCameraMediaOptions options) => Task.FromResult(HandedOverFile());

        public Task<MediaFile> PickPhotoAsync(PickMediaOptions options) => Task.FromResult(HandedOverFile());

        static MediaFile HandedOverFile()
        {
            var path = Environment.GetEnvironmentVariable("PRILAREX_PHOTO");
            return string.IsNullOrEmpty(path) ? null : new MediaFile(path);
        }
    }
}
