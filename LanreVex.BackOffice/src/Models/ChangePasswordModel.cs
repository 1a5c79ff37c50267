using LanreVex.Contracts.DataContracts;

namespace LanreVex.BackOffice.Models
{
    /// <summary>
    /// Password change form; the parameterless constructor is needed for model binding.
    /// </summary>
    public class ChangePasswordModel
    {
        public ChangePasswordModel()
        {
        }

        /// <summary>
        /// details must not be null because its Id is read at once.
        /// </summary>
        public ChangePasswordModel(BoUsersSummaryData details)
        {
            Details = details;
            Id = details.Id;
        }
        
        public int Id { get; set; }

        public string Password { get; set; }

        public string PasswordAgain { get; set; }

        public BoUsersSummaryData Details { get; set; }
    }
}
