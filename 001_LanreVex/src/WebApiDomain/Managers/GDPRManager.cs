namespace LanreVex.WebApiDomain.Managers
{
    using System;
    using System.Linq;
    using System.Linq.Expressions;
    using Newtonsoft.Json;
    using WebApiDomain.Models;
    using Microsoft.EntityFrameworkCore;
    using WebApiLibs.Extensions;

    /// <summary>
    /// Wraps entity reads so that every query against TEntity is written to the sensitive-data
    /// access log first.
    /// </summary>
    public class GDPRManager<TEntity> : BaseManager<TEntity>
        where TEntity : class
    {

        private readonly PantheonDbContext _context;

        public GDPRManager(PantheonDbContext context)
            : base(context)
        {
            _context = context;
        }

        public override IQueryable<TEntity> Get(out int filterRecords, out int totalRecords, Expression<Func<TEntity, bool>> exp = null, Expression<Func<TEntity, bool>> includedExpression = null, Func<IQueryable<TEntity>, IOrderedQueryable<TEntity>> orderBy = null, Expression<Func<TEntity, object>>[] includeExpressions = null, int? displayStart = default(int?), int? displayLength = default(int?))
        {
            string filterExpressionString = string.Empty;
            string whereExpressionString  = string.Empty;

            if (exp != null)
            {
                filterExpressionString = exp.Body.ToString();
                // The raw expression text and the visitor-rendered WHERE text are logged
                // separately, in the params and value columns.
                whereExpressionString = exp.CreateFromExpression().Visit();
            }

            // Each string is cut to fit its column. Type names keep their right-hand end, where
            // the most specific part of the name sits.
            _context.TPAsysLogEvent.Add(new TPAsysLogEvent
            {
                anUserId = _context.AuthUserID,
                acAppl = "PW",
                acParams = Trunc(filterExpressionString, 1000),
                acValue = Trunc(whereExpressionString, 1000),
                acNavigatorValue = Trunc(whereExpressionString, 255),
                acSetOf = Trunc(typeof(TEntity).Name.ToString(), 15, true),
                acDatabaseName = Trunc(_context.Database.GetDbConnection().Database, 30),
                acDatasetName = Trunc(typeof(TEntity).ToString(), 100, true),
                adTime = DateTime.Now,
                acHostName = "Pantheon WEB",
                acCaption = Trunc(typeof(TEntity).ToString(), 128, true)
            });
            // The log row is saved before the query runs, so an access is recorded even if the
            // read later fails. This also commits any other changes pending on the shared context.
            _context.SaveChanges();

            return base.Get(out filterRecords, out totalRecords, exp, includedExpression, orderBy, includeExpressions, displayStart, displayLength);
        }

        /// <summary>
        /// When truncation happens, the result is length characters long. For example, a
        /// 1001-character value becomes 1000 characters. Values shorter than length come back
        /// unchanged.
        /// </summary>
        private static string Trunc(string value, int length, bool fromRight = false)
        {
            if (value == null)
                return string.Empty;

            if (value.Length < length)
                return value;

            // Buscamos extraer el inicio
            if (!fromRight)
                return value.Substring(0, length);
            // Buscamos extraer el final
            return value.Substring(value.Length - length, length);
        }

        /// <summary>
        /// Permite grabar en la bitácora de acceso a datos sensibles
        /// </summary>
        /// <param name="input">Tipo objeto a convertir en JSON con los parámetros</param>
        /// <param name="output">Tipo objeto a convertir en JSON con los valores</param>
        public void RecordEvent(object input, object output)
        {
            // Both objects are serialised to JSON before logging.
            RecordEvent(JsonConvert.SerializeObject(input), JsonConvert.SerializeObject(output));
        }

        /// <summary>
        /// Permite grabar en la bitácora de acceso a datos sensibles
        /// </summary>
        /// <param name="parameters">Parámetros de la función en texto, idealmente pasarlos por la función JsonConvert.SerializeObject</param>
        /// <param name="values">Datos devueltos por la función en texto, idealmente pasarlos por la función JsonConvert.SerializeObject</param>
        public void RecordEvent(string parameters, string values)
        {
            // As in Get, the set, database and dataset names are cut to fit their columns; unlike
            // Get, params and values are cut to exactly 1000 characters.
            _context.TPAsysLogEvent.Add(new TPAsysLogEvent
            {
                anUserId = _context.AuthUserID,
                acAppl = "PW",
                acParams = parameters != null ? parameters.Length > 1000 ? parameters.Substring(0, 1000) : parameters : string.Empty,
                acValue = values != null ? values.Length > 1000 ? values.Substring(0, 1000) : values : string.Empty,
                acSetOf = Trunc(typeof(TEntity).Name.ToString(), 15, true),
                acDatabaseName = Trunc(_context.Database.GetDbConnection().Database, 30),
                acDatasetName = Trunc(typeof(TEntity).ToString(), 100, true),
                adTime = DateTime.Now
            });
            _context.SaveChanges();
        }

    }
}
