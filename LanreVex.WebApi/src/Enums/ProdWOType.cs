/*
 * Defines three single-letter string codes; the third is named for both of the others.
 */
namespace LanreVex.WebApi.Enums
{
    public class ProdWOType
    {
        public const string SE = "S";
        public const string MF = "M";
        public const string Both = "X";

    }
}
