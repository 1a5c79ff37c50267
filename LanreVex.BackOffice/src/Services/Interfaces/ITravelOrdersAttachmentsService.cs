/*
 * Declares how travel order attachments are listed by AcKey, created, and read or deleted by qId.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.BackOffice.Models;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace LanreVex.BackOffice.Services.Interfaces
{
    public interface ITravelOrdersAttachmentsService
    {
        Task<IEnumerable<TravelOrderAttachment>> GetAttachments(string AcKey);
        /// <summary>
        /// Returns a string rather than the created attachment.
        /// </summary>
        Task<string> CreateNewAttachment(TravelOrdersAttachmentsViewModel travelOrderAttachment);
        Task<TravelOrderAttachment> GetAttachment(int qId);
        Task DeleteAttachment(int qId);
    }
}
