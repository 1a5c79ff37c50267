/*
 * Runs data-annotation validation on any model and returns the failures along with a validity
 * flag. It also formats an error message as "id - loc (db)", for example "42 - rs (main)".
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace LanreVex.BackOffice.Helpers
{
    public static class ValidationHelper
    {
        public static List<ValidationResult> TryValidateModel<T>(this T model, out bool isValid)
        {
            var context = new ValidationContext(model, null, null);
            List<ValidationResult> results = new List<ValidationResult>();

            // Passing true checks every validation attribute, not only Required.
            isValid = Validator.TryValidateObject(model, context, results, true);

            return results;
        }

        public static string GetErrorMsg(string subjectId, string loc, string dbName)
        {
            return $"{subjectId} - {loc} ({dbName})";
        }
    }
}
