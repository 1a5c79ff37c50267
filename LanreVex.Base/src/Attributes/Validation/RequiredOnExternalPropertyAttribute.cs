using System;
using System.ComponentModel.DataAnnotations;

namespace LanreVex.Base.Attributes.Validation
{
    /// <summary>
    /// The value is required while another property of the same model holds the given value, e.g.
    /// a case number while no item is selected (the selected item id is "").
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class RequiredOnExternalPropertyAttribute : RequiredAttribute
    {
        public RequiredOnExternalPropertyAttribute(string externalProperty, object externalValue)
        {
            ExternalProperty = externalProperty;
            ExternalValue = externalValue;
        }

        public string ExternalProperty { get; private set; }
        public object ExternalValue { get; private set; }

        protected override ValidationResult IsValid(object value, ValidationContext validationContext)
        {
            var property = validationContext.ObjectType.GetProperty(ExternalProperty);
            object external = property?.GetValue(validationContext.ObjectInstance);
            if (Convert.ToString(external) != Convert.ToString(ExternalValue))
                return ValidationResult.Success;
            return base.IsValid(value, validationContext);
        }
    }
}
