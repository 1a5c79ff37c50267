using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers;

/// <summary>
/// A worker's health entries, numbered per worker as the medical examinations are.
/// </summary>
public class THrPrsnHealthManager : BaseManager<THrPrsnHealth>, ITHrPrsnHealthManager
{
    public THrPrsnHealthManager(PantheonDbContext context) : base(context)
    {
    }

    public THrPrsnHealth Add(THrPrsnHealth entity)
    {
        entity.AnId = DbEntitySet.Where(x => x.AcWorker == entity.AcWorker).Max(x => (int?)x.AnId).GetValueOrDefault() + 1;
        return DbEntitySet.Add(entity).Entity;
    }

    public THrPrsnHealth Update(THrPrsnHealth entity)
    {
        return DbEntitySet.Update(entity).Entity;
    }

    public bool Delete(string worker, int id)
    {
        var health = DbEntitySet.Where(s => s.AcWorker == worker && s.AnId == id).FirstOrDefault();
        if (health == null)
            return false;
        Remove(health);
        return true;
    }
}
