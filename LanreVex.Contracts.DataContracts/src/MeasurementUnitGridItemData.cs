using System;
using System.Runtime.Serialization;

namespace LanreVex.Contracts.DataContracts
{
    /// <summary>
    /// Measurement unit grid row.
    /// </summary>
    [DataContract]
    public class MeasurementUnitGridItemData
    {
        [DataMember]
        public Int32 Id { get; set; }
        [DataMember]
        public String Name { get; set; }
        [DataMember]
        public String Unit { get; set; }
        [DataMember]
        public String Ref { get; set; }
        [DataMember]
        public String Code { get; set; }
        [DataMember]
        public DateTime LastChange { get; set; }
        /// <summary>
        /// Read-only text derived from LastChange with the current culture; its setter is empty, so
        /// incoming values are not applied.
        /// </summary>
        [DataMember]
        public String LastChangeTime { get { return LastChange.ToString(); } private set { } }
    }
}
