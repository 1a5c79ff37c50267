/*
 * Generic page of results: the items, a total item count and double-precision sums of amount, VAT
 * and amount with VAT, all marked as DataContract members.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LanreVex.Contracts.DataContracts
{
    [DataContract()]
    public class PagedResponseData<T>
    {
        [DataMember()]
        public IEnumerable<T> Items { get; set; }

        [DataMember()]
        public int TotalItems { get; set; }

        [DataMember()]
        public double SumAmount { get; set; }

        [DataMember()]
        public double SumVat { get; set; }

        [DataMember()]
        public double SumAmountWithVat { get; set; }
    }
}
