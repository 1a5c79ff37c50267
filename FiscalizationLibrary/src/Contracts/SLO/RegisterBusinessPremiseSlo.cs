/*
 * Defines the premise registration models and their validators. A base model holds company,
 * software supplier and note fields, and movable and immovable variants add a premise type or a
 * full address. Each variant's validator first runs the base validator and then appends its own
 * messages to that same ValidationResult, so one call reports every problem at once. All fields
 * are strings, so numbers are parsed during validation rather than enforced by the type.
 * ValidationResult, defined here, gathers the messages and sets HasErrors on the first one.
 */
using FiscalizationLibrary.Common;
using System;
using System.Collections.Generic;
using System.Linq;

namespace FiscalizationLibrary.Contracts.SLO
{
    /// <summary>
    /// Shared by both premise kinds. No validator here examines MessageId, MessageTime or
    /// validityDate.
    /// </summary>
    public class RegisterBusinessPremiseBaseSlo : FiscalizationServiceBaseRequest
    {
        public string MessageId { get; set; }
        public DateTime MessageTime { get; set; }
        public string companyVat { get; set; }
        public string companyUnitRef { get; set; }
        public string softwareSupplierTaxNumber { get; set; }
        public string softwareSupplierName { get; set; }
        public DateTime validityDate { get; set; }
        public string specialNotes { get; set; }
    }

    public class RegisterImmovableBusinessPremiseSlo : RegisterBusinessPremiseBaseSlo
    {
        public string cadastralNumber { get; set; }
        public string buildingNumber { get; set; }
        public string buildingSectionNumber { get; set; }
        public string street { get; set; }
        public string houseNumber { get; set; }
        public string houseNumberAdditional { get; set; }
        public string community { get; set; }
        public string city { get; set; }
        public string postalCode { get; set; }
    }

    public class RegisterMovableBusinessPremiseSlo : RegisterBusinessPremiseBaseSlo
    {
        public string premiseType { get; set; }
    }

    public static class RegisterBusinessPremiseBaseSloValidator
    {
        /// <summary>
        /// Checks only the fields of the base type, and each field yields at most one message
        /// through its else-if chain.
        /// </summary>
        public static ValidationResult Validate(this RegisterBusinessPremiseBaseSlo model)
        {
            var validationResult = new ValidationResult();

            // Length only: any eight characters pass.
            if (string.IsNullOrWhiteSpace(model.companyVat))
            {
                validationResult.AddError("Missing company VAT.");
            }
            else if (model.companyVat.Length != 8)
            {
                validationResult.AddError("Invalid company VAT. Length must be exactly 8.");
            }

            // Used after the blank and length checks, so it sees 1 to 20 characters: "Unit01"
            // passes and "Unit-01" fails.
            var alphanumericRegex = new System.Text.RegularExpressions.Regex(@"^[a-zA-Z0-9]*$");

            if (string.IsNullOrWhiteSpace(model.companyUnitRef))
            {
                validationResult.AddError("Missing company unit ref.");
            }
            else if (model.companyUnitRef.Length < 1 || model.companyUnitRef.Length > 20)
            {
                validationResult.AddError("Invalid company unit ref. Length must be between 1 and 20.");
            }
            else if(!alphanumericRegex.IsMatch(model.companyUnitRef))
            {
                validationResult.AddError("Invalid company unit ref. It can contain only numbers and uppercase and lowercase letters. 0 - 9, a - z, A - Z.");
            }


            // Supplier data needs a name or a tax number. The chain stops at its first hit, so a
            // tax number of the wrong length hides any problem with the name. For example, a
            // 7-character tax number with a 1200-character name gives only the tax number message.
            if (string.IsNullOrWhiteSpace(model.softwareSupplierName) && string.IsNullOrWhiteSpace(model.softwareSupplierTaxNumber))
            {
                validationResult.AddError("Missing software supplier data.");
            }
            else if (!string.IsNullOrWhiteSpace(model.softwareSupplierTaxNumber) && model.softwareSupplierTaxNumber.Length != 8)
            {
                validationResult.AddError("Invalid software supplier tax number. Length must be exactly 8.");
            }
            else if (!string.IsNullOrWhiteSpace(model.softwareSupplierName) && (model.softwareSupplierName.Length < 1 || model.softwareSupplierName.Length > 1000))
            {
                validationResult.AddError("Invalid software supplier name. Length must be between 1 and 1000.");
            }


            // Blank notes count as absent; notes over 1000 characters are reported.
            if (!string.IsNullOrWhiteSpace(model.specialNotes) && (model.specialNotes.Length < 1 || model.specialNotes.Length > 1000))
            {
                validationResult.AddError("Invalid special notes. Length must be between 1 and 1000.");
            }

            return validationResult;
        }
    }

    public static class RegisterMovableBusinessPremiseSloValidator
    {
        /// <summary>
        /// Movable premises add one required field on top of the base checks.
        /// </summary>
        public static ValidationResult Validate(this RegisterMovableBusinessPremiseSlo model)
        {
            // Called through the class name because model.Validate() here would bind to this more
            // specific overload and recurse without end.
            var baseModelValidationResult = RegisterBusinessPremiseBaseSloValidator.Validate(model);

            // premiseType is required and must equal a BusinessPremiseType member name exactly,
            // case-sensitive: "A" passes, but "a" or "1" fails, since numeric enum values are not
            // accepted.
            if (string.IsNullOrWhiteSpace(model.premiseType))
            {
                baseModelValidationResult.AddError("Missing premise type.");
            }
            else if (!Enum.GetNames(typeof(BusinessPremiseType)).Any(name => name == model.premiseType))
            {
                baseModelValidationResult.AddError($"Invalid premise type value. Eligible values are: {string.Join(", ", Enum.GetNames(typeof(BusinessPremiseType)))}");
            }

            return baseModelValidationResult;
        }
    }

    public static class RegisterImmovableBusinessPremiseSloValidator
    {
        /// <summary>
        /// Immovable premises require numeric cadastral, building and section numbers plus a postal
        /// address.
        /// </summary>
        public static ValidationResult Validate(this RegisterImmovableBusinessPremiseSlo model)
        {
            var baseModelValidationResult = RegisterBusinessPremiseBaseSloValidator.Validate(model);

            if (string.IsNullOrWhiteSpace(model.cadastralNumber))
            {
                baseModelValidationResult.AddError("Missing cadastral number.");
            }
            else
            {
                // Despite its name, this holds the parsed value. int.TryParse fails on letters and
                // on values beyond int range, so "99999999999" gets the digits message rather than
                // the range one. It accepts surrounding spaces, a sign and leading zeros, so "
                // 0012" parses to 12 and passes.
                int cadastralNumberMaxDigits = 0;
                if (!int.TryParse(model.cadastralNumber, out cadastralNumberMaxDigits))
                {
                    baseModelValidationResult.AddError($"Invalid cadastral number. Must contain only digits.");
                }
                else if (cadastralNumberMaxDigits < 1 || cadastralNumberMaxDigits > 9999)
                {
                    // Range is 1 to 9999: "0" and "10000" fail, and "-5" parses but fails here.
                    baseModelValidationResult.AddError($"Invalid cadastral number. Must be between 1 and 9999 (4 digits max).");
                }
            }
            // Buildings allow up to 99999, one digit more than cadastral and section numbers.
            int buildingNumberMaxDigits = 0;
            if (string.IsNullOrWhiteSpace(model.buildingNumber))
            {
                baseModelValidationResult.AddError("Missing building number.");
            }
            else
            {
                if (!int.TryParse(model.buildingNumber, out buildingNumberMaxDigits))
                {
                    baseModelValidationResult.AddError($"Invalid building number. Must contain only digits.");
                }
                else if (buildingNumberMaxDigits < 1 || buildingNumberMaxDigits > 99999)
                {
                    baseModelValidationResult.AddError($"Invalid building number. Must be between 1 and 99999 (5 digits max).");
                }
            }
            

            int buildingbuildingSectionNumberMaxDigits = 0;
            if (string.IsNullOrWhiteSpace(model.buildingSectionNumber))
            {
                baseModelValidationResult.AddError("Missing building section number.");
            }
            else
            {
                if (!int.TryParse(model.buildingSectionNumber, out buildingbuildingSectionNumberMaxDigits))
                {
                    baseModelValidationResult.AddError($"Invalid building section number. Must contain only digits.");
                }
                else if (buildingbuildingSectionNumberMaxDigits < 1 || buildingbuildingSectionNumberMaxDigits > 9999)
                {
                    baseModelValidationResult.AddError($"Invalid building section number. Must be between 1 and 9999 (4 digits max).");
                }
            }
      

            // Address text fields are checked for presence and maximum length only, not for
            // content.
            if (string.IsNullOrWhiteSpace(model.street))
            {
                baseModelValidationResult.AddError("Missing street.");
            }
            else if (model.street.Length < 1 || model.street.Length > 100)
            {
                baseModelValidationResult.AddError("Invalid street. Length must be between 1 and 100.");
            }

            if (string.IsNullOrWhiteSpace(model.houseNumber))
            {
                baseModelValidationResult.AddError("Missing house number.");
            }
            else if (model.houseNumber.Length < 1 || model.houseNumber.Length > 10)
            {
                baseModelValidationResult.AddError("Invalid house number. Length must be between 1 and 10.");
            }


            // The additional house number is optional; a blank value skips the check.
            if (!string.IsNullOrWhiteSpace(model.houseNumberAdditional) && (model.houseNumberAdditional.Length < 1 || model.houseNumberAdditional.Length > 10))
            {
                baseModelValidationResult.AddError("Invalid house number additional. Length must be between 1 and 10.");
            }


            if (string.IsNullOrWhiteSpace(model.community))
            {
                baseModelValidationResult.AddError("Missing community.");
            }
            else if(model.community.Length < 1 || model.community.Length > 100)
            {
                baseModelValidationResult.AddError("Invalid community. Length must be between 1 and 100.");
            }

            if (string.IsNullOrWhiteSpace(model.city))
            {
                baseModelValidationResult.AddError("Missing city.");
            }
            else if (model.city.Length < 1 || model.city.Length > 40)
            {
                baseModelValidationResult.AddError("Invalid city. Length must be between 1 and 40.");
            }

            // Postal code is limited to 4 characters of any kind; digits are not enforced.
            if (string.IsNullOrWhiteSpace(model.postalCode))
            {
                baseModelValidationResult.AddError("Missing postal code.");
            }
            else if (model.postalCode.Length < 1 || model.postalCode.Length > 4)
            {
                baseModelValidationResult.AddError("Invalid postal code. Length must be between 1 and 4.");
            }

            return baseModelValidationResult;
        }
    }

    /// <summary>
    /// Collects error messages in insertion order and keeps duplicates.
    /// </summary>
    public class ValidationResult
    {
        /// <summary>
        /// Starts false and turns true on the first AddError; nothing resets it.
        /// </summary>
        public bool HasErrors { get; private set; }
        private List<string> _messages;
        /// <summary>
        /// Exposes the live list, so messages added later are visible through a reference taken
        /// earlier.
        /// </summary>
        public IEnumerable<string> ErrorMessages { get { return _messages; } }

        public ValidationResult()
        {
            _messages = new List<string>();
        }

        public void AddError(string errorMessage)
        {
            this.HasErrors = true;
            this._messages.Add(errorMessage);
        }

        /// <summary>
        /// Appends another result's messages through AddError, so HasErrors becomes true only if
        /// the other result has messages. Merging a non-empty instance into itself throws
        /// InvalidOperationException, because the list grows while it is being enumerated.
        /// </summary>
        public void Merge(ValidationResult validationResultToMerge)
        {
            foreach (var message in validationResultToMerge.ErrorMessages)
            {
                this.AddError(message);
            }
        }
    }
}
