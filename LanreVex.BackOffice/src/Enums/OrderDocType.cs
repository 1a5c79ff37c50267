/*
 * Four-digit string codes, leading zeros kept, for proforma invoice and calendar order documents.
 */
namespace LanreVex.BackOffice.Enums
{
    public static class OrderDocType
    {
        public const string ProformaInvoice = "0100";
        public const string Calendar = "0110";
    }
}
