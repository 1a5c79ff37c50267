/*
 * Reads and writes THeSetHourWorkM rows through the base manager's entity set. GetPagedResult runs
 * an embedded SQL resource with five shift type parameters and then filters the returned rows in
 * memory by keyword. The two getters look a row up by code or by id. Save finds the row by AnQid
 * and creates it when none exists. When an existing row's code changes, Save runs a stored
 * procedure with the old and new code before writing the remaining fields.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Extensions.Entities;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.Resources;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers
{
    public class THeHourWorkMManager : BaseManager<THeSetHourWorkM>, ITHeHourWorkMManager
    {
        public THeHourWorkMManager(PantheonDbContext context) : base(context)
        {
        }

        public PagedResult<TaHourWorkMShort> GetPagedResult(TaHourWorkMRequest request)
        {
           
            string query = SqlResourceHelper.GetResourceContent("TimeAttendance.GetWorkHoursM");


            // Rows with an empty AcCode are dropped before the keyword test. A keyword matches a
            // code prefix, or text anywhere in the before, after or shift type fields. Both
            // comparisons are case-sensitive, so "A1" matches code "A10" but not "a10".
            var items = SpCall
                .WithContext(Context)
                .WithSql(query)
                .WithParameter("ShiftType1", request.ShiftType1)
                .WithParameter("ShiftType2", request.ShiftType2)
                .WithParameter("ShiftType3", request.ShiftType3)
                .WithParameter("ShiftType4", request.ShiftType4)
                .WithParameter("ShiftType5", request.ShiftType5)
                .ExecuteScript<THeSetHourWorkMQuery>()
                .Where(q=>!string.IsNullOrEmpty(q.AcCode))
                .Where(q => string.IsNullOrEmpty(request.Keywords) 
                            || q.AcCode.StartsWith(request.Keywords)
                            || q.AcEtBefore.Contains(request.Keywords)
                            || q.AcEtAfter.Contains(request.Keywords)
                            || q.ShiftType.Contains(request.Keywords)
                ).ToResponseModels();
            // Items holds every match, so TotalItems equals the item count and no page is cut
            // here.
            return new PagedResult<TaHourWorkMShort>
            {
                Items = items.ToList(),
                TotalItems = items.Count()
            };
        }

        public TaHourWorkM GetByAcCode(string acCode)
        {
            THeSetHourWorkM entity = DbEntitySet.FirstOrDefault(q => q.AcCode == acCode);
            // Returns null when no row has the given code.
            return entity?.ToResponseModel();
        }

        public THeSetHourWorkM GetByAnQid(int anQid)
        {
            return DbEntitySet.FirstOrDefault(q => q.AnQid == anQid);
        }

        public THeSetHourWorkM Save(TaHourWorkM model, int userId)
        {

            THeSetHourWorkM entity = DbEntitySet.FirstOrDefault(q => q.AnQid == model.AnQid);
            bool isNew = false;

            // A model whose AnQid matches no row leads to a new entity that takes the model's code
            // and stamps both the insert and change fields with the same user and time.
            if (entity == null)
            {
                isNew = true;

                entity = new THeSetHourWorkM
                {
                    AcCode = model.AcCode,
                    AcShiftType = model.ShiftType,
                    AcEtBefore = model.EtBefore,
                    AcEtAfter = model.EtAfter,
                    AdTimeIns = System.DateTime.Now,
                    AdTimeChg = System.DateTime.Now,
                    AnUserIns = userId,
                    AnUserChg = userId
                };
            }

            if (isNew)
            {
                DbEntitySet.Add(entity);    
            }
            else
            {

                // OldCode is read from the loaded entity while it still holds the stored code, so
                // the procedure must run before the entity's code is overwritten.
                if (model.AcCode != entity.AcCode)
                {
                    SpCall
                        .WithContext(Context)
                        .WithSql("PHR_SETHOURWORKM_01 @OldCode, @NewCode")
                        .WithParameter("OldCode", entity.AcCode)
                        .WithParameter("NewCode", model.AcCode)
                        .ExecuteCommand();
                    // After the procedure runs, the row is read again by AnQid. The new code is
                    // then set on it, so the update below carries the new code along with the
                    // other fields.
                    entity = DbEntitySet.FirstOrDefault(q=>q.AnQid==model.AnQid);
                    entity.AcCode = model.AcCode;
                }
                entity.AcShiftType = model.ShiftType;
                entity.AcEtBefore = model.EtBefore;
                entity.AcEtAfter = model.EtAfter;
                entity.AdTimeChg = System.DateTime.Now;
                entity.AnUserChg = userId;

                DbEntitySet.Update(entity);    
            }
            
            return entity;
        }
    }
}
