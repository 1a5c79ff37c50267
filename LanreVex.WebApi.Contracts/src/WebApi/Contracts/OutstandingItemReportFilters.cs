/*
 * Constant sets for outstanding-item and debt-structure reports: report variants, subject kinds,
 * item kinds and report codes. AccountCardSearch is the paged filter for account card queries.
 */
using LanreVex.WebApi.Contracts.Enums;
using System;
using System.Collections.Generic;

namespace LanreVex.WebApi.Contracts
{
    public sealed class DebtStructureReportType
    {
        public const string Details = "Details";
        public const string Summary = "Summary";
    }

    /// <summary>
    /// BuyersSuppliers uses the digit "0" while the other two use letters.
    /// </summary>
    public sealed class DebtStructureType
    {
        public const string BuyersSuppliers = "0";
        public const string Buyers = "K";
        public const string Suppliers = "D";
    }

    /// <summary>
    /// All filters are optional. The dates are nullable, and SelectedAccounts is null unless set,
    /// which is distinct from an empty list.
    /// </summary>
    public class AccountCardSearch : PagedRequest
    {
        public string AcKey { get; set; }
        public DateTime? DateFrom { get; set; }
        public DateTime? DateTo { get; set; }
        public string SubjectId { get; set; }
        public List<string> SelectedAccounts { get; set; }
        public string Department { get; set; }
        public string CostDrv { get; set; }
        public string DateFormat { get; set; }
    }
    
    public sealed class OutstandingItemType
    {
        public const string Open = "open";
        public const string Due = "due";
    }


    public sealed class OutstandingItemReportType
    {
        public const string Report08p = "08P";
        public const string Report32q = "32Q";
    }

    /// <summary>
    /// These subject kinds are ints 0 to 2, unlike the string codes in DebtStructureType.
    /// </summary>
    public sealed class OutstandingItemSubjectType
    {
        public const int Buyers = 0;
        public const int Suppliers = 1;
        public const int All = 2;
    }

}
