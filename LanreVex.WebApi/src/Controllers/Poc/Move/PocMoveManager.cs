/*
 * Manager for THeMove rows, built on GDPRManager with the shared database context, that exposes
 * the whole THeMove set as a composable query.
 */
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApiDomain.Managers.Interfaces;
using System.Linq;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.Resources;
using LanreVex.WebApiDomain.Managers;
using LanreVex.WebApiDomain.Enums;
using LanreVex.WebApiDomain.Extensions;
using Microsoft.Extensions.Caching.Memory;
using Microsoft.Extensions.Logging;
using LanreVex.WebApi.Contracts;
using Newtonsoft.Json;
using LanreVex.WebApi.Helpers;
using static SELTATIX.Contracts.Enums.Localization;

namespace LanreVex.WebApi.Controllers.Poc.Move
{
    public class PocMoveManager : GDPRManager<THeMove>, IPocMoveManager
    {
        protected readonly IDocumentTypeManager _documentTypeManager;

        public PocMoveManager(
            PantheonDbContext context, 
            IDocumentTypeManager documentTypeManager) : base(context)
        {
            _documentTypeManager = documentTypeManager;
        }

        /// <summary>
        /// No filter is applied here; callers add Where, paging and projection, and nothing reaches
        /// the database until the query is enumerated.
        /// </summary>
        public IQueryable<THeMove> Get()
        {
            return Context.Set<THeMove>();
        }
    }
}
