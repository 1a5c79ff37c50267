/*
 * Serializable pair of a numeric Id and a Name, both marked as DataContract members.
 */
using System.Runtime.Serialization;

namespace LanreVex.Contracts.DataContracts
{
    [DataContract]
    public class CashierSummaryData
    {
        [DataMember]
        public int Id { get; set; }

        [DataMember]
        public string Name { get; set; }
    }
}
