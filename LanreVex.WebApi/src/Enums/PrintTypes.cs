/*
 * Holds string codes for print types; each constant name repeats its value, and one code, 39J, is
 * not purely numeric.
 */
namespace LanreVex.WebApi.Enums
{
    public static class PrintTypes
    {
        public const string Type391 = "391";
        public const string Type394 = "394";
        public const string Type39J = "39J";
        public const string Type392 = "392";
        public const string Type393 = "393";
    }
}
