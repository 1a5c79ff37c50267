using System.Collections.Generic;

namespace LanreVex.WebApi.Contracts.v2.ReceivedBill
{
    /// <summary>
    /// Data of a document type for the received bill form: its default payment method and receiving
    /// warehouse, and its statuses.
    /// </summary>
    public class DocTypeData
    {
        public ReceivedBillPaymentMethodDto PaymentMethod { get; set; }
        public ReceivedBillWarehouseDto ReceivingWarehouse { get; set; }
        public List<ValueLabelDto<string>> DocTypeStatuses { get; set; }
    }
}
