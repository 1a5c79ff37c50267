/*
 * Maps the stock entity onto the tHE_Stock table for EF Core, with a composite warehouse-and-ident
 * key, a separate database-generated id, indexes, column names, SQL types and database defaults.
 * The mapping applies only if BuildStockEntities is called while the model is built.
 */
using Microsoft.EntityFrameworkCore;

namespace LanreVex.WebApiDomain.Models;

public partial class PantheonDbContext : DbContext
{
    private void BuildStockEntities(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<THeStock>(entity =>
        {
            // The composite key allows one row per warehouse and ident pair.
            entity.HasKey(e => new { e.AcWarehouse, e.AcIdent }).HasName("kHE_Stock_0");

            entity.ToTable("tHE_Stock");

            // The generated id is not the key, so this unique index lets a row be found by that
            // one value.
            entity.HasIndex(e => e.AnQid, "IX_tHE_Stock_Id")
                .IsUnique()
                .HasFillFactor(100);

            entity.HasIndex(e => e.AcIdent, "iHE_Stock_Ident").HasFillFactor(70);

            entity.HasIndex(e => e.AcWarehouse, "ix_the_stock_acwarehouse").HasFillFactor(70);

            // Lengths 30 and 16 must match the table's columns, or longer values fail on save.
            entity.Property(e => e.AcWarehouse).HasColumnName("acWarehouse").HasDefaultValueSql("('')")
                .HasMaxLength(30);
            entity.Property(e => e.AcIdent).HasColumnName("acIdent").HasDefaultValueSql("('')").HasMaxLength(16);
            entity.Property(e => e.AdTimeChg).HasColumnName("adTimeChg").HasColumnType("datetime")
                .HasDefaultValueSql("(getdate())");
            entity.Property(e => e.AdTimeIns).HasColumnName("adTimeIns").HasColumnType("datetime")
                .HasDefaultValueSql("(getdate())");
            entity.Property(e => e.AnLastPrice).HasColumnName("anLastPrice");
            // The database fills in -1 only when an insert omits the column.
            entity.Property(e => e.AnMaxStock).HasColumnName("anMaxStock").HasColumnType("decimal(19, 6)")
                .HasDefaultValueSql("((-1))");
            entity.Property(e => e.AnMinStock).HasColumnName("anMinStock").HasColumnType("decimal(19, 6)")
                .HasDefaultValueSql("((-1))");
            entity.Property(e => e.AnOptStock).HasColumnName("anOptStock").HasColumnType("decimal(19, 6)")
                .HasDefaultValueSql("((-1))");
            // EF leaves this column out of inserts and reads the generated value back.
            entity.Property(e => e.AnQid).HasColumnName("anQId").ValueGeneratedOnAdd();
            entity.Property(e => e.AnReserved).HasColumnName("anReserved").HasColumnType("decimal(19, 6)");
            entity.Property(e => e.AnStock).HasColumnName("anStock").HasColumnType("decimal(19, 6)");
            entity.Property(e => e.AnUserChg).HasColumnName("anUserChg").HasDefaultValueSql("((0))");
            entity.Property(e => e.AnUserIns).HasColumnName("anUserIns").HasDefaultValueSql("((0))");
            entity.Property(e => e.AnValue).HasColumnName("anValue");
        });
    }
}
