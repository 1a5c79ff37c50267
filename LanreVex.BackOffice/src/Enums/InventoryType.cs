/*
 * Holds one-letter codes for inventory excess and shortage as static fields.
 */
namespace LanreVex.BackOffice.Enums
{
    public static class InventoryType
    {
        public static string Excess = "E";
        public static string Shortage = "S";

    }
}
