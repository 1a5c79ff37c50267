/*
 * Checks a tax number against the current company's country, which it fetches from the
 * company-settings API with the user's token on each validation, not from the model.
 */
using System.ComponentModel.DataAnnotations;
using System.Threading.Tasks;
using System.Web.Mvc;
using LanreVex.WebClient.PantheonApi.Interfaces;

namespace LanreVex.BackOffice.Validators
{
    public class TaxNumberAttribute : ValidationAttribute
    {
        protected override ValidationResult IsValid(object value, ValidationContext validationContext)
        {
            // Null means the field is optional, but an empty string still goes to VATValidator.
            if (value == null)
            {
                return ValidationResult.Success;
            }

            var pantheonApiCompanyDataClient = DependencyResolver.Current.GetService<IPantheonApiCompanyDataClient>();
            var getTask = Task.Run(async () =>
            {
                return await pantheonApiCompanyDataClient.GetCurrentCompanySettingsAsync(CurrentUser.PantheonWebApiToken);
            });
            // The async call is waited on synchronously, because IsValid cannot be async.
            getTask.Wait();
            var countryCode = getTask.Result.CountryCode;
            if (!VATValidator.IsValid(value.ToString(), countryCode))
            {
                return new ValidationResult("Incorrect VAT number.");
            }
            return ValidationResult.Success;
        }
    }
}
