/*
 * Maps stock rows to the SQL Server table tHE_Stock, keyed by warehouse plus ident, with a unique
 * generated anQId, per-column lookup indexes and database-side defaults. EF Core applies this
 * configuration when it builds the model for the context.
 */
using Microsoft.EntityFrameworkCore;

namespace LanreVex.WebApiDomain.Models;

public partial class PantheonDbContext : DbContext
{
    protected override void OnModelCreating(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<THeStock>(entity =>
        {
            // A pair of warehouse and ident can occur only once, so the same ident may be stocked
            // in many warehouses.
            entity.HasKey(e => new { e.AcWarehouse, e.AcIdent }).HasName("kHE_Stock_0");

            entity.ToTable("tHE_Stock");

            // anQId is not the key but must still be unique; fill factor 100 leaves no free space
            // in index pages.
            entity.HasIndex(e => e.AnQid, "IX_tHE_Stock_Id")
                .IsUnique()
                .HasFillFactor(100);

            // Each key column also gets its own index, with fill factor 70 leaving 30% of each
            // page free.
            entity.HasIndex(e => e.AcIdent, "iHE_Stock_Ident").HasFillFactor(70);

            entity.HasIndex(e => e.AcWarehouse, "ix_the_stock_acwarehouse").HasFillFactor(70);

            entity.Property(e => e.AcWarehouse)
                .HasMaxLength(30)
                .HasDefaultValueSql("('')")
                .HasColumnName("acWarehouse");
            entity.Property(e => e.AcIdent)
                .HasMaxLength(16)
                .HasDefaultValueSql("('')")
                .HasColumnName("acIdent");
            entity.Property(e => e.AdTimeChg)
                .HasColumnType("datetime")
                .HasDefaultValueSql("(getdate())")
                .HasColumnName("adTimeChg");
            entity.Property(e => e.AdTimeIns)
                .HasColumnType("datetime")
                .HasDefaultValueSql("(getdate())")
                .HasColumnName("adTimeIns");
            entity.Property(e => e.AnLastPrice).HasColumnName("anLastPrice");
            // Missing limits default to -1, and decimal(19, 6) allows 13 integer digits and 6
            // decimal places.
            entity.Property(e => e.AnMaxStock)
                .HasDefaultValueSql("((-1))")
                .HasColumnType("decimal(19, 6)")
                .HasColumnName("anMaxStock");
            entity.Property(e => e.AnMinStock)
                .HasDefaultValueSql("((-1))")
                .HasColumnType("decimal(19, 6)")
                .HasColumnName("anMinStock");
            entity.Property(e => e.AnOptStock)
                .HasDefaultValueSql("((-1))")
                .HasColumnType("decimal(19, 6)")
                .HasColumnName("anOptStock");
            entity.Property(e => e.AnQid)
                .ValueGeneratedOnAdd()
                .HasColumnName("anQId");
            entity.Property(e => e.AnReserved)
                .HasColumnType("decimal(19, 6)")
                .HasColumnName("anReserved");
            entity.Property(e => e.AnStock)
                .HasColumnType("decimal(19, 6)")
                .HasColumnName("anStock");
            entity.Property(e => e.AnUserChg)
                .HasDefaultValueSql("((0))")
                .HasColumnName("anUserChg");
            entity.Property(e => e.AnUserIns)
                .HasDefaultValueSql("((0))")
                .HasColumnName("anUserIns");
            entity.Property(e => e.AnValue).HasColumnName("anValue");
        });
    }
}
