namespace LanreVex.WebApi.Controllers.Poc.Move
{
    using System.Linq;

    using Microsoft.EntityFrameworkCore;

    using LanreVex.WebApi.Controllers.Poc.Move;
    using LanreVex.WebApiDomain.Managers;
    using LanreVex.WebApiDomain.Managers.Interfaces;
    using LanreVex.WebApiDomain.Models;

    /// <summary>
    /// Document Move
    /// </summary>
    public class PocMoveManager : GDPRManager<THeMove>, IPocMoveManager
    {
        /// <summary>
        /// The Docu type manager
        /// </summary>
        protected readonly IDocumentTypeManager _documentTypeManager;

        /// <summary>
        /// Initializes a new instance of the <see cref="PocMoveManager" /> class.
        /// </summary>
        /// <param name="context">The context</param>
        /// <param name="documentTypeManager">The document type manager</param>
        public PocMoveManager(PantheonDbContext context, IDocumentTypeManager documentTypeManager) : base(context)
        {
            _documentTypeManager = documentTypeManager;
        }

        /// <summary>
        /// Gets this instance.
        /// </summary>
        /// <returns>The <see cref="IQueryable" />.</returns>
        public IQueryable<THeMove> Get()
        {
            // Returns the whole set as an untracked-filter-free query; callers add any filtering,
            // paging and tracking choices.
            return Context.Set<THeMove>();
        }
    }
}
