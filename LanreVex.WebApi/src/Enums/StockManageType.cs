/*
 * Defines the string codes "R" and "0" for managed and unmanaged stock.
 */
namespace LanreVex.WebApi.Enums
{
    public class StockManageType
    {
        public const string Manage = "R";
        public const string DontManage = "0";
    }
}
