/*
 * Validates a password property against its model object, which it reads through reflection. Null
 * is accepted only when the model's Id shows an existing record. Otherwise the password must meet
 * a minimum length fetched from the system-parameter API with the current user's token, and it
 * must equal the one property marked with PasswordRepeatAttribute.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Web.Mvc;
using LanreVex.WebClient.PantheonApi.Interfaces;

namespace LanreVex.BackOffice.Validators
{
    public class PasswordAttribute : ValidationAttribute
    {
        protected override ValidationResult IsValid(object value, ValidationContext validationContext)
        {
            // The Id property is looked up by name, so a model without one gives a null id and is
            // treated as new.
            var idProperty = validationContext.ObjectInstance.GetType().GetProperty("Id");
            var id = idProperty?.GetValue(validationContext.ObjectInstance);

            if (value == null)
            {
                // Allow passwords to be empty only if an Id is set and it is != 0, 
                // which means the object was loaded from DB and edited (required for, e.g., user profile).
                if (id == null || id.ToString() == string.Empty || (int.TryParse(id.ToString(), out int userId) && userId == 0))
                {
                    // Example: an Id of 0 or empty gives this error, while an Id of 15 succeeds. A
                    // non-numeric, non-empty Id such as "abc" also succeeds, because TryParse
                    // fails.
                    return new ValidationResult(LanreVex_Data.Localizations.Localizer.Loc.RequiredInput);
                }
                return ValidationResult.Success;
            }

            var pantheonApiSysParamClient = DependencyResolver.Current.GetService<IPantheonApiSysParamClient>();
            // IsValid is synchronous, so the async call runs on the thread pool and is waited on.
            // A failure in Get comes back from Wait as an AggregateException.
            var getTask = Task.Run(async () =>
            {
                return await pantheonApiSysParamClient.Get(CurrentUser.PantheonWebApiToken);
            });
            getTask.Wait();
            var minPasswordLength = getTask.Result.MinPasswordLength;
            // A minimum of 0 or less turns the check off. With a minimum of 8, "abc12" (5
            // characters) fails.
            if (minPasswordLength > 0 && value.ToString().Length < minPasswordLength)
            {
                return new ValidationResult(LanreVex_Data.Localizations.Localizer.Loc.PasswordTooShort);
            }

            // Password repeat check.
            if (!string.IsNullOrEmpty(value.ToString()))
            {
                var passwordRepeatProperties = validationContext.ObjectInstance.GetType().GetProperties().
                   Where(prop => Attribute.IsDefined(prop, typeof(PasswordRepeatAttribute)));

                // Exactly one repeat property is required. Zero or several fail with fixed,
                // unlocalized messages.
                if (passwordRepeatProperties.Count() == 0)
                {
                    return new ValidationResult("PasswordRepeatAttribute not set.");
                }
                if (passwordRepeatProperties.Count() > 1)
                {
                    return new ValidationResult("Multiple PasswordRepeatAttributes are not allowed.");
                }

                var passwordRepeatValue = validationContext.ObjectInstance.GetType().GetProperty(passwordRepeatProperties.First().Name).GetValue(validationContext.ObjectInstance);
                // The comparison is ordinal and case-sensitive, so "Abc" and "abc" fail, as does a
                // null repeat value.
                if (passwordRepeatValue == null || value.ToString() != passwordRepeatValue.ToString())
                {
                    return new ValidationResult(LanreVex_Data.Localizations.Localizer.Loc.PasswordsDontMatch);
                }
            }

            // An empty string gets here only when no minimum length applies, and it skips the
            // repeat check.
            return ValidationResult.Success;
        }
    }
}
