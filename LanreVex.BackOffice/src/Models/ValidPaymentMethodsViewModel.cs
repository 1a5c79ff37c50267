/*
 * Names the document type and machine used to look up valid payment methods.
 */
namespace LanreVex.BackOffice.Models
{
    public class ValidPaymentMethodsViewModel
    {
        public string DocType { get; set; }
        public string MachineName { get; set; }
    }
}
