using System.Collections.Generic;
using System.Web.Mvc;
using LanreVex.WebApi.Contracts;

namespace LanreVex.BackOffice.Models
{
    /// <summary>The option lists of the received-bill form (sent as the form's meta data).</summary>
    public class ReceivedBillPOCFormViewModel
    {
        public List<DocTypeViewModel> DocTypes { get; set; }
        public List<DocTextViewModel> DocTexts { get; set; }
        public List<PaCountry> Countries { get; set; }
        public PaCountry OurCountry { get; set; }
        public List<PaDocTypeStatus> DocTypeStatuses { get; set; }
        public List<PaPaymentMethod> SupplierPaymentMethods { get; set; }
        public List<DropdownModel> OurWarehouses { get; set; }
        public List<DropdownModel> OurDepartments { get; set; }
        public List<UserDropdownViewModel> OurPersonResponsible { get; set; }
        public List<DropdownModel> OurPayRefTemplates { get; set; }
        public List<PaTax> Taxes { get; set; }
        public List<PaMeasurementUnit> MeasurementUnits { get; set; }
        public List<DocumentType> SetItemChangeDocTypes { get; set; }
        public List<DropdownModel> TheSetItemTypes { get; set; }
        public List<PaSetItemCategory> IdentPrimary { get; set; }
        public List<PaSetItemCategory> IdentSecondary { get; set; }
        public List<DropdownModel> CustomTariffs { get; set; }
        public List<SelectListItem> SubjectContactOptions { get; set; }
        public List<PaDeliveryType> DeliveryTypes { get; set; }
        public List<SelectListItem> Currencies { get; set; }
    }
}
