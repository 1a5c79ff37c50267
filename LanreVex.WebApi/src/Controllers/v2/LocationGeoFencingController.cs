/*
 * Manages geofenced locations under api/v2/location-geofencing and reports where workers currently
 * are, passing each request to the location service. The class-level SeltatixAuthorize attribute
 * applies to every action, and ApiController makes model-binding failures return 400 before an
 * action body runs. Most actions first call a private permission check. Reads need read rights on
 * two codes, while adding, changing, copying and deleting need write or delete rights on the
 * geofencing code alone. After the check, the service call runs inside a try block and its outcome
 * is mapped to a status code. Any exception becomes a 500 whose body carries the exception
 * message.
 */
using Microsoft.AspNetCore.Mvc;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Services.Interfaces.v2;
using LanreVex.WebApi.Security;
using LanreVex.WebApi.Contracts.LocationGeoFencing;

namespace LanreVex.WebApi.Controllers.v2
{
    [SeltatixAuthorize]
    [Route("api/v2/location-geofencing")]
    [ApiController]
    public class LocationGeoFencingController : ControllerBase
    {
        private readonly ILocationGeoFencingService _locationGeoFencingService;
        private readonly IUserAuthV2Service _userAuthService;

        public LocationGeoFencingController(
            ILocationGeoFencingService locationGeoFencingService,
            IUserAuthV2Service userAuthService)
        {
            _locationGeoFencingService = locationGeoFencingService;
            _userAuthService = userAuthService;
        }

        /// <summary>
        /// The permission check runs before the empty-code test, so a caller without read rights
        /// gets 403 even for an empty code. excludeId is passed to the service unchanged and is
        /// null when the query omits it.
        /// </summary>
        [HttpGet("check-code-exists")]
        public async Task<ActionResult<bool>> CheckCodeExists([FromQuery] string code, [FromQuery] int? excludeId = null)
        {
            var hasAccess = CanAccess();
            if (!hasAccess)
            {
                return StatusCode(403);
            }
            // An empty or missing code answers false with 200 and never reaches the service.
            if (string.IsNullOrEmpty(code))
                return Ok(false);

            try
            {
                var exists = await _locationGeoFencingService.CheckCodeExistsAsync(code, excludeId);
                return Ok(exists);
            }
            catch (Exception ex)
            {
                return StatusCode(500, "Internal server error: " + ex.Message);
            }
        }

        /// <summary>
        /// Calls none of the private permission checks, so only the class-level attribute applies
        /// here; the service's DTO is returned as 200.
        /// </summary>
        [HttpGet("google-api-key")]
        public ActionResult<GoogleApiKeyDto> GetGoogleApiKey()
        {
            try
            {
                var result = _locationGeoFencingService.GetGoogleApiKey();
                return Ok(result);
            }
            catch (Exception ex)
            {
                return StatusCode(500, "Internal server error: " + ex.Message);
            }
        }

        /// <summary>
        /// The filter's properties bind from the query string, and the service's list is returned
        /// as 200 with no test for an empty result.
        /// </summary>
        [HttpGet]
        public ActionResult<IEnumerable<LocationDto>> GetAllLocations([FromQuery] LocationFilterModel filter)
        {
            var hasAccess = CanAccess();
            if (!hasAccess)
            {
                return StatusCode(403);
            }
            try
            {
                var locations = _locationGeoFencingService.GetAllLocations(filter);
                return Ok(locations);
            }
            catch (Exception ex)
            {
                return StatusCode(500, "Internal server error: " + ex.Message);
            }
        }

        /// <summary>
        /// A null from the service becomes 404; the Created response from AddLocation points to
        /// this action for the new record.
        /// </summary>
        [HttpGet("{id}")]
        public ActionResult<LocationDto> GetLocationById(int id)
        {
            var hasAccess = CanAccess();
            if (!hasAccess)
            {
                return StatusCode(403);
            }
            try
            {
                var location = _locationGeoFencingService.GetLocationById(id);
                if (location == null)
                {
                    return NotFound();
                }
                return Ok(location);
            }
            catch (Exception ex)
            {
                return StatusCode(500, "Internal server error: " + ex.Message);
            }
        }

        [HttpPost]
        public ActionResult<LocationDto> AddLocation([FromBody] LocationDto location)
        {
            var hasAccess = CanUpdate();
            if (!hasAccess)
            {
                return StatusCode(403);
            }
            try
            {
                // A missing body is rejected with 400 before the service is called.
                if (location == null)
                {
                    return BadRequest("Location data is null");
                }

                var addedLocation = _locationGeoFencingService.AddLocation(location);

                // A null from the service is treated as a failed insert and reported as 500 rather
                // than 404.
                if (addedLocation == null)
                {
                    return StatusCode(500, "Failed to create location");
                }

                // Gives 201 with a Location header built from this controller's GetLocationById
                // route, using the new record's AnQid as the id value, so that URL resolves only
                // if AnQid is the key that action looks up.
                return CreatedAtAction(nameof(GetLocationById), new { id = addedLocation.AnQid }, addedLocation);
            }
            catch (Exception ex)
            {
                return StatusCode(500, "Internal server error: " + ex.Message);
            }
        }

        /// <summary>
        /// The id comes from the route and the changes come from the body. Both go to the service,
        /// and a null result is reported as a missing location with 404.
        /// </summary>
        [HttpPut("{id}")]
        public ActionResult<LocationDto> UpdateLocation(int id, [FromBody] LocationDto location)
        {
            var hasAccess = CanUpdate();
            if (!hasAccess)
            {
                return StatusCode(403);
            }
            try
            {
                if (location == null)
                {
                    return BadRequest("Location data is null");
                }

                var updatedLocation = _locationGeoFencingService.UpdateLocation(id, location);

                if (updatedLocation == null)
                {
                    return NotFound($"Location with ID {id} not found");
                }

                return Ok(updatedLocation);
            }
            catch (Exception ex)
            {
                return StatusCode(500, "Internal server error: " + ex.Message);
            }
        }

        [HttpDelete("{id}")]
        public ActionResult DeleteLocation(int id)
        {
            var hasAccess = CanDelete();
            if (!hasAccess)
            {
                return StatusCode(403);
            }
            try
            {
                var result = _locationGeoFencingService.DeleteLocation(id);

                // Maps each delete outcome to its status: Success to 204, NotFound to 404, InUse
                // to 409, and Error or any value not listed to 500.
                switch (result)
                {
                    case DeleteLocationResult.Success:
                        return NoContent();
                    case DeleteLocationResult.NotFound:
                        return NotFound($"Location with ID {id} not found");
                    case DeleteLocationResult.InUse:
                        return Conflict($"Location with ID {id} cannot be deleted because it is in use");
                    case DeleteLocationResult.Error:
                    default:
                        return StatusCode(500, $"An error occurred while trying to delete location with ID {id}");
                }
            }
            catch (Exception ex)
            {
                return StatusCode(500, "Internal server error: " + ex.Message);
            }
        }

        /// <summary>
        /// The ids travel in the body of a DELETE request. A missing request, a null list or an
        /// empty list gives 400 before the service is called, and whatever summary the service
        /// returns is sent with 200.
        /// </summary>
        [HttpDelete("bulk")]
        public ActionResult<BulkDeleteLocationResult> BulkDeleteLocations([FromBody] BulkDeleteLocationRequest request)
        {
            var hasAccess = CanDelete();
            if (!hasAccess)
            {
                return StatusCode(403);
            }
            try
            {
                if (request == null || request.LocationIds == null || !request.LocationIds.Any())
                {
                    return BadRequest("Location IDs are required");
                }

                var result = _locationGeoFencingService.BulkDeleteLocations(request.LocationIds);
                return Ok(result);
            }
            catch (Exception ex)
            {
                return StatusCode(500, "Internal server error: " + ex.Message);
            }
        }

        /// <summary>
        /// A copy is returned with 200 rather than 201, and a null from the service is reported as
        /// an unknown source id with 404.
        /// </summary>
        [HttpPost("copy/{id}")]
        public ActionResult<LocationDto> CopyLocation(int id)
        {
            var hasAccess = CanUpdate();
            if (!hasAccess)
            {
                return StatusCode(403);
            }
            try
            {
                var copiedLocation = _locationGeoFencingService.CopyLocation(id);

                if (copiedLocation == null)
                {
                    return NotFound($"Location with ID {id} not found");
                }

                return Ok(copiedLocation);
            }
            catch (Exception ex)
            {
                return StatusCode(500, "Internal server error: " + ex.Message);
            }
        }
        
        /// <summary>
        /// An empty worker segment gives 400; unlike the location lookup below, a null result is
        /// not treated as not found.
        /// </summary>
        [HttpGet("worker-current-location/{worker}")]
        public ActionResult<WorkerLocationResponse> GetWorkerCurrentLocation(string worker)
        {
            var hasAccess = CanAccess();
            if (!hasAccess)
            {
                return StatusCode(403);
            }
            try
            {
                if (string.IsNullOrEmpty(worker))
                {
                    return BadRequest("Worker parameter is required");
                }

                var result = _locationGeoFencingService.GetWorkerCurrentLocation(worker);

                // Return null ako nema logova (HTTP 200 sa empty response)
                if (result == null)
                {
                    return Ok(null);
                }

                return Ok(result);
            }
            catch (Exception ex)
            {
                return StatusCode(500, "Internal server error: " + ex.Message);
            }
        }

        [HttpGet("location-current-workers/{locationCode}")]
        public ActionResult<LocationWorkersResponse> GetLocationCurrentWorkers(string locationCode)
        {
            var hasAccess = CanAccess();
            if (!hasAccess)
            {
                return StatusCode(403);
            }
            try
            {
                if (string.IsNullOrEmpty(locationCode))
                {
                    return BadRequest("Location code parameter is required");
                }

                var result = _locationGeoFencingService.GetLocationCurrentWorkers(locationCode);
                
                // Here a null result is reported as an unknown location code with 404.
                if (result == null)
                {
                    return NotFound($"Location with code '{locationCode}' not found");
                }

                return Ok(result);
            }
            catch (Exception ex)
            {
                return StatusCode(500, "Internal server error: " + ex.Message);
            }
        }

        /// <summary>
        /// Reading needs read rights on both codes; &amp;&amp; skips the second call when the first
        /// denies.
        /// </summary>
        private bool CanAccess()
        {
            return (_userAuthService.CanRead("HRSIF") && _userAuthService.CanRead("HRSIFGEOFENCING"));
        }

        /// <summary>
        /// Unlike CanAccess, only the geofencing code is checked for write rights; CanDelete
        /// follows the same single-code rule with delete rights.
        /// </summary>
        private bool CanUpdate()
        {
            return (_userAuthService.CanWrite("HRSIFGEOFENCING"));
        }

        private bool CanDelete()
        {
            return (_userAuthService.CanDelete("HRSIFGEOFENCING"));
        }
    }
}
