/*
 * A validation attribute that checks each item of an InvoiceViewModel against that item's own data
 * annotations and reports the first failure found.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace LanreVex.BackOffice.Models.Validators
{
    public class InvoiceViewAttribute : ValidationAttribute
    {
        protected override ValidationResult IsValid(object value, ValidationContext validationContext)
        {
            var invoiceViewModel = value as InvoiceViewModel;

            // A null value or any other type passes, since there is nothing to check.
            if (invoiceViewModel == null)
            {
                return ValidationResult.Success;
            }

            if (invoiceViewModel.Items != null)
            {
                foreach (var item in invoiceViewModel.Items)
                {
                    var vc = new ValidationContext(item);
                    var results = new List<ValidationResult>();
                    // Passing true validates all properties, not only the Required ones.
                    if (!Validator.TryValidateObject(item, vc, results, true))
                    {
                        // Returns inside the loop, so only the first error of the first invalid
                        // item is reported.
                        foreach (var validationResult in results)
                        {
                            return validationResult;
                        }
                    }
                }
            }

            return ValidationResult.Success;
        }
    }
}
