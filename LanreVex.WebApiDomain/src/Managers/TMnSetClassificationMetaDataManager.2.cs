using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers;

public class TMnSetClassificationMetaDataManager(PantheonDbContext context) : BaseManager<TMnSetClassificationMetaData>(context), ITMnSetClassificationMetaDataManager
{
    /// <summary>
    /// Retrieves metadata entities associated with the specified classification ID.
    /// </summary>
    /// <param name="classificationQId">The unique identifier of the classification for which to retrieve metadata.</param>
    /// <returns>An IQueryable collection of TMnSetClassificationMetaData entities related to the specified classification.</returns>
    public IQueryable<TMnSetClassificationMetaData> GetMetaDataByClassificationId(int classificationQId) =>
        DbEntitySet.Where(x => x.AnClassificationQid == classificationQId && x.AcVisible == "T");
}
