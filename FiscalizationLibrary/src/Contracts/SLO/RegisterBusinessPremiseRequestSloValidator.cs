/*
 * Pairs a validator for the flat registration request with its own result type. The validator
 * builds a ValidationResultData and returns it untouched, so HasErrors is always false.
 */
using System.Collections.Generic;
using System.Xml.Schema;
using FiscalizationLibrary.Common;

namespace FiscalizationLibrary.Contracts.SLO
{
    public static class RegisterBusinessPremiseRequestSloValidator
    {
        public static ValidationResultData Validate(this RegisterBusinessPremiseRequestSlo requestData)
        {
            var validationResult = new ValidationResultData();

            return validationResult;
        }
    }

    /// <summary>
    /// Error list whose HasErrors flag turns true on the first AddError and never resets. Unlike
    /// ValidationResult, it has no Merge.
    /// </summary>
    public class ValidationResultData
    {
        private List<string> _errorMessages { get; set; }

        public IEnumerable<string> Errors
        {
            get
            {
                return _errorMessages;
            }
        }

        public bool HasErrors { get; private set; }

        public ValidationResultData()
        {
            _errorMessages = new List<string>();
        }

        public void AddError(string errorMessage)
        {
            HasErrors = true;
            _errorMessages.Add(errorMessage);
        }
    }
}
