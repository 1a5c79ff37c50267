/*
 * Builds the Entity Framework Core model for two entity types when the context's model is created.
 * VHfPlanItemSi is mapped to "vHF_PlanItemSI" with a two-part key, and each of its properties gets
 * an explicit column name plus, where set, a length, Unicode flag, nullability or SQL type.
 * MoveItemWithExcise gets only its two-part key, so its table and columns follow EF naming
 * conventions.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata;

namespace LanreVex.WebApiDomain.Models
{
    public partial class PantheonDbContext : DbContext
    {
        /// <summary>
        /// EF Core calls this while building the model and by default caches the result per context
        /// type, so these mappings are read once rather than per query.
        /// </summary>
        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
            modelBuilder.Entity<VHfPlanItemSi>(entity =>
            {
                // The anonymous object sets key part order to AcKey then AnNo. A row is identified
                // only by the pair, so two rows may share AcKey if their AnNo differs.
                // IsClustered(false) only changes SQL Server DDL, such as what migrations create.
                entity.HasKey(e => new { e.AcKey, e.AnNo })
                    .IsClustered(false);

                // Without this, EF would take the table name from the DbSet property or the class
                // name, which differs from this database name.
                entity.ToTable("vHF_PlanItemSI");

                // Every property here pairs a C# name with its exact database column name, because
                // the casing differs, for example AcKey versus "acKey". HasMaxLength(13) gives
                // nvarchar(13) on SQL Server and sizes query parameters to match.
                entity.Property(e => e.AcKey)
                    .HasColumnName("acKey")
                    .HasMaxLength(13);

                entity.Property(e => e.AnNo).HasColumnName("anNo");

                entity.Property(e => e.AcBuyOrdId)
                    .HasColumnName("acBuyOrdID")
                    .HasMaxLength(40);

                entity.Property(e => e.AcConsignee)
                    .HasColumnName("acConsignee")
                    .HasMaxLength(30);

                entity.Property(e => e.AcCostDrv)
                    .HasColumnName("acCostDrv")
                    .HasMaxLength(16);

                entity.Property(e => e.AcDept)
                    .HasColumnName("acDept")
                    .HasMaxLength(30);

                entity.Property(e => e.AcDocType)
                    .HasColumnName("acDocType")
                    .HasMaxLength(4);

                entity.Property(e => e.AcDocTypeView)
                    .HasColumnName("acDocTypeView")
                    .HasMaxLength(4);

                entity.Property(e => e.AcIdent)
                    .HasColumnName("acIdent")
                    .HasMaxLength(16);

                entity.Property(e => e.AcKeyView)
                    .HasColumnName("acKeyView")
                    .HasMaxLength(41);

                entity.Property(e => e.AcLnkKey)
                    .HasColumnName("acLnkKey")
                    .HasMaxLength(13);

                entity.Property(e => e.AcLnkKeyView)
                    .HasColumnName("acLnkKeyView")
                    .HasMaxLength(41);

                entity.Property(e => e.AcName)
                    .HasColumnName("acName")
                    .HasMaxLength(80);

                entity.Property(e => e.AcNote)
                    .HasColumnName("acNote")
                    .HasMaxLength(2000);

                // IsUnicode(false) makes this a one-byte varchar(1) column instead of nvarchar(1).
                // Any string longer than one character is rejected by the database on save.
                entity.Property(e => e.AcOrderStatus)
                    .HasColumnName("acOrderStatus")
                    .HasMaxLength(1)
                    .IsUnicode(false);

                // AcProdVariant is the only property marked IsRequired in this mapping. Saving an
                // entity with it null makes the database reject the row because the column is NOT
                // NULL.
                entity.Property(e => e.AcProdVariant)
                    .IsRequired()
                    .HasColumnName("acProdVariant")
                    .HasMaxLength(100);

                entity.Property(e => e.AcReceiver)
                    .HasColumnName("acReceiver")
                    .HasMaxLength(30);

                entity.Property(e => e.AcScrapIdent)
                    .HasColumnName("acScrapIdent")
                    .HasMaxLength(16);

                entity.Property(e => e.AcSiclassif)
                    .HasColumnName("acSIClassif")
                    .HasMaxLength(16);

                entity.Property(e => e.AcSiclassif2)
                    .HasColumnName("acSIClassif2")
                    .HasMaxLength(16);

                entity.Property(e => e.AcSiorderTransInMf)
                    .HasColumnName("acSIOrderTransInMF")
                    .HasMaxLength(1)
                    .IsUnicode(false);

                entity.Property(e => e.AcSisetOfItem)
                    .HasColumnName("acSISetOfItem")
                    .HasMaxLength(3);

                entity.Property(e => e.AcUm)
                    .HasColumnName("acUM")
                    .HasMaxLength(3);

                entity.Property(e => e.AcWokey)
                    .HasColumnName("acWOKey")
                    .HasMaxLength(13);

                entity.Property(e => e.AcWokeyView)
                    .HasColumnName("acWOKeyView")
                    .HasMaxLength(41);

                entity.Property(e => e.AcWostatusMf)
                    .HasColumnName("acWOStatusMF")
                    .HasMaxLength(1)
                    .IsUnicode(false);

                // smalldatetime keeps whole minutes and covers only years 1900 to 2079. A DateTime
                // outside that range fails on save, and seconds are rounded away.
                entity.Property(e => e.AdOrderDate)
                    .HasColumnName("adOrderDate")
                    .HasColumnType("smalldatetime");

                entity.Property(e => e.AdSchedEndTime)
                    .HasColumnName("adSchedEndTime")
                    .HasColumnType("smalldatetime");

                entity.Property(e => e.AdSchedStartTime)
                    .HasColumnName("adSchedStartTime")
                    .HasColumnType("smalldatetime");

                // The two audit time columns use datetime, which has a wider range and sub-second
                // precision than the schedule and order dates above.
                entity.Property(e => e.AdTimeChg)
                    .HasColumnName("adTimeChg")
                    .HasColumnType("datetime");

                entity.Property(e => e.AdTimeIns)
                    .HasColumnName("adTimeIns")
                    .HasColumnType("datetime");

                entity.Property(e => e.AnLnkNo).HasColumnName("anLnkNo");

                // Without an explicit type, EF's SQL Server default for decimal is decimal(18, 2),
                // which would round 1.234567 to 1.23. Here six decimal places are kept. The open
                // quantities use precision 20 while the other quantities use 19.
                entity.Property(e => e.AnOrderOpenQty)
                    .HasColumnName("anOrderOpenQty")
                    .HasColumnType("decimal(20, 6)");

                entity.Property(e => e.AnOrderQty)
                    .HasColumnName("anOrderQty")
                    .HasColumnType("decimal(19, 6)");

                entity.Property(e => e.AnOrderQtyDispDoc)
                    .HasColumnName("anOrderQtyDispDoc")
                    .HasColumnType("decimal(19, 6)");

                // A mapping like this only renames the column. Its SQL type and nullability come
                // from the property's CLR type.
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
                    .HasColumnName("anWOOpenQty")
                    .HasColumnType("decimal(20, 6)");

                entity.Property(e => e.AnWoplanQty)
                    .HasColumnName("anWOPlanQty")
                    .HasColumnType("decimal(19, 6)");

                entity.Property(e => e.AnWoproducedQty)
                    .HasColumnName("anWOProducedQty")
                    .HasColumnType("decimal(19, 6)");

                entity.Property(e => e.AnWounion).HasColumnName("anWOUnion");
            });

            // Only the key is configured for this entity, so its table name and column names come
            // from EF conventions.
            modelBuilder.Entity<MoveItemWithExcise>(entity =>
            {
            	// Without this call EF could not find a key by convention for this class and would
            	// fail when building the model. Part order is AcKey then AnNo.
            	entity.HasKey(e => new { e.AcKey, e.AnNo });
            });
        }
    }
}
