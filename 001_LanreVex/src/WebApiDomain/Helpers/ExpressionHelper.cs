/*
 * Builds LINQ predicate expressions over TEntity for query filters. Two methods turn a member
 * selector and a date into a lower or upper date bound, and And and Or join two predicates into
 * one. To join them, SwapVisitor rewrites the first predicate so both bodies share the second
 * predicate's single parameter, and the result stays one plain lambda.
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
            var body = selector.Body;
            // The constant is typed DateTime? when nullable is true, because
            // Expression.GreaterThanOrEqual needs both operands to have one type; a DateTime?
            // selector with nullable false, or the reverse, throws when the node is built.
            var op = Expression.GreaterThanOrEqual(body, Expression.Constant(date, nullable ? typeof(DateTime?) : typeof(DateTime)));
            var parameter = selector.Parameters.Single();
            return Expression.Lambda<Func<TEntity, bool>>(op, parameter);
        }

        public static Expression<Func<TEntity, bool>> FilterDateToExpression<TValue>(Expression<Func<TEntity, TValue>> selector, DateTime date, bool nullable = false)
        {
            // Moving the bound to the next day and testing with LessThan keeps the whole given
            // day: for midnight of day D the test is value < midnight of D+1, so any time on D
            // passes.
            date = date.AddDays(1);
            var body = selector.Body;
            var op = Expression.LessThan(body, Expression.Constant(date, nullable ? typeof(DateTime?) : typeof(DateTime)));
            var parameter = selector.Parameters.Single();
            return Expression.Lambda<Func<TEntity, bool>>(op, parameter);
        }

        public static Expression<Func<TEntity, bool>> And(Expression<Func<TEntity, bool>> expr1, Expression<Func<TEntity, bool>> expr2)
        {
            // A null side returns the other one unchanged, so a filter can be built up from a null
            // start; two nulls give null.
            if (expr1 == null)
                return expr2;

            if (expr2 == null)
                return expr1;

            // rebind expr1 to the parameter of expr2
            var lambda = Expression.Lambda<Func<TEntity, bool>>(
                Expression.AndAlso(new SwapVisitor(expr1.Parameters[0], expr2.Parameters[0]).Visit(expr1.Body), expr2.Body), expr2.Parameters);

            return lambda;
        }

        public static Expression<Func<TEntity, bool>> Or(Expression<Func<TEntity, bool>> expr1, Expression<Func<TEntity, bool>> expr2)
        {
            if (expr1 == null)
                return expr2;

            if (expr2 == null)
                return expr1;

            // rebind expr1 to the parameter of expr2
            var lambda = Expression.Lambda<Func<TEntity, bool>>(
                Expression.OrElse(new SwapVisitor(expr1.Parameters[0], expr2.Parameters[0]).Visit(expr1.Body), expr2.Body), expr2.Parameters);

            return lambda;
        }

        private class SwapVisitor : ExpressionVisitor
        {
            private readonly Expression from, to;
            public SwapVisitor(Expression from, Expression to)
            {
                this.from = from;
                this.to = to;
            }
            public override Expression Visit(Expression node)
            {
                // Matching is by reference, so only expr1's own parameter object is replaced and
                // every other node is visited normally.
                return node == from ? to : base.Visit(node);
            }
        }
    }
}
