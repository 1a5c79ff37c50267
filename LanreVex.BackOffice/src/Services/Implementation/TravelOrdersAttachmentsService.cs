/*
 * Wraps a remote attachments client for travel orders, and every call passes
 * CurrentUser.PantheonWebApiToken along with the caller's key or id. Reading and deleting forward
 * straight to the client. Creating an attachment first moves an uploaded file's bytes, file name
 * and order key into the attachment contract held by the view model, then sends that contract.
 */
using LanreVex.BackOffice.Models;
using LanreVex.BackOffice.Services.Interfaces;
using LanreVex.WebApi.Contracts;
using LanreVex.WebClient.PantheonApi.Interfaces;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web;

namespace LanreVex.BackOffice.Services.Implementation
{
    public class TravelOrdersAttachmentsService : ITravelOrdersAttachmentsService
    {
        private readonly IPantheonApiTravelOrderAttachmentsClient _pantheonApiTravelOrderAttachmentsClient;

        public TravelOrdersAttachmentsService(IPantheonApiTravelOrderAttachmentsClient pantheonApiTravelOrderAttachmentsClient)
        {
            _pantheonApiTravelOrderAttachmentsClient = pantheonApiTravelOrderAttachmentsClient;

        }
        public async Task<IEnumerable<TravelOrderAttachment>> GetAttachments(string AcKey)
        {


            return await _pantheonApiTravelOrderAttachmentsClient.GetAttachments(CurrentUser.PantheonWebApiToken, AcKey);
        }

        /// <summary>
        /// When no file is posted, the contract is sent exactly as the view model holds it. The
        /// method returns only the AcKey of the attachment the client sends back.
        /// </summary>
        public async Task<string> CreateNewAttachment(TravelOrdersAttachmentsViewModel travelOrderAttachment)
        {

            HttpPostedFileBase file = travelOrderAttachment.File;

            if (file != null)
            {
                // The helper disposes the stream it is given, so file.InputStream can't be read
                // again after this call.
                byte[] bytes = ConvertFileToByteArray(file.InputStream);

                travelOrderAttachment.travelOrderAttachmentSingle.Bytes = bytes;
                travelOrderAttachment.travelOrderAttachmentSingle.DocName = file.FileName;
                // The key comes from the view model's acKey, not from the contract, so any key
                // already set on the contract is overwritten.
                travelOrderAttachment.travelOrderAttachmentSingle.AcKey = travelOrderAttachment.acKey;
            }

            var TravelOrderAttachment = await _pantheonApiTravelOrderAttachmentsClient.AddAttachment(CurrentUser.PantheonWebApiToken, travelOrderAttachment.travelOrderAttachmentSingle);
            return TravelOrderAttachment.AcKey;
        }

        public async Task<TravelOrderAttachment> GetAttachment(int qId)
        {
            return await _pantheonApiTravelOrderAttachmentsClient.GetAttachment(CurrentUser.PantheonWebApiToken, qId);
        }

        /// <summary>
		/// Convert a Stream to a byte Array
		/// </summary>
		/// <param name="stream">Stream to convert</param>
		/// <returns>byte Array</returns>
		private byte[] ConvertFileToByteArray(Stream stream)
        {
            // The using block disposes the caller's stream as well, even though this method did
            // not open it.
            using (Stream readStream = stream)
            {
                MemoryStream memoryStream = readStream as MemoryStream;
                // A MemoryStream's ToArray returns its whole buffer whatever its Position is. Any
                // other stream is copied only from its current position to its end.
                if (memoryStream == null)
                {
                    memoryStream = new MemoryStream();
                    readStream.CopyTo(memoryStream);
                }
                return memoryStream.ToArray();
            }
        }

        public async Task DeleteAttachment(int qId)
        {
            await _pantheonApiTravelOrderAttachmentsClient.Delete(CurrentUser.PantheonWebApiToken, qId);
        }
    }
}
