// Stand-in for FFImageLoading.Forms.Platform's CachedImageRenderer: CachedImage is an Image, drawn by the Image renderer, so there is nothing to register.
namespace FFImageLoading.Forms.Platform
{
    public static class CachedImageRenderer
    {
        public static void Init(bool enableFastRenderer)
        {
        }
    }
}
