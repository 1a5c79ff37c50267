/*
 * Holds one subject row for an import, mostly as strings, with an int Id and a HasErrors flag
 * carried alongside the data.
 */
namespace LanreVex.WebApi.Contracts
{
    public class ImportSubject
    {
        public int Id { get; set; }
        public string AcSubject { get; set; }
        public string AcName2 { get; set; }
        public string AcName3 { get; set; }
        public string AcSKIS { get; set; }
        public string AcActivityCode { get; set; }
        public string AcVatCodePrefix { get; set; }
        public string AcCode { get; set; }
        public string AcPincodePrefix { get; set; }
        public string AcPin { get; set; }
        public string AcRegNo { get; set; }
        public string AcIbanprefix { get; set; }
        public string AcSwiftcode { get; set; }
        /// <summary>
        /// Starts as "T" when a new instance is made; every other string here starts as null.
        /// </summary>
        public string AcActive { get; set; } = "T";
        /// <summary>
        /// Role fields such as AcBuyer and AcSupplier are strings, not bools, so the codes they
        /// accept are set by the reader.
        /// </summary>
        public string AcBuyer { get; set; }
        public string AcSupplier { get; set; }
        public string AcBank { get; set; }
        public string AcMunicipality { get; set; }
        public string AcWarehouse { get; set; }
        public string AcDept { get; set; }
        public string AcAddress { get; set; }
        public string AcCountry { get; set; }
        public string AcPost { get; set; }
        public string AcPhone { get; set; }
        public string AcFax { get; set; }
        public string AcXmldocType { get; set; }
        public string AcWayOfSale { get; set; }
        public string AcSuppSaleMet { get; set; }
        public bool HasErrors { get; set; }
    }
}
