/*
 * One performed task row: customer, case, type and description, time and optional points, plus
 * invoice state with its number and date.
 */
using System;
using System.Web;
using System.ComponentModel.DataAnnotations;

namespace LanreVex.WebApi.Contracts
{
    public class PerformedTaskItem
    {
        public int Id { get; set; }
        public int CalendarQId { get; set; }
        public string Customer { get; set; }
        public string Case { get; set; }
        public DateTime? Date { get; set; }
        public string Type { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// Non-nullable decimal, so an absent time reads as 0, while Points stays null when unset.
        /// </summary>
        public decimal Time { get; set; }
        public decimal? Points { get; set; }
        public bool IsInvoiced { get; set; }
        public int AnNo { get; set; }
        public string Note { get; set; }
        public string Item { get; set; }
        public string DocType { get; set; }

        public string LinkedTaskItem { get; set; }

        public string LinkedTaskItemName { get; set; }

        public string InvoiceNumber { get; set; }

        /// <summary>
        /// Nullable, so it is null when the task has no invoice date.
        /// </summary>
        public DateTime? InvoiceDate { get; set; }
    }
}
