/*
 * Holds the single serial number code: N for not serial.
 */
namespace LanreVex.WebApi.Enums
{
    public static class SerialNoType
    {
        public const string NotSerial = "N";
    }
}
