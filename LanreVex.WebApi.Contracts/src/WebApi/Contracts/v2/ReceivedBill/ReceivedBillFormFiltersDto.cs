/*
 * Bundles the option lists a received-bill form needs: document types, reference codes,
 * procurement methods, statements, taxes, measurement units, departments and warehouses. Every
 * list starts empty rather than null, so a client can iterate them without null checks unless one
 * is set to null.
 */
using LanreVex.WebApi.Contracts.v2.Tax;
using System.Collections.Generic;

namespace LanreVex.WebApi.Contracts.v2.ReceivedBill
{
    public class ReceivedBillFormFiltersDto
    {
        public List<ReceivedBillDocType> DocType { get; set; } = new List<ReceivedBillDocType>();
        public List<ValueLabelDto<string>> RefCodes { get; set; } = new List<ValueLabelDto<string>>();
        public List<string> MethodOfProcurement { get; set; } = new List<string>();
        public List<ValueLabelDto<string>> Statements { get; set; } = new List<ValueLabelDto<string>>();
        public List<TaxBasicDto> Taxes { get; set; } = new List<TaxBasicDto>();
        public List<ValueLabelDto<string>> MeasurementUnits { get; set; } = new List<ValueLabelDto<string>>();
        public List<ValueLabelDto<string>> Departments { get; set; } = new List<ValueLabelDto<string>>();
        public List<ValueLabelDto<string>> Warehouses { get; set; } = new List<ValueLabelDto<string>>();
    }
}
