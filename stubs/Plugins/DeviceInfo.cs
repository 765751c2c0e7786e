// Stand-in for Plugin.DeviceInfo.Abstractions: the platform and idiom of a device, which the app takes as parameter types.
namespace Plugin.DeviceInfo.Abstractions
{
    public enum Platform
    {
        Unknown,
        Android
    }

    public enum Idiom
    {
        Unknown,
        Phone
    }
}
