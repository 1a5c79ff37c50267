/*
 * Bundles the lookup lists an invoice form works with into one object. Document types are
 * InvoiceDocType, taxes are TaxBasicDto, the procurement methods are plain strings, and the rest
 * are value/label pairs. Each list is null until assigned.
 */
using LanreVex.WebApi.Contracts.v2.Tax;
using System.Collections.Generic;

namespace LanreVex.WebApi.Contracts.v2.Move
{
    public class InvoiceFormFiltersDto
    {
        public List<InvoiceDocType> DocType { get; set; }
        public List<MoveValueLabelDto<string>> RefCodes { get; set; }
        public List<string> MethodOfProcurement { get; set; }
        public List<MoveValueLabelDto<string>> Statements { get; set; }
        public List<TaxBasicDto> Taxes { get; set; }
        public List<MoveValueLabelDto<string>> MeasurementUnits { get; set; }
        public List<MoveValueLabelDto<string>> Departments { get; set; }
        public List<MoveValueLabelDto<string>> Warehouses { get; set; }
    }
}
