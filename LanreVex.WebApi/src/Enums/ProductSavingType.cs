/*
 * One-letter codes, "I" and "U", for the insert and update saving modes.
 */
namespace LanreVex.WebApi.Enums
{
    public class ProductSavingType
    {
		public const string Insert = "I";
		public const string Update = "U";
    }
}
