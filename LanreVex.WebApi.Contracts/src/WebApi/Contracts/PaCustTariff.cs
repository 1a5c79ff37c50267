using System;

namespace LanreVex.WebApi.Contracts
{
    /// <summary>
    /// Represents a customer tariff in the Pantheon system.
    /// </summary>
    public class PaCustTariff
    {
        /// <summary>
        /// Gets or sets the customer tariff identifier.
        /// </summary>
        public string Accusttariff { get; set; }

        /// <summary>
        /// Gets or sets the customer tariff name.
        /// </summary>
        public string Acname { get; set; }

        /// <summary>
        /// Gets or sets the tax code.
        /// </summary>
        public string Acsetoftax { get; set; }

        /// <summary>
        /// Gets or sets the customer tariff rate.
        /// </summary>
        public decimal Anrate { get; set; }

        /// <summary>
        /// Gets or sets the account code for incoming bill.
        /// </summary>
        public string Acacctedchainvoincr { get; set; }

        /// <summary>
        /// Gets or sets the account code for bill.
        /// </summary>
        public string Acacctedchainvooutcr { get; set; }

        /// <summary>
        /// Gets or sets the excise percentage.
        /// </summary>
        public decimal Anexcisepercent { get; set; }

        /// <summary>
        /// Gets or sets the excise value.
        /// </summary>
        public decimal Anexcisevalue { get; set; }

        /// <summary>
        /// Gets or sets the group comment.
        /// </summary>
        public string Acpreloman { get; set; }

        /// <summary>
        /// Gets or sets the UM - order form.
        /// </summary>
        public string Acum { get; set; }

        /// <summary>
        /// Gets or sets the responsible unit.
        /// </summary>
        public string Acaffildept { get; set; }

        /// <summary>
        /// Gets or sets the time inserted.
        /// </summary>
        public DateTime? Adtimeins { get; set; }

        /// <summary>
        /// Gets or sets the inserted user identifier.
        /// </summary>
        public int? Anuserins { get; set; }

        /// <summary>
        /// Gets or sets the time of correction.
        /// </summary>
        public DateTime? Adtimechg { get; set; }

        /// <summary>
        /// Gets or sets the correction user identifier.
        /// </summary>
        public int? Anuserchg { get; set; }

        /// <summary>
        /// Gets or sets the description.
        /// </summary>
        public string Acdescr { get; set; }

        /// <summary>
        /// Gets or sets the structure equipment.
        /// </summary>
        public string AcEeequipment { get; set; }

        /// <summary>
        /// Gets or sets the record version ID.
        /// </summary>
        public int AnQid { get; set; }

        /// <summary>
        /// Gets or sets attribute disabled.
        /// </summary>
        public string AcDisabled { get; set; }

        /// <summary>
        /// Gets or sets the current superior customer tariff.
        /// </summary>
        public string AcSuperiorCustTariff { get; set; }

    }
}
