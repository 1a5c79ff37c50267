namespace LanreVex.WebApiDomain.Models
{
    using System;

    /// <summary>
    /// Store movements between warehouse/resource
    /// </summary>
    public class VHfStockResWo
    {
        /// <summary>
        /// key - Always WO Key
        /// </summary>
        public string AcKey { get; set; } = null!;
        /// <summary>
        /// Line number under the work order key in AcKey.
        /// </summary>
        public int AnNo { get; set; }
        /// <summary>
        /// M - MP13 As Materials M
        /// P - Output                   
        /// 
        /// </summary>
        public string AcType { get; set; } = null!;
        /// <summary>
        /// Mandatory for M and P
        /// </summary>
        public string AcIdent { get; set; } = null!;
        /// <summary>
        /// Mandatory only for M (Store - Resource or Resource - WH)
        /// </summary>
        public string? AcWarehouse { get; set; }
        /// <summary>
        /// Quantity
        /// </summary>
        public decimal AnQty { get; set; }
        /// <summary>
        /// Audit user ids and times; AdDate below is the consumption date and is kept apart from
        /// these.
        /// </summary>
        public int? AnUserIns { get; set; }
        public DateTime? AdTimeIns { get; set; }
        public int? AnUserChg { get; set; }
        public DateTime? AdTimeChg { get; set; }
        /// <summary>
        /// Date of consumption
        /// </summary>
        public DateTime? AdDate { get; set; }
    }
}
