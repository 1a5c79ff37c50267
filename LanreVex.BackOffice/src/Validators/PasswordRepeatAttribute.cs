/*
 * Makes the repeat-password field required only for new records, judged by the same Id rule
 * PasswordAttribute uses. It never compares values, because PasswordAttribute does that.
 */
using System.ComponentModel.DataAnnotations;

namespace LanreVex.BackOffice.Validators
{
    public class PasswordRepeatAttribute : ValidationAttribute
    {
        protected override ValidationResult IsValid(object value, ValidationContext validationContext)
        {
            var idProperty = validationContext.ObjectInstance.GetType().GetProperty("Id");
            var id = idProperty != null ? idProperty.GetValue(validationContext.ObjectInstance) : null;

            // This means the Id is missing, empty or parses to 0. Only null counts as missing
            // here, so an empty string passes.
            if (id == null || id.ToString() == string.Empty || (int.TryParse(id.ToString(), out int userId) && userId == 0))
            {
                // required when not present in DB (i.e. new entity).
                if (value == null)
                {
                    return new ValidationResult(LanreVex_Data.Localizations.Localizer.Loc.RequiredInput);
                }
            }

            return ValidationResult.Success;
        }
    }
}
