/*
 * Result of installment creation: a success flag and the resulting PaMoveInstPay list.
 */
using System.Collections.Generic;

namespace LanreVex.WebApi.Contracts
{
    public class InstallmentsCreateResponse
    {
        public bool Succcess { get; set; }

        public List<PaMoveInstPay> Installments { get; set; }
    }
}
