/*
 * Device kinds numbered 1 to 3, each with a Description equal to its member name.
 */
using System.ComponentModel;

namespace LanreVex.WebApiDomain.Enums
{
    public enum DeviceType
    {
        [Description("Android")]Android = 1,
        [Description("Syvafen")] Syvafen = 2,
        [Description("Web")] Web = 3,
    }
}
