/*
 * Synchronizes a worker's residence rows with the list submitted in EmployeeContactData and copies
 * the active address onto the person record. Stored residences whose AnQid is missing from the
 * list are removed. Listed items with a nonzero AnQid are updated, and items with AnQid 0 are
 * inserted. Changes are only staged here; nothing is saved. A list of booleans records whether an
 * active permanent residence has already been set in this request, so that later permanent entries
 * are stored as inactive.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.Enums;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers;

public class ThrPrsnResidManager(PantheonDbContext context) : BaseManager<ThrPrsnResid>(context), IThrPrsnResidManager
{
    public IEnumerable<ThrPrsnResid> GetByWorker(string workerId) => DbEntitySet.Where(s => s.acWorker == workerId);

    public void AddPersonResidences(EmployeeContactData model, int userId)
    {
        // Only ids of existing residences count here. New entries carry 0 and must not protect any
        // stored row from deletion.
        var anQIds = model.Residences.Where(s => s.AnQid != 0).Select(a => a.AnQid);
        var rezidencesToDelete = DbEntitySet.Where(s => s.acWorker == model.WorkerCodeId && !anQIds.Contains(s.anQId));
        foreach (var rezidenceToDelete in rezidencesToDelete)
            DbEntitySet.Remove(rezidenceToDelete);

        var permanentResidencesList = new List<bool>();
        foreach (var item in model.Residences)
        {
            // Looked up by AnQid among this worker's residences; for a new item (AnQid 0) this
            // normally finds nothing.
            var residence = DbEntitySet.Where(s => s.anQId == item.AnQid && s.acWorker == model.WorkerCodeId).FirstOrDefault();
            // A residence with no end date is active ("T"); one with DateTo set is inactive ("F").
            string acActive = item.DateTo == null ? "T" : "F";
            if (residence != null)
            {
                // Once an earlier item in this request has become the active permanent residence,
                // a later permanent item is stored inactive. For example, two open-ended permanent
                // entries yield T, then F.
                if (item.ResidenceType == ResidenceType.Permanent)
                    if (permanentResidencesList.Any(s => s == true))
                        acActive = "F";
                residence.acActive = acActive;
                residence.acCity = item.City;
                residence.acCountry = item.Country ?? string.Empty;
                residence.acPost = item.Post;
                residence.acWorker = model.WorkerCodeId;
                residence.acStreet = item.Street;
                // anId takes the caller's AnNo, not the AnQid key.
                residence.anId = item.AnNo;
                residence.anType = (int)item.ResidenceType;
                residence.adTempRezDateFrom = item.DateFrom;
                residence.adTempRezDateTo = item.DateTo;
                residence.anUserIns = userId;
                residence.adTimeIns = DateTime.Now;
                residence.adTimeChg = DateTime.Now;
                residence.anUserChg = userId;
                DbEntitySet.Update(residence);
                if (residence.anType == 0 && residence.acActive == "T")
                    permanentResidencesList.Add(true);
            }

            // This check runs independently of the update branch. An item with AnQid 0 is inserted
            // as a new row, and residence then refers to that new row.
            if (item.AnQid == 0)
            {
                if (item.ResidenceType == ResidenceType.Permanent)
                    if (permanentResidencesList.Any(s => s == true))
                        acActive = "F";
                residence = new ThrPrsnResid()
                {
                    acActive = acActive,
                    acCity = item.City,
                    acCountry = item.Country,
                    acPost = item.Post,
                    acWorker = model.WorkerCodeId,
                    acStreet = item.Street,
                    anId = item.AnNo,
                    anType = (int)item.ResidenceType,
                    adTempRezDateFrom = item.DateFrom,
                    adTempRezDateTo = item.DateTo,
                    anUserIns = userId,
                    adTimeIns = DateTime.Now,
                    adTimeChg = DateTime.Now,
                    anUserChg = userId,
                    acMunicipality = string.Empty
                };
                DbEntitySet.Add(residence);
                if (residence.anType == 0 && residence.acActive == "T")
                    permanentResidencesList.Add(true);
            }
            // The person's address follows each active residence in turn, so when several items
            // are active, the last one processed wins.
            if (residence != null && residence.acActive == "T")
            {
                var person = Context.THrPrsn.Find(residence.acWorker);
                person.AcStreet = residence.acStreet;
                person.AcPost = residence.acPost;
                person.AcCity = residence.acCity;
                person.AcCountry = residence.acCountry ?? string.Empty;
                person.AcMunicipality = residence.acMunicipality ?? string.Empty;
            }
        }
    }
}
