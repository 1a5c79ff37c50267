/*
 * Grid row for a tax group, serialized by DataContractSerializer through its DataMember
 * attributes.
 */
using System;

namespace LanreVex.Contracts.DataContracts
{
    [System.Runtime.Serialization.DataContract]
    public class TaxGroupGridItemData
    {
        [System.Runtime.Serialization.DataMember]
        public int Id { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string? Name { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string? Code { get; set; }

        [System.Runtime.Serialization.DataMember]
        public DateTime LastChange { get; set; }

        /// <summary>
        /// Derived from LastChange with the culture-dependent ToString; the empty private setter
        /// lets the serializer write it while discarding the value.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public string LastChangeTime { get => LastChange.ToString(); private set { } }

        /// <summary>
        /// IsActive is a string here, not a bool.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public string IsActive { get; set; }
    }
}
