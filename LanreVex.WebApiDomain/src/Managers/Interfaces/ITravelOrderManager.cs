using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.Models.TravelOrders;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    /// <summary>
    /// Contract for travel orders addressed by string ac_key; writes return the stored-procedure
    /// outcome as SpExecResult rather than the saved entity.
    /// </summary>
    public interface ITravelOrderManager
    {
        /// <summary>
        /// Retrieves travel order by key
        /// </summary>
        /// <param name="acKey">Key</param>
        /// <returns>Travel order</returns>
        VRwTrvl Get(string acKey);

        /// <summary>
        /// Retrieves paginated travel orders
        /// </summary>
        /// <param name="pagedRequest">Paging request</param>
        /// <param name="worker">Worker</param>
        /// <param name="travelOrderOnlyLeader">True - if connected person is leader</param>
        /// <returns>Paginated travel orders list</returns>
        PagedResult<TravelOrdersList> Get(TravelOrderPagedRequest pagedRequest, string? worker = null, bool travelOrderOnlyLeader = false);

        /// <summary>
        /// Retrieves travel orders by list of ac_key
        /// </summary>
        /// <param name="acKeys">List of ac_key-s</param>
        /// <returns>List of travel orders</returns>
        IQueryable<VRwTrvl> GetByListAcKeys(List<string> acKeys);

        /// <summary>
        /// Used for creating new travel order
        /// </summary>
        /// <param name="travelOrder">Travel order request model</param>
        /// <param name="userId">Current user</param>
        /// <returns>Sp exec result</returns>
        SpExecResult Add(TravelOrder travelOrder, int userId);

        /// <summary>
        /// Used for updating travel orders
        /// </summary>
        /// <param name="acKey">Key</param>
        /// <param name="travelOrder">Update model</param>
        /// <param name="userId">User id</param>
        /// <returns>Sp exec result</returns>
        SpExecResult Update(string acKey, TravelOrder travelOrder, int userId);

        /// <summary>
        /// Used for copying travel order
        /// </summary>
        /// <param name="acKeyFrom">Travel order ac_key which is copy from</param>
        /// <param name="acKeyTo">Travel order ac_key which is copy to</param>
        /// <param name="currentUserId">Current user id</param>
        /// <returns>Sp exec result</returns>
        SpExecResult Copy(string acKeyFrom, string acKeyTo, int currentUserId);

        /// <summary>
        /// Used for deleting all travel order data
        /// </summary>
        /// <param name="acKey">Key</param>
        /// <param name="currentUserId">Current user id</param>
        /// <returns>Sp exec result</returns>
        SpExecResult Delete(string acKey, int currentUserId);

        /// <summary>
        /// Retrieves travel order report other costs
        /// </summary>
        /// <param name="acKey">Key</param>
        /// <returns>Travel order report other costs</returns>
        IEnumerable<TravelOrderOtherCostItemValue> GetReportCosts(string acKey);

        /// <summary>
        /// Retrieves price km factor
        /// </summary>
        /// <param name="adDate">Date</param>
        /// <param name="currency">Currency</param>
        /// <returns>Price km factor</returns>
        decimal GetPriceKmFactor(DateTime adDate, string currency);

        /// <summary>
        /// Retrieves travel orders by worker ac_key
        /// </summary>
        /// <param name="worker">Worker ac_key</param>
        /// <returns>Travel orders</returns>
        IEnumerable<VRwTrvl> GetByWorker(string worker);

        /// <summary>
        /// Retrieves google api key for map view
        /// </summary>
        /// <returns>Google api key</returns>
        string GetGoogleApiKey();

        /// <summary>
        /// Retrieves travel report travel and work position
        /// </summary>
        /// <param name="acKey">Id</param>
        /// <returns>Travel order report position model</returns>
        VHrTrvlReportPoz GetReportPosition(string acKey);

        /// <summary>
        /// Retrieves travel order ticket costs
        /// </summary>
        /// <param name="acKey">Id</param>
        /// <returns>List of travel order ticket costs</returns>
        IEnumerable<TravelOrderTicketCosts> GetTicketCosts(string acKey);

        /// <summary>
        /// Retrieves travel cash reg
        /// </summary>
        /// <param name="acKey">Key</param>
        /// <returns>Model</returns>
        TravelReportCachReg GetAdvancePayment(string acKey);

        /// <summary>
        /// Retrieves next/previous neighbour by doc type and worker
        /// </summary>
        /// <param name="acKey">Key</param>
        /// <param name="docType">Doc type</param>
        /// <param name="worker">Worker</param>
        /// <param name="hasGranulo">Has process manag</param>
        /// <param name="isPrevious">True - if previous</param>
        /// <returns>Travel order ac_key</returns>
        string? GetNeighbour(string acKey, string docType, string? worker, bool hasGranulo, bool isPrevious);

        /// <summary>
        /// Checks if company vehicle is taken in another travel order
        /// </summary>
        /// <param name="acKey">Ac_key</param>
        /// <param name="carRegNo">CarReg no</param>
        /// <param name="dateStart">Date start</param>
        /// <param name="dateEnd">Date end</param>
        /// <returns>Vehicle in use data (DocNumber, DateStart, DateEnd)</returns>
        VehicleInUse CheckIfVehicleInUse(string acKey, string carRegNo, DateTime? dateStart, DateTime? dateEnd);

        /// <summary>
        /// Returns if there's any vehicle data for this carRegNo 
        /// </summary>
        /// <param name="carRegNo">Registration number</param>
        /// <returns>True if the vechicle was found, otherwise false</returns>
        bool IsVehicleInUse(string carRegNo);

        /// <summary>
        /// Retrieves TravelOrders dropdown data
        /// </summary>
        /// <param name="searchTerm">Search parameter</param>
        IQueryable<VRwTrvl> GetAcKeysDropdownData(string searchTerm);
    }
}
