/*
 * Builds LINQ predicates for entity queries: a lower or upper date bound on a selected property,
 * and the And/Or merge of two predicates into one lambda. Every result keeps a single parameter,
 * so bounds built separately can be merged and passed straight to Where.
 */
using System;
using System.Linq;
using System.Linq.Expressions;


namespace LanreVex.WebApiDomain.Helpers
{
    public static class ExpressionHelper<TEntity> where TEntity : class
    {
        public static Expression<Func<TEntity, bool>> FilterDateFromExpression<TValue>(Expression<Func<TEntity, TValue>> selector, DateTime date, bool nullable = false)
        {
            // This expression builds "e => e.date >= date" part of the where clause
            var parameter = selector.Parameters.Single();
            // The constant's type follows nullable and must match the selected property's type, or
            // Expression.GreaterThanOrEqual throws.
            return Expression.Lambda<Func<TEntity, bool>>(
                Expression.GreaterThanOrEqual(
                    selector.Body,
                    Expression.Constant(date, nullable ? typeof(DateTime?) : typeof(DateTime))),
                parameter);
        }

        public static Expression<Func<TEntity, bool>> FilterDateToExpression<TValue>(Expression<Func<TEntity, TValue>> selector, DateTime date, bool nullable = false)
        {
            // This expression builds "e => e.date < date" part of the where clause
            date = date.AddDays(1);
            var parameter = selector.Parameters.Single();
            return Expression.Lambda<Func<TEntity, bool>>(
                Expression.LessThan(
                    selector.Body,
                    Expression.Constant(date, nullable ? typeof(DateTime?) : typeof(DateTime))),
                parameter);
        }

        public static Expression<Func<TEntity, bool>> And(Expression<Func<TEntity, bool>> expr1, Expression<Func<TEntity, bool>> expr2)
        {
            // A null side means no condition, so the other predicate is returned as is; both null
            // gives null.
            if (expr1 == null)
            {
                return expr2;
            }
            else if (expr2 == null)
            {
                return expr1;
            }

            // expr1's parameter is swapped for expr2's, so both bodies refer to the one parameter
            // the new lambda declares; otherwise expr1's body would use a parameter the lambda
            // does not declare.
            var expression3 = Expression.AndAlso(new SwapVisitor(expr1.Parameters[0], expr2.Parameters[0]).Visit(expr1.Body), expr2.Body);

            return Expression.Lambda<Func<TEntity, bool>>(expression3, expr2.Parameters);
        }
        public static Expression<Func<TEntity, bool>> Or(Expression<Func<TEntity, bool>> expr1, Expression<Func<TEntity, bool>> expr2)
        {
            if (expr1 == null)
            {
                return expr2;
            }
            else if (expr2 == null)
            {
                return expr1;
            }

            var expression3 = Expression.OrElse(new SwapVisitor(expr1.Parameters[0], expr2.Parameters[0]).Visit(expr1.Body), expr2.Body);

            return Expression.Lambda<Func<TEntity, bool>>(expression3, expr2.Parameters);
        }

        private class SwapVisitor(Expression from, Expression to) : ExpressionVisitor
        {
            private readonly Expression from = from, to = to;

            public override Expression? Visit(Expression? node)
            {
                return node == from ? to : base.Visit(node);
            }
        }
    }
}
