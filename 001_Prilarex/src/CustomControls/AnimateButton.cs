/*
 * Button that, when clicked, grows to 1.2 times its size and shrinks back, each step taking 75
 * milliseconds.
 */
using System;
using Xamarin.Forms;


namespace Prilarex.CustomControls
{
    public class AnimateButton : FlatButtonLista
    {
        public AnimateButton()
        {

            // Any exception from the cast or either animation is caught and discarded inside the
            // async handler.
            this.Clicked += async (sender, e) =>
            {
                try
                {
                    var btn = (AnimateButton)sender;
                    await btn.ScaleTo(1.2, 75);
                    await btn.ScaleTo(1, 75);
                }
                catch (Exception)
                {

                }
            };

        }
    }
}
