using System.Collections.Generic;

namespace LanreVex.WebApi.Contracts.v2.CashRegister
{
    /// <summary>
    /// Options of the cash-register bill form.
    /// </summary>
    public class CashRegisterFormFiltersDto
    {
        public List<ValueLabelDtoV2<string>> DocTypes { get; set; }
        public List<ValueLabelDtoV2<string>> Statements { get; set; }
        public List<ValueLabelDtoV2<string>> Departments { get; set; }
    }
}
