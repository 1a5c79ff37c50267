/*
 * Checks a user name only when the validated object has exactly one public Id property whose value
 * is null, empty or zero, treating it as a new record. A missing name then fails as required
 * input, and an existing name found through a service from the MVC dependency resolver fails as
 * taken.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using LanreVex_Data.Localizations;
using LanreVex.WebClient.PantheonApi.Interfaces;
using System.ComponentModel.DataAnnotations;
using System.Web.Mvc;

namespace LanreVex.BackOffice.Validators
{
    public class UserNameAttribute:ValidationAttribute
    {
        protected override ValidationResult IsValid(object value, ValidationContext validationContext)
        {
            var thisProperty = validationContext.ObjectInstance.GetType().GetProperties();
            // Objects without one Id property skip the check, which also keeps the GetProperty
            // call below from failing on an ambiguous match.
            if (thisProperty.Count(prop => prop.Name == "Id") != 1)
            {
                return ValidationResult.Success;
            }
            var thisId = validationContext.ObjectInstance.GetType().GetProperty("Id").GetValue(validationContext.ObjectInstance);
            // Id values such as null, "" or 0 enter the check, while 5 skips it.
            if (thisId == null || thisId.ToString() == string.Empty || (int.TryParse(thisId.ToString(),out var result) && result == 0))
            {
                if (value == null)
                {
                    return new ValidationResult(Localizer.Loc.RequiredInput);
                }
                var pantheonApiUsersClient = DependencyResolver.Current.GetService<IPantheonApiUsersClient>();
                // IsValid is synchronous, so the lookup runs on a pool thread and Wait blocks
                // until it finishes, surfacing a failed lookup as an AggregateException.
                var task = Task.Run(async () => await pantheonApiUsersClient.UserExistsAsync(CurrentUser.PantheonWebApiToken, value.ToString()));
                task.Wait();
                if (task.Result)
                {
                    return new ValidationResult(Localizer.Loc.UserNameExists);
                }
            }
            return ValidationResult.Success;
        }
    }
}
