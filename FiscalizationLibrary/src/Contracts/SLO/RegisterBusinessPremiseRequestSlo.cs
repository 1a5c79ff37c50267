/*
 * Describes a business premise registration request in one flat shape. It holds both the address
 * and cadastral fields and a premise type. The cadastral and building numbers are typed as
 * nullable integers, and the premise and closing tag values use enums. Its companion validator in
 * this namespace returns an empty result, so nothing on this model is checked before use.
 */
using FiscalizationLibrary.Common;
using System;

namespace FiscalizationLibrary.Contracts.SLO
{
    public class RegisterBusinessPremiseRequestSlo : FiscalizationServiceBaseRequest
    {
        public DateTime MessageTime { get; set; }
        public string companyVat { get; set; }
        public string companyUnitRef { get; set; }
        public int? cadastralNumber { get; set; }
        public int? buildingNumber { get; set; }
        public int? buildingSectionNumber { get; set; }
        public string street { get; set; }
        public string houseNumber { get; set; }
        public string houseNumberAdditional { get; set; }
        public string community { get; set; }
        public string city { get; set; }
        public string postalCode { get; set; }
        public ClosingTagType? closingTagType { get; set; }
        public string softwareSupplierTaxNumber { get; set; }
        public string softwareSupplierName { get; set; }
        public DateTime validityDate { get; set; }
        public string specialNotes { get; set; }
        public BusinessPremiseType premiseType { get; set; }
    }
}
