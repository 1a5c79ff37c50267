/*
 * Maps two SQL Server tables to entity types through the EF Core fluent API, so queries and
 * SaveChanges use the listed table names, column names, keys and defaults. Both entities are keyed
 * by the pair AcKey and AnNo, and each exposes a separate database-generated AnQid that has its
 * own unique index. The first mapping declares the table's triggers and sets fill factors on its
 * indexes. The second adds a relationship whose foreign key is AcKey, the first part of its own
 * primary key.
 */
using Microsoft.EntityFrameworkCore;

namespace LanreVex.WebApiDomain.Models
{
    public partial class PantheonDbContext : DbContext
    {
        /// <summary>
        /// EF calls this while it builds the model for this context type. It reads both entity
        /// configurations below in this single call.
        /// </summary>
        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
            modelBuilder.Entity<THeMoveCash>(entity =>
            {
                // Composite key in this order, so Find and key lookups must pass the AcKey value
                // first and the AnNo value second.
                entity.HasKey(e => new { e.AcKey, e.AnNo });

                entity.ToTable("tHE_MoveCash", tb =>
                    {
                        // Declaring the triggers makes EF Core on SQL Server write inserts and
                        // updates without a bare OUTPUT clause, which SQL Server rejects on tables
                        // with triggers. If these declarations are removed, SaveChanges against
                        // this table fails.
                        tb.HasTrigger("gHE_MoveCashInsUD");
                        tb.HasTrigger("gHE_MoveCashUpdUD");
                        tb.HasTrigger("gHE_MoveCash_insert_instead_QId");
                        tb.HasTrigger("gHE_TrackMoveCashPrimaryKeyChanges");
                        tb.HasTrigger("gHE_TrackMoveCashPrimaryKeyDeletes");
                        tb.HasTrigger("pPA_Undo_tHE_MoveCash_Delete");
                        tb.HasTrigger("pPA_Undo_tHE_MoveCash_Update");
                    });

                // AnQid is filled by the database (see its property below) and read back by EF
                // after insert. This index makes it unique. The fill factor only affects indexes
                // that EF creates through migrations.
                entity.HasIndex(e => e.AnQid, "IX_tHE_MoveCash_Id")
                    .IsUnique()
                    .HasFillFactor(100);

                // Fill factor 70 leaves about 30 percent of each leaf page free when the index is
                // built or rebuilt.
                entity.HasIndex(e => e.AcPayMethod, "idx_tHE_MoveCash_2").HasFillFactor(70);

                entity.HasIndex(e => e.AcCurrency, "idx_tHE_MoveCash_3").HasFillFactor(70);

                // Covers the same two columns as the primary key, in the same order, and is also
                // unique.
                entity.HasIndex(e => new { e.AcKey, e.AnNo }, "kHE_MoveCash_0")
                    .IsUnique()
                    .HasFillFactor(70);

                entity.Property(e => e.AnMoveQid)
                    .HasDefaultValueSql("(NULL)")
                    .HasColumnName("anMoveQId");
                entity.Property(e => e.AnNo).HasColumnName("anNo");
                entity.Property(e => e.AbTip).HasColumnName("abTip");
                entity.Property(e => e.AcCurrency)
                    .IsRequired()
                    .HasMaxLength(3)
                    .HasDefaultValue("")
                    .HasColumnName("acCurrency");
                // Fixed length 1 with IsUnicode(false) gives char(1). If the property is null at
                // insert, EF leaves the column out of the INSERT and the database stores "F".
                entity.Property(e => e.AcIsRefund)
                    .IsRequired()
                    .HasMaxLength(1)
                    .IsUnicode(false)
                    .IsFixedLength()
                    .HasDefaultValue("F")
                    .HasColumnName("acIsRefund");
                // Fixed length gives nchar(13), so SQL Server pads shorter values with trailing
                // spaces. A key saved as "A1" is read back as "A1" plus eleven spaces.
                entity.Property(e => e.AcKey)
                    .IsRequired()
                    .HasMaxLength(13)
                    .IsFixedLength()
                    .HasDefaultValue("")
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
                    .IsFixedLength()
                    .HasDefaultValue("F")
                    .HasColumnName("acPOSTerminalTransStatus");
                // The database fills this with getdate() only when EF omits the column. The
                // datetime type rounds to increments of about 3 ms.
                entity.Property(e => e.AdTimeChg)
                    .HasDefaultValueSql("(getdate())")
                    .HasColumnType("datetime")
                    .HasColumnName("adTimeChg");
                entity.Property(e => e.AdTimeIns)
                    .HasDefaultValueSql("(getdate())")
                    .HasColumnType("datetime")
                    .HasColumnName("adTimeIns");
                // The money type stores four decimal places, so a decimal value with more places
                // is rounded on save.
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
                entity.Property(e => e.AnQid)
                    .ValueGeneratedOnAdd()
                    .HasColumnName("anQId");
                entity.Property(e => e.AnRebate).HasColumnName("anRebate");
                entity.Property(e => e.AnRebateMove).HasColumnName("anRebateMove");
                entity.Property(e => e.AnRebateMoveError).HasColumnName("anRebateMoveError");
                entity.Property(e => e.AnTerminalId).HasColumnName("anTerminalID");
                entity.Property(e => e.AnTerminalQid).HasColumnName("anTerminalQId");
                // 0 is both the CLR default and the database default. Whether EF sends the value
                // or omits it, an unset user id is stored as 0.
                entity.Property(e => e.AnUserChg)
                    .HasDefaultValue(0)
                    .HasColumnName("anUserChg");
                entity.Property(e => e.AnUserIns)
                    .HasDefaultValue(0)
                    .HasColumnName("anUserIns");
            });

            // Same composite key shape as above, but this mapping declares no triggers, so EF may
            // use an OUTPUT clause on this table.
            modelBuilder.Entity<THeCashRegItem>(entity =>
            {
                entity.HasKey(e => new { e.AcKey, e.AnNo });

                entity.ToTable("tHE_CashRegItem");

                // Index names are set here with HasDatabaseName rather than the name argument used
                // above. The resulting index names are equivalent.
                entity.HasIndex(e => e.AcAcct).HasDatabaseName("idx_tHE_CashRegItem_4");

                entity.HasIndex(e => e.AcCostDrv).HasDatabaseName("idx_tHE_CashRegItem_5");

                entity.HasIndex(e => e.AcDept).HasDatabaseName("idx_tHE_CashRegItem_6");

                entity.HasIndex(e => e.AcLnkKey).HasDatabaseName("iHE_CashRegItem_VKey");

                entity.HasIndex(e => e.AcPayMethod).HasDatabaseName("idx_tHE_CashRegItem_3");

                entity.HasIndex(e => e.AnQid).HasDatabaseName("IX_tHE_CashRegItem_Id").IsUnique();

            // Unlike acKey above, this one is not fixed length, so it maps to nvarchar(13) and its
            // values are not padded.
            entity.Property(e => e.AcKey)
                .HasMaxLength(13)
                .HasDefaultValueSql("('')")
                .HasColumnName("acKey");
                entity.Property(e => e.AnNo).HasColumnName("anNo");
                entity.Property(e => e.AcAcct)
                    .HasMaxLength(13)
                    .HasDefaultValueSql("('')")
                    .HasColumnName("acAcct");
                entity.Property(e => e.AcCostDrv)
                    .HasMaxLength(16)
                    .HasDefaultValueSql("('')")
                    .HasColumnName("acCostDrv");
                entity.Property(e => e.AcDept)
                    .HasMaxLength(30)
                    .HasDefaultValueSql("('')")
                    .HasColumnName("acDept");
                entity.Property(e => e.AcLinkDoc)
                    .HasMaxLength(35)
                    .HasColumnName("acLinkDoc");
                entity.Property(e => e.AcLnkKey)
                    .HasMaxLength(15)
                    .HasDefaultValueSql("('')")
                    .HasColumnName("acLnkKey");
                entity.Property(e => e.AcName)
                    .HasMaxLength(50)
                    .HasDefaultValueSql("('')")
                    .HasColumnName("acName");
                entity.Property(e => e.AcPayMethod)
                    .HasMaxLength(3)
                    .HasDefaultValueSql("('')")
                    .HasColumnName("acPayMethod");
                // Without IsFixedLength this is varchar(1), not char(1).
                entity.Property(e => e.AcTrvlType)
                    .HasMaxLength(1)
                    .IsUnicode(false)
                    .HasDefaultValueSql("('')")
                    .HasColumnName("acTrvlType");
                entity.Property(e => e.AdTimeChg)
                    .HasDefaultValueSql("(getdate())")
                    .HasColumnType("datetime")
                    .HasColumnName("adTimeChg");
                entity.Property(e => e.AdTimeIns)
                    .HasDefaultValueSql("(getdate())")
                    .HasColumnType("datetime")
                    .HasColumnName("adTimeIns");
                entity.Property(e => e.AnAmount)
                    .HasColumnType("money")
                    .HasColumnName("anAmount");

                // Mapped only by name, so its SQL type follows the CLR type of the property.
                entity.Property(e => e.AnEventTypeId).HasColumnName("anEventTypeID");

                // Read back from the database after insert, and kept unique by
                // IX_tHE_CashRegItem_Id.
                entity.Property(e => e.AnQid)
                    .ValueGeneratedOnAdd()
                    .HasColumnName("anQId");
                entity.Property(e => e.AnUserChg)
                    .HasDefaultValueSql("((0))")
                    .HasColumnName("anUserChg");
                entity.Property(e => e.AnUserIns)
                    .HasDefaultValueSql("((0))")
                    .HasColumnName("anUserIns");

                // AcKey is both the first key column and the foreign key to the navigation's
                // principal, so every item of one parent shares that parent's AcKey and differs by
                // AnNo. ClientSetNull means the database constraint does not cascade, and EF does
                // not delete these items when the principal is deleted.
                entity.HasOne(d => d.AcKeyNavigation).WithMany(p => p.THeCashRegItem)
                    .HasForeignKey(d => d.AcKey)
                    .OnDelete(DeleteBehavior.ClientSetNull)
                    .HasConstraintName("rtHE_CashRegItem_tHE_CashReg_1");
            });
        }
    }
}
