/*
 * Adds, updates and deletes a worker's medical exam records, numbering each new record within its
 * worker. Add and Update only stage changes in the context and leave saving to the caller.
 */
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers;

public class THrPrsnMedExamManager : BaseManager<THrPrsnMedExam>, ITHrPrsnMedExamManager
{
    public THrPrsnMedExamManager(PantheonDbContext context) : base(context)
    {
    }

    public THrPrsnMedExam Add(THrPrsnMedExam entity)
    {
        // The id is unique only per worker: it is one past that worker's highest AnId. For a
        // worker with no exams the null maximum becomes 0, so the id is 1.
        entity.AnId = GetIdForNewRecord(entity.AcWorker);
        return DbEntitySet.Add(entity).Entity;
    }
    public THrPrsnMedExam Update(THrPrsnMedExam entity)
    {
        return DbEntitySet.Update(entity).Entity;
    }
    public bool Delete(string worker, int id)
    {
        var medExamToDelete = DbEntitySet.Where(s => s.AcWorker == worker && s.AnId == id).FirstOrDefault();
        if (medExamToDelete != null)
        {
            Remove(medExamToDelete);
            return true;
        }
        return false;

    }
    private int GetIdForNewRecord(string worker)
    {
        return DbEntitySet.Where(x => x.AcWorker == worker).Max(x => (int?)x.AnId).GetValueOrDefault() + 1;
    }
}
