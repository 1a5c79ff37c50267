/*
 * Maps the THrTrvlItem entity onto the tHR_TrvlItem table for Entity Framework Core by overriding
 * OnModelCreating on PantheonDbContext. One configuration block sets the composite primary key,
 * the secondary indexes, and each column's name, length, SQL type and database default. It then
 * links each item to its parent entity through AcKeyNavigation. EF Core runs this when it builds
 * the model for the context, so the settings shape generated SQL and migrations rather than
 * running per request.
 */
using Microsoft.EntityFrameworkCore;

namespace LanreVex.WebApiDomain.Models;

public partial class PantheonDbContext : DbContext
{
    protected override void OnModelCreating(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<THrTrvlItem>(entity =>
        {
            // A row is identified by AcKey and AnNo together, so many items can share one AcKey
            // and differ only by AnNo; inserting a second row with the same pair is rejected by
            // the key.
            entity.HasKey(e => new { e.AcKey, e.AnNo })
                .HasName("kHR_TrvlItems_0");

            entity.ToTable("tHR_TrvlItem");

            // A fill factor of 70 leaves about 30% of each index leaf page empty when the index is
            // built, which leaves room for later inserts before pages must split.
            entity.HasIndex(e => e.AcCurrencyKm, "IX_TrvlItem_tHE_SetCurrency117")
                .HasFillFactor(70);

            // Unique, so no two rows may hold the same AnQid. The pages are packed full because
            // AnQid is filled by the database on insert rather than by the application.
            entity.HasIndex(e => e.AnQid, "IX_tHR_TrvlItem_Id")
                .HasFillFactor(100)
                .IsUnique();

            entity.HasIndex(e => e.AcSubject, "iHR_TrvlItems_1")
                .HasFillFactor(70);

            entity.HasIndex(e => e.AcPost, "idx_tHR_TrvlItem_3")
                .HasFillFactor(70);

            entity.HasIndex(e => e.AcCurrency, "idx_tHR_TrvlItem_5")
                .HasFillFactor(70);

            entity.HasIndex(e => e.AcCostDrv, "idx_tHR_TrvlItem_6")
                .HasFillFactor(70);

            entity.HasIndex(e => e.AcDailyAllow, "ix_FK_acDailyAllow")
                .HasFillFactor(70);

            // Fixed length 13 pads shorter keys with trailing spaces in the database. The same
            // column is also the foreign key to the parent, so its value must match a parent key.
            entity.Property(e => e.AcKey)
                .IsFixedLength()
                .HasMaxLength(13)
                .HasColumnName("acKey")
                .HasDefaultValueSql("('')");

            // With a store default, EF omits this column on insert while the property still holds
            // its CLR default, and the database then stores 1.
            entity.Property(e => e.AnNo)
                .HasColumnName("anNo")
                .HasDefaultValueSql("((1))");

            // Required single non-Unicode character; inserts that omit it get 'F'. The lunch and
            // dinner columns below follow the same pattern.
            entity.Property(e => e.AcBreakfast)
                .IsFixedLength()
                .IsRequired()
                .HasMaxLength(1)
                .IsUnicode(false)
                .HasColumnName("acBreakfast")
                .HasDefaultValueSql("('F')");

            entity.Property(e => e.AcCarRegNo)
                .HasMaxLength(20)
                .HasColumnName("acCarRegNo")
                .HasDefaultValueSql("('')");

            entity.Property(e => e.AcCity)
                .HasMaxLength(40)
                .HasColumnName("acCity")
                .HasDefaultValueSql("('')");

            entity.Property(e => e.AcCostDrv)
                .HasMaxLength(16)
                .HasColumnName("acCostDrv")
                .HasDefaultValueSql("('')");

            entity.Property(e => e.AcCountry)
                .HasMaxLength(30)
                .HasColumnName("acCountry")
                    .HasDefaultValueSql("('')");

            entity.Property(e => e.AcCurrency)
                .HasMaxLength(3)
                .HasColumnName("acCurrency")
                .HasDefaultValueSql("('')");

            entity.Property(e => e.AcCurrencyKm)
                .HasMaxLength(3)
                .HasColumnName("acCurrencyKM")
                .HasDefaultValueSql("('')");

            entity.Property(e => e.AcDailyAllow)
                .HasMaxLength(4)
                .HasColumnName("acDailyAllow")
                .HasDefaultValueSql("('')");

            entity.Property(e => e.AcDept)
                .HasMaxLength(30)
                .HasColumnName("acDept")
                .HasDefaultValueSql("('')");

            entity.Property(e => e.AcDinner)
                .IsFixedLength()
                .IsRequired()
                .HasMaxLength(1)
                .IsUnicode(false)
                .HasColumnName("acDinner")
                .HasDefaultValueSql("('F')");

            // No length, type or default is given here, so the column type follows the provider's
            // convention for the property's CLR type.
            entity.Property(e => e.AcGeoJson).HasColumnName("acGeoJSON");

            entity.Property(e => e.AcLocoDriving)
                .IsFixedLength()
                .HasMaxLength(1)
                .IsUnicode(false)
                .HasColumnName("acLocoDriving")
                .HasDefaultValueSql("('F')");

            entity.Property(e => e.AcLunch)
                .IsFixedLength()
                .IsRequired()
                .HasMaxLength(1)
                .IsUnicode(false)
                .HasColumnName("acLunch")
                .HasDefaultValueSql("('F')");

            // The numeric default 0 is implicitly converted by SQL Server to the character '0'
            // when it is stored in this one-character column.
            entity.Property(e => e.AcNotInCurrency)
                .IsFixedLength()
                .IsRequired()
                .HasMaxLength(1)
                .IsUnicode(false)
                .HasColumnName("acNotInCurrency")
                .HasDefaultValueSql("((0))");

            entity.Property(e => e.AcNotInCurrencyKm)
                .IsFixedLength()
                .HasMaxLength(1)
                .IsUnicode(false)
                .HasColumnName("acNotInCurrencyKM")
                .HasDefaultValueSql("('')");

            entity.Property(e => e.AcOrder).HasColumnName("acOrder");

            entity.Property(e => e.AcPost)
                .HasMaxLength(13)
                .HasColumnName("acPost")
                .HasDefaultValueSql("('')");

            entity.Property(e => e.AcRetNote).HasColumnName("acRetNote");

            entity.Property(e => e.AcSubject)
                .HasMaxLength(30)
                .HasColumnName("acSubject")
                .HasDefaultValueSql("('')");

            entity.Property(e => e.AcSuppCarRegNo)
                .HasMaxLength(20)
                .HasColumnName("acSuppCarRegNo")
                .HasDefaultValueSql("('')");

            entity.Property(e => e.AcSuppViacle)
                .HasMaxLength(50)
                .HasColumnName("acSuppViacle")
                .HasDefaultValueSql("('')");

            entity.Property(e => e.AcViacle)
                .HasMaxLength(50)
                .HasColumnName("acViacle")
                .HasDefaultValueSql("('')");

            // Inserts that leave these datetime values at their CLR default get the server's
            // current time from getdate(). The datetime type stores time in steps of about 3.33
            // ms.
            entity.Property(e => e.AdDateHourFrom)
                .HasColumnType("datetime")
                .HasColumnName("adDateHourFrom")
                .HasDefaultValueSql("(getdate())");

            entity.Property(e => e.AdDateHourTo)
                .HasColumnType("datetime")
                .HasColumnName("adDateHourTo")
                .HasDefaultValueSql("(getdate())");

            // The default fires only on insert, so nothing in this mapping refreshes the change
            // time when a row is updated.
            entity.Property(e => e.AdTimeChg)
                .HasColumnType("datetime")
                .HasColumnName("adTimeChg")
                .HasDefaultValueSql("(getdate())");

            entity.Property(e => e.AdTimeIns)
                .HasColumnType("datetime")
                .HasColumnName("adTimeIns")
                .HasDefaultValueSql("(getdate())");

            entity.Property(e => e.AnDayAllowNo)
                .HasColumnName("anDayAllowNo")
                .HasDefaultValueSql("((0))");

            // decimal(12, 6) keeps six digits after the point and six before it. For example,
            // 1.234567 fits, while 1234567.5 needs seven integer digits and overflows. An omitted
            // rate is stored as 1.
            entity.Property(e => e.AnFxrate)
                .HasColumnType("decimal(12, 6)")
                .HasColumnName("anFXRate")
                .HasDefaultValueSql("((1))");

            entity.Property(e => e.AnFxrateKm)
                .HasColumnType("decimal(12, 6)")
                .HasColumnName("anFXRateKM")
                .HasDefaultValueSql("((1))");

            entity.Property(e => e.AnKm)
                .HasColumnName("anKm")
                .HasDefaultValueSql("((0))");

            entity.Property(e => e.AnKmcounterAfter)
                .HasColumnName("anKMCounterAfter")
                .HasDefaultValueSql("((0))");

            entity.Property(e => e.AnKmcounterBefore)
                .HasColumnName("anKMCounterBefore")
                .HasDefaultValueSql("((0))");

            entity.Property(e => e.AnLimitPriceKm)
                .HasColumnName("anLimitPriceKM")
                .HasDefaultValueSql("((0))");

            // decimal(23, 8) allows 15 integer digits and 8 fractional digits, so prices are kept
            // at a finer scale than the exchange rates.
            entity.Property(e => e.AnPrice500Km)
                .HasColumnType("decimal(23, 8)")
                .HasColumnName("anPrice500KM")
                .HasDefaultValueSql("((0))");

            entity.Property(e => e.AnPriceDailyAllow)
                .HasColumnName("anPriceDailyAllow")
                .HasDefaultValueSql("((0))");

            entity.Property(e => e.AnPriceFieldBonus)
                .HasColumnName("anPriceFieldBonus")
                .HasDefaultValueSql("((0))");

            entity.Property(e => e.AnPriceKm)
                .HasColumnType("decimal(23, 8)")
                .HasColumnName("anPriceKM")
                .HasDefaultValueSql("((0))");

            // EF treats AnQid as database-generated: it sends no value on insert and reads the
            // generated one back into the entity after SaveChanges.
            entity.Property(e => e.AnQid).HasColumnName("anQId").ValueGeneratedOnAdd();

            entity.Property(e => e.AnUserChg)
                .HasColumnName("anUserChg")
                .HasDefaultValueSql("((0))");

            entity.Property(e => e.AnUserIns)
                .HasColumnName("anUserIns")
                .HasDefaultValueSql("((0))");

            // Each item has one parent reached through AcKeyNavigation, and the parent lists its
            // items in THrTrvlItems. With ClientSetNull, the database constraint has no cascade,
            // so the database rejects deleting a parent row while items still reference it; delete
            // the items first.
            entity.HasOne(d => d.AcKeyNavigation).WithMany(p => p.THrTrvlItems)
                .HasForeignKey(d => d.AcKey)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("rtHR_TrvlItem_tHR_Trvl_1");
        });
    }
}
