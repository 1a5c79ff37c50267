/*
 * Maps the THrTrvlItem entity onto the tHR_TrvlItem table with the EF Core fluent API: its
 * composite key, indexes, column names, lengths, SQL Server types and database-side defaults, plus
 * its link to a parent entity. BuildTravelItemEntities only records configuration on the
 * ModelBuilder it is given, so the mapping exists only if some other part of the context calls it
 * while the model is being built.
 */
using Microsoft.EntityFrameworkCore;

namespace LanreVex.WebApiDomain.Models;

public partial class PantheonDbContext : DbContext{
	private void BuildTravelItemEntities(ModelBuilder modelBuilder){
		modelBuilder.Entity<THrTrvlItem>(entity => {
			// A row is identified by the pair of its parent's AcKey and a line number AnNo, so one
			// parent can own many items numbered 1, 2, 3 and so on.
			entity.HasKey(e => new{ e.AcKey, e.AnNo }).HasName("kHR_TrvlItems_0");
			entity.ToTable("tHR_TrvlItem");
			// A fill factor of 70 leaves about 30% of each index page empty so inserts cause fewer
			// page splits, while the unique index on AnQid uses 100 and packs its pages full.
			entity.HasIndex(e => e.AcCurrencyKm, "IX_TrvlItem_tHE_SetCurrency117").HasFillFactor(70);
			entity.HasIndex(e => e.AnQid, "IX_tHR_TrvlItem_Id").IsUnique().HasFillFactor(100);
			entity.HasIndex(e => e.AcSubject, "iHR_TrvlItems_1").HasFillFactor(70);
			entity.HasIndex(e => e.AcPost, "idx_tHR_TrvlItem_3").HasFillFactor(70);
			entity.HasIndex(e => e.AcCurrency, "idx_tHR_TrvlItem_5").HasFillFactor(70);
			entity.HasIndex(e => e.AcCostDrv, "idx_tHR_TrvlItem_6").HasFillFactor(70);
			entity.HasIndex(e => e.AcDailyAllow, "ix_FK_acDailyAllow").HasFillFactor(70);

			// IsFixedLength without IsUnicode(false) gives nchar(13), so a shorter key such as
			// "A1" is stored padded with spaces to 13 characters. A SQL default like the empty
			// string here only applies when EF leaves the column out of the INSERT, which happens
			// when the property still holds its CLR default.
			entity.Property(e => e.AcKey)
				.HasMaxLength(13)
				.IsFixedLength()
				.HasDefaultValueSql("('')")
				.HasColumnName("acKey");
			entity.Property(e => e.AnNo)
				.HasDefaultValueSql("((1))")
				.HasColumnName("anNo");
			// The meal flags are one-byte char(1) columns because of IsUnicode(false), are
			// required, and default to 'F' when inserted without a value.
			entity.Property(e => e.AcBreakfast)
				.IsRequired()
				.HasMaxLength(1)
				.IsUnicode(false)
				.IsFixedLength()
				.HasDefaultValueSql("('F')")
				.HasColumnName("acBreakfast");
			entity.Property(e => e.AcCarRegNo)
				.HasMaxLength(20)
				.HasDefaultValueSql("('')")
				.HasColumnName("acCarRegNo");
			entity.Property(e => e.AcCity)
				.HasMaxLength(40)
				.HasDefaultValueSql("('')")
				.HasColumnName("acCity");
			entity.Property(e => e.AcCostDrv)
				.HasMaxLength(16)
				.HasDefaultValueSql("('')")
				.HasColumnName("acCostDrv");
			entity.Property(e => e.AcCountry)
				.HasMaxLength(30)
				.HasDefaultValueSql("('')")
				.HasColumnName("acCountry");
			entity.Property(e => e.AcCurrency)
				.HasMaxLength(3)
				.HasDefaultValueSql("('')")
				.HasColumnName("acCurrency");
			entity.Property(e => e.AcCurrencyKm)
				.HasMaxLength(3)
				.HasDefaultValueSql("('')")
				.HasColumnName("acCurrencyKM");
			entity.Property(e => e.AcDailyAllow)
				.HasMaxLength(4)
				.HasDefaultValueSql("('')")
				.HasColumnName("acDailyAllow");
			entity.Property(e => e.AcDept)
				.HasMaxLength(30)
				.HasDefaultValueSql("('')")
				.HasColumnName("acDept");
			entity.Property(e => e.AcDinner)
				.IsRequired()
				.HasMaxLength(1)
				.IsUnicode(false)
				.IsFixedLength()
				.HasDefaultValueSql("('F')")
				.HasColumnName("acDinner");
			entity.Property(e => e.AcGeoJson).HasColumnName("acGeoJSON");
			entity.Property(e => e.AcLocoDriving)
				.HasMaxLength(1)
				.IsUnicode(false)
				.IsFixedLength()
				.HasDefaultValueSql("('F')")
				.HasColumnName("acLocoDriving");
			entity.Property(e => e.AcLunch)
				.IsRequired()
				.HasMaxLength(1)
				.IsUnicode(false)
				.IsFixedLength()
				.HasDefaultValueSql("('F')")
				.HasColumnName("acLunch");
			// Unlike the 'F' flags, this default is the number 0, which SQL Server converts to the
			// character '0' when it stores it in this char(1) column.
			entity.Property(e => e.AcNotInCurrency)
				.IsRequired()
				.HasMaxLength(1)
				.IsUnicode(false)
				.IsFixedLength()
				.HasDefaultValueSql("((0))")
				.HasColumnName("acNotInCurrency");
			entity.Property(e => e.AcNotInCurrencyKm)
				.HasMaxLength(1)
				.IsUnicode(false)
				.IsFixedLength()
				.HasDefaultValueSql("('')")
				.HasColumnName("acNotInCurrencyKM");
			entity.Property(e => e.AcOrder).HasColumnName("acOrder");
			entity.Property(e => e.AcPost)
				.HasMaxLength(13)
				.HasDefaultValueSql("('')")
				.HasColumnName("acPost");
			entity.Property(e => e.AcRetNote).HasColumnName("acRetNote");
			entity.Property(e => e.AcSubject)
				.HasMaxLength(30)
				.HasDefaultValueSql("('')")
				.HasColumnName("acSubject");
			entity.Property(e => e.AcSuppCarRegNo)
				.HasMaxLength(20)
				.HasDefaultValueSql("('')")
				.HasColumnName("acSuppCarRegNo");
			entity.Property(e => e.AcSuppViacle)
				.HasMaxLength(50)
				.HasDefaultValueSql("('')")
				.HasColumnName("acSuppViacle");
			entity.Property(e => e.AcViacle)
				.HasMaxLength(50)
				.HasDefaultValueSql("('')")
				.HasColumnName("acViacle");
			// The datetime type keeps less precision than datetime2, and getdate() fills in the
			// database server's local time rather than the client's.
			entity.Property(e => e.AdDateHourFrom)
				.HasDefaultValueSql("(getdate())")
				.HasColumnType("datetime")
				.HasColumnName("adDateHourFrom");
			entity.Property(e => e.AdDateHourTo)
				.HasDefaultValueSql("(getdate())")
				.HasColumnType("datetime")
				.HasColumnName("adDateHourTo");
			entity.Property(e => e.AdTimeChg)
				.HasDefaultValueSql("(getdate())")
				.HasColumnType("datetime")
				.HasColumnName("adTimeChg");
			entity.Property(e => e.AdTimeIns)
				.HasDefaultValueSql("(getdate())")
				.HasColumnType("datetime")
				.HasColumnName("adTimeIns");
			entity.Property(e => e.AnDayAllowNo)
				.HasDefaultValueSql("((0))")
				.HasColumnName("anDayAllowNo");
			// decimal(12, 6) allows six digits before the point and six after, so rates up to
			// 999999.999999 fit. The default of 1 makes an untouched rate leave amounts unchanged.
			entity.Property(e => e.AnFxrate)
				.HasDefaultValueSql("((1))")
				.HasColumnType("decimal(12, 6)")
				.HasColumnName("anFXRate");
			entity.Property(e => e.AnFxrateKm)
				.HasDefaultValueSql("((1))")
				.HasColumnType("decimal(12, 6)")
				.HasColumnName("anFXRateKM");
			entity.Property(e => e.AnKm)
				.HasDefaultValueSql("((0))")
				.HasColumnName("anKm");
			entity.Property(e => e.AnKmcounterAfter)
				.HasDefaultValueSql("((0))")
				.HasColumnName("anKMCounterAfter");
			entity.Property(e => e.AnKmcounterBefore)
				.HasDefaultValueSql("((0))")
				.HasColumnName("anKMCounterBefore");
			entity.Property(e => e.AnLimitPriceKm)
				.HasDefaultValueSql("((0))")
				.HasColumnName("anLimitPriceKM");
			// The kilometre prices use decimal(23, 8), a wider precision than the exchange rates,
			// which leaves 15 digits before the point.
			entity.Property(e => e.AnPrice500Km)
				.HasDefaultValueSql("((0))")
				.HasColumnType("decimal(23, 8)")
				.HasColumnName("anPrice500KM");
			entity.Property(e => e.AnPriceDailyAllow)
				.HasDefaultValueSql("((0))")
				.HasColumnName("anPriceDailyAllow");
			entity.Property(e => e.AnPriceFieldBonus)
				.HasDefaultValueSql("((0))")
				.HasColumnName("anPriceFieldBonus");
			entity.Property(e => e.AnPriceKm)
				.HasDefaultValueSql("((0))")
				.HasColumnType("decimal(23, 8)")
				.HasColumnName("anPriceKM");
			// ValueGeneratedOnAdd tells EF to send no value for AnQid on insert and to read back
			// the value the database produces. That value is then protected by the unique index
			// declared above.
			entity.Property(e => e.AnQid)
				.ValueGeneratedOnAdd()
				.HasColumnName("anQId");
			entity.Property(e => e.AnUserChg)
				.HasDefaultValueSql("((0))")
				.HasColumnName("anUserChg");
			entity.Property(e => e.AnUserIns)
				.HasDefaultValueSql("((0))")
				.HasColumnName("anUserIns");

			// ClientSetNull puts no cascade action on the database constraint. EF itself only
			// changes foreign keys on dependents it has loaded when the parent is deleted.
			entity.HasOne(d => d.AcKeyNavigation).WithMany(p => p.THrTrvlItems)
				.HasForeignKey(d => d.AcKey)
				.OnDelete(DeleteBehavior.ClientSetNull)
				.HasConstraintName("rtHR_TrvlItem_tHR_Trvl_1");
		});
	}
}
