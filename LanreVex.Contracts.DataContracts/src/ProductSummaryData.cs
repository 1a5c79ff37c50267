/*
 * Product summary for lists, giving type, category, unit and tax group as names rather than the
 * ids that ProductEditData carries.
 */
using System.Runtime.Serialization;

namespace LanreVex.Contracts.DataContracts
{
    [DataContract()]
    public class ProductSummaryData
    {
        [DataMember()]
        public int Id { get; set; }

        [DataMember()]
        public string Code { get; set; }

        [DataMember()]
        public string Name { get; set; }

        [DataMember()]
        public string TypeName { get; set; }

        [DataMember()]
        public string CategoryName { get; set; }

        [DataMember()]
        public string MeasurementUnitName { get; set; }
        [DataMember()]
        public string TaxGroupName { get; set; }
        /// <summary>
        /// TaxRate is decimal while PriceWithTax is float, so arithmetic mixing them needs an
        /// explicit cast.
        /// </summary>
        [DataMember()]
        public decimal TaxRate { get; set; }
        [DataMember()]
        public string ActivityStatus { get; set; }
        [DataMember()]
        public float PriceWithTax { get; set; }
    }
}
