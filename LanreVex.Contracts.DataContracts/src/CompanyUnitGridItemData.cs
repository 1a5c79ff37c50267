/*
 * Flattened company unit row for grid display, with flags such as IsMobile and IsActive already
 * held as strings and the address as one field.
 */
using System.Runtime.Serialization;

namespace LanreVex.Contracts.DataContracts
{
    [DataContract()]
    public class CompanyUnitGridItemData
    {
        /// <summary>
        /// Under DataContract opt-in rules only Id carries DataMember, so DataContractSerializer
        /// writes Id alone.
        /// </summary>
        [DataMember()]
        public string Id { get; set; }
        public string Description { get; set; }
        public string MobileType { get; set; }
        public string IsMobile { get; set; }
        public string IsActive { get; set; }
        public string Address { get; set; }
        public string City { get; set; }
        public string Region { get; set; }
        public string CadastralNumber { get; set; }
        public string CadastralBuildingNumber { get; set; }
        public string CadastralSectionNumber { get; set; }
        public string ENUCode { get; set; }
        public string WorkPlaceCode { get; set; }
        public string ERPCode { get; set; }
        public string ERPDeveloperCode { get; set; }
        public string TCRCode { get; set; }
    }
}
