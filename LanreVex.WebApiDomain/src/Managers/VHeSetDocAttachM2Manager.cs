using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers;

public class VHeSetDocAttachM2Manager : BaseManager<VHeSetDocAttachM2>, IVHeSetDocAttachM2Manager
{
    public VHeSetDocAttachM2Manager(PantheonDbContext context) : base(context)
    {
    }

    public IEnumerable<VHeSetDocAttachM2> GetByAcKeyListAndGuidList(List<THeSetDocAttachM2Key> keys)
    {
        var acKeys = keys.Select(k => k.AcKey).Distinct().ToList();
        return DbEntitySet.Where(x => acKeys.Contains(x.AcKey)).AsEnumerable()
            .Where(x => keys.Any(k => k.AcKey == x.AcKey && k.AcType == x.AcType && k.AcLink == x.AcLink && k.AcLinkGuid == x.AcLinkGuid))
            .ToList();
    }
}
