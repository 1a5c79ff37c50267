/*
 * Reads and maintains geofence locations. Queries go through the VHrSetGeofence view, while
 * inserts, updates and deletes go through the THrSetGeofences table. The agGeography column is
 * read and written only through raw SQL that converts it to and from well-known text. Each read
 * builds LocationDto objects, computes IsActive from today's date and then attaches geography text
 * by code or id. Add, update and copy first save the row through the context, then run a geography
 * UPDATE against the saved id, and finally reload the result through GetLocationById.
 */
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace  LanreVex.WebApiDomain.Managers
{
    /// <summary>
    /// Every public method shares the one context from BaseManager. Raw commands borrow that
    /// context's connection, so they see rows that SaveChanges has already written.
    /// </summary>
    public class VHrSetGeofenceManager : BaseManager<VHrSetGeofence>, IVHrSetGeofenceManager
    {
        public VHrSetGeofenceManager(PantheonDbContext context) : base(context)
        {
        }

        /// <summary>
        /// No filter is passed, so every row is returned. No keyword, date, sorting or paging step
        /// is applied.
        /// </summary>
        public IEnumerable<LocationDto> GetLocations()
        {
            return GetLocations(null);
        }

        /// <summary>
        /// Returns true when some row already uses the code. If excludeId is given, the row with
        /// that AnQid is left out of the check. For example, passing 7 ignores row 7, so a row's
        /// own code does not count against it.
        /// </summary>
        public async Task<bool> CheckCodeExistsAsync(string code, int? excludeId = null)
        {
            // A null or empty code returns false without querying the database.
            if (string.IsNullOrEmpty(code)) return false;
            
            var query = Context.VHrSetGeofence.Where(l => l.AcLocation == code);
            if (excludeId.HasValue)
            {
                query = query.Where(l => l.AnQid != excludeId.Value);
            }
            
            return await query.AnyAsync();
        }
        
        /// <summary>
        /// Builds the query step by step, runs it once, maps the rows to DTOs in memory, and then
        /// fills Geography from a separate raw query. When filter is null, none of the filtering,
        /// ordering or paging steps run.
        /// </summary>
        public IEnumerable<LocationDto> GetLocations(LocationFilterModel filter = null)
        {
            IQueryable<VHrSetGeofence> query = Context.VHrSetGeofence.AsQueryable();
            
            // Apply filters if provided
            if (filter != null)
            {
                // Text search - search across multiple fields in VHrSetGeofence
                if (!string.IsNullOrWhiteSpace(filter.Keywords))
                {
                    // Address and note are null-checked because those columns may be empty.
                    // Location code and name are compared directly.
                    query = query.Where(l => l.AcLocation.Contains(filter.Keywords) ||
                                           l.AcName.Contains(filter.Keywords) ||
                                           (l.AcAddress != null && l.AcAddress.Contains(filter.Keywords)) ||
                                           (l.AcNote != null && l.AcNote.Contains(filter.Keywords)));
                }
                
                // Date range filters
                if (filter.DateFrom.HasValue)
                {
                    // A row passes if either its start or its end is on or after DateFrom, or if it
                    // has no end date. A null date compares as false in SQL.
                    query = query.Where(l => l.AdDateFrom >= filter.DateFrom.Value || l.AdDateTo >= filter.DateFrom.Value || l.AdDateTo == null);
                }
                // A row with neither date set passes the DateFrom filter but fails this one,
                // because both comparisons with null are false.
                if (filter.DateTo.HasValue)
                {
                    // A row passes if its start or its end is on or before DateTo.
                    query = query.Where(l => l.AdDateFrom <= filter.DateTo.Value || l.AdDateTo <= filter.DateTo.Value);
                }
                
                // Sorting for LocationFilterModel
                if (!string.IsNullOrWhiteSpace(filter.SortColumn))
                {
                    // The column name is matched case-insensitively, so "AcName" and "acname" pick
                    // the same branch.
                    switch (filter.SortColumn.ToLower())
                    {
                        case "aclocation":
                            // Only an order of "desc" sorts descending; any other value sorts
                            // ascending.
                            query = filter.SortOrder.ToLower() == "desc" ? query.OrderByDescending(l => l.AcLocation) : query.OrderBy(l => l.AcLocation);
                            break;
                        case "acname":
                            query = filter.SortOrder.ToLower() == "desc" ? query.OrderByDescending(l => l.AcName) : query.OrderBy(l => l.AcName);
                            break;
                        case "acaddress":
                            query = filter.SortOrder.ToLower() == "desc" ? query.OrderByDescending(l => l.AcAddress) : query.OrderBy(l => l.AcAddress);
                            break;
                        case "addatefrom":
                            query = filter.SortOrder.ToLower() == "desc" ? query.OrderByDescending(l => l.AdDateFrom) : query.OrderBy(l => l.AdDateFrom);
                            break;
                        case "addateto":
                            query = filter.SortOrder.ToLower() == "desc" ? query.OrderByDescending(l => l.AdDateTo) : query.OrderBy(l => l.AdDateTo);
                            break;
                        case "anqid":
                            query = filter.SortOrder.ToLower() == "desc" ? query.OrderByDescending(l => l.AnQid) : query.OrderBy(l => l.AnQid);
                            break;
                        // An unknown column name falls back to ascending location code, as does a
                        // missing one.
                        default:
                            query = query.OrderBy(l => l.AcLocation);
                            break;
                    }
                }
                else
                {
                    // Default sorting
                    query = query.OrderBy(l => l.AcLocation);
                }
                
                // Pagination for LocationFilterModel
                if (filter.Length != -1)
                {
                    // Paging runs after ordering, so pages are stable. For example, Start 20 and
                    // Length 10 return rows 21 to 30 of the ordered set. A Length of -1 returns
                    // every row.
                    query = query.Skip(filter.Start).Take(filter.Length);
                }
            }
            
            // The query runs here. From this point on, all work happens in memory on the returned
            // rows.
            var locations = query.ToList();
            
            // Map to DTO with IsActive calculation
            var currentDate = DateTime.Now.Date;
            // IsActive is true when today falls inside the date range, and a missing bound counts
            // as open. For example, a row that started five days ago with no end date is active. A
            // row whose end date was yesterday is not.
            var result = locations.Select(l => new LocationDto
            {
                AnQid = l.AnQid,
                AcLocation = l.AcLocation,
                AcName = l.AcName,
                AcAddress = l.AcAddress,
                AdDateFrom = l.AdDateFrom,
                AdDateTo = l.AdDateTo,
                AcNote = l.AcNote,
                IsActive = (l.AdDateFrom == null || l.AdDateFrom <= currentDate) && 
                          (l.AdDateTo == null || l.AdDateTo >= currentDate),
                WorkFromHome = l.AcWorkFromHome == "T"
            }).ToList();
            
            // Get geography data for locations
            using (var command = Context.Database.GetDbConnection().CreateCommand())
            {
                // This reads the geography of every row that has one, whatever the filter. The
                // results are then matched to the current page by location code.
                command.CommandText = "SELECT acLocation, CAST(agGeography.STAsText() AS NVARCHAR(MAX)) AS Geography FROM [dbo].[tHR_SetGeofence] WHERE agGeography IS NOT NULL";
                // The context may have left its connection closed after the previous query, so it
                // is opened here if needed.
                if (command.Connection.State != System.Data.ConnectionState.Open)
                    command.Connection.Open();
                using (var reader = command.ExecuteReader())
                {
                    var geoDict = new Dictionary<string, string>();
                    while (reader.Read())
                    {
                        var location = reader.GetString(0);
                        var geography = reader.IsDBNull(1) ? null : reader.GetString(1);
                        if (!string.IsNullOrEmpty(geography))
                        {
                            // Geography is keyed by code. If two rows share a code, the row read
                            // last sets the value.
                            geoDict[location] = geography;
                        }
                    }
                    
                    // Map geography to results
                    foreach (var res in result)
                    {
                        // Rows without a code, or without stored geography, keep a null Geography.
                        if (!string.IsNullOrEmpty(res.AcLocation) && geoDict.ContainsKey(res.AcLocation))
                        {
                            res.Geography = geoDict[res.AcLocation];
                        }
                    }
                }
            }
            
            return result;
        }

        /// <summary>
        /// Loads one row by AnQid, maps it the same way GetLocations does, and then reads its
        /// geography with a parameterised scalar query.
        /// </summary>
        public LocationDto GetLocationById(int id)
        {
            var location = Context.VHrSetGeofence.FirstOrDefault(l => l.AnQid == id);
            
            // An unknown id returns null before any geography query runs.
            if (location == null) return null;
            
            // Calculate IsActive based on dates
            var currentDate = DateTime.Now.Date;
            var result = new LocationDto
            {
                AnQid = location.AnQid,
                AcLocation = location.AcLocation,
                AcName = location.AcName,
                AcAddress = location.AcAddress,
                AdDateFrom = location.AdDateFrom,
                AdDateTo = location.AdDateTo,
                AcNote = location.AcNote,
                IsActive = (location.AdDateFrom == null || location.AdDateFrom <= currentDate) && 
                          (location.AdDateTo == null || location.AdDateTo >= currentDate),
                WorkFromHome = location.AcWorkFromHome == "T"
            };
            
            // Get geography data for this location
            using (var command = Context.Database.GetDbConnection().CreateCommand())
            {
                // STAsText turns the stored shape into well-known text, which is cast to
                // NVARCHAR(MAX) so the full string comes back.
                command.CommandText = "SELECT CAST(agGeography.STAsText() AS NVARCHAR(MAX)) FROM [dbo].[tHR_SetGeofence] WHERE anQId = @id";
                var param = command.CreateParameter();
                param.ParameterName = "@id";
                param.Value = id;
                command.Parameters.Add(param);
                
                if (command.Connection.State != System.Data.ConnectionState.Open)
                    command.Connection.Open();
                
                // ExecuteScalar yields null when no row matches and DBNull when the column is
                // empty. Both leave Geography null.
                var geoResult = command.ExecuteScalar();
                if (geoResult != null && geoResult != DBNull.Value)
                {
                    result.Geography = geoResult.ToString();
                }
            }
            
            return result;
        }

        public LocationDto GetLocationByCode(string locationCode)
        {
            // Null when no location has this code.
            var id = Context.VHrSetGeofence.Where(l => l.AcLocation == locationCode).Select(l => (int?)l.AnQid).FirstOrDefault();
            // The id is handed to GetLocationById, so the result matches what a lookup by id
            // returns, geography included.
            return id.HasValue ? GetLocationById(id.Value) : null;
        }

        /// <summary>
        /// Returns the saved location reloaded from the database. It returns null if the code is
        /// already used, or if any step throws.
        /// </summary>
        public LocationDto AddLocation(LocationDto location, int userId)
        {
            try
            {
                // A duplicate code makes the method return null before anything is written.
                var existingLocation = Context.VHrSetGeofence.FirstOrDefault(l => l.AcLocation == location.AcLocation);
                if (existingLocation != null)
                {
                    return null;
                }

                // The time part of each date is dropped, so a row covers whole days.
                var geofenceEntity = new THrSetGeofence
                {
                    AcLocation = location.AcLocation,
                    AcName = location.AcName,
                    AcAddress = location.AcAddress,
                    AdDateFrom = location.AdDateFrom?.Date,
                    AdDateTo = location.AdDateTo?.Date,
                    AcNote = location.AcNote,
                    AcWorkFromHome = location.WorkFromHome ? "T" : "F",
                    AdTimeIns = DateTime.Now,
                    AnUserIns = userId
                };

                Context.THrSetGeofences.Add(geofenceEntity);
                // The row is saved first, and its AnQid is then used as the key for the geography
                // UPDATE.
                Context.SaveChanges();

                // Update the geography field if provided
                if (!string.IsNullOrEmpty(location.Geography))
                {
                    using (var command = Context.Database.GetDbConnection().CreateCommand())
                    {
                        command.CommandText = @"
                            UPDATE [dbo].[tHR_SetGeofence] 
                            SET agGeography = geography::STGeomFromText(@geography, 4326)
                            WHERE anQId = @id";
                            
                        var geographyParam = command.CreateParameter();
                        geographyParam.ParameterName = "@geography";
                        geographyParam.Value = location.Geography;
                        command.Parameters.Add(geographyParam);
                        
                        var idParam = command.CreateParameter();
                        idParam.ParameterName = "@id";
                        // The id assigned by SaveChanges is used here.
                        idParam.Value = geofenceEntity.AnQid;
                        command.Parameters.Add(idParam);
                        
                        if (command.Connection.State != System.Data.ConnectionState.Open)
                            command.Connection.Open();
                        
                        // If the shape text cannot be stored, the freshly inserted row is deleted
                        // again and the error is rethrown. The outer catch then returns null, so
                        // no row is left without its requested geography.
                        try
                        {
                            command.ExecuteNonQuery();
                        }
                        catch
                        {
                            Context.THrSetGeofences.Remove(geofenceEntity);
                            Context.SaveChanges();
                            throw;
                        }
                    }
                }

                return GetLocationById(geofenceEntity.AnQid);
            }
            catch (Exception ex)
            {
                // Every failure ends here, and the caller only sees null.
                Console.WriteLine(ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Updates the row with this AnQid and returns it reloaded. The location code itself is
        /// never changed here. It returns null when the id exists in neither the view nor the
        /// table, or when a step throws.
        /// </summary>
        public LocationDto UpdateLocation(int id, LocationDto location, int userId)
        {
            try
            {
                var existingLocation = Context.VHrSetGeofence.FirstOrDefault(l => l.AnQid == id);
                if (existingLocation == null)
                {
                    return null;
                }

                // Get the actual THrSetGeofence entity to update
                var geofenceEntity = Context.THrSetGeofences.FirstOrDefault(l => l.AnQid == id);
                // The view row exists but the table row does not, so there is nothing to update.
                if (geofenceEntity == null)
                {
                    return null;
                }
                
                // Update properties
                geofenceEntity.AcName = location.AcName;
                geofenceEntity.AcAddress = location.AcAddress;
                // As in AddLocation, only the date part of each bound is stored.
                geofenceEntity.AdDateFrom = location.AdDateFrom?.Date;
                geofenceEntity.AdDateTo = location.AdDateTo?.Date;
                geofenceEntity.AcNote = location.AcNote;
                geofenceEntity.AcWorkFromHome = location.WorkFromHome ? "T" : "F";
                geofenceEntity.AdTimeChg = DateTime.Now;
                geofenceEntity.AnUserChg = userId;

                // Plain fields are saved before the geography command runs. If that command then
                // fails, these changes stay in place and the method still returns null.
                Context.SaveChanges();

                // Update the geography field if provided
                if (!string.IsNullOrEmpty(location.Geography))
                {
                    using (var command = Context.Database.GetDbConnection().CreateCommand())
                    {
                        command.CommandText = @"
                            UPDATE [dbo].[tHR_SetGeofence] 
                            SET agGeography = geography::STGeomFromText(@geography, 4326)
                            WHERE anQId = @id";
                            
                        var geographyParam = command.CreateParameter();
                        geographyParam.ParameterName = "@geography";
                        geographyParam.Value = location.Geography;
                        command.Parameters.Add(geographyParam);
                        
                        var idParam = command.CreateParameter();
                        idParam.ParameterName = "@id";
                        idParam.Value = id;
                        command.Parameters.Add(idParam);
                        
                        if (command.Connection.State != System.Data.ConnectionState.Open)
                            command.Connection.Open();
                        
                        // A null or empty Geography skips this command, so the stored shape is
                        // kept.
                        command.ExecuteNonQuery();
                    }
                }

                // The row is reloaded so the returned DTO reflects the stored dates and geography.
                return GetLocationById(id);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Returns false when the id is unknown, when a person record uses the location code, when
        /// the table row is missing, or when a step throws. It returns true only when SaveChanges
        /// reports a written change.
        /// </summary>
        public bool DeleteLocation(int id)
        {
            try
            {
                var locationInfo = Context.VHrSetGeofence.FirstOrDefault(l => l.AnQid == id);
                if (locationInfo == null)
                {
                    return false;
                }

                // Check if location is being used by any person
                var isInUse = Context.THrPrsnGeofence.Any(pg => pg.AcLocation == locationInfo.AcLocation);
                // A location still referenced by code in THrPrsnGeofence is never deleted.
                if (isInUse)
                {
                    return false;
                }

                var geofenceEntity = Context.THrSetGeofences.FirstOrDefault(l => l.AnQid == id);
                if (geofenceEntity == null)
                {
                    return false;
                }

                Context.THrSetGeofences.Remove(geofenceEntity);
                var result = Context.SaveChanges();
                // SaveChanges returns the number of entries written, so a value of zero is
                // reported as failure.
                return result > 0;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Checks each id separately, gathers the deletable rows, and removes them all with one
        /// SaveChanges call. TotalRequested counts the list as given, duplicates included.
        /// </summary>
        public BulkDeleteLocationResult BulkDeleteLocations(List<int> locationIds)
        {
            var result = new BulkDeleteLocationResult
            {
                TotalRequested = locationIds?.Count ?? 0,
                SuccessfulDeletes = 0,
                Errors = new List<BulkDeleteLocationError>()
            };

            // A null or empty list returns a result with zero totals and no errors, and the
            // database is not touched.
            if (locationIds == null || !locationIds.Any())
            {
                return result;
            }

            try
            {
                var validLocationsToDelete = new List<THrSetGeofence>();
                
                // Each id is checked in the same order as DeleteLocation. The first failing check
                // records one error for that id and moves on to the next.
                foreach (var id in locationIds)
                {
                    try
                    {
                        // Check if location exists
                        var locationInfo = Context.VHrSetGeofence.FirstOrDefault(l => l.AnQid == id);
                        if (locationInfo == null)
                        {
                            result.Errors.Add(new BulkDeleteLocationError
                            {
                                LocationId = id,
                                ErrorType = DeleteLocationResult.NotFound,
                                ErrorMessage = $"Location with ID {id} not found"
                            });
                            continue;
                        }

                        // Check if location is being used by any person
                        var isInUse = Context.THrPrsnGeofence.Any(pg => pg.AcLocation == locationInfo.AcLocation);
                        if (isInUse)
                        {
                            result.Errors.Add(new BulkDeleteLocationError
                            {
                                LocationId = id,
                                ErrorType = DeleteLocationResult.InUse,
                                ErrorMessage = $"Location with ID {id} cannot be deleted because it is in use"
                            });
                            continue;
                        }

                        // Get the geofence entity to be deleted
                        var geofenceEntity = Context.THrSetGeofences.FirstOrDefault(l => l.AnQid == id);
                        if (geofenceEntity == null)
                        {
                            result.Errors.Add(new BulkDeleteLocationError
                            {
                                LocationId = id,
                                ErrorType = DeleteLocationResult.NotFound,
                                ErrorMessage = $"Location with ID {id} not found in table"
                            });
                            continue;
                        }

                        validLocationsToDelete.Add(geofenceEntity);
                    }
                    catch (Exception ex)
                    {
                        // An exception while checking one id is recorded against that id alone,
                        // and the loop continues with the others.
                        result.Errors.Add(new BulkDeleteLocationError
                        {
                            LocationId = id,
                            ErrorType = DeleteLocationResult.Error,
                            ErrorMessage = $"Error processing location with ID {id}: {ex.Message}"
                        });
                    }
                }

                // Perform bulk removal for valid locations
                if (validLocationsToDelete.Any())
                {
                    // Every valid row is removed in one save. SuccessfulDeletes is the count
                    // SaveChanges returns, which need not equal the number of ids given.
                    Context.THrSetGeofences.RemoveRange(validLocationsToDelete);
                    var saveResult = Context.SaveChanges();
                    result.SuccessfulDeletes = saveResult;
                }

                return result;
            }
            catch (Exception ex)
            {
                // If the shared save throws, the error is recorded with LocationId 0, and
                // SuccessfulDeletes stays at 0.
                result.Errors.Add(new BulkDeleteLocationError
                {
                    LocationId = 0,
                    ErrorType = DeleteLocationResult.Error,
                    ErrorMessage = $"Bulk delete operation failed: {ex.Message}"
                });
                return result;
            }
        }

        /// <summary>
        /// Copies a location under a new code and adds " (Copy)" to its name. The dates are copied
        /// as stored, without truncation. The geography is then copied row to row in SQL, and the
        /// copy is returned through GetLocationById.
        /// </summary>
        public LocationDto CopyLocation(int id, int userId)
        {
            try
            {
                // Get the source location
                var sourceLocation = Context.VHrSetGeofence.FirstOrDefault(l => l.AnQid == id);
                if (sourceLocation == null)
                {
                    return null;
                }

                // Generate new unique location code
                var newLocationCode = GenerateNewLocationCode(sourceLocation.AcLocation);

                // Create new geofence entity with copied data
                var newGeofenceEntity = new THrSetGeofence
                {
                    AcLocation = newLocationCode,
                    AcName = sourceLocation.AcName + " (Copy)",
                    AcAddress = sourceLocation.AcAddress,
                    AdDateFrom = sourceLocation.AdDateFrom,
                    AdDateTo = sourceLocation.AdDateTo,
                    AcNote = sourceLocation.AcNote,
                    AcWorkFromHome = sourceLocation.AcWorkFromHome,
                    AdTimeIns = DateTime.Now,
                    AnUserIns = userId
                };

                // The copy is saved first so its AnQid exists for the geography UPDATE below.
                Context.THrSetGeofences.Add(newGeofenceEntity);
                Context.SaveChanges();

                // Copy geography data if it exists
                using (var command = Context.Database.GetDbConnection().CreateCommand())
                {
                    // A self-join copies agGeography from the source row to the new row without
                    // sending the shape text to the client. A source with no geography leaves the
                    // copy with none.
                    command.CommandText = @"
                        UPDATE t1
                        SET t1.agGeography = t2.agGeography
                        FROM [dbo].[tHR_SetGeofence] t1
                        JOIN [dbo].[tHR_SetGeofence] t2 ON t2.anQId = @sourceId
                        WHERE t1.anQId = @targetId";
                        
                    var sourceParam = command.CreateParameter();
                    sourceParam.ParameterName = "@sourceId";
                    sourceParam.Value = id;
                    command.Parameters.Add(sourceParam);
                    
                    var targetParam = command.CreateParameter();
                    targetParam.ParameterName = "@targetId";
                    targetParam.Value = newGeofenceEntity.AnQid;
                    command.Parameters.Add(targetParam);
                    
                    if (command.Connection.State != System.Data.ConnectionState.Open)
                        command.Connection.Open();
                    
                    command.ExecuteNonQuery();
                }

                // Any failure returns null. The new row may already exist if the failure happened
                // after the first save.
                return GetLocationById(newGeofenceEntity.AnQid);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Builds a code of the form base-n that is not yet stored. Taking "ABC" with "ABC-1" and
        /// "ABC-2" already stored as an example, the loop yields "ABC-3".
        /// </summary>
        public string GenerateNewLocationCode(string baseCode)
        {
            // Get existing location codes
            var existingCodes = Context.VHrSetGeofence
                .Where(l => l.AcLocation.StartsWith(baseCode))
                .Select(l => l.AcLocation)
                .ToList();

            // Numbers 1 through 99 are tried against the codes loaded above, which all start with
            // the base.
            int counter = 1;
            string newCode = $"{baseCode}-{counter}";
            
            while (existingCodes.Contains(newCode) && counter < 100)
            {
                counter++;
                newCode = $"{baseCode}-{counter}";
            }
            
            // If still conflicting after 99 attempts, use a random suffix
            if (counter >= 100)
            {
                // This takes the first 8 characters of a new GUID's text, so for a base of "ABC"
                // the code becomes 12 characters long. That always triggers the shortening step
                // below.
                newCode = $"{baseCode}-{Guid.NewGuid().ToString().Substring(0, 8)}";
            }
            
            // Ensure the code doesn't exceed 10 characters
            if (newCode.Length > 10)
            {
                // The base is shortened so that a "-n" suffix fits in 10 characters, and each
                // shortened code is compared with the stored codes until a free one is found.
                counter = 1;
                do
                {
                    var suffix = $"-{counter++}";
                    // For a base of "WAREHOUSE1", the suffix "-1" leaves 8 characters of base,
                    // which gives "WAREHOUS-1". Once the counter reaches 10, the suffix "-10"
                    // leaves 7 characters.
                    newCode = baseCode.Substring(0, Math.Min(baseCode.Length, 10 - suffix.Length)) + suffix;
                }
                while (Context.VHrSetGeofence.Any(l => l.AcLocation == newCode));
            }

            return newCode;
        }
    }
}
