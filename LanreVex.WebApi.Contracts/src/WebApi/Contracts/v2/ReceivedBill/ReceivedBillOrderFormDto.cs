using System;

namespace LanreVex.WebApi.Contracts.v2.ReceivedBill
{
    public class ReceivedBillOrderFormDto
    {
        public string OrderFormId { get; set; }
        public DateTime? OrderFormDate { get; set; }
    }
}
