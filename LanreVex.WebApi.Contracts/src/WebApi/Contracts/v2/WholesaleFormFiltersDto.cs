/*
 * Bundles the option lists for a wholesale form. Payment methods, document types and statements
 * use their own DTOs, while warehouses, departments, ref codes, currencies, delivery types and
 * users are ValueLabelDto<string> entries. Each list is null until assigned.
 */
using LanreVex.WebApi.Contracts.v2.ReceivedBill;
using System.Collections.Generic;

namespace LanreVex.WebApi.Contracts.v2
{
    public class WholesaleFormFiltersDto
    {
        public List<PaymentMethodDto> PaymentMethods { get; set; }
        public List<ValueLabelDto<string>> Warehouses { get; set; }
        public List<DocumentType> DocType { get; set; }
        public List<ValueLabelDto<string>> Departments { get; set; }
        public List<ValueLabelDto<string>> RefCodes { get; set; }
        public List<ValueLabelDto<string>> Currencies { get; set; }
        public List<ValueLabelDto<string>> DeliveryTypes { get; set; }
        public List<ValueLabelDto<string>> Users { get; set; }
        public List<StatementDto> Statements { get; set; }
    }

}
