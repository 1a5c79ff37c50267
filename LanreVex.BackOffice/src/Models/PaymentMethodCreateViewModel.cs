/*
 * Form model for creating or editing a payment method, told apart by IsEdit. An uploaded icon
 * binds to Icon as an HttpPostedFileBase, while IconByte holds raw bytes, and nothing here
 * converts one into the other.
 */
using System.ComponentModel.DataAnnotations;
using System.Web;

namespace LanreVex.BackOffice.Models
{
    public class PaymentMethodCreateViewModel
    {
        public string Id { get; set; }

        public string SetOf { get; set; }

        public string Name { get; set; }

        public string Code { get; set; }

        public string PaymentType { get; set; }

        public string FiscalGroup { get; set; }

        public string FiscalGroupMn { get; set; }

        public string SlipType { get; set; }

        public bool Active { get; set; }
        public bool IsEdit { get; set; }

        public byte[] IconByte { get; set; }

        public HttpPostedFileBase Icon { get; set; }
    }
}
