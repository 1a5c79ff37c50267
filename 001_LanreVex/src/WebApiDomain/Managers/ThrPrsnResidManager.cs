/*
 * Maintains a worker's residence rows, each numbered per worker by anId and matched to the client
 * by anQId. AddNewResidence, Deactivate and DeactivateAllExcept save immediately.
 * AddPersonResidences only stages its changes for the caller to save. AddPersonResidences brings
 * the stored rows in line with the model's list. Stored rows whose anQId is missing from the model
 * are removed, rows with a matching anQId are updated, and entries with AnQid 0 are inserted. Any
 * active residence's address is copied onto the worker's person row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers
{
    public class ThrPrsnResidManager : BaseManager<ThrPrsnResid>, IThrPrsnResidManager
    {
        public ThrPrsnResidManager(PantheonDbContext context) : base(context)
        {
        }

        public IEnumerable<ThrPrsnResid> GetByWorker(string workerId)
        {
            return DbEntitySet.Where(s => s.acWorker == workerId);
        }

        public ThrPrsnResid AddNewResidence(ThrPrsnResid thrPrsnResid)
        {
            try
            {
                // Max on an empty sequence throws, and the empty catch then leaves 0. So a
                // worker's first residence gets anId 1, and with existing anIds 1 and 3 the new
                // row gets 4.
                var maxAnId = 0;
                try
                {
                    maxAnId = Context.ThrPrsnResid.Where(x => x.acWorker == thrPrsnResid.acWorker).Select(x => x.anId).Max();
                }
                catch (Exception) { }

                thrPrsnResid.anId = ++maxAnId;
                
                Context.ThrPrsnResid.Add(thrPrsnResid);
                // SaveChanges commits this insert together with anything else the shared context
                // is tracking.
                Context.SaveChanges();

                // Reload re-reads the row from the database, so the returned object reflects the
                // stored values.
                Context.Entry(thrPrsnResid).Reload();
                return thrPrsnResid;
            }
            catch (Exception)
            {
                return null;
            }
        }


        public ThrPrsnResid Deactivate(ThrPrsnResid thrPrsnResid)
        {
            try
            {
                // The flag change is saved only if thrPrsnResid is tracked by this Context.
                thrPrsnResid.acActive = "F";
                Context.SaveChanges();

                Context.Entry(thrPrsnResid).Reload();
                return thrPrsnResid;
            }
            catch (Exception)
            {
                return null;
            }
        }

        public List<ThrPrsnResid> DeactivateAllExcept(ThrPrsnResid thrPrsnResid)
        {
            try
            {
                // Selects the worker's other residences by anQId. The passed residence is left
                // unchanged rather than set active, and the returned rows are not reloaded.
                List<ThrPrsnResid> res = Context.ThrPrsnResid.Where(x => x.anQId != thrPrsnResid.anQId && x.acWorker == thrPrsnResid.acWorker).ToList();
                res.ForEach(x => x.acActive = "F");
                Context.SaveChanges();
                return res;
            }
            catch (Exception)
            {
                return null;
            }
        }

        public void AddPersonResidences(EmployeeContactData model, int userId)
        {
            // Only entries that already exist (nonzero AnQid) are kept; the query is deferred and
            // evaluated inside the removal query below.
            var QIds = model.Residences.Where(s => s.AnQid != 0).Select(a => a.AnQid);
            foreach (var residence in DbEntitySet.Where(s => s.acWorker == model.WorkerCodeId && !QIds.Contains(s.anQId)))
            {
                // residences that are no longer in the model are removed
                DbEntitySet.Remove(residence);
            }

            // Each true entry only records that an active type-0 residence has already been
            // processed in this loop.
            var isActiveTemporaryResidence = new List<bool>();
            foreach (var newResidence in model.Residences)
            {
                // An entry whose nonzero AnQid matches no stored row of this worker is neither
                // updated nor inserted.
                var personResidence = DbEntitySet.Where(s => s.anQId == newResidence.AnQid && s.acWorker == model.WorkerCodeId).FirstOrDefault();

                // An open-ended residence (no DateTo) becomes active: a null DateTo gives "T", and
                // a set DateTo gives "F".
                var setActive = newResidence.DateTo == null ? "T" : "F";

                if (personResidence != null)
                {
                    // Only the first active type-0 residence in list order stays active. For
                    // example, two type-0 entries without DateTo give "T" for the first and "F"
                    // for the second.
                    if ((int)newResidence.ResidenceType == 0)
                    {
                        if (isActiveTemporaryResidence.Any(s => s == true))
                        {
                            setActive = "F";
                        }
                    }
                    personResidence.acActive = setActive;
                    personResidence.acCity = newResidence.City;
                    personResidence.acCountry = newResidence.Country;
                    personResidence.acPost = newResidence.Post;
                    personResidence.acWorker = model.WorkerCodeId;
                    personResidence.acStreet = newResidence.Street;
                    // anId is taken from the model's AnNo here, unlike AddNewResidence, which
                    // computes the maximum plus one.
                    personResidence.anId = newResidence.AnNo;
                    personResidence.anType = (int)newResidence.ResidenceType;
                    personResidence.adTempRezDateFrom = newResidence.DateFrom;
                    personResidence.adTempRezDateTo = newResidence.DateTo;
                    // The insert audit fields are overwritten on every update as well.
                    personResidence.anUserIns = userId;
                    personResidence.adTimeIns = DateTime.Now;
                    personResidence.adTimeChg = DateTime.Now;
                    personResidence.anUserChg = userId;

                    // update
                    DbEntitySet.Update(personResidence);

                    if(personResidence.anType == 0 && personResidence.acActive == "T")
                    {
                        isActiveTemporaryResidence.Add(true);
                    }
                }

                // AnQid 0 marks a new entry. Its active flag is checked against the type-0
                // residences already made active earlier in the loop, including updated ones.
                if (newResidence.AnQid == 0)
                {
                    if ((int)newResidence.ResidenceType == 0)
                    {
                        if (isActiveTemporaryResidence.Any(s => s == true))
                        {
                            setActive = "F";
                        }
                    }

                    personResidence = new ThrPrsnResid
                    {
                        acActive = setActive,
                        acCity = newResidence.City,
                        acCountry = newResidence.Country,
                        acPost = newResidence.Post,
                        acWorker = model.WorkerCodeId,
                        acStreet = newResidence.Street,
                        anId = newResidence.AnNo,
                        anType = (int)newResidence.ResidenceType,
                        adTempRezDateFrom = newResidence.DateFrom,
                        adTempRezDateTo = newResidence.DateTo,
                        anUserIns = userId,
                        adTimeIns = DateTime.Now,
                        adTimeChg = DateTime.Now,
                        anUserChg = userId
                    };

                    // The new row is only staged; it is written when the caller saves.
                    DbEntitySet.Add(personResidence);

                    if(personResidence.anType == 0 && personResidence.acActive == "T")
                    {
                        isActiveTemporaryResidence.Add(true);
                    }
                }

                // if the residence is active, copy its address to the person
                if (personResidence != null && personResidence.acActive == "T")
                {
                    // update person table for street / post
                    var person = Context.THrPrsn.Find(personResidence.acWorker);
                    // Each active residence overwrites the person's address in turn, so the last
                    // active one in the model's order wins.
                    person.AcStreet = personResidence.acStreet;
                    person.AcPost = personResidence.acPost;
                    person.AcCity = personResidence.acCity;
                    person.AcCountry = personResidence.acCountry;

                }
            }
        }
      
    }
}
