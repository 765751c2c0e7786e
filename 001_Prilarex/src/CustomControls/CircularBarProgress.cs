/*
 * Draws the loader ring as one image inside a grid and turns it as Progress changes. The image is
 * loaded once in the constructor, and later only its rotation changes.
 */
using Xamarin.Forms;

namespace Prilarex.CustomControls
{
    /// <summary>
    /// The radar's outer ring: the ring image turns with Progress (0 to 1, a full turn at 1).
    /// </summary>
    public class CircularBarProgress : Grid
    {
        View background;

        public CircularBarProgress()
        {
            background = CreateImage("loaderfora");
        }

        private View CreateImage(string name)
        {
            var image = new Image();
            // The name is a platform resource file, so "loaderfora.png" has to exist in each
            // platform's resources.
            image.Source = ImageSource.FromFile(name + ".png");

            Children.Add(image);

            return image;
        }

        /// <summary>
        /// The default is 0, so the ring starts unrotated until a value is set or bound.
        /// </summary>
        public static BindableProperty ProgressProperty = BindableProperty.Create("Progress", typeof(double), typeof(CircularBarProgress),
            0d, propertyChanged: ProgressChanged);

        private static void ProgressChanged(BindableObject bindable, object oldValue, object newValue)
        {
            // Progress is clamped before use, so 0.25 turns the ring 90 degrees, and -1 or 3 give
            // 0 and 360 degrees.
            var progress = (double)newValue;
            (bindable as CircularBarProgress).background.Rotation = 360 * (progress < 0 ? 0 : progress > 1 ? 1 : progress);
        }

        public double Progress
        {
            get { return (double)GetValue(ProgressProperty); }
            set { SetValue(ProgressProperty, value); }
        }
    }
}
