/*
 * One-letter codes that tell fixed assets apart from small inventory items.
 */
namespace LanreVex.BackOffice.Enums
{
    public static class InventoryFixedAssetsType
    {
        public const string FixedAssets = "O";  // osnovna sedtva
        public const string SmallInventory = "D";// sitan inventar
    }
}
