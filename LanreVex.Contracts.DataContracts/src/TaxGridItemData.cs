using System;

namespace LanreVex.Contracts.DataContracts
{
    /// <summary>
    /// Only DataMember properties are serialized by DataContractSerializer.
    /// </summary>
    [System.Runtime.Serialization.DataContract]
    public class TaxGridItemData
    {
        [System.Runtime.Serialization.DataMember]
        public int Id { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string? Name { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string? Code { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string? Type { get; set; }

        [System.Runtime.Serialization.DataMember]
        public decimal Factor { get; set; }

        [System.Runtime.Serialization.DataMember]
        public DateTime LastChange { get; set; }

        /// <summary>
        /// ToString uses the current culture, so the text varies by server locale; the private
        /// setter ignores the deserialized text, as the value is always derived from LastChange.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public string LastChangeTime { get => LastChange.ToString(); private set { } }
    }
}
