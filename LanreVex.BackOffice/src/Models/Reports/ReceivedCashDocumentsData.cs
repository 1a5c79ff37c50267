/*
 * Row of the received cash documents report; JournalRef is computed from Year, DocTypeView and
 * JournalNum.
 */
namespace LanreVex.BackOffice.Models.Reports
{
    public class ReceivedCashDocumentsData
    {
        public string PaymentName { get; set; }
        public string Subject { get; set; }
        public string AcDocType { get; set; }
        public string DocTypeView { get; set; }
        public string AcDocTypeExt { get; set; }
        public string YearNoDocType { get; set; }
        public string JournalId { get; set; }
        public string JournalIdView { get; set; }
        public string CashregOpen { get; set; }
        public string CashregClose { get; set; }
        public string Shift { get; set; }

        public decimal Amount { get; set; }

        public int JournalNum { get; set; }
        public int Year { get; set; }

        /// <summary>
        /// Takes the last two digits of a four-digit Year: Year 1234, DocTypeView "X" and
        /// JournalNum 7 give "34-X-7". A Year below 1000 makes Substring throw
        /// ArgumentOutOfRangeException.
        /// </summary>
        public string JournalRef 
        { 
            get 
            {
                return Year.ToString().Substring(2, 2) + "-" + DocTypeView + "-" + JournalNum.ToString();
            } 
        } 
    } 
}
