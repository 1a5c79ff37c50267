/*
 * Sorts a query by a property whose name is given as text, so the sort column can be chosen at run
 * time. Each method finds the public property by reflection (the name is case-sensitive), builds
 * the lambda p => p.Property, and wraps a call to the matching Queryable method around the
 * source's expression tree. The source's provider then creates the new query, so the sort runs
 * wherever that provider runs it.
 */
using System;
using System.Linq;
using System.Linq.Expressions;

namespace LanreVex.Base.Extensions
{
    public static class IQueryableExtensions
    {
        public static IQueryable<T> OrderBy<T>(this IQueryable<T> source, string orderColumnName)
        {
            var type = typeof(T);
            var property = type.GetProperty(orderColumnName);
            var parameter = Expression.Parameter(type, "p");

            var propertyAccess = Expression.MakeMemberAccess(parameter, property);
            var orderByExp = Expression.Lambda(propertyAccess, parameter);
            // Quote keeps the lambda as an expression tree, which the Queryable methods take; the
            // type arguments set the sort key to the property's type.
            MethodCallExpression resultExp = Expression.Call(typeof(Queryable), "OrderBy", new Type[] { type, property.PropertyType }, source.Expression, Expression.Quote(orderByExp));
            return source.Provider.CreateQuery<T>(resultExp);
        }

        public static IQueryable<T> OrderByDescending<T>(this IQueryable<T> source, string orderColumnName)
        {
            var type = typeof(T);
            var property = type.GetProperty(orderColumnName);
            var parameter = Expression.Parameter(type, "p");

            var propertyAccess = Expression.MakeMemberAccess(parameter, property);
            var orderByExp = Expression.Lambda(propertyAccess, parameter);
            MethodCallExpression resultExp = Expression.Call(typeof(Queryable), "OrderByDescending", new Type[] { type, property.PropertyType }, source.Expression, Expression.Quote(orderByExp));
            return source.Provider.CreateQuery<T>(resultExp);
        }
    }
}
