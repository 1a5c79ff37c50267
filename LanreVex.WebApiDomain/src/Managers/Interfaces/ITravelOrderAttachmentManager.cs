/*
 * THrTrvlAttach attachments are read for one travel order by acKey or singly by int qId; add,
 * update and delete return SpExecResult. Update has a single and an IEnumerable overload, and
 * passing a List<TravelOrderAttachment> binds to the batch overload.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;
using System.Collections.Generic;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface ITravelOrderAttachmentManager
    {
        IQueryable<THrTrvlAttach> Get(string acKey);

        THrTrvlAttach Get(int qId);

        SpExecResult Add(TravelOrderAttachment attachment, int currentUserId);

        SpExecResult Update(TravelOrderAttachment attachment, int currentUserId);

        SpExecResult Update(IEnumerable<TravelOrderAttachment> attachments, int currentUserId);

        SpExecResult Delete(int qId, int currentUserId);

        IQueryable<AttachmentLinkData> GetAttachmentLink(string acKey);
    }
}
