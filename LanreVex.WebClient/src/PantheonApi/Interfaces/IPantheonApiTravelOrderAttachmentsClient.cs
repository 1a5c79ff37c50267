/*
 * Declares the client contract for travel-order attachments: list them by document key, add one,
 * fetch one by ordinal number, delete one by qId.
 */
using LanreVex.WebApi.Contracts;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace LanreVex.WebClient.PantheonApi.Interfaces
{
   public interface IPantheonApiTravelOrderAttachmentsClient
   {
      Task<IEnumerable<TravelOrderAttachment>> GetAttachments(string token, string acKey);
      Task<TravelOrderAttachment> AddAttachment(string token, TravelOrderAttachment attachment);
      /// <summary>
      /// An attachment is fetched by ordinal number but deleted by qId, so callers need both
      /// values.
      /// </summary>
      Task<TravelOrderAttachment> GetAttachment(string token, int ordinalNumber);
      Task<StatusResponse> Delete(string token, int qId);
   }
}
