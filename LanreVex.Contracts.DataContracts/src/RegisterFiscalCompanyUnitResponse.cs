/*
 * Result of registering a company unit with the fiscal authority: a success flag, one registration
 * error text and a list of validation errors.
 */
using System.Collections.Generic;

namespace LanreVex.Contracts.DataContracts
{
    public class RegisterFiscalCompanyUnitResponse
    {
        public bool IsRegistered { get; set; }

        public string RegistrationError  { get; set; }

        public IEnumerable<string> ValidationErrors { get; set; }
    }
}
