/*
 * Exposes the whole TPaLinkFormClassification set as an unfiltered query, leaving filtering to the
 * caller.
 */
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers;

public class TPaLinkFormClassificationManager(PantheonDbContext context) : BaseManager<TPaLinkFormClassification>(context), ITPaLinkFormClassificationManager
{
    public IQueryable<TPaLinkFormClassification> Get()
    {
        return DbEntitySet;
    }
}
