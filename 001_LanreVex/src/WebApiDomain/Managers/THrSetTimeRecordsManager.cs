/*
 * Reads, deletes and saves set-time records through the inherited DbEntitySet, mapping between
 * stored entities and SetTimeRecord models. Save converts the model's time strings to minutes and
 * picks add or update by key. Neither Delete nor Save commits anything itself, so their changes
 * stay tracked on the context.
 */
using System.Collections.Generic;
using System.Linq;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Extensions.Entities;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiLibs.Extensions;

namespace LanreVex.WebApiDomain.Managers
{
    public class THrSetTimeRecordsManager : BaseManager<THrSetTimeRecords>, ITHrSetTimeRecordsManager
    {
        public THrSetTimeRecordsManager(PantheonDbContext context) : base(context)
        {
        }

        public IEnumerable<SetTimeRecord> GetTimeRecords()
        {
            // ToList runs the ordered query before the results are mapped to response models.
            var times = DbEntitySet.OrderBy(o => o.AnDay).ToList();
            return times.ToResponseModels();
        }
        
        public bool Delete(int anQid)
        {
            var entity = DbEntitySet
                .FirstOrDefault(q => q.AnQid == anQid);
            if (entity != null)
            {
                DbEntitySet.Remove(entity);
            }

            // Returns true whether or not a matching record existed.
            return true;
        }

        public void Save(SetTimeRecord model, int userId)
        {
            // When no record matches, a new entity is created with insert audit fields set.
            var entity = DbEntitySet.FirstOrDefault(q => q.AnQid == model.AnQid) ?? new THrSetTimeRecords()
            {
                AnUserIns   = userId,
                AdTimeIns   = System.DateTime.Now,
            };
            // Day 9 is stored as 0, and other values are kept as they are, so 9 becomes 0 and 3
            // stays 3.
            entity.AnDay = (byte)(model.Day==9?0:model.Day);
            // An empty MandatoryAttenBegin sets only the before/after fields; otherwise only the
            // mandatory-attendance pair is set, and the other pair keeps its previous values.
            if (string.IsNullOrEmpty(model.MandatoryAttenBegin))
            {
                entity.AnIncBeforeStart = model.IncBeforeStart.ToMinutesFromTime();
                entity.AnIncAfterEnd = model.IncAfterEnd.ToMinutesFromTime();
            }
            else
            {
                entity.AnMandatoryAttenBegin = model.MandatoryAttenBegin.ToMinutesFromTime();
                entity.AnMandatoryAttenEnd = model.MandatoryAttenEnd.ToMinutesFromTime();
            }

            entity.AnUserChg = userId;
            entity.AdTimeChg = System.DateTime.Now;
            
            // A positive key marks an entity found by the lookup, while a new entity keeps its
            // default key and is added.
            if (entity.AnQid > 0)
            {
                DbEntitySet.Update(entity);
            }
            else
            {
                DbEntitySet.Add(entity);
            }
        }
    }
}
