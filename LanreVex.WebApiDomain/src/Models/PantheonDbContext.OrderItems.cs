/*
 * Maps the VHeOrderItem entity onto the vHE_OrderItem table for Entity Framework Core. Its private
 * builder method receives the ModelBuilder, sets a two-column key, and pairs each property with
 * its exact column name and, where given, a length, Unicode setting or SQL type. Because the
 * method is private, only code inside PantheonDbContext can call it, and it affects the model only
 * if that happens while the model is being built.
 */
using Microsoft.EntityFrameworkCore;

namespace LanreVex.WebApiDomain.Models;

public partial class PantheonDbContext : DbContext
{
    /// <summary>
    /// Adds the whole order-item mapping to the given builder. It returns nothing and only records
    /// configuration, so calling it again for the same builder reapplies the same settings.
    /// </summary>
    private void BuildOrderItemEntities(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<VHeOrderItem>(entity =>
        {
            // A row is identified by the pair AcKey plus AnNo, not by AnQid. If two tracked
            // objects share one pair, EF Core refuses to track the second. IsClustered(false) is
            // SQL Server-specific: a key created from this model is nonclustered.
            entity.HasKey(e => new { e.AcKey, e.AnNo }).IsClustered(false);

            entity.ToTable("vHE_OrderItem");

            // The database supplies AnQid on insert, and EF reads the value back after
            // SaveChanges. It is not part of the key, so key lookups never use it.
            entity.Property(e => e.AnQid)
                .HasColumnName("anQId")
                .ValueGeneratedOnAdd();
            // AcKey and AcLnkKey are both limited to 13 characters, so any AcKey value also fits
            // in AcLnkKey.
            entity.Property(e => e.AcKey)
                .HasColumnName("acKey")
                .HasMaxLength(13);
            entity.Property(e => e.AnNo).HasColumnName("anNo");
            // This is the only column marked non-Unicode. On SQL Server it becomes varchar(1),
            // while the other string columns default to nvarchar.
            entity.Property(e => e.AcActive)
                .HasColumnName("acActive")
                .HasMaxLength(1)
                .IsUnicode(false);
            entity.Property(e => e.AcCostDrv)
                .HasColumnName("acCostDrv")
                .HasMaxLength(16);
            entity.Property(e => e.AcCustTariff)
                .HasColumnName("acCustTariff")
                .HasMaxLength(12);
            entity.Property(e => e.AcDept)
                .HasColumnName("acDept")
                .HasMaxLength(30);
            entity.Property(e => e.AcIdent)
                .HasColumnName("acIdent")
                .HasMaxLength(16);
            entity.Property(e => e.AcLnkKey)
                .HasColumnName("acLnkKey")
                .HasMaxLength(13);
            entity.Property(e => e.AcName)
                .HasColumnName("acName")
                .HasMaxLength(80);
            // A length of 4000 is the largest fixed nvarchar size SQL Server allows, so longer
            // text is rejected by the column rather than stored.
            entity.Property(e => e.AcNote)
                .HasColumnName("acNote")
                .HasMaxLength(4000);
            entity.Property(e => e.AcOrigin)
                .HasColumnName("acOrigin")
                .HasMaxLength(3);
            entity.Property(e => e.AcPackNum)
                .HasColumnName("acPackNum")
                .HasMaxLength(30);
            entity.Property(e => e.AcUm)
                .HasColumnName("acUM")
                .HasMaxLength(3);
            entity.Property(e => e.AcUm2)
                .HasColumnName("acUM2")
                .HasMaxLength(3);
            entity.Property(e => e.AcUmconverted)
                .HasColumnName("acUMConverted")
                .HasMaxLength(3);
            entity.Property(e => e.AcVatcode)
                .HasColumnName("acVATCode")
                .HasMaxLength(2);
            // AdDeliveryDate and the change and insert times use datetime. The deadline on the
            // next property uses smalldatetime, which stores time only to the minute.
            entity.Property(e => e.AdDeliveryDate)
                .HasColumnName("adDeliveryDate")
                .HasColumnType("datetime");
            // smalldatetime covers only 1900 through 2079, so a deadline outside that range fails
            // on save. Seconds are rounded to the nearest minute, so 10:15:40 is stored as 10:16.
            entity.Property(e => e.AdDeliveryDeadline)
                .HasColumnName("adDeliveryDeadline")
                .HasColumnType("smalldatetime");
            entity.Property(e => e.AdTimeChg)
                .HasColumnName("adTimeChg")
                .HasColumnType("datetime");
            entity.Property(e => e.AdTimeIns)
                .HasColumnName("adTimeIns")
                .HasColumnType("datetime");
            // Properties without HasColumnType, such as the dimension, excise, price and rebate
            // values, take the column type EF Core infers from each property's CLR type.
            entity.Property(e => e.AnDimVolume)
                .HasColumnName("anDimVolume");
            entity.Property(e => e.AnDimWeight)
                .HasColumnName("anDimWeight");
            entity.Property(e => e.AnDimWeightBrutto)
                .HasColumnName("anDimWeightBrutto");
            entity.Property(e => e.AnExcise)
                .HasColumnName("anExcise");
            entity.Property(e => e.AnExciseInc)
                .HasColumnName("anExciseInc");
            entity.Property(e => e.AnExciseIncP)
                .HasColumnName("anExciseIncP");
            entity.Property(e => e.AnExciseNotInc)
                .HasColumnName("anExciseNotInc");
            entity.Property(e => e.AnExciseNotIncP)
                .HasColumnName("anExciseNotIncP");
            entity.Property(e => e.AnExciseP)
                .HasColumnName("anExciseP");
            entity.Property(e => e.AnForPay)
                .HasColumnName("anForPay");
            entity.Property(e => e.AnLastPrice)
                .HasColumnName("anLastPrice");
            entity.Property(e => e.AnLnkNo).HasColumnName("anLnkNo");
            // decimal(6, 3) has three digits on each side of the point, so the largest value is
            // 999.999. SQL Server rounds 12.3456 to 12.346 here.
            entity.Property(e => e.AnMinMargin)
                .HasColumnName("anMinMargin")
                .HasColumnType("decimal(6, 3)");
            // decimal(19, 6) allows 13 whole digits and 6 fractional digits. The quantity,
            // converted-quantity, dispatched-quantity and reserved columns share this type, so
            // values can be compared without loss of scale.
            entity.Property(e => e.AnPackQty)
                .HasColumnName("anPackQty")
                .HasColumnType("decimal(19, 6)");
            entity.Property(e => e.AnPrice)
                .HasColumnName("anPrice");
            entity.Property(e => e.AnPriceRebate)
                .HasColumnName("anPriceRebate");
            // money is a fixed-point SQL Server type with four decimal places. Values with more
            // places are rounded when stored, for example 1.23456 becomes 1.2346.
            entity.Property(e => e.AnPvdiscount)
                .HasColumnName("anPVDiscount")
                .HasColumnType("money");
            entity.Property(e => e.AnPvexcise)
                .HasColumnName("anPVExcise")
                .HasColumnType("money");
            entity.Property(e => e.AnPvforPay)
                .HasColumnName("anPVForPay")
                .HasColumnType("money");
            entity.Property(e => e.AnPvocdiscount)
                .HasColumnName("anPVOCDiscount")
                .HasColumnType("money");
            entity.Property(e => e.AnPvocexcise)
                .HasColumnName("anPVOCExcise")
                .HasColumnType("money");
            entity.Property(e => e.AnPvocforPay)
                .HasColumnName("anPVOCForPay")
                .HasColumnType("money");
            entity.Property(e => e.AnPvocvalue)
                .HasColumnName("anPVOCValue")
                .HasColumnType("money");
            entity.Property(e => e.AnPvocvat)
                .HasColumnName("anPVOCVAT")
                .HasColumnType("money");
            entity.Property(e => e.AnPvocvatbase)
                .HasColumnName("anPVOCVATBase")
                .HasColumnType("money");
            entity.Property(e => e.AnPvvalue)
                .HasColumnName("anPVValue")
                .HasColumnType("money");
            entity.Property(e => e.AnPvvat)
                .HasColumnName("anPVVAT")
                .HasColumnType("money");
            entity.Property(e => e.AnPvvatbase)
                .HasColumnName("anPVVATBase")
                .HasColumnType("money");
            entity.Property(e => e.AnQty)
                .HasColumnName("anQty")
                .HasColumnType("decimal(19, 6)");
            entity.Property(e => e.AnQtyConverted)
                .HasColumnName("anQtyConverted")
                .HasColumnType("decimal(19, 6)");
            entity.Property(e => e.AnQtyDispDoc)
                .HasColumnName("anQtyDispDoc")
                .HasColumnType("decimal(19, 6)");
            entity.Property(e => e.AnRebate)
                .HasColumnName("anRebate");
            entity.Property(e => e.AnRebate1)
                .HasColumnName("anRebate1");
            entity.Property(e => e.AnRebate2)
                .HasColumnName("anRebate2");
            entity.Property(e => e.AnRebate3)
                .HasColumnName("anRebate3");
            entity.Property(e => e.AnReserved)
                .HasColumnName("anReserved")
                .HasColumnType("decimal(19, 6)");
            // AnRetailPrice, AnRtprice and AnSalePrice use money, but AnPrice and AnLastPrice
            // above are left to the inferred type. The same concept can therefore differ in
            // precision between these columns.
            entity.Property(e => e.AnRetailPrice)
                .HasColumnName("anRetailPrice")
                .HasColumnType("money");
            entity.Property(e => e.AnRtprice)
                .HasColumnName("anRTPrice")
                .HasColumnType("money");
            entity.Property(e => e.AnSalePrice)
                .HasColumnName("anSalePrice")
                .HasColumnType("money");
            // decimal(19, 4) keeps four fractional digits, unlike the quantity columns with six.
            entity.Property(e => e.AnUmdecPlaces)
                .HasColumnName("anUMDecPlaces")
                .HasColumnType("decimal(19, 4)");
            // These two columns only get names. Their types come from the CLR properties.
            entity.Property(e => e.AnUserChg).HasColumnName("anUserChg");
            entity.Property(e => e.AnUserIns).HasColumnName("anUserIns");
            entity.Property(e => e.AnValue)
                .HasColumnName("anValue");
            entity.Property(e => e.AnVariant)
                .HasColumnName("anVariant");
            entity.Property(e => e.AnVat)
                .HasColumnName("anVAT");
            // The last three properties map to columns whose names add a V after the "an" prefix,
            // and they are configured like the dimension columns above.
            entity.Property(e => e.AnVdimVolume)
                .HasColumnName("anVDimVolume");
            entity.Property(e => e.AnVdimWeight)
                .HasColumnName("anVDimWeight");
            entity.Property(e => e.AnVdimWeightBrutto)
                .HasColumnName("anVDimWeightBrutto");
        });
    }
}
