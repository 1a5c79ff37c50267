/*
 * Keeps a worker's residence rows and the address on the worker record in step. Create and update
 * store a permanent residence as inactive when another active type-0 row already exists. An active
 * residence's address is then copied onto the THrPrsn row by UpdateEmployeeResidence.
 * AddPersonResidences syncs the whole submitted list: stored rows whose anQId is not submitted are
 * removed, matched rows are updated and new items are added with fresh anId numbers. No method
 * here saves; the caller commits the context.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.Enums;
using LanreVex.WebApiDomain.Managers.Interfaces.v2;
using LanreVex.WebApiDomain.Models; 
using System;
using System.Collections.Generic;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers.v2
{
    public class ThrPrsnResidV2Manager : BaseManager<ThrPrsnResid>, IThrPrsnResidV2Manager
    {
        public ThrPrsnResidV2Manager(PantheonDbContext context) : base(context)
        {
        }

        public IEnumerable<ThrPrsnResid> GetByWorker(string worker)
        {
            return DbEntitySet.Where(r => r.acWorker == worker).ToList();
        }
        
        public void DeleteResidence(int id)
        {
            // The lookup is by the surrogate anQId, not anId, and an unknown id changes nothing.
            var residence = DbEntitySet.FirstOrDefault(r => r.anQId == id);

            if (residence != null)
            {
                DbEntitySet.Remove(residence);
            }
        }

        public void UpdateResidence(ThrPrsnResid entity, PersonResidence item, string workerCodeId, int userId)
        {
            var active = item.Active;

            if (item.ResidenceType == ResidenceType.Permanent)
            {
                // The item's own anId is excluded, so a row that is already the active permanent
                // one keeps its active flag.
                if (DbEntitySet.Where(x => x.acWorker == item.Worker && x.anId != item.AnNo && x.anType == 0 && x.acActive == "T").Any())
                {
                    active = false;
                }
            }

            entity.acActive = active ? "T" : "F";
            entity.acCity = item.City;
            entity.acCountry = item.Country ?? string.Empty;
            entity.acPost = item.Post;
            entity.acWorker = workerCodeId;
            entity.acStreet = item.Street;
            entity.anId = item.AnNo;
            entity.anType = (int)item.ResidenceType;
            // Date drops the time part, and a null date stays null.
            entity.adTempRezDateFrom = item.DateFrom?.Date;
            entity.adTempRezDateTo = item.DateTo?.Date;
            entity.acTempResid = item.TempResid ? "T" : "F";
            entity.anUserIns = userId;
            entity.adTimeIns = DateTime.Now;
            entity.adTimeChg = DateTime.Now;
            entity.anUserChg = userId;

            // Update marks every column as modified, so all fields set above are written.
            DbEntitySet.Update(entity);
            // Only a row that ended up active ("T") has its address copied to the worker.
            UpdateEmployeeResidence(entity);
        }

        public void AddPersonResidences(EmployeeContactData model, int userId)
        {
            // The submitted items with AnQid 0 are new and are left out of the set of ids to keep.
            var addedIds = model.Residences.Where(s => s.AnQid != 0).Select(a => a.AnQid);
            // Every stored row of this worker missing from the submitted ids is removed, so a list
            // of only new items removes all stored rows.
            var toDelete = DbEntitySet.Where(s => s.acWorker == model.WorkerCodeId && !addedIds.Contains(s.anQId));
            foreach (var resi in toDelete)
            {
                DbEntitySet.Remove(resi);
            }

            // Gets one entry for each active type-0 row handled so far in this loop, so later new
            // permanent items can see it.
            List<bool> isMainResidenceActive = new List<bool>();
            // With no existing items, DefaultIfEmpty(0) makes numbering start at 1; stored rows
            // that were not submitted do not count.
            var nextAnNo = model.Residences.Where(s => s.AnQid != 0).Select(x => x.AnNo).DefaultIfEmpty(0).Max() + 1;
            foreach (var item in model.Residences)
            {
                // New items carry AnQid 0 and normally match no stored row, so they skip the
                // update branch.
                var referenceResidence = DbEntitySet.Where(s => s.anQId == item.AnQid && s.acWorker == model.WorkerCodeId).FirstOrDefault();
                var active = item.Active;

                if (referenceResidence != null)
                {
                    this.UpdateResidence(referenceResidence, item, model.WorkerCodeId, userId);

                    // The check reads the stored row after UpdateResidence, whose own rule may
                    // have switched it to inactive.
                    var resType = referenceResidence.anType;
                    if (resType == 0 && referenceResidence.acActive == "T")
                    {
                        isMainResidenceActive.Add(true);
                    }
                }
                
                // An item with a nonzero AnQid that matches no stored row is neither updated nor
                // added.
                if (item.AnQid == 0)
                {
                    // New numbers continue from the highest anId among submitted existing items.
                    // Several new items in one call get consecutive numbers, e.g. existing 1 and 3
                    // give 4, 5 and so on.
                    var anNo = nextAnNo++;

                            // Only active permanent rows met earlier in the list count, so the
                            // order of the submitted items decides which new one stays active.
                            if (item.ResidenceType == ResidenceType.Permanent)
                            {
                                if (isMainResidenceActive.Any(s => s == true))
                                {
                                     
                                    active = false;
                                }
                            }
                        // Unlike CreateResidence, the dates keep their time part, Country may stay
                        // null, and the worker's address is not updated here.
                        referenceResidence = new ThrPrsnResid
                        {
                            acActive = active ? "T" : "F",
                            acCity = item.City,
                            acCountry = item.Country,
                            acPost = item.Post,
                            acWorker = model.WorkerCodeId,
                            acStreet = item.Street,
                            anId = anNo,
                            anType = (int)item.ResidenceType,
                            adTempRezDateFrom = item.DateFrom,
                            adTempRezDateTo = item.DateTo,
                            acTempResid = item.TempResid ? "T" : "F",
                            anUserIns = userId,
                            adTimeIns = DateTime.Now,
                            adTimeChg = DateTime.Now,
                            anUserChg = userId,
                            acMunicipality = string.Empty
                        };

                        DbEntitySet.Add(referenceResidence);

                        var resType = referenceResidence.anType;
                        if (resType == 0 && referenceResidence.acActive == "T")
                        {
                            isMainResidenceActive.Add(true);
                        }
                    }
                }
            }


       public ThrPrsnResid CreateResidence(PersonResidence residence, string workerCodeId, int userId)
        {
            // Max over a nullable column gives null when the worker has no rows, so numbering
            // starts at 1; stored anId 2 and 5 give 6.
            var anNo = DbEntitySet.Where(s => s.acWorker == workerCodeId).Max(x => (int?)x.anId) ?? 0;
            anNo++;

            var active = residence.Active;

            if (residence.ResidenceType == ResidenceType.Permanent)
            {                
                // A new row has no own id to exclude, so any active type-0 row of the worker makes
                // a new permanent residence inactive.
                if (DbEntitySet.Where(x => x.acWorker == residence.Worker && x.anType == 0 && x.acActive == "T").Any())
                {
                    active = false;
                }
            }

            var referenceResidence = new ThrPrsnResid
            {
                acActive = active ? "T" : "F",
                acCity = residence.City,
                acCountry = residence.Country,
                acPost = residence.Post,
                acWorker = workerCodeId,
                acStreet = residence.Street,
                anId = anNo,
                anType = (int)residence.ResidenceType,
                adTempRezDateFrom = residence.DateFrom?.Date,
                adTempRezDateTo = residence.DateTo?.Date,
                acTempResid = residence.TempResid ? "T" : "F",
                anUserIns = userId,
                adTimeIns = DateTime.Now,
                adTimeChg = DateTime.Now,
                anUserChg = userId,
                acMunicipality = string.Empty
            };


            DbEntitySet.Add(referenceResidence);
            UpdateEmployeeResidence(referenceResidence);

            return referenceResidence;
        }

        private void UpdateEmployeeResidence(ThrPrsnResid entity)
        {
            if (entity.acActive == "T")
            {
                // Find looks up the key among tracked entities before it queries; with no such
                // worker the address is left unchanged.
                var employee = Context.THrPrsn.Find(entity.acWorker);
                if (employee != null)
                {
                    employee.AcStreet = entity.acStreet;
                    employee.AcPost = entity.acPost;
                    employee.AcCity = entity.acCity;
                    employee.AcCountry = entity.acCountry ?? string.Empty;
                    // A null country or municipality is stored on the worker as an empty string.
                    employee.AcMunicipality = entity.acMunicipality ?? string.Empty;
                }
            }
        }
    }
}
