using System.Reflection;
using AutoMapper;
using AutoMapper.Features;

namespace LanreVex.WebApi.Helpers
{
    public static class MappingExpressionExtensions
    {
        /// <summary>
        /// Ignores the destination members that no source member maps to, once the map's own
        /// member settings are applied (so a member it sets, before or after this call, keeps them).
        /// </summary>
        public static IMappingExpression<TSource, TDestination> IgnoreAllNonExisting<TSource, TDestination>(this IMappingExpression<TSource, TDestination> expression)
        {
            expression.Features.Set(new IgnoreUnmappedFeature());
            return expression;
        }

        private sealed class IgnoreUnmappedFeature : IMappingFeature
        {
            public void Configure(TypeMap typeMap)
            {
                var unmapped = typeMap.GetUnmappedPropertyNames();
                foreach (var member in typeMap.DestinationSetters.Where(m => unmapped.Contains(m.Name)))
                    typeMap.FindOrCreatePropertyMapFor(member, member is PropertyInfo p ? p.PropertyType : ((FieldInfo)member).FieldType).Ignored = true;
            }

            public IMappingFeature Reverse() => null;
        }
    }
}
