/*
 * A flat, display-oriented document row with ids and keys, subject, clerk, status, classification,
 * department, title and price; Date and DateDue are already formatted as strings.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LanreVex.Contracts.DataContracts
{
    [DataContract]
    public class DocumentGridItemData
    {
        [DataMember]
        public Int32 Id { get; set; }
        [DataMember]
        public String AcKey { get; set; }
        [DataMember]
        public String AcKeyView { get; set; }
        [DataMember]
        public String Name { get; set; }
        [DataMember]
        public String Note { get; set; }
        [DataMember]
        public String Subject { get; set; }
        [DataMember]
        public String SubjectName { get; set; }
        [DataMember]
        public String Clerk { get; set; }
        [DataMember]
        public String Status { get; set; }
        [DataMember]
        public String StatusName { get; set; }
        [DataMember]
        public String Date { get; set; }
        [DataMember]
        public String DateDue { get; set; }
        [DataMember]
        public String Classification { get; set; }

        [DataMember]
        public String DocType { get; set; }
        [DataMember]
        public String ThirdParty { get; set; }
        [DataMember]
        public String Department { get; set; }
        [DataMember]
        public String Title { get; set; }
        [DataMember]
        public Decimal Price { get; set; }
        [DataMember]
        public String Case { get; set; }
        /// <summary>
        /// Has no DataMember attribute, so DataContractSerializer leaves Attachments out; each
        /// attachment pairs an Int32 value with String text.
        /// </summary>
        public List<DropDownItemData<Int32, String>> Attachments { get; set; }

        /// <summary>
        /// Also lacks DataMember, so the serializer skips it; it is a plain int rather than the
        /// DocumentPermission type used by DocumentCreateData.
        /// </summary>
        public int Permission { get; set; }
    }
}
