/*
 * Reads and writes person-to-geofence assignment rows through the EF Core context held by the base
 * manager. Lookups filter by row id, worker or location, and the per-worker maximum of AnId gives
 * callers a starting point for numbering new rows. GetGeofencesForUser first runs an EF join that
 * yields DTOs. It then reads geography text with raw SQL on the same connection and merges the two
 * by location code. Create, Update and Remove each save at once, so every call is its own save.
 */
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using LanreVex.WebApi.Contracts;

namespace LanreVex.WebApiDomain.Managers
{
    public class THrPrsnGeofenceManager : BaseManager<THrPrsnGeofence>, ITHrPrsnGeofenceManager
    {
        public THrPrsnGeofenceManager(PantheonDbContext context) : base(context)
        {
        }

        /// <summary>
        /// Returns null when no row has this AnQid.
        /// </summary>
        public THrPrsnGeofence GetById(int qId)
        {
            return Context.THrPrsnGeofence.Where(x => x.AnQid.Equals(qId)).FirstOrDefault();
        }

        public int GetMaxAnIdForWorker(string worker)
        {
            // Casting AnId to int? lets Max yield null instead of throwing when the worker has no
            // rows. For a worker with AnId values 1 and 3 the result is 3, and with no rows it is
            // 0.
            var maxAnId = Context.THrPrsnGeofence
                .Where(x => x.AcWorker == worker)
                .Max(x => (int?)x.AnId);

            return maxAnId ?? 0;
        }

        public List<string> GetActiveWorkerCodesForLocation(string locationCode)
        {
            // The active flag is stored as text, and any of "T", "1" or "True" counts as active.
            // Distinct keeps a worker listed once even when they have several active rows at this
            // location.
            return Context.THrPrsnGeofence
                .Where(x => x.AcLocation == locationCode && (x.AcActive == "T" || x.AcActive == "1" || x.AcActive == "True"))
                .Select(x => x.AcWorker).Distinct().ToList();
        }

        public List<PersonGeofenceDto> GetGeofencesForUser(string acWorker)
        {
            // Each assignment is joined to the geofence view on location code, so assignments
            // whose location is absent from the view drop out. IsActive accepts the same three
            // text values as elsewhere, while WorkNote treats only "T" as true.
            var result = Context.THrPrsnGeofence
                .Join(
                    Context.VHrSetGeofence,
                    pg => pg.AcLocation,
                    geo => geo.AcLocation,
                    (pg, geo) => new { pg, geo }
                )
                .Where(x => x.pg.AcWorker == acWorker)
                .Select(x => new PersonGeofenceDto
                {
                    AnQid = x.pg.AnQid,
                    IsActive = x.pg.AcActive == "T" || x.pg.AcActive == "1" || x.pg.AcActive == "True",
                    LocationCode = x.geo.AcLocation,
                    LocationName = x.geo.AcName,
                    Address = x.geo.AcAddress,
                    DateFrom = x.pg.AdDateFrom,
                    DateTo = x.pg.AdDateTo,
                    WorkNote = x.geo.AcWorkFromHome == "T",
                    Note = x.pg.AcNote
                })
                .ToList();

            // Add raw SQL query to get geometry data
            using (var command = Context.Database.GetDbConnection().CreateCommand())
            {
                // STAsText turns the SQL Server geography value into well-known text so it can be
                // read as a plain string. This query reads the base table, not the view used in
                // the join above.
                command.CommandText = "SELECT acLocation, agGeography.STAsText() AS Geography FROM tHR_SetGeofence WHERE agGeography IS NOT NULL";
                
                // The context may already hold the connection open, so it is opened only when
                // closed.
                if (command.Connection.State != System.Data.ConnectionState.Open)
                {
                    command.Connection.Open();
                }

                using (var reader = command.ExecuteReader())
                {
                    var geographyDict = new Dictionary<string, string>();
                    while (reader.Read())
                    {
                        var acLocation = reader.GetString(0);
                        var geography = reader.IsDBNull(1) ? null : reader.GetString(1);
                        
                        if (!string.IsNullOrEmpty(geography))
                        {
                            // If one location appears in several rows, the last one read wins.
                            geographyDict[acLocation] = geography;
                        }
                    }

                    // Populate geography in the result
                    foreach (var item in result)
                    {
                        // DTOs whose location has no stored geography keep Geography unset.
                        if (!string.IsNullOrEmpty(item.LocationCode) && geographyDict.ContainsKey(item.LocationCode))
                        {
                            item.Geography = geographyDict[item.LocationCode];
                        }
                    }
                }
            }

            return result;
        }

        public void Remove(THrPrsnGeofence entity)
        {
            Context.THrPrsnGeofence.Remove(entity);
            Context.SaveChanges();
        }

        public THrPrsnGeofence Update(THrPrsnGeofence entity)
        {
            var entry = Context.THrPrsnGeofence.Update(entity);
            Context.SaveChanges();
            return entry.Entity;
        }

        public THrPrsnGeofence Create(THrPrsnGeofence entity)
        {
            var entry = Context.THrPrsnGeofence.Add(entity);
            Context.SaveChanges();
            return entry.Entity;
        }
    }
}
