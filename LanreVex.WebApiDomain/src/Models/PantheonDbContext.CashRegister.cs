/*
 * Maps two SQL Server cash tables into the Entity Framework Core model, giving each entity its
 * composite key, column names, lengths, SQL types, database defaults and named indexes.
 * BuildCashRegisterEntities configures THeMoveCash first and then THeCashRegItem on the same
 * ModelBuilder. Because it is a private member of the partial PantheonDbContext, it has to be
 * called with the context's builder while the model is being created for any of this mapping to
 * apply. THeCashRegItem rows are tied to a parent row through AcKey under an explicitly named
 * constraint.
 */
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApiLibs;

#nullable disable

namespace LanreVex.WebApiDomain.Models
{
    public partial class PantheonDbContext : DbContext
    {
        /// <summary>
        /// Only adds configuration to the builder passed in and returns nothing.
        /// </summary>
        private void BuildCashRegisterEntities(ModelBuilder modelBuilder)
        {
            modelBuilder.Entity<THeMoveCash>(entity =>
            {
                // A row is identified by the pair, so AcKey "K1" with AnNo 1 and AcKey "K1" with
                // AnNo 2 are two distinct rows.
                entity.HasKey(e => new { e.AcKey, e.AnNo });

                // Declaring triggers makes EF Core stop using an OUTPUT clause when saving to this
                // table, because SQL Server rejects OUTPUT without INTO on a table that has
                // triggers; generated values such as AnQid are then read back by a separate query.
                entity.ToTable("tHE_MoveCash", tb =>
                {
                    tb.HasTrigger("gHE_MoveCashInsUD");

                    tb.HasTrigger("gHE_MoveCashUpdUD");

                    tb.HasTrigger("gHE_MoveCash_insert_instead_QId");

                    tb.HasTrigger("gHE_TrackMoveCashPrimaryKeyChanges");

                    tb.HasTrigger("gHE_TrackMoveCashPrimaryKeyDeletes");

                    tb.HasTrigger("pPA_Undo_tHE_MoveCash_Delete");

                    tb.HasTrigger("pPA_Undo_tHE_MoveCash_Update");
                });

                // AnQid is unique on its own, apart from the composite key, so it can serve as a
                // second row identifier; fill factors only affect DDL that EF generates, such as
                // migration scripts.
                entity.HasIndex(e => e.AnQid, "IX_tHE_MoveCash_Id")
                    .IsUnique()
                    .HasFillFactor(100);

                entity.HasIndex(e => e.AcPayMethod, "idx_tHE_MoveCash_2")
                    .HasFillFactor(70);

                entity.HasIndex(e => e.AcCurrency, "idx_tHE_MoveCash_3")
                    .HasFillFactor(70);

                // A second unique index over the same columns as the primary key, kept under its
                // own name.
                entity.HasIndex(e => new { e.AcKey, e.AnNo }, "kHE_MoveCash_0")
                    .IsUnique()
                    .HasFillFactor(70);

                entity.Property(e => e.AnMoveQid)
                    .HasDefaultValueSql("(NULL)")
                    .HasColumnName("anMoveQId");

                entity.Property(e => e.AnNo).HasColumnName("anNo");

                entity.Property(e => e.AbTip).HasColumnName("abTip");

                // With a configured default, EF leaves the column out of the INSERT when the
                // property still holds its CLR default, so a null AcCurrency is stored as "" by
                // the database rather than failing the required constraint.
                entity.Property(e => e.AcCurrency)
                    .IsRequired()
                    .HasMaxLength(3)
                    .HasDefaultValue("")
                    .HasColumnName("acCurrency");

                // One fixed-length non-Unicode character; left null on a new entity, it becomes
                // "F" in the database.
                entity.Property(e => e.AcIsRefund)
                    .IsRequired()
                    .HasMaxLength(1)
                    .IsUnicode(false)
                    .HasDefaultValue("F")
                    .IsFixedLength()
                    .HasColumnName("acIsRefund");

                // Fixed length means char(13), so a shorter key such as "ABC" is stored padded
                // with trailing spaces.
                entity.Property(e => e.AcKey)
                    .IsRequired()
                    .HasMaxLength(13)
                    .HasDefaultValue("")
                    .IsFixedLength()
                    .HasColumnName("acKey");

                entity.Property(e => e.AcName)
                    .HasMaxLength(50)
                    .HasDefaultValue("")
                    .HasColumnName("acName");

                entity.Property(e => e.AcOrderKey)
                    .HasMaxLength(13)
                    .IsFixedLength()
                    .HasColumnName("acOrderKey");

                entity.Property(e => e.AcPayMethod)
                    .IsRequired()
                    .HasMaxLength(3)
                    .HasDefaultValue("")
                    .HasColumnName("acPayMethod");

                entity.Property(e => e.AcPosterminalTransStatus)
                    .IsRequired()
                    .HasMaxLength(1)
                    .IsUnicode(false)
                    .HasDefaultValue("F")
                    .IsFixedLength()
                    .HasColumnName("acPOSTerminalTransStatus");

                // SQL Server datetime keeps only about 3.33 ms precision, so DateTime values round
                // on save, and getdate() fills the column only when it is left unset on insert.
                entity.Property(e => e.AdTimeChg)
                    .HasDefaultValueSql("(getdate())")
                    .HasColumnType("datetime")
                    .HasColumnName("adTimeChg");

                entity.Property(e => e.AdTimeIns)
                    .HasDefaultValueSql("(getdate())")
                    .HasColumnType("datetime")
                    .HasColumnName("adTimeIns");

                // money holds four decimal places, so a decimal with more digits is rounded by the
                // server.
                entity.Property(e => e.AnAmount)
                    .HasColumnType("money")
                    .HasColumnName("anAmount");

                entity.Property(e => e.AnAmountCurr)
                    .HasColumnType("money")
                    .HasColumnName("anAmountCurr");

                entity.Property(e => e.AnDiscount)
                    .HasColumnType("money")
                    .HasColumnName("anDiscount");

                entity.Property(e => e.AnDiscountCompensation)
                    .HasColumnType("money")
                    .HasColumnName("anDiscountCompensation");

                entity.Property(e => e.AnForPayBase)
                    .HasColumnType("money")
                    .HasColumnName("anForPayBase");

                entity.Property(e => e.AnPosterminalTransType).HasColumnName("anPOSTerminalTransType");

                // The database generates AnQid on insert and EF reads the new value back into the
                // entity after saving.
                entity.Property(e => e.AnQid)
                    .ValueGeneratedOnAdd()
                    .HasColumnName("anQId");

                entity.Property(e => e.AnRebate).HasColumnName("anRebate");

                entity.Property(e => e.AnRebateMove).HasColumnName("anRebateMove");

                entity.Property(e => e.AnRebateMoveError).HasColumnName("anRebateMoveError");

                entity.Property(e => e.AnTerminalId).HasColumnName("anTerminalID");

                entity.Property(e => e.AnTerminalQid).HasColumnName("anTerminalQId");

                // The default equals the CLR default for an int, so a zero is omitted on insert
                // and the database writes the same zero.
                entity.Property(e => e.AnUserChg)
                    .HasDefaultValue(0)
                    .HasColumnName("anUserChg");

                entity.Property(e => e.AnUserIns)
                    .HasDefaultValue(0)
                    .HasColumnName("anUserIns");
            });

            // No triggers are declared for this table, so EF may use OUTPUT when saving these
            // rows.
            modelBuilder.Entity<THeCashRegItem>(entity =>
            {
                entity.HasKey(e => new { e.AcKey, e.AnNo });

                entity.ToTable("tHE_CashRegItem");

                // These indexes are neither unique nor given a fill factor.
                entity.HasIndex(e => e.AcAcct).HasDatabaseName("idx_tHE_CashRegItem_4");

                entity.HasIndex(e => e.AcCostDrv).HasDatabaseName("idx_tHE_CashRegItem_5");

                entity.HasIndex(e => e.AcDept).HasDatabaseName("idx_tHE_CashRegItem_6");

                entity.HasIndex(e => e.AcLnkKey).HasDatabaseName("iHE_CashRegItem_VKey");

                entity.HasIndex(e => e.AcPayMethod).HasDatabaseName("idx_tHE_CashRegItem_3");

                entity.HasIndex(e => e.AnQid).HasDatabaseName("IX_tHE_CashRegItem_Id")
                    .IsUnique();

                // Unlike AcKey on THeMoveCash, this one is not fixed length, and its default is a
                // SQL expression rather than a CLR value.
                entity.Property(e => e.AcKey)
                    .HasMaxLength(13)
                    .HasColumnName("acKey")
                    .HasDefaultValueSql("('')");

                entity.Property(e => e.AnNo).HasColumnName("anNo");

                entity.Property(e => e.AcAcct)
                    .HasMaxLength(13)
                    .HasColumnName("acAcct")
                    .HasDefaultValueSql("('')");

                entity.Property(e => e.AcCostDrv)
                    .HasMaxLength(16)
                    .HasColumnName("acCostDrv")
                    .HasDefaultValueSql("('')");

                entity.Property(e => e.AcDept)
                    .HasMaxLength(30)
                    .HasColumnName("acDept")
                    .HasDefaultValueSql("('')");

                entity.Property(e => e.AcLinkDoc)
                    .HasMaxLength(35)
                    .HasColumnName("acLinkDoc");

                entity.Property(e => e.AcLnkKey)
                    .HasMaxLength(15)
                    .HasColumnName("acLnkKey")
                    .HasDefaultValueSql("('')");

                entity.Property(e => e.AcName)
                    .HasMaxLength(50)
                    .HasColumnName("acName")
                    .HasDefaultValueSql("('')");

                entity.Property(e => e.AcPayMethod)
                    .HasMaxLength(3)
                    .HasColumnName("acPayMethod")
                    .HasDefaultValueSql("('')");

                // Maps to varchar(1); an unset value is stored as an empty string, not a blank.
                entity.Property(e => e.AcTrvlType)
                    .HasMaxLength(1)
                    .IsUnicode(false)
                    .HasColumnName("acTrvlType")
                    .HasDefaultValueSql("('')");

                entity.Property(e => e.AdTimeChg)
                    .HasColumnType("datetime")
                    .HasColumnName("adTimeChg")
                    .HasDefaultValueSql("(getdate())");

                entity.Property(e => e.AdTimeIns)
                    .HasColumnType("datetime")
                    .HasColumnName("adTimeIns")
                    .HasDefaultValueSql("(getdate())");

                entity.Property(e => e.AnAmount)
                    .HasColumnType("money")
                    .HasColumnName("anAmount");

                entity.Property(e => e.AnEventTypeId).HasColumnName("anEventTypeID");

                entity.Property(e => e.AnQid)
                    .ValueGeneratedOnAdd()
                    .HasColumnName("anQId");

                entity.Property(e => e.AnUserChg)
                    .HasColumnName("anUserChg")
                    .HasDefaultValueSql("((0))");

                entity.Property(e => e.AnUserIns)
                    .HasColumnName("anUserIns")
                    .HasDefaultValueSql("((0))");

                // Each item points to one parent through AcKey; ClientSetNull creates the database
                // constraint with no cascade action, so deleting a parent never removes its items
                // at the database level.
                entity.HasOne(d => d.AcKeyNavigation)
                    .WithMany(p => p.THeCashRegItem)
                    .HasForeignKey(d => d.AcKey)
                    .OnDelete(DeleteBehavior.ClientSetNull)
                    .HasConstraintName("rtHE_CashRegItem_tHE_CashReg_1");
            });
        }
    }
}
