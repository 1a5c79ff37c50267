/*
 * Holds an integer enum of save actions for an invoice form, each pairing a save with one
 * follow-up step, and string keys naming invoice kinds.
 */
using System;

namespace LanreVex.BackOffice.Enums
{
    /// <summary>
    /// Each value is set explicitly, 1 through 14, with no gaps, so a default zero value matches no
    /// member.
    /// </summary>
    public enum InvoiceSaveType
    {
        Save = 1,

        SaveAndPrint = 2,

        SaveAndNew = 3,

        SaveAndClose = 4,

        SaveAndPrintOrderForm = 5,

        SaveAndChangeCurrency = 6,

        SaveAndChangeFxRate = 7,

        SaveAndPreview = 8,

        SaveAndCreateDocument = 9,

        SaveAndAddIdent = 10,

        SaveAndConfirm = 11,

        SaveAndCheckForSerials = 12,

        SaveAndLoadPackedGoods = 13,

        SaveAndAddFile = 14
    }

    public static class InvoiceType
    {
        public const String POS = "POS";
        public const String Wholesale = "Wholesale";
        public const String ReceivedBills = "ReceivedBills";
        public const String OrderBuyer = "OrderBuyer";
    }
}
