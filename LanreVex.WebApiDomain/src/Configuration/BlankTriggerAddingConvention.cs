/*
 * At model finalization, adds a placeholder trigger name to each EF Core table mapping that has
 * none, including fragment tables from entity splitting. Names are built as the table name plus
 * "_Trigger".
 */
using System.Linq;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Microsoft.EntityFrameworkCore.Metadata.Conventions;

namespace LanreVex.WebApiDomain.Configuration
{
    public class BlankTriggerAddingConvention : IModelFinalizingConvention
    {
        public virtual void ProcessModelFinalizing(IConventionModelBuilder modelBuilder, IConventionContext<IConventionModelBuilder> context)
        {
            foreach (var entityType in modelBuilder.Metadata.GetEntityTypes())
            {
                // Create returns null when the entity type has no table mapping, and then no
                // main-table trigger is added.
                var table = StoreObjectIdentifier.Create(entityType, StoreObjectType.Table);
                if (table != null
                    && entityType.GetDeclaredTriggers().All(t => t.GetDatabaseName(table.Value) == null))
                {
                    // Under TPH a derived type shares its root's table, so only the root adds the
                    // trigger. For example, Vehicle adds Vehicles_Trigger and Car, derived from
                    // it, adds nothing.
                    if (entityType.BaseType == null || entityType.GetMappingStrategy() != RelationalAnnotationNames.TphMappingStrategy)
                    {
                        entityType.Builder.HasTrigger(table.Value.Name + "_Trigger");
                    }
                }
                // Each split-off table is checked on its own, so a fragment table
                // Customers_Details gets Customers_Details_Trigger.
                foreach (var fragment in entityType.GetMappingFragments(StoreObjectType.Table))
                {
                    if (entityType.GetDeclaredTriggers().All(t => t.GetDatabaseName(fragment.StoreObject) == null))
                    {
                        entityType.Builder.HasTrigger(fragment.StoreObject.Name + "_Trigger");
                    }
                }
            }
        }
    }
}
