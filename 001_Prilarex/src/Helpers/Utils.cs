using System.Threading.Tasks;
using Plugin.Permissions;
using Plugin.Permissions.Abstractions;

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
    }
}
