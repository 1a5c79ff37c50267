/*
 * Login status returned to the UI: outcome, message, blockade flag, error, minimum password
 * length, and granules.
 */
using System.Collections.Generic;
using LanreVex.WebApi.Contracts;

namespace LanreVex.BackOffice.Models
{
    public class LoginStatusModel
    {
        public bool Success { get; set; }
        public string Message { get; set; }
        public bool Blockade { get; set; }
        public string LoginError { get; set; }
        public int PasswordMinLength { get; set; }
        public List<PaGranule> Granules { get; set; }
    }
}
