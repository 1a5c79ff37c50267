/*
 * Wraps one Entity Framework Core context and the set for a single entity type. It offers staged
 * add, update and remove, a filtered and paged query builder, and raw SQL calls loaded from named
 * resources for document keys. Add, update and remove only mark entities in the context and none
 * of these methods save, so changes take effect when the context is saved elsewhere. The static
 * Execute runs a callback for each item and folds their statuses into one result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.Resources;

namespace LanreVex.WebApiDomain.Managers
{
    public class BaseManager<TEntity> : IBaseManager<TEntity> where TEntity : class
    {
        protected const string DefaultDateFormat = "dd.MM.yyyy";

        protected const string DefaultNumberFormat = "N4";

        protected PantheonDbContext Context { get; private set; }

        protected DbSet<TEntity> DbEntitySet { get; private set; }

        public BaseManager(PantheonDbContext context)
        {
            Context = context;
            // The set is taken once here, so every method works through the same context instance
            // and its change tracking.
            DbEntitySet = Context.Set<TEntity>();
        }

        public string GetNewAcKey(string documentType, DateTime date, string table)
        {
            var spSql = SqlResourceHelper.GetResourceContent("_Shared.GetNewAcKey");
            // The table name is spliced into the SQL text by plain string replacement, while the
            // document type and date go in as bound parameters.
            spSql = spSql.Replace("@Table", table);
            var result = SpCall.WithContext(Context).WithSql(spSql)
                .WithParameter("DocType", documentType)
                .WithParameter("Date", date)
                .Execute<AcKeyResult>().FirstOrDefault();
            // Null when the call returns no row.
            return result?.AcKey;

        }

        public IEnumerable<AcKeyViewResult> GeAcKeysView(IEnumerable<string> acKeys)
        {
            var spSql = SqlResourceHelper.GetResourceContent("_Shared.GetAcKeysView");
            // Keys are sent as one semicolon-joined string, so ["A", "B"] becomes "A;B".
            return SpCall.WithContext(Context).WithSql(spSql)
                .WithParameter("AcKeys", string.Join(";", acKeys.ToArray())).Execute<AcKeyViewResult>();
        }

        public TEntity Create(TEntity entity)
        {
            return DbEntitySet.Add(entity).Entity;
        }

        public TEntity Update(TEntity entity)
        {
            DbEntitySet.Update(entity);
            return entity;
        }

        public void Remove(TEntity entity)
        {
            if (entity != null)
            {
                DbEntitySet.Remove(entity);
            }
        }

        public void Remove(IEnumerable<TEntity> entities)
        {
            // Null or empty input does nothing; Count() enumerates the sequence and ToList
            // enumerates it again.
            if (entities != null && entities.Count() > 0)
            {
                DbEntitySet.RemoveRange(entities.ToList());
            }
        }

        /// <summary>
        /// Starts as "T" and is replaced by any item result whose status is not "T", so the last
        /// non-"T" result wins; with no items the result stays "T". Any exception from an item
        /// returns null instead of a partial result.
        /// </summary>
        public static SpExecResult Execute<T>(IEnumerable<T> items, int currentUserId, Func<T, int, SpExecResult> execAction)
        {
            var resultColor = new SpExecResult { Status = "T" };

            try
            {

                foreach (var item in items)
                {

                    var itemResult = execAction(item, currentUserId);
                    if (itemResult.Status != "T")
                        resultColor = itemResult;

                }
                return resultColor;
            }
            catch
            {
                return null;
            }

        }

        public virtual IQueryable<TEntity> Get(out int filterRecords, out int totalRecords,
            Expression<Func<TEntity, bool>> exp = null, Expression<Func<TEntity, bool>> includedExpression = null,
            Func<IQueryable<TEntity>, IOrderedQueryable<TEntity>> orderBy = null,
            Expression<Func<TEntity, object>>[] includeExpressions = null, int? displayStart = null, int? displayLength = null)
        {

            IQueryable<TEntity> records = DbEntitySet;
            // Both counts run as separate queries right away and before paging, each over the
            // whole set. filterRecords counts rows matching exp and totalRecords counts rows
            // matching includedExpression, and a null expression gives the full row count.
            filterRecords = exp == null ? DbEntitySet.Count() : DbEntitySet.Where(exp).Count();
            totalRecords = includedExpression == null ? DbEntitySet.Count() : DbEntitySet.Where(includedExpression).Count();

            if (exp != null)
                records = records.Where(exp).AsQueryable();

            if (includeExpressions != null)
                records = includeExpressions.Aggregate(records, (current, includeExpression) => current.Include(includeExpression));

            if (orderBy != null)
                records = orderBy(records);

            // Skip comes before Take, so displayStart 20 with displayLength 10 yields rows 21 to
            // 30 of the ordered result; the returned query itself is still deferred.
            if (displayStart != null)
                records = records.Skip(displayStart.Value);

            if (displayLength != null)
                records = records.Take(displayLength.Value);

            return records;
        }
    }
}
