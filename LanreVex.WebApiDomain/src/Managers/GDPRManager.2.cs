/*
 * Wraps the base manager so that each paged read of TEntity first writes an audit row to the
 * system log event table, and offers RecordEvent for logging arbitrary parameter and value pairs.
 * Each log row carries the authenticated user id, the entity type name and the database name, with
 * the texts cut to their column widths by Trunc. Both paths save the context immediately, so the
 * log row is committed before the caller's query or work goes on.
 */
using Microsoft.EntityFrameworkCore;
using Newtonsoft.Json;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiLibs.Extensions;
using System;
using System.Linq;
using System.Linq.Expressions;

namespace LanreVex.WebApiDomain.Managers
{
    public class GDPRManager<TEntity> : BaseManager<TEntity> where TEntity : class
    {
        /// <summary>
        /// The same context passed to the base constructor; all log writes go through it.
        /// </summary>
        private readonly PantheonDbContext _context;

        public GDPRManager(PantheonDbContext context) : base(context)
        {
            _context = context;
        }

        public override IQueryable<TEntity> Get(out int filterRecords, out int totalRecords, Expression<Func<TEntity, bool>> exp = default,
            Expression<Func<TEntity, bool>> includedExpression = default, 
            Func<IQueryable<TEntity>, IOrderedQueryable<TEntity>> orderBy = default, 
            Expression<Func<TEntity, object>>[] includeExpressions = default, 
            int? displayStart = default, 
            int? displayLength = default)
        {
            var expressString = string.Empty;
            var valueString = string.Empty;
            // Without a filter the parameter and value texts stay empty.
            if (exp != null)
            {
                // The filter's body text is logged as the parameters, and the value text comes
                // from the visited expression.
                expressString = exp.Body.ToString();
                valueString = exp.CreateFromExpression().Visit();
            }

            _context.TPAsysLogEvent.Add(new TPAsysLogEvent()
            {
                anUserId = _context.GetUserAuthId(),
                acAppl = "PW",
                acParams = Trunc(expressString, 1000),
                acValue = Trunc(valueString, 1000),
                acNavigatorValue = Trunc(valueString, 255),
                acSetOf = Trunc(typeof(TEntity).Name.ToString(), 15, true),
                acDatabaseName = Trunc(_context.Database.GetDbConnection().Database, 30),
                acDatasetName = Trunc(typeof(TEntity).ToString(), 100, true),
                adTime = DateTime.Now,
                acHostName = "Pantheon WEB",
                acCaption = Trunc(typeof(TEntity).ToString(), 128, true),
            });
            // The log is written when Get is called, not when the returned query is enumerated,
            // and SaveChanges also flushes any other pending changes the shared context is
            // tracking.
            _context.SaveChanges();
            return base.Get(out filterRecords, out totalRecords, exp, includedExpression, orderBy, includeExpressions, displayStart, displayLength);
        }

        /// <summary>
        /// Shortens value for a column of size length. A null value becomes an empty string. A
        /// value with length characters or more is cut to length characters: the start is kept
        /// by default, the end when fromRight is true. Example: "ABCDEFGH" with length 5 gives
        /// "ABCDE", or "DEFGH" from the right.
        /// </summary>
        private static string Trunc(string value, int length, bool fromRight = false)
        {
            if (value == null)
            {
                return string.Empty;
            }
            if (value.Length < length)
            {
                return value;
            }
            if (!fromRight)
            {
                return value.Substring(0, length);
            }
            return value.Substring(value.Length - length, length);
        }

        public void RecordEvent(object input, object output)
        {
            // Json.NET turns a null argument into the text "null", so a null input is logged as
            // that word rather than as an empty string.
            RecordEvent(JsonConvert.SerializeObject(input), JsonConvert.SerializeObject(output));
        }

        public void RecordEvent(string parameters, string values)
        {
            // Every field is cut as in Get, the parameter and value texts to the first 1000
            // characters.
            _context.TPAsysLogEvent.Add(new TPAsysLogEvent()
            {
                anUserId = _context.GetUserAuthId(),
                acAppl = "PW",
                acParams = parameters != null ? (parameters.Length > 1000 ? parameters.Substring(0, 1000) : parameters) : string.Empty,
                acValue = values != null ? (values.Length > 1000 ? values.Substring(0, 1000) : values) : string.Empty,
                acSetOf = Trunc(typeof(TEntity).Name.ToString(), 15, true),
                acDatabaseName = Trunc(_context.Database.GetDbConnection().Database, 30),
                acDatasetName = Trunc(typeof(TEntity).ToString(), 100, true),
                adTime = DateTime.Now
            });
            // Saving at once commits the event together with anything else the context is
            // tracking.
            _context.SaveChanges();
        }
    }
}
