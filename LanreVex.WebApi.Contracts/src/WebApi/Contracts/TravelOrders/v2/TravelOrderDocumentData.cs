/*
 * One document tied to a travel order: numeric Id, key and display key, date, user, status code
 * and status name, and a deletion flag.
 */
using System;

namespace LanreVex.WebApi.Contracts.TravelOrders.v2
{
    public class TravelOrderDocumentData
    {
        public int Id { get; set; }
        public string AcKey { get; set; }
        public string AcKeyView { get; set; }
        public DateTime? Date { get; set; }
        public string User { get; set; }
        public string Status { get; set; }
        public string StatusName { get; set; }
        public bool IsDeleted { get; set; }
    }
}
