namespace LanreVex.WebApi.Controllers.Poc
{
    using Microsoft.AspNetCore.Mvc;

    using LanreVex.WebApiDomain.Models;
    using LanreVex.WebApiDomain.ResultModels;

    /// <summary>
    /// Base controller.
    /// </summary>
    public abstract class PocBaseController : ControllerBase
    {
    }

    /// <summary>
    /// Request for pagination.
    /// </summary>
    public class PocBasePaginatedRequestDto
    {
        /// <summary>
        /// All moves that have keywords in Ac field.
        /// </summary>
        public string Keywords { get; set; }

        /// <summary>
        /// Count of returned item.
        /// </summary>
        public int Length { get; set; }

        /// <summary>
        /// Start count, i.e. from 10th position.
        /// </summary>
        public int Start { get; set; }
    }

    /// <summary>
    /// Standard manager function result.
    /// </summary>
    public class PocLabelValueItem
    {
        /// <summary>
        /// Stores value of object.
        /// </summary>
        public string? Value { get; set; }

        /// <summary>
        /// Stores displayed value of object.
        /// </summary>
        public string? Label { get; set; }
    }
}
