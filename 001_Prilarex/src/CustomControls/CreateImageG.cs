using Xamarin.Forms;

namespace Prilarex.CustomControls
{
    /// <summary>
    /// Shows the image "radarcentro.png" in the middle of the radar's loader.
    /// </summary>
    public class CreateImageG : Grid
    {
        View backgroundG;
        public CreateImageG()
        {
            backgroundG = CreateImage("radarcentro");
        }

        private View CreateImage(string name)
        {
            var image = new Image();
            image.Source = ImageSource.FromFile(name + ".png");

            Children.Add(image);

            return image;
        }
    }
}
