/*
 * String codes for fiscal payment groups, split into a cash list and a non-cash list, with a
 * lookup that picks a list from a one-letter document type. Order appears in both lists.
 */
using System.Collections.Generic;

namespace LanreVex.WebApi.Contracts.Enums
{
    public class FiscalGroupMnType
    {
        public const string Banknote = "BANKNOTE";
        public const string Card = "CARD";
        public const string BusinessCard = "BUSINESSCARD";
        public const string Svoucher = "SVOUCHER";
        public const string Company = "COMPANY";
        public const string Order = "ORDER";
        public const string Advance = "ADVANCE";
        public const string Account = "ACCOUNT";
        public const string Factoring = "FACTORING";
        public const string Other = "OTHER";
        public const string OtherCash = "OTHER-CASH";

        /// <summary>
        /// A mutable static field: the list is shared by every caller of GetGroupTypesByDocType.
        /// </summary>
        public static List<string> CashGroupTypes = new List<string> {
             Banknote, Card, Order, OtherCash
        };

        public static List<string> NonCashGroupTypes = new List<string> {
            BusinessCard, Svoucher, Company, Order, Advance, Account, Factoring, Other
        };

        /// <summary>
        /// Returns the shared static list itself, not a copy, so an Add or Remove by one caller is
        /// seen by all later callers.
        /// </summary>
        public static List<string> GetGroupTypesByDocType(string docType)
        {
            // Matching is exact and case-sensitive: "M" gives the four cash codes and "I" gives
            // the eight non-cash codes, while "m" matches neither.
            if (docType == "M")
                return CashGroupTypes;
            else if (docType == "I")
                return NonCashGroupTypes;

            // Any other value, null included, gets a fresh empty list instead of an exception.
            return new List<string>();
        }
    }
}
