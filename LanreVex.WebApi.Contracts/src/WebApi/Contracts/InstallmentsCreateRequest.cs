/*
 * Parameters for creating installments on a key: payment method, integer rate and frequency, an
 * optional date and a flag to clear existing installments.
 */
using System;

namespace LanreVex.WebApi.Contracts
{
    public class InstallmentsCreateRequest
    {
        public string AcKey { get; set; }
        public string PayMethod { get; set; }
        public int InstallmentRate { get; set; }
        public int InstallmentsFrequency { get; set; }
        public DateTime? InstallmentDate { get; set; }
        public bool ClearInstallments { get; set; }
    }
}
