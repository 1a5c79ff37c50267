/*
 * Reports a validation outcome as a success flag plus the list of errors found.
 */
using System.Collections.Generic;

namespace LanreVex.WebApi.Contracts
{
    public class DataValidation
    {
        public bool Success { get; set; }
        public List<ValidationError> Errors { get; set; }
    }
}
