using System;

namespace LanreVex.WebApi.Contracts
{
    /// <summary>
    /// Represents a person's residence address.
    /// </summary>
    public class PersonResidence
    {
        /// <summary>
        /// Gets or sets the unique identifier for this residence record.
        /// </summary>
        public int AnQid { get; set; }

        /// <summary>
        /// Gets or sets the number of the residence record for the employee.
        /// </summary>
        public int AnNo { get; set; }

        /// <summary>
        /// Gets or sets the employee identification.
        /// </summary>
        public string Worker { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the record is active (true) or for archive only (false).
        /// </summary>
        public bool Active { get; set; }

        /// <summary>
        /// Gets or sets the street and house number of the residence address.
        /// </summary>
        public string Street { get; set; }

        /// <summary>
        /// Gets or sets the post code of the residence address.
        /// </summary>
        public string Post { get; set; }

        /// <summary>
        /// Gets or sets the city of the residence address.
        /// </summary>
        public string City { get; set; }

        /// <summary>
        /// Gets or sets the country code of the residence address.
        /// </summary>
        public string Country { get; set; }

        /// <summary>
        /// Gets or sets the date from which the temporary residence applies.
        /// Only applicable when TempResid is checked.
        /// </summary>
        public DateTime? DateFrom { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the residence is temporary.
        /// </summary>
        public bool TempResid { get; set; }

        /// <summary>
        /// Gets or sets the date until which the temporary residence applies.
        /// Only applicable when TempResid is checked.
        /// </summary>
        public DateTime? DateTo { get; set; }

        /// <summary>
        /// Gets or sets the type of residence.
        /// </summary>
        public Enums.ResidenceType ResidenceType { get; set; }
    }
}
