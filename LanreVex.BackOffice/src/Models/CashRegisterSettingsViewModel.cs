/*
 * Holds cash register settings for a view: the chosen document type, the payment method dropdown
 * value, the auto-fiscalize flag, and the lists that fill the choices.
 */
using System.Collections.Generic;
using LanreVex.WebApi.Contracts;

namespace LanreVex.BackOffice.Models
{
    public class CashRegisterSettingsViewModel
    {
        public string DocType { get; set; }

        public string ParallelPaymentMethodsDropDownCurrentValue { get; set; }

        public bool AutomaticallyFiscalize { get; set; }

        public List<DocTypeViewModel> DocumentTypesList { get; set; }

        public IEnumerable<DropdownModel> PaymentMethods { get; set; }
    }
}
