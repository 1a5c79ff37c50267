/*
 * Registers Entity Framework Core mappings for the time-attendance types on a shared ModelBuilder,
 * as one part of a partial DbContext. Each type gets a primary key, and most get an explicit table
 * name. Types without ToTable keep EF Core's naming conventions for their mapping. The method only
 * adds configuration, so it has an effect only when it runs during model building.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace LanreVex.WebApiDomain.Models
{
    public partial class PantheonDbContext : DbContext
    {
        #region Time Attendance

        private void BuildTimeAttendanceEntities(ModelBuilder modelBuilder)
        {
            // Entity<T> with a lambda configures T on the builder. Calling it again for the same
            // type elsewhere adds to that configuration instead of replacing it.
            modelBuilder.Entity<THeSetHourWorkM>(entity =>
            {
                // An anonymous type with one member gives a single-column key, equivalent to
                // HasKey(e => e.AnQid).
                entity.HasKey(e => new { e.AnQid });

                entity.ToTable("tHR_SetHourWorkM");
            });

            modelBuilder.Entity<THeSetHourWorkMQuery>(entity =>
            {
                // No ToTable is set, so the table name comes from conventions. A key is still
                // declared because EF Core needs one to track instances of this type.
                entity.HasKey(e => e.AcCode);
            });

            modelBuilder.Entity<THrSetHourWork>(entity =>
            {
                entity.HasKey(e => new { e.AnQid });
                entity.ToTable("tHR_SetHourWork");
            });

            modelBuilder.Entity<TPASetCalendarEntryType>(entity =>
            {
                entity.HasKey(e => new { e.AnQid });

                entity.ToTable("tPA_SetCalendarEntryType");
            });

            modelBuilder.Entity<THrPrsnCalendar>(entity =>
            {
                // The key property is anQId in camel case, so the lambda must match the casing
                // declared on this class rather than the AnQid or AnQId used by other types.
                entity.HasKey(e => new { e.anQId });

                entity.ToTable("THr_PrsnCalendar");
            });

            modelBuilder.Entity<TPACalendar>(entity =>
            {
                entity.HasKey(e => new { e.AnQId });

                entity.ToTable("tPA_Calendar");
            });

            modelBuilder.Entity<VHrSetSlryEt>(entity =>
            {
                // AcEt alone is the key, so two rows sharing an AcEt value resolve to one tracked
                // instance.
                entity.HasKey(e => new { e.AcEt });

                entity.ToTable("vHR_SetSlryET");
            });

            modelBuilder.Entity<TPaUserCalendarSett>(entity =>
            {
                entity.HasKey(e => new { e.AnQId });

                entity.ToTable("tPA_UserCalendarSett");
            });

            modelBuilder.Entity<TPwGridSettings>(entity =>
            {
                entity.HasKey(e => new { e.AnQId });

                entity.ToTable("tPW_GridSettings");
            });

            modelBuilder.Entity<VacationQuery>(entity =>
            {
                entity.HasKey(e => e.AnQId);
            });

            modelBuilder.Entity<VacationDays>(entity =>
            {
                // UsedDays is the key, so in a tracked query two results with the same count, for
                // example 5, become one entity instance.
                entity.HasKey(e => e.UsedDays);
            });

            modelBuilder.Entity<THrCalendarEntryTypeGroups>(entity =>
            {
                entity.HasKey(e => new { e.AnQid });

                entity.ToTable("tHR_CalendarEntryTypeGroups");
            });

            modelBuilder.Entity<THrSetTimeRecords>(entity =>
            {
                entity.HasKey(e => new { e.AnQid });

                entity.ToTable("tHR_SetTimeRecords");
            });

            modelBuilder.Entity<THrCalendarLeaderAppr>(entity =>
            {
                entity.HasKey(e => new { e.anQId });

                entity.ToTable("tHR_CalendarLeaderAppr");
            });

            modelBuilder.Entity<CalendarLeaderApprQuery>(entity =>
            {
                entity.HasKey(e => e.anQId);
            });

            modelBuilder.Entity<SalaryImportReportQuery>(entity =>
            {
                entity.HasKey(e => e.AnQId);
            });

            modelBuilder.Entity<TimeRecordQuery>(entity =>
            {
                entity.HasKey(e => e.ID);
            });

            modelBuilder.Entity<TimeAttendanceQuery>(entity =>
            {
                entity.HasKey(e => e.ID);
            });

            modelBuilder.Entity<OpenRecordsQuery>(entity =>
            {
                entity.HasKey(e => e.AnQId);
            });

            modelBuilder.Entity<VHeCostDrvActive>(entity =>
            {
                entity.HasKey(e => e.acCostDrv);
                entity.ToTable("vHE_CostDrvActive");
            });

            modelBuilder.Entity<TPACalendarWorkerQuery>(entity =>
            {
                entity.HasKey(e => e.AnQId);
            });

            modelBuilder.Entity<SpExecCalendarResult>(entity =>
            {
                entity.HasKey(e => e.AnQId);
            });

            modelBuilder.Entity<WorkShiftQuery>(entity =>
            {
                // Worker is the key, so tracking keeps at most one instance per worker value.
                entity.HasKey(e => e.Worker);
            });
        }

        #endregion
    }
}
