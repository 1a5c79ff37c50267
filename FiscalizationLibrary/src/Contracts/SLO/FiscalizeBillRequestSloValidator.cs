/*
 * Checks a bill fiscalization request field by field and gathers every problem into one
 * ValidationResult rather than stopping at the first. Validate is an extension method, so callers
 * write request.Validate() and then read HasErrors and ErrorMessages; the request itself is never
 * changed. It checks, in turn, the identifiers, the invoice number, the amounts, the per-seller
 * tax breakdowns, the operator, the protected ID, any referenced invoices and the notes. Each
 * field yields at most one message because its checks form an if/else-if chain. Nested items such
 * as VAT lines or reference invoices add messages with no index, so two bad lines give two
 * identical strings.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;

namespace FiscalizationLibrary.Contracts.SLO
{
    public static class FiscalizeBillRequestSloValidator
    {
        /// <summary>
        /// Builds a fresh result on each call. A null request throws NullReferenceException at the
        /// first property read, because an extension method accepts a null receiver.
        /// </summary>
        public static ValidationResult Validate(this FiscalizeBillRequestSlo request)
        {
            var validationResult = new ValidationResult();

            // Only the length is checked, so any eight characters pass. A whitespace-only value
            // counts as missing rather than as a wrong length.
            if (string.IsNullOrWhiteSpace(request.TaxNumber))
            {
                validationResult.AddError("Missing company tax number");
            }
            else if (request.TaxNumber.Length != 8)
            {
                validationResult.AddError("Invalid company tax number. Length must be 8 characters.");
            }

            // The star allows an empty match, but every use comes after a blank check and a length
            // check, so the pattern only ever sees 1 to 20 characters. Both patterns are built
            // anew on every call.
            var alphanumericRegex = new Regex(@"^[a-zA-Z0-9]*$");
            // Accepts "0" or digits that start with 1-9. For example "15" and "0" pass, while
            // "015" and "1a" fail. Signs, spaces and separators are rejected.
            var numberWithoutLeadingZeroesRegex = new Regex(@"^(0|[1-9][0-9]*)$");

            // Length is tested before the pattern, so an over-long value reports only the length
            // error and never the character error.
            if (string.IsNullOrWhiteSpace(request.BusinessPremiseID))
            {
                validationResult.AddError("Missing business premise id.");
            }
            else if (request.BusinessPremiseID.Length > 20)
            {
                validationResult.AddError("Invalid business premise id. Length must be between 1 and 20.");
            }
            else if (!alphanumericRegex.IsMatch(request.BusinessPremiseID))
            {
                validationResult.AddError("Invalid business premise id. It can contain only numbers and uppercase and lowercase letters. 0 - 9, a - z, A - Z.");
            }


            if (string.IsNullOrWhiteSpace(request.ElectronicDeviceID))
            {
                validationResult.AddError("Missing electronic device id.");
            }
            else if (request.ElectronicDeviceID.Length > 20)
            {
                validationResult.AddError("Invalid electronic device id. Length must be between 1 and 20.");
            }
            else if (!alphanumericRegex.IsMatch(request.ElectronicDeviceID))
            {
                validationResult.AddError("Invalid electronic device id. It can contain only numbers and uppercase and lowercase letters. 0 - 9, a - z, A - Z.");
            }


            if (string.IsNullOrWhiteSpace(request.InvoiceNumber))
            {
                validationResult.AddError("Missing invoice number.");
            }
            else if (request.InvoiceNumber.Length > 20)
            {
                validationResult.AddError("Invalid invoice number. Length must be between 1 and 20.");
            }
            else if (!numberWithoutLeadingZeroesRegex.IsMatch(request.InvoiceNumber))
            {
                validationResult.AddError("Invalid invoice number. It can contain only numbers without leading zeroes. ");
            }

            // Optional: a null or blank value skips the check entirely, and only the upper length
            // of 20 is enforced.
            if (!string.IsNullOrWhiteSpace(request.CustomerVATNumber) && request.CustomerVATNumber.Length > 20)
            {
                validationResult.AddError("Invalid customer VAT number. Length must be between 1 and 20.");
            }

            // Fourteen nines, the largest magnitude accepted. Comparisons use Math.Abs, so
            // negative amounts are bounded the same way: -99999999999999 passes and
            // 100000000000000 fails. Decimal places are not limited, so 99999999999999.01 fails
            // but 12.345678 passes.
            decimal amountMaxDigits = new decimal(99999999999999);
            // Bound for rates, also compared by absolute value: 22 passes and 100000 fails.
            decimal taxRateMaxDigits = new decimal(99999);

            if (Math.Abs(request.InvoiceAmount) > amountMaxDigits)
            {
                validationResult.AddError("Invalid invoice amount. Maximum is 14 digits.");
            }

            // ReturnsAmount is nullable and checked only when present. InvoiceAmount and
            // PaymentAmount are always checked.
            if (request.ReturnsAmount != null && Math.Abs(request.ReturnsAmount.Value) > amountMaxDigits)
            {
                validationResult.AddError("Invalid returns amount. Maximum is 14 digits.");
            }

            if (Math.Abs(request.PaymentAmount) > amountMaxDigits)
            {
                validationResult.AddError("Invalid payment amount. Maximum is 14 digits.");
            }


            // At least one seller entry is required. Null and an empty sequence give the same
            // message, and in either case no per-seller checks run.
            if (request.TaxesPerSeller == null || !request.TaxesPerSeller.Any())
            {
                validationResult.AddError("Missing taxes per seller.");
            }
            else
            {
                foreach (var taxPerSeller in request.TaxesPerSeller)
                {
                    // The seller tax number is optional per entry, but when present it must be
                    // exactly 8 characters.
                    if (!string.IsNullOrWhiteSpace(taxPerSeller.SellerTaxNumber) && taxPerSeller.SellerTaxNumber.Length != 8)
                    {
                        validationResult.AddError("Invalid tax per sellers seller tax number. Must be 8 characters long.");
                    }

                    // VAT and flat-rate lists may be null or empty. Each line is checked against
                    // the same rate and amount bounds, and no line index appears in the message.
                    if (taxPerSeller.VATs != null && taxPerSeller.VATs.Any())
                    {
                        foreach (var vATData in taxPerSeller.VATs)
                        {
                            if (Math.Abs(vATData.TaxRate) > taxRateMaxDigits)
                            {
                                validationResult.AddError("Invalid vat tax rate. Maximum is 5 digits.");
                            }

                            if (Math.Abs(vATData.TaxableAmount) > amountMaxDigits)
                            {
                                validationResult.AddError("Invalid vat taxable amount. Maximum is 14 digits.");
                            }

                            if (Math.Abs(vATData.TaxAmount) > amountMaxDigits)
                            {
                                validationResult.AddError("Invalid vat tax amount. Maximum is 14 digits.");
                            }
                        }
                    }

                    if (taxPerSeller.FlatRateCompensations != null && taxPerSeller.FlatRateCompensations.Any())
                    {
                        foreach (var flatRate in taxPerSeller.FlatRateCompensations)
                        {
                            if (Math.Abs(flatRate.FlatRateRate) > taxRateMaxDigits)
                            {
                                validationResult.AddError("Invalid flat rate rate. Maximum is 5 digits.");
                            }

                            if (Math.Abs(flatRate.FlatRateTaxableAmount) > amountMaxDigits)
                            {
                                validationResult.AddError("Invalid flat rate taxable amount. Maximum is 14 digits.");
                            }

                            if (Math.Abs(flatRate.FlatRateAmount) > amountMaxDigits)
                            {
                                validationResult.AddError("Invalid flat rate amount. Maximum is 14 digits.");
                            }
                        }
                    }

                    // These five optional totals are compared without Math.Abs, so only values
                    // above the bound are reported. A negative value of any size adds no message
                    // here.
                    if (taxPerSeller.OtherTaxesAmount != null && taxPerSeller.OtherTaxesAmount.Value > amountMaxDigits)
                    {
                        validationResult.AddError("Invalid other taxes amount. Maximum is 14 digits.");
                    }

                    if (taxPerSeller.ExemptVATTaxableAmount != null && taxPerSeller.ExemptVATTaxableAmount.Value > amountMaxDigits)
                    {
                        validationResult.AddError("Invalid exempt VAT taxable amount. Maximum is 14 digits.");
                    }

                    if (taxPerSeller.ReverseVATTaxableAmount != null && taxPerSeller.ReverseVATTaxableAmount.Value > amountMaxDigits)
                    {
                        validationResult.AddError("Invalid reverse VAT taxable amount. Maximum is 14 digits.");
                    }

                    if (taxPerSeller.NontaxableAmount != null && taxPerSeller.NontaxableAmount.Value > amountMaxDigits)
                    {
                        validationResult.AddError("Invalid nontaxable amount. Maximum is 14 digits.");
                    }

                    if (taxPerSeller.SpecialTaxRulesAmount != null && taxPerSeller.SpecialTaxRulesAmount.Value > amountMaxDigits)
                    {
                        validationResult.AddError("Invalid special tax rules amount. Maximum is 14 digits.");
                    }

                }
            }

            // An operator is required in one of two forms: a tax number or a ForeignOperator
            // object. When both are present, the tax number is still length-checked. A
            // ForeignOperator given alone is not inspected further.
            if (string.IsNullOrWhiteSpace(request.OperatorTaxNumber) && request.ForeignOperator == null)
            {
                validationResult.AddError("Missing operator tax number.");
            }
            else if (!string.IsNullOrWhiteSpace(request.OperatorTaxNumber) && request.OperatorTaxNumber.Length != 8)
            {
                validationResult.AddError("Invalid operator tax number. Length must be 8 characters.");
            }

            // ProtectedID must be exactly 32 characters, and its content is not checked.
            if (string.IsNullOrWhiteSpace(request.ProtectedID))
            {
                validationResult.AddError("Missing protected ID.");
            }
            else if (request.ProtectedID.Length != 32)
            {
                validationResult.AddError("Invalid protected ID. Length must be 32 characters.");
            }

            // Reference invoices are optional. Each one listed needs a premise id, a device id and
            // an invoice number, checked under the same rules as the invoice itself, with messages
            // naming the reference invoice.
            if (request.ReferenceInvoices != null && request.ReferenceInvoices.Any())
            {
                foreach (var referenceInvoice in request.ReferenceInvoices)
                {
                    if (string.IsNullOrWhiteSpace(referenceInvoice.BusinessPremiseID))
                    {
                        validationResult.AddError("Missing reference invoice business premise id.");
                    }
                    else if (referenceInvoice.BusinessPremiseID.Length > 20)
                    {
                        validationResult.AddError("Invalid reference invoice business premise id. Length must be between 1 and 20.");
                    }
                    else if (!alphanumericRegex.IsMatch(referenceInvoice.BusinessPremiseID))
                    {
                        validationResult.AddError("Invalid reference invoice business premise id. It can contain only numbers and uppercase and lowercase letters. 0 - 9, a - z, A - Z.");
                    }


                    if (string.IsNullOrWhiteSpace(referenceInvoice.ElectronicDeviceID))
                    {
                        validationResult.AddError("Missing reference invoice electronic device id.");
                    }
                    else if (referenceInvoice.ElectronicDeviceID.Length > 20)
                    {
                        validationResult.AddError("Invalid reference invoice electronic device id. Length must be between 1 and 20.");
                    }
                    else if (!alphanumericRegex.IsMatch(referenceInvoice.ElectronicDeviceID))
                    {
                        validationResult.AddError("Invalid reference invoice electronic device id. It can contain only numbers and uppercase and lowercase letters. 0 - 9, a - z, A - Z.");
                    }


                    if (string.IsNullOrWhiteSpace(referenceInvoice.InvoiceNumber))
                    {
                        validationResult.AddError("Missing reference invoice number.");
                    }
                    else if (referenceInvoice.InvoiceNumber.Length > 20)
                    {
                        validationResult.AddError("Invalid reference invoice number. Length must be between 1 and 20.");
                    }
                    else if (!numberWithoutLeadingZeroesRegex.IsMatch(referenceInvoice.InvoiceNumber))
                    {
                        validationResult.AddError("Invalid reference invoice number. It can contain only numbers without leading zeroes. ");
                    }
                }
            }

            // Blank notes are treated as absent; only notes over 1000 characters are reported.
            if (!string.IsNullOrWhiteSpace(request.SpecialNotes) && request.SpecialNotes.Length > 1000)
            {
                validationResult.AddError("Invalid special notes. Length must be between 1 and 1000.");
            }

            // An empty result, with HasErrors false, means every check passed.
            return validationResult;
        }
    }
}
