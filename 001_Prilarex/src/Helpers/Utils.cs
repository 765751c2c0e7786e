using System;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using FFImageLoading.Svg.Forms;
using Plugin.Permissions;
using Plugin.Permissions.Abstractions;
using Xamarin.Forms;

namespace Prilarex.Helpers
{
    public static class Utils
    {
        /// <summary>
        /// True when the permission is granted, asking the user for it when it is not yet.
        /// </summary>
        public static async Task<bool> CheckPermissions(Permission permission)
        {
            var status = await CrossPermissions.Current.CheckPermissionStatusAsync(permission);
            if (status != PermissionStatus.Granted)
            {
                var results = await CrossPermissions.Current.RequestPermissionsAsync(permission);
                status = results[permission];
            }
            return status == PermissionStatus.Granted;
        }

        /// <summary>
        /// The back end toggles the like, and so does the heart.
        /// </summary>
        public static void ToggleLike(SvgCachedImage like)
        {
            like.Source = like.Source is FileImageSource file && file.File == "heartliked.svg" ? "heartunliked.svg" : "heartliked.svg";
        }

        /// <summary>
        /// An offer row's － or ＋, after its bound command has sent the new count: the count
        /// beside the button shows one less or one more, never less than 1, and through its
        /// two-way binding the row keeps it for the next tap.
        /// </summary>
        public static void ChangeQuantity(object button, int step)
        {
            var quantity = ((Layout<View>)((Button)button).Parent).Children.OfType<Label>().First();
            quantity.Text = Math.Max(double.Parse(quantity.Text, CultureInfo.InvariantCulture) + step, 1).ToString(CultureInfo.InvariantCulture);
        }
    }
}
