/*
 * Grid row for a payment type, holding id, method, name, discount factor, code and last change,
 * all DataContract members.
 */
using System;
using System.Runtime.Serialization;

namespace LanreVex.Contracts.DataContracts
{
    [DataContract()]
    public class PaymentTypeGridItemData
    {
        [DataMember()]
        public int Id { get; set; }

        [DataMember()]
        public string PaymentMethod { get; set; }

        [DataMember()]
        public string Name { get; set; }

        [DataMember()]
        public float DiscountFactor { get; set; }

        [DataMember()]
        public string Code { get; set; }

        [DataMember()]
        public DateTime LastChange { get; set; }
        /// <summary>
        /// Current-culture text of LastChange. The empty private setter lets deserializers accept
        /// the member while discarding any incoming value.
        /// </summary>
        [DataMember()]
        public string LastChangeTime { get => LastChange.ToString(); private set { } }

    }
}
