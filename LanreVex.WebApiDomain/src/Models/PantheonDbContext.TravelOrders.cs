/*
 * Extends the partial PantheonDbContext with a TrvlValue DbSet and a private method that uses the
 * EF Core fluent API to give each entity a primary key and, for most of them, the table or view
 * name it is read from. The method only records configuration on the ModelBuilder it is given, so
 * it has an effect only when it is called during model creation, before EF Core builds and caches
 * the model. Entities configured without ToTable get EF Core's default name, which is taken from a
 * DbSet property if one exists and otherwise from the class name.
 */
namespace LanreVex.WebApiDomain.Models
{
    using Microsoft.EntityFrameworkCore;

    using LanreVex.WebApi.Contracts;
    using LanreVex.WebApiDomain.Models.TravelOrders;

    public partial class PantheonDbContext : DbContext
    {
        /// <summary>
        /// Being virtual lets a derived context or test double override the set. Queries through it
        /// go to fHR_TrvlValues, keyed by acKey, as configured below.
        /// </summary>
        public virtual DbSet<TrvlValue> TrvlValue { get; set; }


        /// <summary>
        /// Each Entity&lt;T&gt; call adds to the configuration for T, so configuring the same type
        /// again elsewhere merges with these settings and does not replace them.
        /// </summary>
        private void BuildTravelOrderEntities(ModelBuilder modelBuilder)
        {
            modelBuilder.Entity<PersonIds>(
                entity =>
                    {
                        // When HasKey is called twice on one entity, EF Core takes the call made
                        // last as the primary key, which here is WorkerId.
                        entity.HasKey(e => e.RegNo);
                        entity.HasKey(e => e.WorkerId);
                    });

            // There is no ToTable call, so the name comes from EF Core's default convention, and
            // AcCode must be unique per row for tracked results.
            modelBuilder.Entity<SpExecResult>(
                entity =>
                    {
                        entity.HasKey(e => e.AcCode);
                    });

            modelBuilder.Entity<THeFa>(
                entity =>
                    {
                        entity.HasKey(e => e.AnQid);

                        entity.ToTable("tHE_FA");
                    });

            modelBuilder.Entity<VRwTrvl>(
                entity =>
                    {
                        entity.HasKey(e => e.AcKey);

                        entity.ToTable("vRW_Trvl");

                        // AcVehicle reads the column named acViacle. The string must match the
                        // column exactly, and renaming the property leaves the mapped column
                        // unchanged.
                        entity.Property(e => e.AcVehicle)
                            .HasColumnName("acViacle");
                    });

            modelBuilder.Entity<VHrLookEmployedFrom>(
                entity =>
                    {
                        entity.HasKey(e => e.AcWorker);

                        entity.ToTable("vHR_LookEmployedFrom");
                    });

            modelBuilder.Entity<VHrSetTrvlStatus>(
                entity =>
                    {
                        entity.HasKey(e => e.AcName);
                        entity.ToTable("vHR_SetTrvlStatus");
                    });

            modelBuilder.Entity<VHrSetTrvl>(
                entity =>
                    {
                        entity.HasKey(e => e.acName);
                        entity.ToTable("vHR_SetTrvl");
                    });

            modelBuilder.Entity<VHrSetDocTypeTrvlExpAdd>(
                entity =>
                    {
                        entity.HasKey(e => e.AcName);

                        entity.ToTable("vHR_SetDocTypeTrvlExpAdd");
                    });

            modelBuilder.Entity<THrTrvlAttach>(
                entity =>
                    {
                        entity.HasKey(e => e.AcKey);
                        entity.HasKey(e => e.AnQId);

                        entity.ToTable("tHR_TrvlAttach");
                    });

            modelBuilder.Entity<VRwTrvlItemDailyAllow>(
                entity =>
                    {
                        entity.HasKey(e => e.AcKey);
                        entity.HasKey(e => e.AnQid);

                        entity.ToTable("vRW_TrvlItemDailyAllow");
                    });

            modelBuilder.Entity<VRwTrvlItemExp>(
                entity =>
                    {
                        entity.HasKey(e => e.AcKey);
                        entity.HasKey(e => e.AnQid);

                        entity.ToTable("vRW_TrvlItemExp");
                    });

            modelBuilder.Entity<VRwTrvlItem>(
                entity =>
                    {
                        entity.HasKey(e => e.AcKey);
                        // The key is AcKey together with AnNo, so rows that share AnNo but differ
                        // in AcKey stay distinct tracked entities.
                        entity.HasKey(e => new { e.AcKey, e.AnNo });

                        entity.ToTable("vRW_TrvlItem");
                    });

            modelBuilder.Entity<tHRSetTrvlNotes>(
                entity =>
                    {
                        entity.HasKey(e => e.AnId);

                        entity.ToTable("tHR_SetTrvlNotes");
                    });

            modelBuilder.Entity<TrvlValue>(
                entity =>
                    {
                        // With tracking, rows that share an acKey resolve to one entity instance,
                        // so a later duplicate row returns the object already tracked and does not
                        // overwrite it.
                        entity.HasKey(e => e.acKey);

                        entity.ToTable("fHR_TrvlValues");
                    });

            modelBuilder.Entity<TrvlGetPriceKM>(
                entity =>
                    {
                        // The key here is a double, so each returned row needs a distinct
                        // anPriceKM value, and rows with equal values map to one tracked instance.
                        entity.HasKey(e => e.anPriceKM);

                        entity.ToTable("fHR_TrvlGetPriceKM");
                    });

            modelBuilder.Entity<TravelOrderDeleteStatus>(
                entity =>
                    {
                        entity.HasKey(e => e.Id);
                    });

            modelBuilder.Entity<VHrTrvlOtherCostItemValue>(
                entity =>
                    {
                        entity.HasKey(e => e.Id);
                    });

            modelBuilder.Entity<TravelOrderCostDailyAllow>(
                entity =>
                    {
                        entity.HasKey(e => e.Id);
                    });

            modelBuilder.Entity<TravelOrderDailyAllowAmount>(
                entity =>
                    {
                        // TravelOrderDailyAllowAmount and TravelOrderPriceKM below both key on
                        // anQId and have no ToTable, so both use default naming.
                        entity.HasKey(e => e.anQId);
                    });

            modelBuilder.Entity<TravelOrderPriceKM>(
                entity =>
                    {
                        entity.HasKey(e => e.anQId);
                    });

            modelBuilder.Entity<VHrTrvlOtherCostTypeActive>(
            entity =>
                {
                    entity.HasKey(e => e.AcDocType);

                    entity.ToTable("vHR_TrvlOtherCostTypeActive");
                });

            modelBuilder.Entity<GoogleApiKey>(
            entity =>
                {
                    // The key is the acGoogleApiKey value itself, and with no ToTable the default
                    // naming applies.
                    entity.HasKey(e => e.acGoogleApiKey);
                });

            modelBuilder.Entity<TPaUserPrsnSetting>(
            entity =>
                {
                    entity.HasKey(e => e.anUserID);

                    entity.ToTable("tPA_UserPrsnSett");
                });

            modelBuilder.Entity<VHrTrvlReportPoz>(
                entity =>
                    {
                        // This entity is keyed on anNo alone, so rows of vHR_TrvlReportPoz must
                        // not repeat an anNo within one tracked result.
                        entity.HasKey(e => e.anNo);

                        entity.ToTable("vHR_TrvlReportPoz");
                    });

            modelBuilder.Entity<TravelOrderTicketCosts>(
                entity =>
                    {
                        entity.HasKey(e => e.ID);
                    });

            modelBuilder.Entity<TravelReportCachReg>(
                entity =>
                    {
                        entity.HasKey(e => e.acCurrency);
                    });

            modelBuilder.Entity<VehicleInUse>(
                entity =>
                    {
                        entity.HasKey(e => e.AcKey);
                    });

            modelBuilder.Entity<tHRSetDocTypeTrvlExp>(
                entity =>
                    {
                        entity.HasKey(e => e.AnQId);

                        entity.ToTable("tHr_SetDocTypeTrvlExp");
                    });
        }
    }
}
