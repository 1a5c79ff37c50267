/*
 * One row of the document grid, marked with DataContract attributes. DataContractSerializer writes
 * only the members tagged DataMember. Permission and Attachments carry no DataMember, so that
 * serializer leaves them out, while other serializers that ignore these attributes may still
 * include them. Date and DateDue are strings, so any formatting happens before the row is built.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using LanreVex.Contracts.DataContracts;
using static LanreVex.WebApi.Contracts.Enums.Permissions;

namespace LanreVex.BackOffice.Models
{
    [DataContract]
    public class DocumentGridItemData
    {
        [DataMember]
        public int Id { get; set; }

        [DataMember]
        public string AcKey { get; set; }

        [DataMember]
        public string AcKeyView { get; set; }
        
        [DataMember]
        public string Name { get; set; }
        
        [DataMember]
        public string Note { get; set; }
        
        [DataMember]
        public string Subject { get; set; }

        [DataMember]
        public string SubjectName { get; set; }

        [DataMember]
        public string Clerk { get; set; }

        [DataMember]
        public string Status { get; set; }
        
        [DataMember]
        public string StatusName { get; set; }
        
        [DataMember]
        public string Date { get; set; }
        
        [DataMember]
        public string DateDue { get; set; }
        
        [DataMember]
        public string Classification { get; set; }

        [DataMember]
        public string DocType { get; set; }

        [DataMember]
        public string ThirdParty { get; set; }
        
        [DataMember]
        public string Department { get; set; }

        [DataMember]
        public string Title { get; set; }

        [DataMember]
        public decimal Price { get; set; }

        [DataMember]
        public string Case { get; set; }

        [DataMember]
        public string CostDrv { get; set; }

        [DataMember]
        public string RefNo { get; set; }
        
        /// <summary>
        /// Permission is a plain int here, unlike the typed DocumentPermission on
        /// DocumentCreateData.
        /// </summary>
        public int Permission { get; set; }

        /// <summary>
        /// Each attachment is a DropDownItemData pairing an int with a string.
        /// </summary>
        public List<DropDownItemData<int, string>> Attachments { get; set; }
    }
}
