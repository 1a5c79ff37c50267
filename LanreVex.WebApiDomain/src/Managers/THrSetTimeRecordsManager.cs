/*
 * Reads and edits the day-based time record settings, which hold tolerances before start and after
 * end and a mandatory attendance window. Reads come back sorted by day and mapped to contract
 * models. Save and Delete only add, update or remove entities in the context; no call here saves
 * them, so they persist only when the shared context is saved.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Extensions.Entities;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiLibs.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers
{
    public class THrSetTimeRecordsManager : BaseManager<THrSetTimeRecords>, ITHrSetTimeRecordsManager
    {
        public THrSetTimeRecordsManager(PantheonDbContext context) : base(context)
        { }

        public IEnumerable<SetTimeRecord> GetTimeRecords()
        {
            // Sorted by AnDay, so day 0 is listed first.
            var entities = DbEntitySet.OrderBy(o => o.AnDay).ToList();
            var model = entities.ToResponseModels();
            return model;
        }

        /// <summary>
        /// Returns true whether or not a row with anQid existed. A missing id is not treated as an
        /// error.
        /// </summary>
        public bool Delete(int anQid)
        {
            var entity = DbEntitySet.FirstOrDefault(q => q.AnQid == anQid);
            if (entity != null)
            {
                DbEntitySet.Remove(entity);
            }
            return true;
        }

        public void Save(SetTimeRecord model, int userId)
        {
            // Pokus se najít záznam podle Qid
            var entity = DbEntitySet.FirstOrDefault(q => q.AnQid == model.AnQid);
            
            // Insert audit fields are set only for new rows, so an edit keeps its original creator
            // and time.
            if (entity == null)
            {
                // Nový záznam
                entity = new THrSetTimeRecords();
                entity.AnUserIns = userId;
                entity.AdTimeIns = DateTime.Now;
            }

            // Mapování hodnot
            entity.AnDay = model.Day == 9 ? (byte)0 : (byte)model.Day;
            
            entity.AnIncBeforeStart = model.IncBeforeStart.ToMinutesFromTime();
            entity.AnIncAfterEnd = model.IncAfterEnd.ToMinutesFromTime();
            entity.AnMandatoryAttenBegin = model.MandatoryAttenBegin.ToMinutesFromTime();
            entity.AnMandatoryAttenEnd = model.MandatoryAttenEnd.ToMinutesFromTime();
            
            entity.AnUserChg = userId;
            entity.AdTimeChg = DateTime.Now;

            // A new entity still has AnQid 0, so it is added. A model id that matches no row also
            // ends up as a new row, not an error.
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
