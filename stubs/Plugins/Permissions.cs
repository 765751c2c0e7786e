// Stand-in for Plugin.Permissions: checks and requests the Android permissions behind each permission through the current activity.
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Plugin.CurrentActivity;
using Plugin.Permissions.Abstractions;
using AndroidPermission = Android.Content.PM.Permission;

namespace Plugin.Permissions.Abstractions
{
    public enum Permission
    {
        Camera,
        Location,
        Photos
    }

    public enum PermissionStatus
    {
        Denied,
        Granted,
        Unknown
    }
}

namespace Plugin.Permissions
{
    public static class CrossPermissions
    {
        public static PermissionsImplementation Current => PermissionsImplementation.Current;
    }

    public class PermissionsImplementation
    {
        const int RequestCode = 25;

        public static PermissionsImplementation Current { get; } = new PermissionsImplementation();

        TaskCompletionSource<Dictionary<string, AndroidPermission>> pendingRequest;

        public Task<PermissionStatus> CheckPermissionStatusAsync(Permission permission)
        {
            var context = CrossCurrentActivity.Current.Activity ?? Android.App.Application.Context;
            return Task.FromResult(StatusOf(AndroidNames(permission).Select(context.CheckSelfPermission)));
        }

        public Task<bool> ShouldShowRequestPermissionRationaleAsync(Permission permission)
        {
            var activity = CrossCurrentActivity.Current.Activity;
            return Task.FromResult(activity != null && AndroidNames(permission).Any(activity.ShouldShowRequestPermissionRationale));
        }

        public async Task<Dictionary<Permission, PermissionStatus>> RequestPermissionsAsync(params Permission[] permissions)
        {
            var activity = CrossCurrentActivity.Current.Activity;
            if (activity == null)
                return permissions.ToDictionary(permission => permission, permission => PermissionStatus.Unknown);

            pendingRequest = new TaskCompletionSource<Dictionary<string, AndroidPermission>>();
            // Every named permission is requested here, granted or not, whereas the plugin first
            // checks each one and asks only for those not yet granted.
            activity.RequestPermissions(permissions.SelectMany(AndroidNames).Distinct().ToArray(), RequestCode);
            var results = await pendingRequest.Task;
            return permissions.ToDictionary(permission => permission, permission => StatusOf(AndroidNames(permission)
                .Select(name => results.TryGetValue(name, out var result) ? result : AndroidPermission.Denied)));
        }

        public void OnRequestPermissionsResult(int requestCode, string[] permissions, AndroidPermission[] grantResults)
        {
            if (requestCode != RequestCode || pendingRequest == null)
                return;
            var results = new Dictionary<string, AndroidPermission>();
            for (var i = 0; i < permissions.Length; i++)
                results[permissions[i]] = grantResults[i];
            pendingRequest.TrySetResult(results);
        }

        static string[] AndroidNames(Permission permission)
        {
            switch (permission)
            {
                case Permission.Camera:
                    return new[] { "android.permission.CAMERA" };
                case Permission.Photos:
                    return new[] { "android.permission.READ_EXTERNAL_STORAGE" };
                default:
                    return new[] { "android.permission.ACCESS_COARSE_LOCATION", "android.permission.ACCESS_FINE_LOCATION" };
            }
        }

        static PermissionStatus StatusOf(IEnumerable<AndroidPermission> results) =>
            results.All(result => result == AndroidPermission.Granted) ? PermissionStatus.Granted : PermissionStatus.Denied;
    }
}
