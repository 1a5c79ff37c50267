/*
 * Connection parameters for a support service: an ISL connection string, username and password,
 * plus a separate connectionString.
 */
namespace LanreVex.Contracts.DataContracts
{
    public class SupportServiceParameterData
    {
        public string ISLConnString { get; set; }
        public string ISLUsername { get; set; }
        public string ISLPassword { get; set; }
        public string connectionString { get; set; }
    }
}
