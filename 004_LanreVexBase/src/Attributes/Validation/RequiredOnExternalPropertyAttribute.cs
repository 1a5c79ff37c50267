using System;
using System.ComponentModel.DataAnnotations;

namespace LanreVex.Base.Attributes.Validation
{
    /// <summary>
    /// Makes the field required while another property of the model holds the given value (an
    /// empty value counts as "").
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class RequiredOnExternalPropertyAttribute : ValidationAttribute
    {
        private readonly string _externalProperty;
        private readonly object _externalValue;

        public RequiredOnExternalPropertyAttribute(string externalProperty, object externalValue)
        {
            _externalProperty = externalProperty;
            _externalValue = externalValue;
        }

        protected override ValidationResult IsValid(object value, ValidationContext validationContext)
        {
            var external = validationContext.ObjectType.GetProperty(_externalProperty).GetValue(validationContext.ObjectInstance);
            if (Convert.ToString(external) == Convert.ToString(_externalValue) && string.IsNullOrWhiteSpace(Convert.ToString(value)))
            {
                return new ValidationResult(FormatErrorMessage(validationContext.DisplayName));
            }

            return ValidationResult.Success;
        }
    }
}
