// Stand-in for ImageCircle.Forms.Plugin.Droid's ImageCircleRenderer.Init: CircleImage is an Image, drawn by the Image renderer, so there is nothing to register.
namespace ImageCircle.Forms.Plugin.Droid
{
    public static class ImageCircleRenderer
    {
        public static void Init()
        {
        }
    }
}
