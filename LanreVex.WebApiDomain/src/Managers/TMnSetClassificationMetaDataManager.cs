/*
 * Returns the metadata field definitions set up for one classification, keeping only rows whose
 * AcVisible flag is "T". The result is an unexecuted query that the caller can refine further.
 */
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers
{
    public class TMnSetClassificationMetaDataManager :BaseManager<TMnSetClassificationMetaData>, ITMnSetClassificationMetaDataManager
    {
        public TMnSetClassificationMetaDataManager(PantheonDbContext context) : base(context)
        {
        }

        public IQueryable<TMnSetClassificationMetaData> GetMetaDataByClassificationId(int classificationQId)
        {
            return DbEntitySet.Where(x => x.AnClassificationQid == classificationQId && x.AcVisible == "T");
        }
    }
}
