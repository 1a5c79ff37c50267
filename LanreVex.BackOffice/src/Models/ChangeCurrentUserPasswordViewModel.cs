using LanreVex.Contracts.DataContracts;

namespace LanreVex.BackOffice.Models
{
    /// <summary>
    /// Password change for the signed-in user, carrying ReturnUrl to go back to afterwards.
    /// </summary>
    public class ChangeCurrentUserPasswordViewModel : ChangePasswordModel
    {
        public string ReturnUrl { get; set; }

        public ChangeCurrentUserPasswordViewModel()
        {

        }
        public ChangeCurrentUserPasswordViewModel(BoUsersSummaryData userSummaryData) : base(userSummaryData)
        {
        }
    }
}
