using LanreVex.WFApi.Contracts;
using System.Threading.Tasks;

namespace LanreVex.WFClient.Interfaces
{
    /// <summary>
    /// Every member takes the caller's authentication data first and returns raw strings or untyped
    /// objects.
    /// </summary>
    public interface IWFApiTimerecordClient
    {
        Task<string> GetAbsenceResponse(WFApiData auth, AbsenceRequest data);
        Task<string> SubmitAbsenceForm(WFApiData auth, AbsencePAASForm absencePAASForm, int jobId);
        Task<object> SubmitVacationForm(WFApiData auth, string dialogResponse, string dialogChecksum);
    }
    public interface IWFApiTravelOrdersClient
    {
        Task<object> RunWorkflow(WFApiData auth, TravelOrderApproveRequest data);
    }
}
