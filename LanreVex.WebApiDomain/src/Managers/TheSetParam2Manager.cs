/*
 * Reads and updates settings rows, where Get returns the first row the database gives, since the
 * query has no ordering. Update stamps the change time in UTC and the user, then marks the whole
 * entity, key included, as modified for the caller to save.
 */
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers
{
    public class TheSetParam2Manager : BaseManager<THeSetParam2>, ITheSetParam2Manager
    {
        public TheSetParam2Manager(PantheonDbContext context) : base(context)
        {

        }

        public THeSetParam2 Get()
        {
            return this.DbEntitySet.FirstOrDefault();
        }

        public IQueryable<THeSetParam2> GetQ()
        {
            return this.DbEntitySet;
        }

        public void Update(THeSetParam2 model, int userId)
        {
            model.AdTimeChg = DateTime.UtcNow;
            model.AnUserChg = userId;

            this.DbEntitySet.Update(model);
        }
    }
}
