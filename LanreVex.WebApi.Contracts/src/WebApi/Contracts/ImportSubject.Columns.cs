namespace LanreVex.WebApi.Contracts
{
    /// <summary>
    /// Represents a subject/partner for import operations.
    /// </summary>
    public class ImportSubject
    {
        /// <summary>
        /// Gets or sets the ID of Subject.
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// Gets or sets the AcSubject.
        /// </summary>
        public string AcSubject { get; set; }

        /// <summary>
        /// Gets or sets the AcName2.
        /// </summary>
        public string AcName2 { get; set; }

        /// <summary>
        /// AcName3 is not in use.
        /// </summary>
        public string AcName3 { get; set; }

        /// <summary>
        /// CrnPo.
        /// </summary>
        public string AcSKIS { get; set; }

        /// <summary>
        /// SifPLD.
        /// </summary>
        public string AcActivityCode { get; set; }

        /// <summary>
        /// Prefix from the vat code.
        /// </summary>
        public string AcVatCodePrefix { get; set; }

        /// <summary>
        /// Numeric portion of the vat code without the prefix.
        /// </summary>
        public string AcCode { get; set; }

        /// <summary>
        /// Prefix from the PIN code.
        /// </summary>
        public string AcPincodePrefix { get; set; }

        /// <summary>
        /// Numeric portion of the PIN code without the prefix.
        /// </summary>
        public string AcPin { get; set; }

        /// <summary>
        /// MatBroj.
        /// </summary>
        public string AcRegNo { get; set; }

        /// <summary>
        /// Prefix from the IBAN code.
        /// </summary>
        public string AcIbanprefix { get; set; }

        /// <summary>
        /// SiftBan.
        /// </summary>
        public string AcSwiftcode { get; set; }

        /// <summary>
        /// AkoBuyer - Determines whether the subject is buyer.
        /// </summary>
        public string AcBuyer { get; set; }

        /// <summary>
        /// AkoSupplier - determines whether the subject is supplier.
        /// </summary>
        public string AcSupplier { get; set; }

        /// <summary>
        /// MesBanke.
        /// </summary>
        public string AcBank { get; set; }

        /// <summary>
        /// MesStan.
        /// </summary>
        public string AcMunicipality { get; set; }

        /// <summary>
        /// SifSkl.
        /// </summary>
        public string AcWarehouse { get; set; }

        /// <summary>
        /// SifOdj.
        /// </summary>
        public string AcDept { get; set; }

        /// <summary>
        /// AkoAktivan.
        /// </summary>
        public string AcActive { get; set; } = "T";

        /// <summary>
        /// Address.
        /// </summary>
        public string AcAddress { get; set; }

        /// <summary>
        /// DrzSif.
        /// </summary>
        public string AcCountry { get; set; }

        /// <summary>
        /// PosBroj.
        /// </summary>
        public string AcPost { get; set; }

        /// <summary>
        /// Telefon.
        /// </summary>
        public string AcPhone { get; set; }

        /// <summary>
        /// Fax.
        /// </summary>
        public string AcFax { get; set; }

        /// <summary>
        /// Not in use..
        /// </summary>
        public string AcXmldocType { get; set; }

        /// <summary>
        /// AcSwayOfSale.
        /// </summary>
        public string AcWayOfSale { get; set; }

        /// <summary>
        /// AcSuppSaleMet.
        /// </summary>
        public string AcSuppSaleMet { get; set; }

        /// <summary>
        /// TRUE - if subject import has errors.
        /// </summary>
        public bool HasErrors { get; set; }
    }
}
