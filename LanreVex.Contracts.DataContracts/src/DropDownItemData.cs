/*
 * Generic value and text pair for list choices; DocumentGridItemData uses it with an Int32 value
 * and String text.
 */
using System.Runtime.Serialization;

namespace LanreVex.Contracts.DataContracts
{

        [DataContract]
        public class DropDownItemData<TValue, TText>
        {
            [DataMember]
            public TValue Value { get; set; }

            [DataMember]
            public TText Text { get; set; }
        }
}
