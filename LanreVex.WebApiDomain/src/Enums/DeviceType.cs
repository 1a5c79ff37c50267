/*
 * Numbers the client device kinds, starting at 1 for Android.
 */
namespace LanreVex.WebApiDomain.Enums
{
    public enum DeviceType
    {
        Android = 1,
        Asseco = 2,
        Web = 3
    }
}
