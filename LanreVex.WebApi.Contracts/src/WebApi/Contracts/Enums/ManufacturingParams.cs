/*
 * Parameter names for work orders, views and reports. They are static readonly strings rather than
 * constants, so they cannot be used as switch case labels.
 */
namespace LanreVex.WebApi.Contracts.Enums
{
    public sealed class ManufacturingParams
    {
        public static readonly string WOProdType = "WOProdType";
        /// <summary>
        /// Some values drop the Parameter suffix of their member name; for example, WOKeyParameter
        /// is "WOKey".
        /// </summary>
        public static readonly string WOKeyParameter = "WOKey";
        public static readonly string WONoParameter = "WONo";
        public static readonly string WOResursParameter = "WOResurs";
        public static readonly string ParentWOKeyParameter = "ParentWOKey";

        public static readonly string ViewType = "ViewType";

        public static readonly string ReportKey = "ReportKey";
    }
}
