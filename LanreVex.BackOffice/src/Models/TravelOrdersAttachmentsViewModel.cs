/*
 * Holds a travel order key with its attachment list, one working attachment and an uploaded file.
 * Both constructors leave acKey non-null, the list empty and the single attachment freshly
 * created, while File stays null.
 */
using LanreVex.WebApi.Contracts;
using System.Collections.Generic;
using System.Web;

namespace LanreVex.BackOffice.Models
{
    public class TravelOrdersAttachmentsViewModel
    {
        public string acKey { get; set; }
        public IEnumerable<TravelOrderAttachment> travelOrderAttachmentList { get; set; }
        public TravelOrderAttachment travelOrderAttachmentSingle { get; set; }
        public HttpPostedFileBase File { get; set; }

        public TravelOrdersAttachmentsViewModel()
        {
            acKey = "";
            travelOrderAttachmentList = new List<TravelOrderAttachment>();
            travelOrderAttachmentSingle = new TravelOrderAttachment();
        }

        /// <summary>
        /// A call with no arguments binds to the parameterless constructor, because C# prefers the
        /// overload that needs no default arguments; both constructors give the same result when
        /// acKey is "".
        /// </summary>
        public TravelOrdersAttachmentsViewModel(string acKey = "")
        {
            this.acKey = acKey;
            travelOrderAttachmentList = new List<TravelOrderAttachment>();
            travelOrderAttachmentSingle = new TravelOrderAttachment();
        }


    }
}
