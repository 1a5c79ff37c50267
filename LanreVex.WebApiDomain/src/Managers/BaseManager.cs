/*
 * A generic base for entity managers over the shared PantheonDbContext. Create, Update and Remove
 * only change the context's tracking of TEntity and leave saving to callers. It also gets new
 * document keys and key views by running embedded SQL through SpCall, runs a per-item action over
 * a batch with Execute, and builds filtered, included, ordered and paged queries with Get, which
 * returns two counts through out parameters.
 */
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.Resources;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace LanreVex.WebApiDomain.Managers
{
    public class BaseManager<TEntity> : IBaseManager<TEntity> where TEntity : class
    {
        protected const string DefaultDateFormat = "dd.MM.yyyy";
        protected const string DefaultNumberFormat = "N4";

        protected PantheonDbContext Context { get; }

        /// <summary>
        /// Resolved on each access from Context, so every member works against the same context's
        /// set.
        /// </summary>
        protected DbSet<TEntity> DbEntitySet => Context.Set<TEntity>();

        public BaseManager(PantheonDbContext context)
        {
            Context = context;
        }

        public string GetNewAcKey(string documentType, DateTime date, string table)
        {
            // The table name is substituted into the SQL text as-is, since @Table is replaced by
            // string before execution, while DocType and Date are bound as parameters. Returns
            // null when the query yields no row.
            var sql = SqlResourceHelper.GetResourceContent("_Shared.GetNewAcKey");

            sql = sql.Replace("@Table", table);

            var result = SpCall.WithContext(Context)
                    .WithSql(sql)
                    .WithParameter("DocType", documentType)
                    .WithParameter("Date", date)
                .Execute<AcKeyResult>()
            .FirstOrDefault();

            return result?.AcKey;
        }

        public IEnumerable<AcKeyViewResult> GeAcKeysView(IEnumerable<string> acKeys)
        {
            var sql = SqlResourceHelper.GetResourceContent("_Shared.GetAcKeysView");

            // Keys are joined with ";" into one parameter; A and B become "A;B".
            var result = SpCall.WithContext(Context)
                    .WithSql(sql)
                    .WithParameter("AcKeys", string.Join(";", acKeys.ToArray()))
                .Execute<AcKeyViewResult>();

            return result;
        }

        public TEntity Create(TEntity entity)
        {
            var record = DbEntitySet.Add(entity);
            return record.Entity;
        }

        public TEntity Update(TEntity entity)
        {
            DbEntitySet.Update(entity);
            return entity;
        }

        public void Remove(TEntity entity)
        {
            // A null entity is ignored, as are null or empty collections in the overload below;
            // the collection is copied to a list before RemoveRange.
            if (entity != null)
            {
                DbEntitySet.Remove(entity);
            }
        }

        public void Remove(IEnumerable<TEntity> entities)
        {
            if (entities != null && entities.Count() > 0)
            {
                DbEntitySet.RemoveRange(entities.ToList());
            }
        }

        /// <summary>
        /// Every item runs, even after one fails. The result starts with status "T", and any item
        /// with another status replaces it, so the last failing item's result is returned. For
        /// statuses T, F1, T, F2, the F2 result comes back. An exception stops the loop and returns
        /// null.
        /// </summary>
        public static SpExecResult Execute<T>(IEnumerable<T> items, int currentUserId, Func<T, int, SpExecResult> execAction)
        {
            var result = new SpExecResult
            {
                Status = "T"
            };

            try
            {
                foreach (var item in items)
                {
                    var itemResult = execAction(item, currentUserId);
                    if (itemResult.Status != "T")
                    {
                        result = itemResult;
                    }
                }
            }
            catch
            {
                return null;
            }

            return result;
        }

        public virtual IQueryable<TEntity> Get(out int filterRecords, out int totalRecords,
            Expression<Func<TEntity, bool>> exp = null,
            Expression<Func<TEntity, bool>> includedExpression = null,
            Func<IQueryable<TEntity>, IOrderedQueryable<TEntity>> orderBy = null,
            Expression<Func<TEntity, object>>[] includeExpressions = null,
            int? displayStart = null,
            int? displayLength = null)
        {
            var result = DbEntitySet.AsQueryable();

            // filterRecords counts rows matching exp, or all rows, and totalRecords counts rows
            // matching includedExpression, or all rows. Both counts run now, as separate queries,
            // before the returned query is ever executed.
            filterRecords = (exp == null)
                            ? DbEntitySet.Count()
                            : DbEntitySet.Where(exp).Count();

            totalRecords = (includedExpression == null)
                            ? DbEntitySet.Count()
                            : DbEntitySet.Where(includedExpression).Count();

            if (exp != null)
            {
                result = DbEntitySet.Where(exp).AsQueryable();
            }

            if (includeExpressions != null)
            {
                // Include calls are chained in array order onto the filtered query.
                result = includeExpressions.Aggregate(result, (current, includeExpression) => current.Include(includeExpression));
            }

            if (orderBy != null)
            {
                result = orderBy(result);
            }

            // Skip and Take are applied after ordering; displayStart 20 with displayLength 10
            // gives rows 21 to 30. Without orderBy, the row order is left to the database.
            if (displayStart != null)
            {
                result = result.Skip((int)displayStart);
            }

            if (displayLength != null)
            {
                result = result.Take((int)displayLength);
            }

            return result;
        }
    }
}
