using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces;

public interface IVHeSetDocAttachM2Manager
{
    /// <summary>
    /// The text attachments that match one of the keys (document, type, line table and GUID).
    /// </summary>
    IEnumerable<VHeSetDocAttachM2> GetByAcKeyListAndGuidList(List<THeSetDocAttachM2Key> keys);
}
