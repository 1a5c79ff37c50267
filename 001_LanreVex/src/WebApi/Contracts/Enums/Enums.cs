/*
 * Groups fixed string codes and parameter names as constants in plain classes that carry no state.
 * The const fields are copied into calling code at compile time, so changing one of their values
 * needs callers to be rebuilt; ManufacturingParams uses static readonly fields instead, which are
 * read at run time.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Libs;

namespace LanreVex.WebApi.Contracts.Enums
{
    public class WoExToolTable
    {
        public const string WOExItemTools = "T";
        public const string WOExItemToolsSml = "S";
    }

    public class DocumentTypeMoveAcType
    {
        /// <summary>
        /// Eleven single-letter codes; each letter appears once, so a code maps back to exactly one
        /// name.
        /// </summary>
        public const string IssueFromWarehouse = "A";
        public const string IssueScrap = "B";
        public const string IssueWaste = "C";
        public const string ReceiveToWarehouse = "D";
        public const string ReceiveScrap = "E";
        public const string ReceiveWaste = "F";
        public const string ReceiveIssuedScrap = "G";
        public const string NegativeIssueFromWarehouse = "M";
        public const string NegativeIssueOfScrapFromWarehouse = "N";
        public const string NegativeIssueOfWasteFromWarehouse = "O" ;
        public const string ReceiveScrapIntoRepair = "R";
    }

    public sealed class ManufacturingParams
    {
        /// <summary>
        /// An instance has no instance members, so all values are reached through the type.
        /// </summary>
        public ManufacturingParams() { }
        public static readonly string WOProdType = "WOProdType";
        public static readonly string WOKeyParameter = "WOKey";
        public static readonly string WONoParameter = "WONo";
        public static readonly string WOResursParameter = "WOResurs";
        public static readonly string ParentWOKeyParameter = "ParentWOKey";
        public static readonly string ViewType = "ViewType";
    }

    public class ValidType
    {
        public const string Day = "D";
        public const string Week = "W";
        public const string Year = "Y";
    }

    public class WorkRegEventType
    {
        /// <summary>
        /// Work codes all begin with W and operation codes with O, eight codes in all.
        /// </summary>
        public const string WorkActivate = "WA";
        public const string WorkPause = "WP";
        public const string WorkContinue = "WC";
        public const string WorkDone = "WD";
        public const string OperationStart = "OB";
        public const string OperationPause = "OP";
        public const string OperationContinue = "OC";
        public const string OperationEnd = "OE";
    }
}
