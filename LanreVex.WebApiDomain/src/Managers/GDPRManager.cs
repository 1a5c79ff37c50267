/*
 * Wraps the base manager's query so that each Get call first writes an audit row to
 * TPAsysLogEvent, describing the filter used and the entity type read, and then returns the base
 * query. RecordEvent lets callers log arbitrary input and output the same way, serializing objects
 * to JSON first. Every log write saves the context immediately, which also flushes any other
 * changes pending in that context. Trunc fits each logged text to its column width.
 */
using Microsoft.EntityFrameworkCore;
using Newtonsoft.Json;
using LanreVex.WebApiDomain.Models;
using System;
using System.Linq;
using System.Linq.Expressions;
using LanreVex.WebApiLibs.Extensions;

namespace LanreVex.WebApiDomain.Managers
{
    public class GDPRManager<TEntity> : BaseManager<TEntity> where TEntity : class
    {
        /// <summary>
        /// Kept alongside the base class's context to reach the log set, the current user id and
        /// the database name.
        /// </summary>
        private readonly PantheonDbContext _context;
        public GDPRManager(PantheonDbContext context)
            : base(context)
        {
            _context = context;
        }

        /// <summary>
        /// Without a filter expression, the logged params and value are both empty. Otherwise the
        /// expression body's text becomes acParams, and the visitor's rendering of the expression
        /// becomes acValue, with its first 255 characters also going to acNavigatorValue.
        /// </summary>
        public override IQueryable<TEntity> Get(out int filterRecords, out int totalRecords, Expression<Func<TEntity, bool>> exp = null, Expression<Func<TEntity, bool>> includedExpression = null, Func<IQueryable<TEntity>, IOrderedQueryable<TEntity>> orderBy = null, Expression<Func<TEntity, object>>[] includeExpressions = null, int? displayStart = null, int? displayLength = null)
        {
            var parametersValue = string.Empty;
            var valueString = string.Empty;

            if (exp != null)
            {
                parametersValue = exp.Body.ToString();
                valueString = VisitorExtensions.CreateFromExpression(exp).Visit();
            }

            // Type names are cut from the right, keeping the end of the name. The log time is
            // local, not UTC.
            _context.TPAsysLogEvent.Add(new TPAsysLogEvent
            {
                anUserId = _context.GetUserAuthId(),
                acAppl = "PW",
                acParams = Trunc(parametersValue, 1000),
                acValue = Trunc(valueString, 1000),
                acNavigatorValue = Trunc(valueString, 255),
                acSetOf = Trunc(typeof(TEntity).Name.ToString(), 15, true),
                acDatabaseName = Trunc(_context.Database.GetDbConnection().Database, 30),
                acDatasetName = Trunc(typeof(TEntity).ToString(), 100, true),
                adTime = DateTime.Now,
                acHostName = "Pantheon WEB",
                acCaption = Trunc(typeof(TEntity).ToString(), 128, true)
            });

            // The log row is saved before the base query is even requested, so it is written
            // whatever the caller then does with the query.
            _context.SaveChanges();

            return base.Get(out filterRecords, out totalRecords, exp, includedExpression, orderBy, includeExpressions, displayStart, displayLength);
        }

        /// <summary>
        /// Values of at least length chars are cut to length. A 20-char value with length 15
        /// keeps chars 0-14, or chars 5-19 with fromRight. Null becomes empty.
        /// </summary>
        private static string Trunc(string value, int length, bool fromRight = false)
        {
            if (value == null)
                return string.Empty;

            return value.Length < length ? value : 
                (!fromRight ? value.Substring(0, length) : value.Substring(value.Length - length, length));
        }
        public void RecordEvent(object input, object output)
        {
            // Both objects are serialized with Json.NET and passed to the string overload, which
            // logs them and saves.
            RecordEvent(JsonConvert.SerializeObject(input), JsonConvert.SerializeObject(output));
        }
        /// <summary>
        /// Unlike Get, this leaves acNavigatorValue, acHostName and acCaption unset.
        /// </summary>
        public void RecordEvent(string parameters, string values)
        {
            // Every field is cut as in Get, params and values at 1000 chars.
            _context.TPAsysLogEvent.Add(new TPAsysLogEvent
            {
                anUserId = _context.GetUserAuthId(),
                acAppl = "PW",
                acParams = parameters != null ? (parameters.Length > 1000 ? parameters.Substring(0, 1000) : parameters) : string.Empty,
                acValue = values != null ? (values.Length > 1000 ? values.Substring(0, 1000) : values) : string.Empty,
                acSetOf = Trunc(typeof(TEntity).Name.ToString(), 15, true),
                acDatabaseName = Trunc(_context.Database.GetDbConnection().Database, 30),
                acDatasetName = Trunc(typeof(TEntity).ToString(), 100, true),
                adTime = DateTime.Now
            }); ;
            // Saves at once, as Get does, committing the log row together with anything else
            // pending in the context.
            _context.SaveChanges();
        }
    }
}
