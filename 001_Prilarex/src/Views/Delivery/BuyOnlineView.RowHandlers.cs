using System;
using FFImageLoading.Svg.Forms;
using Prilarex.Helpers;
using Xamarin.Forms;

namespace Prilarex.Views.Delivery
{
    /// <summary>
    /// The row template's handlers (the template is in BuyOnlineView.RowTemplate.cs): the bound
    /// commands do the work, the heart follows the like and the count follows －/＋.
    /// </summary>
    public partial class BuyOnlineView : ContentPage
    {
        private void WideButton1_Clicked(object sender, EventArgs e)
        {
        }

        private void WideButton2_Clicked(object sender, EventArgs e)
        {
        }

        private void BtnDiminuir1_Clicked(object sender, EventArgs e) => Utils.ChangeQuantity(sender, -1);

        private void BtnAumentar1_Clicked(object sender, EventArgs e) => Utils.ChangeQuantity(sender, 1);

        private void BtnDiminuir2_Clicked(object sender, EventArgs e) => Utils.ChangeQuantity(sender, -1);

        private void BtnAumentar2_Clicked(object sender, EventArgs e) => Utils.ChangeQuantity(sender, 1);

        private void Like1(object sender, EventArgs e) => Utils.ToggleLike((SvgCachedImage)sender);

        private void Like2(object sender, EventArgs e) => Utils.ToggleLike((SvgCachedImage)sender);
    }
}
