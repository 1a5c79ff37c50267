/*
 * Builds the Entity Framework Core mapping for two entity types on a ModelBuilder.
 * BuildPlanItemEntities binds VHfPlanItemSi to the vHF_PlanItemSI table with a two-part key and
 * sets column names, lengths, Unicode flags and SQL types. It gives MoveItemWithExcise only its
 * two-part key and leaves its other properties to EF conventions. The partial hook runs last, so
 * code in another part of this class can adjust or override either mapping.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata;

namespace LanreVex.WebApiDomain.Models;

public partial class PantheonDbContext : DbContext
{
    /// <summary>
    /// Configures both entities on the given builder and then hands the same builder to the partial
    /// hook.
    /// </summary>
    private void BuildPlanItemEntities(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<VHfPlanItemSi>(entity =>
        {
            // The pair (AcKey, AnNo) identifies a row, so two loaded rows with equal pairs are
            // tracked as one entity. IsClustered(false) is a SQL Server setting that makes the
            // primary key nonclustered.
            entity.HasKey(e => new { e.AcKey, e.AnNo }).IsClustered(false);

            // ToTable makes EF Core treat this database object as a table for both queries and
            // saves.
            entity.ToTable("vHF_PlanItemSI");

            // With no IsUnicode(false) call, string columns here stay Unicode, so this maps as
            // nvarchar(13). AcLnkKey and AcWokey use the same length of 13.
            entity.Property(e => e.AcKey)
                .HasMaxLength(13)
                .HasColumnName("acKey");
            entity.Property(e => e.AnNo).HasColumnName("anNo");
            entity.Property(e => e.AcBuyOrdId)
                .HasMaxLength(40)
                .HasColumnName("acBuyOrdID");
            entity.Property(e => e.AcConsignee)
                .HasMaxLength(30)
                .HasColumnName("acConsignee");
            entity.Property(e => e.AcCostDrv)
                .HasMaxLength(16)
                .HasColumnName("acCostDrv");
            entity.Property(e => e.AcDept)
                .HasMaxLength(30)
                .HasColumnName("acDept");
            entity.Property(e => e.AcDocType)
                .HasMaxLength(4)
                .HasColumnName("acDocType");
            entity.Property(e => e.AcDocTypeView)
                .HasMaxLength(4)
                .HasColumnName("acDocTypeView");
            entity.Property(e => e.AcIdent)
                .HasMaxLength(16)
                .HasColumnName("acIdent");
            entity.Property(e => e.AcKeyView)
                .HasMaxLength(41)
                .HasColumnName("acKeyView");
            entity.Property(e => e.AcLnkKey)
                .HasMaxLength(13)
                .HasColumnName("acLnkKey");
            entity.Property(e => e.AcLnkKeyView)
                .HasMaxLength(41)
                .HasColumnName("acLnkKeyView");
            entity.Property(e => e.AcName)
                .HasMaxLength(80)
                .HasColumnName("acName");
            entity.Property(e => e.AcNote)
                .HasMaxLength(2000)
                .HasColumnName("acNote");
            // IsUnicode(false) gives a one-character non-Unicode column (varchar(1)) instead of
            // nvarchar. The same pattern appears on AcSiorderTransInMf and AcWostatusMf.
            entity.Property(e => e.AcOrderStatus)
                .HasMaxLength(1)
                .IsUnicode(false)
                .HasColumnName("acOrderStatus");
            // This is the only property marked IsRequired, so its column is non-nullable in the
            // model. Saving a null here is rejected by the database.
            entity.Property(e => e.AcProdVariant)
                .IsRequired()
                .HasMaxLength(100)
                .HasColumnName("acProdVariant");
            entity.Property(e => e.AcReceiver)
                .HasMaxLength(30)
                .HasColumnName("acReceiver");
            entity.Property(e => e.AcScrapIdent)
                .HasMaxLength(16)
                .HasColumnName("acScrapIdent");
            entity.Property(e => e.AcSiclassif)
                .HasMaxLength(16)
                .HasColumnName("acSIClassif");
            entity.Property(e => e.AcSiclassif2)
                .HasMaxLength(16)
                .HasColumnName("acSIClassif2");
            entity.Property(e => e.AcSiorderTransInMf)
                .HasMaxLength(1)
                .IsUnicode(false)
                .HasColumnName("acSIOrderTransInMF");
            entity.Property(e => e.AcSisetOfItem)
                .HasMaxLength(3)
                .HasColumnName("acSISetOfItem");
            entity.Property(e => e.AcUm)
                .HasMaxLength(3)
                .HasColumnName("acUM");
            entity.Property(e => e.AcWokey)
                .HasMaxLength(13)
                .HasColumnName("acWOKey");
            entity.Property(e => e.AcWokeyView)
                .HasMaxLength(41)
                .HasColumnName("acWOKeyView");
            entity.Property(e => e.AcWostatusMf)
                .HasMaxLength(1)
                .IsUnicode(false)
                .HasColumnName("acWOStatusMF");
            // smalldatetime stores only to the minute, so seconds are rounded. Its range is
            // narrower than datetime, roughly 1900 to 2079.
            entity.Property(e => e.AdOrderDate)
                .HasColumnType("smalldatetime")
                .HasColumnName("adOrderDate");
            entity.Property(e => e.AdSchedEndTime)
                .HasColumnType("smalldatetime")
                .HasColumnName("adSchedEndTime");
            entity.Property(e => e.AdSchedStartTime)
                .HasColumnType("smalldatetime")
                .HasColumnName("adSchedStartTime");
            // datetime keeps sub-second time, to about a third of a millisecond, unlike the
            // smalldatetime columns above.
            entity.Property(e => e.AdTimeChg)
                .HasColumnType("datetime")
                .HasColumnName("adTimeChg");
            entity.Property(e => e.AdTimeIns)
                .HasColumnType("datetime")
                .HasColumnName("adTimeIns");
            entity.Property(e => e.AnLnkNo).HasColumnName("anLnkNo");
            // decimal(20, 6) allows 14 digits before the point and 6 after. The order quantity
            // below uses decimal(19, 6), so it allows only 13 digits before the point.
            entity.Property(e => e.AnOrderOpenQty)
                .HasColumnType("decimal(20, 6)")
                .HasColumnName("anOrderOpenQty");
            entity.Property(e => e.AnOrderQty)
                .HasColumnType("decimal(19, 6)")
                .HasColumnName("anOrderQty");
            entity.Property(e => e.AnOrderQtyDispDoc)
                .HasColumnType("decimal(19, 6)")
                .HasColumnName("anOrderQtyDispDoc");
            // Properties given only a column name take their SQL type from EF Core's default
            // mapping for their CLR type.
            entity.Property(e => e.AnPrStBasic).HasColumnName("anPrStBasic");
            entity.Property(e => e.AnPrStPlan).HasColumnName("anPrStPlan");
            entity.Property(e => e.AnPriority).HasColumnName("anPriority");
            entity.Property(e => e.AnQid).HasColumnName("anQId");
            entity.Property(e => e.AnQidGdprlogS0).HasColumnName("anQIdGDPRLogS0");
            entity.Property(e => e.AnQidGdprlogS1).HasColumnName("anQIdGDPRLogS1");
            entity.Property(e => e.AnQty).HasColumnName("anQty");
            entity.Property(e => e.AnScrapQty).HasColumnName("anScrapQty");
            entity.Property(e => e.AnUserChg).HasColumnName("anUserChg");
            entity.Property(e => e.AnUserIns).HasColumnName("anUserIns");
            entity.Property(e => e.AnVariant).HasColumnName("anVariant");
            entity.Property(e => e.AnWasteQty).HasColumnName("anWasteQty");
            entity.Property(e => e.AnWoopenQty)
                .HasColumnType("decimal(20, 6)")
                .HasColumnName("anWOOpenQty");
            entity.Property(e => e.AnWoplanQty)
                .HasColumnType("decimal(19, 6)")
                .HasColumnName("anWOPlanQty");
            entity.Property(e => e.AnWoproducedQty)
                .HasColumnType("decimal(19, 6)")
                .HasColumnName("anWOProducedQty");
            entity.Property(e => e.AnWounion).HasColumnName("anWOUnion");
        });

        // Only the two-part key is configured here, so this entity's table name and columns come
        // from EF conventions or from the partial hook.
        modelBuilder.Entity<MoveItemWithExcise>(entity =>
        {
            entity.HasKey(e => new { e.AcKey, e.AnNo });
        });

        // The hook is called after both entities are configured, so its settings win over the ones
        // above. If no part of the class implements it, C# drops this call.
        OnModelCreatingPartial(modelBuilder);
    }

    /// <summary>
    /// As a partial method with no access modifier, this must return void and is implicitly
    /// private.
    /// </summary>
    partial void OnModelCreatingPartial(ModelBuilder modelBuilder);
}
