/*
 * Holds the data entered to create a company unit: identity, active state, start and close dates,
 * address and cadastral parts, mobile type, clerk, registration time and fiscal codes. Every
 * member is a plain get/set property except ImmovableLocationNameString, which joins the address
 * parts into one line. No attributes are applied, so serializers use the property names as they
 * stand.
 */
using System;

namespace LanreVex.Contracts.DataContracts
{
    public class CompanyUnitCreateData
    {
        public string Id { get; set; }
        public int QId { get; set; }
        public string Description { get; set; }
        public bool IsActive { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime? CloseDate { get; set; }
        public string Street { get; set; }
        public string HouseNumber { get; set; }
        public string HouseNumberAdditional { get; set; }
        public string City { get; set; }
        public string Post { get; set; }
        public string Municip { get; set; }
        public string MunicipId { get; set; }
        public bool IsMobile { get; set; }
        public string MobileType { get; set; }
        public string CadastralNumber { get; set; }
        public string CadastralBuildingNumber { get; set; }
        public string CadastralSectionNumber { get; set; }

        public string SpecialPurpose { get; set; }
        public string Note { get; set; }
        public int TimeOut { get; set; }
        public string OtherType { get; set; }
        public string WorkTime { get; set; }
        public int? Clerk { get; set; }
        public string ClerkName { get; set; }
        public DateTime? RegTime { get; set; }

        /// <summary>
        /// Joins the parts with single spaces, but HouseNumberAdditional follows HouseNumber
        /// directly. For example, Street "S", HouseNumber "12", HouseNumberAdditional "a", Post
        /// "P", City "C" and Municip "M" give "S 12a P C M". Null parts concatenate as empty and
        /// leave doubled spaces.
        /// </summary>
        public string ImmovableLocationNameString => Street + ' ' + HouseNumber + HouseNumberAdditional + ' ' + Post + ' ' + City + ' ' + Municip;

        public bool IsRegisteredWithFiscalAuthority { get; set; }
        
        public string ENUCode { get; set; }
        public string VATCode { get; set; }
        public string WorkPlaceCode { get; set; }
        public string ERPCode { get; set; }
        public string ERPDeveloperCode { get; set; }
        public string ENUType { get; set; }
        public string TCRCode { get; set; }
        public string Currency { get; set; }
    }
}
