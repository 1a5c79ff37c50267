/*
 * Declares the operations on a whole travel order. These include reading, creating, editing and
 * deleting it by acKey, loading defaults by document type, and managing its distances,
 * attachments, totals and position renumbering.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.TravelOrders;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Web;

namespace LanreVex.BackOffice.Services.Interfaces
{
    public interface ITravelOrderAllDataService
    {   
        /// <summary>
        /// GetTravelOrder and GetTravelOrderEditData both take an acKey and return
        /// TravelOrderAllData.
        /// </summary>
        Task<TravelOrderAllData> GetTravelOrder(string acKey);
        Task<TravelOrderSaveStatus> CreateTravelOrder(TravelOrderAllData travelOrderAllData);
        Task<TravelOrderAllData> GetTravelOrderEditData(string acKey);
        Task<TravelOrder> GetHeaderDefaultByDocType(string docType, string workerCode = "");
        Task<TravelOrderSaveStatus> DeleteTravelOrder(string acKey);
        Task<TravelOrderDistanceKmCounter> GetKmCounterAfter(string vehicle);
        /// <summary>
        /// The only synchronous member: it converts uploaded HttpPostedFileBase files into
        /// attachment objects without any Task.
        /// </summary>
        List<TravelOrderAttachment> GetAttachments(List<HttpPostedFileBase> FilesToUpload);
        Task<TravelOrderAllData> GetTravelOrderDefaults(string docType);
        Task<string> GetLocation(string subjectId);
        Task<TravelOrderAllData> CreateNewDistance(TravelOrderAllData travelOrder);
        Task<TravelOrderAllData> MapDistanceData(TravelOrderAllData travelOrderAllData);
        Task<IEnumerable<TravelOrderDistance>> MapDistances(TravelOrderAllData travelOrderAllData);
        Task<TravelOrderExpenseTypeResponse> GetExpenseByType(string docType, int type);
        Task<IEnumerable<PaSubject>> GetDistanceSubjectFiltered(string search);
        Task<TravelOrderTotalsResponse> GetTravelOrderTotals(string acKey);
        /// <summary>
        /// A single distance is addressed by the travel order acKey plus its ordinalNumber; the
        /// expenses total below uses the same pair.
        /// </summary>
        Task<TravelOrderDistance> GetDistanceWithAddress(string acKey, int ordinalNumber);
        Task<decimal> GetDistanceExpensesTotal(string acKey, int ordinalNumber);
        /// <summary>
        /// SaveAttachments takes the converted attachments from GetAttachments and returns a string
        /// rather than a status.
        /// </summary>
        Task<string> SaveAttachments(string acKey, List<TravelOrderAttachment> attachments);
        /// <summary>
        /// With insertPosition left at null, no position is given for the new distance.
        /// </summary>
        Task<TravelOrderDistance> CreateDistance(TravelOrderAllData travelOrder, int? insertPosition = null);
        Task<StatusResponse> SaveRenumberedPositions(TravelOrderRenumberRequest request);
    }

}
