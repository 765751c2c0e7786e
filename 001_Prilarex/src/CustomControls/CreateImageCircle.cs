/*
 * Grid whose constructor adds one image, loaded from carrinho.png, as its only child.
 */
using Xamarin.Forms;

namespace Prilarex.CustomControls
{
    public class CreateImageCircle : Grid
    {
        View backgroundG;
        public CreateImageCircle()
        {
           
            backgroundG = CreateImage("carrinho");
        }

        /// <summary>
        /// Appends ".png" to the name and adds the image to the grid before returning it.
        /// </summary>
        private View CreateImage(string name)
        {
            var image = new Image();
            image.Source = ImageSource.FromFile(name + ".png");

            Children.Add(image);

            return image;
        }
    }
}
