/*
 * Builds and combines predicate expression trees over TEntity so that date ranges and other
 * conditions can still be translated into a database query. The date filters wrap a property
 * selector in a comparison against a constant. And and Or merge two predicates into one lambda
 * with a single parameter.
 */
using System;
using System.Linq.Expressions;

namespace LanreVex.WebApiDomain.Helpers
{
    public static class ExpressionHelper<TEntity> where TEntity : class
    {
        public static Expression<Func<TEntity, bool>> FilterDateFromExpression<TValue>(Expression<Func<TEntity, TValue>> selector, DateTime date, bool nullable = false)
        {
            // Single throws unless the selector has exactly one parameter, and that parameter
            // becomes the parameter of the returned predicate.
            var parameter = System.Linq.Enumerable.Single(selector.Parameters);

            var propertyAccessExpr = selector.Body;
            // The constant must have the same type as the selector body, so nullable must be true
            // for DateTime? properties or building the comparison fails.
            var dateValue = Expression.Constant(date, nullable ? typeof(DateTime?) : typeof(DateTime));
            var filterExpression = Expression.GreaterThanOrEqual(propertyAccessExpr, dateValue);

            return Expression.Lambda<Func<TEntity, bool>>(filterExpression, parameter);
        }

        public static Expression<Func<TEntity, bool>> FilterDateToExpression<TValue>(Expression<Func<TEntity, TValue>> selector, DateTime date, bool nullable = false)
        {
            // Moving the bound one day ahead and comparing with less-than makes the end date
            // inclusive: a To date at midnight admits every time on that day.
            date = date.AddDays(1);
            var parameter = System.Linq.Enumerable.Single(selector.Parameters);

            var propertyAccessExpr = selector.Body;
            var dateValue = Expression.Constant(date, nullable ? typeof(DateTime?) : typeof(DateTime));
            var filterExpression = Expression.LessThan(propertyAccessExpr, dateValue);

            return Expression.Lambda<Func<TEntity, bool>>(filterExpression, parameter);
        }

        public static Expression<Func<TEntity, bool>> And(
            Expression<Func<TEntity, bool>> expr1,
            Expression<Func<TEntity, bool>> expr2)
        {
            // If either predicate is null the other is returned unchanged, so two nulls give null.
            if (expr1 == null)
            {
                return expr2;
            }

            if (expr2 == null)
            {
                return expr1;
            }

            // The two lambdas own separate parameter objects; rewriting expr1's body to use
            // expr2's parameter lets both bodies sit under one lambda.
            var swapVisitor = new SwapVisitor(expr1.Parameters[0], expr2.Parameters[0]);
            var left = swapVisitor.Visit(expr1.Body);

            return Expression.Lambda<Func<TEntity, bool>>(Expression.AndAlso(left, expr2.Body), expr2.Parameters);
        }

        public static Expression<Func<TEntity, bool>> Or(
            Expression<Func<TEntity, bool>> expr1,
            Expression<Func<TEntity, bool>> expr2)
        {
            if (expr1 == null)
            {
                return expr2;
            }

            if (expr2 == null)
            {
                return expr1;
            }

            var swapVisitor = new SwapVisitor(expr1.Parameters[0], expr2.Parameters[0]);
            var left = swapVisitor.Visit(expr1.Body);

            return Expression.Lambda<Func<TEntity, bool>>(Expression.OrElse(left, expr2.Body), expr2.Parameters);
        }

        private class SwapVisitor : ExpressionVisitor
        {
            private readonly Expression from;
            private readonly Expression to;

            public SwapVisitor(Expression from, Expression to)
            {
                this.from = from;
                this.to = to;
            }

            /// <summary>
            /// Only that exact parameter instance is replaced, matched by reference; every other
            /// node is visited normally.
            /// </summary>
            public override Expression Visit(Expression node)
            {
                return from == node ? to : base.Visit(node);
            }
        }
    }
}
