/*
 * Configures how Entity Framework Core maps the VHeMovePrnItem entity onto the SQL Server object
 * vHE_MovePrnItem. It sets a composite non-clustered key, the exact column spellings, bounded
 * non-Unicode string columns, and explicit SQL Server store types for the money, fixed-precision
 * decimal and date-time columns. The static method holds no state of its own and only writes into
 * the ModelBuilder it is given, so its settings take effect only if it runs while that model is
 * being built. Properties given only a column name take their store type from their CLR type by EF
 * Core convention, so changing one of those C# types also changes the column type the model
 * expects.
 */
using Microsoft.EntityFrameworkCore;

namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// Represents the database context for the Pantheon application.
    /// </summary>
    public partial class PantheonDbContext : DbContext
    {
        /// <summary>
        /// Configures the mapping of the VHeMovePrnItem view.
        /// </summary>
        private static void ConfigureVHeMovePrnItem(ModelBuilder modelBuilder)
        {
                // Entity<T> returns the single builder EF Core keeps for this type, so any
                // configuration of VHeMovePrnItem made elsewhere in the model is merged with this
                // lambda rather than replaced. Where two calls set the same facet of the same
                // property, the one applied later wins.
                modelBuilder.Entity<VHeMovePrnItem>(entity =>
        {
            // The pair (AcKey, AnNo) identifies a row, and neither part is unique on its own, so
            // rows ("K1", 1) and ("K1", 2) are two distinct entities. EF Core treats key members
            // as required. In a tracking query, two rows that share the same pair resolve to one
            // tracked instance, so the pair has to stay unique in the source for every row to come
            // back. IsClustered(false) is a SQL Server setting that marks the key's index as
            // non-clustered.
            entity.HasKey(e => new { e.AcKey, e.AnNo })
                .IsClustered(false);

            // ToTable names the database object that EF Core's generated SQL targets, using this
            // exact name. Renaming the object in the database means changing this string, or
            // queries against the entity fail.
            entity.ToTable("vHE_MovePrnItem");

            // The first key part is a non-Unicode string bounded at 13 characters, which SQL
            // Server maps to varchar(13). Because it belongs to the key, EF Core never accepts
            // null here.
            entity.Property(e => e.AcKey)
                .HasColumnName("acKey")
                .HasMaxLength(13)
                .IsUnicode(false);

            // The second key part has no explicit store type, so it follows the property's CLR
            // type by convention. As a key member, EF Core treats it as required.
            entity.Property(e => e.AnNo).HasColumnName("anNo");

            // Each text column follows one pattern. HasColumnName keeps the database spelling,
            // which differs from the property only in letter case (AcAcctCr against acAcctCR),
            // HasMaxLength sets the bound, and IsUnicode(false) picks SQL Server's varchar family
            // instead of nvarchar.
            entity.Property(e => e.AcAcctCr)
                .HasColumnName("acAcctCR")
                .HasMaxLength(13)
                .IsUnicode(false);

            entity.Property(e => e.AcContractNo)
                .HasColumnName("acContractNo")
                .HasMaxLength(30)
                .IsUnicode(false);

            entity.Property(e => e.AcCostDrv)
                .HasColumnName("acCostDrv")
                .HasMaxLength(16)
                .IsUnicode(false);

            entity.Property(e => e.AcDeclarForOriginType)
                .HasColumnName("acDeclarForOriginType")
                .HasMaxLength(3)
                .IsUnicode(false);

            entity.Property(e => e.AcDept)
                .HasColumnName("acDept")
                .HasMaxLength(30)
                .IsUnicode(false);

            entity.Property(e => e.AcFiscalCode)
                .HasColumnName("acFiscalCode")
                .HasMaxLength(3)
                .IsUnicode(false);

            // A bound of one maps to varchar(1), so this column, acIncBase and the one-character
            // M-prefixed columns below hold a single character per row.
            entity.Property(e => e.AcFieldL)
                .HasColumnName("acFieldL")
                .HasMaxLength(1)
                .IsUnicode(false);

            entity.Property(e => e.AcIdent)
                .HasColumnName("acIdent")
                .HasMaxLength(16)
                .IsUnicode(false);

            entity.Property(e => e.AcIncBase)
                .HasColumnName("acIncBase")
                .HasMaxLength(1)
                .IsUnicode(false);

            entity.Property(e => e.AcLnkKey)
                .HasColumnName("acLnkKey")
                .HasMaxLength(13)
                .IsUnicode(false);

            entity.Property(e => e.AcName)
                .HasColumnName("acName")
                .HasMaxLength(80)
                .IsUnicode(false);

            // acNote and acStatement are bounded at 4000. That stays under SQL Server's 8000 limit
            // for a bounded varchar, so both map to varchar(4000) rather than to the max type.
            entity.Property(e => e.AcNote)
                .HasColumnName("acNote")
                .HasMaxLength(4000)
                .IsUnicode(false);

            // No HasMaxLength is set here, so on SQL Server this non-Unicode string maps to
            // varchar(max), unlike the 4000-character acNote just above. MOpis and MTehPostopek
            // further down are mapped the same unbounded way.
            entity.Property(e => e.AcNoteHead)
                .HasColumnName("acNoteHead")
                .IsUnicode(false);

            entity.Property(e => e.AcOrigin)
                .HasColumnName("acOrigin")
                .HasMaxLength(3)
                .IsUnicode(false);

            entity.Property(e => e.AcPackNum)
                .HasColumnName("acPackNum")
                .HasMaxLength(30)
                .IsUnicode(false);

            entity.Property(e => e.AcStatement)
                .HasColumnName("acStatement")
                .HasMaxLength(4000)
                .IsUnicode(false);

            // acUM and acUMConverted share the three-character bound, so a value read from one of
            // them always fits the other.
            entity.Property(e => e.AcUm)
                .HasColumnName("acUM")
                .HasMaxLength(3)
                .IsUnicode(false);

            entity.Property(e => e.AcUmconverted)
                .HasColumnName("acUMConverted")
                .HasMaxLength(3)
                .IsUnicode(false);

            entity.Property(e => e.AcVatcode)
                .HasColumnName("acVATCode")
                .HasMaxLength(2)
                .IsUnicode(false);

            entity.Property(e => e.AcVatcodeTr)
                .HasColumnName("acVATCodeTR")
                .HasMaxLength(2)
                .IsUnicode(false);

            // smalldatetime keeps no seconds and rounds to the minute: 10:15:29 is stored as
            // 10:15, while 10:15:30 is stored as 10:16. It also has a narrower range than
            // datetime, so comparisons between adDate and the datetime columns below are only
            // exact to the minute.
            entity.Property(e => e.AdDate)
                .HasColumnName("adDate")
                .HasColumnType("smalldatetime");

            // SQL Server's datetime rounds fractional seconds to steps of .000, .003 or .007, so
            // 12:00:00.999 is stored as 12:00:01.000. A round-trip of a .NET DateTime can
            // therefore change its last milliseconds.
            entity.Property(e => e.AdDateTimePrint)
                .HasColumnName("adDateTimePrint")
                .HasColumnType("datetime");

            // The change and insert timestamps share adDateTimePrint's datetime type, so
            // comparisons among these three are not skewed by the minute rounding that applies to
            // adDate.
            entity.Property(e => e.AdTimeChg)
                .HasColumnName("adTimeChg")
                .HasColumnType("datetime");

            entity.Property(e => e.AdTimeIns)
                .HasColumnName("adTimeIns")
                .HasColumnType("datetime");

            // Columns mapped with only a name, like this one and the run that follows, get their
            // store type from the property's CLR type. If such a property is decimal, EF Core
            // falls back to decimal(18, 2) and logs a warning, so only two fractional digits would
            // be expected there.
            entity.Property(e => e.AnBeatShare).HasColumnName("anBeatShare");

            entity.Property(e => e.AnDimVolume).HasColumnName("anDimVolume");

            entity.Property(e => e.AnDimWeight).HasColumnName("anDimWeight");

            entity.Property(e => e.AnDimWeightBrutto).HasColumnName("anDimWeightBrutto");

            entity.Property(e => e.AnDirectCost).HasColumnName("anDirectCost");

            entity.Property(e => e.AnDuty).HasColumnName("anDuty");

            entity.Property(e => e.AnExcise).HasColumnName("anExcise");

            entity.Property(e => e.AnExciseDiff).HasColumnName("anExciseDiff");

            entity.Property(e => e.AnExciseP).HasColumnName("anExciseP");

            entity.Property(e => e.AnFixPriceDiff).HasColumnName("anFixPriceDiff");

            entity.Property(e => e.AnFxrate).HasColumnName("anFXRate");

            entity.Property(e => e.AnInRtprice).HasColumnName("anInRTPrice");

            entity.Property(e => e.AnInRtpriceP).HasColumnName("anInRTPriceP");

            entity.Property(e => e.AnInSalePrice).HasColumnName("anInSalePrice");

            entity.Property(e => e.AnInWsprice).HasColumnName("anInWSPrice");

            entity.Property(e => e.AnInWsprice2).HasColumnName("anInWSPrice2");

            entity.Property(e => e.AnInWsprice2P).HasColumnName("anInWSPrice2P");

            entity.Property(e => e.AnInWspriceP).HasColumnName("anInWSPriceP");

            entity.Property(e => e.AnIncTax).HasColumnName("anIncTax");

            entity.Property(e => e.AnLnkNo).HasColumnName("anLnkNo");

            entity.Property(e => e.AnNewRtprice).HasColumnName("anNewRTPrice");

            entity.Property(e => e.AnNewSalePrice).HasColumnName("anNewSalePrice");

            entity.Property(e => e.AnNewWsprice).HasColumnName("anNewWSPrice");

            entity.Property(e => e.AnNewWsprice2).HasColumnName("anNewWSPrice2");

            entity.Property(e => e.AnOldRtprice).HasColumnName("anOldRTPrice");

            entity.Property(e => e.AnOldSalePrice).HasColumnName("anOldSalePrice");

            entity.Property(e => e.AnOldWsprice).HasColumnName("anOldWSPrice");

            entity.Property(e => e.AnOldWsprice2).HasColumnName("anOldWSPrice2");

            // decimal(19, 6) allows 13 digits before the point and 6 after. So 2.5 is held as
            // 2.500000, a seventh fractional digit is not kept, and a value with 14 integer digits
            // does not fit.
            entity.Property(e => e.AnPackQty)
                .HasColumnName("anPackQty")
                .HasColumnType("decimal(19, 6)");

            entity.Property(e => e.AnPrice).HasColumnName("anPrice");

            entity.Property(e => e.AnPriceCurrency).HasColumnName("anPriceCurrency");

            // money always carries four fractional digits. A price of 19.99 is held as 19.9900,
            // and a fifth fractional digit is not kept.
            entity.Property(e => e.AnPrsn3Price)
                .HasColumnName("anPrsn3Price")
                .HasColumnType("money");

            entity.Property(e => e.AnPvdiscount)
                .HasColumnName("anPVDiscount")
                .HasColumnType("money");

            entity.Property(e => e.AnPvexcise)
                .HasColumnName("anPVExcise")
                .HasColumnType("money");

            // Unlike the money-typed AnPv* columns around them, anPVExciseCalc and anPVExciseDiff
            // have no explicit store type. Their precision therefore comes from the CLR types of
            // the properties, not from money's four fixed decimals.
            entity.Property(e => e.AnPvexciseCalc).HasColumnName("anPVExciseCalc");

            entity.Property(e => e.AnPvexciseDiff).HasColumnName("anPVExciseDiff");

            entity.Property(e => e.AnPvforPay)
                .HasColumnName("anPVForPay")
                .HasColumnType("money");

            // From here through anPVOCVATBaseWoExc, every AnPvoc* column is money. They all share
            // four fractional digits, so sums and differences among them keep a consistent scale.
            entity.Property(e => e.AnPvocbeatShare)
                .HasColumnName("anPVOCBeatShare")
                .HasColumnType("money");

            entity.Property(e => e.AnPvocbeatShareWoExc)
                .HasColumnName("anPVOCBeatShareWoExc")
                .HasColumnType("money");

            entity.Property(e => e.AnPvocdirectCost)
                .HasColumnName("anPVOCDirectCost")
                .HasColumnType("money");

            entity.Property(e => e.AnPvocdiscount)
                .HasColumnName("anPVOCDiscount")
                .HasColumnType("money");

            entity.Property(e => e.AnPvocduty)
                .HasColumnName("anPVOCDuty")
                .HasColumnType("money");

            entity.Property(e => e.AnPvocexcise)
                .HasColumnName("anPVOCExcise")
                .HasColumnType("money");

            entity.Property(e => e.AnPvocfixPriceDiff)
                .HasColumnName("anPVOCFixPriceDiff")
                .HasColumnType("money");

            entity.Property(e => e.AnPvocforPay)
                .HasColumnName("anPVOCForPay")
                .HasColumnType("money");

            entity.Property(e => e.AnPvocforPayWoExc)
                .HasColumnName("anPVOCForPayWoExc")
                .HasColumnType("money");

            entity.Property(e => e.AnPvocincVat)
                .HasColumnName("anPVOCIncVAT")
                .HasColumnType("money");

            entity.Property(e => e.AnPvocincVatwoExc)
                .HasColumnName("anPVOCIncVATWoExc")
                .HasColumnType("money");

            entity.Property(e => e.AnPvocnonBeatShare)
                .HasColumnName("anPVOCNonBeatShare")
                .HasColumnType("money");

            entity.Property(e => e.AnPvocnonBeatShareWoExc)
                .HasColumnName("anPVOCNonBeatShareWoExc")
                .HasColumnType("money");

            entity.Property(e => e.AnPvocstockValue)
                .HasColumnName("anPVOCStockValue")
                .HasColumnType("money");

            entity.Property(e => e.AnPvocsuppExcise)
                .HasColumnName("anPVOCSuppExcise")
                .HasColumnType("money");

            entity.Property(e => e.AnPvocsuppExciseIncSv)
                .HasColumnName("anPVOCSuppExciseIncSV")
                .HasColumnType("money");

            entity.Property(e => e.AnPvocsuppExciseIncVb)
                .HasColumnName("anPVOCSuppExciseIncVB")
                .HasColumnType("money");

            entity.Property(e => e.AnPvocsuppExciseNonIncVb)
                .HasColumnName("anPVOCSuppExciseNonIncVB")
                .HasColumnType("money");

            entity.Property(e => e.AnPvoctransport)
                .HasColumnName("anPVOCTransport")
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

            entity.Property(e => e.AnPvocvatbaseWoExc)
                .HasColumnName("anPVOCVATBaseWoExc")
                .HasColumnType("money");

            // anPVValue, anPVVAT and anPVVATBase are also money. Matching the AnPvoc* group keeps
            // values taken from either group at the same scale.
            entity.Property(e => e.AnPvvalue)
                .HasColumnName("anPVValue")
                .HasColumnType("money");

            entity.Property(e => e.AnPvvat)
                .HasColumnName("anPVVAT")
                .HasColumnType("money");

            entity.Property(e => e.AnPvvatbase)
                .HasColumnName("anPVVATBase")
                .HasColumnType("money");

            // anPVVATDiffCalc has no store type, just like anPVExciseCalc, so its precision
            // follows its CLR type.
            entity.Property(e => e.AnPvvatdiffCalc).HasColumnName("anPVVATDiffCalc");

            // anQty, anQtyConverted and anQtyTemp all use decimal(19, 6), along with anPackQty. A
            // quantity copied between any two of them keeps every digit.
            entity.Property(e => e.AnQty)
                .HasColumnName("anQty")
                .HasColumnType("decimal(19, 6)");

            entity.Property(e => e.AnQtyConverted)
                .HasColumnName("anQtyConverted")
                .HasColumnType("decimal(19, 6)");

            entity.Property(e => e.AnQtyTemp)
                .HasColumnName("anQtyTemp")
                .HasColumnType("decimal(19, 6)");

            // The four rebate columns have no explicit store type. Their scale comes from the
            // property types by convention.
            entity.Property(e => e.AnRebate).HasColumnName("anRebate");

            entity.Property(e => e.AnRebate1).HasColumnName("anRebate1");

            entity.Property(e => e.AnRebate2).HasColumnName("anRebate2");

            entity.Property(e => e.AnRebate3).HasColumnName("anRebate3");

            entity.Property(e => e.AnRetailPrice)
                .HasColumnName("anRetailPrice")
                .HasColumnType("money");

            // decimal(9, 4) allows five integer digits, so the largest absolute value anRoundItem
            // and anRoundValue hold is 99999.9999. Rounding amounts beyond that do not fit these
            // columns.
            entity.Property(e => e.AnRoundItem)
                .HasColumnName("anRoundItem")
                .HasColumnType("decimal(9, 4)");

            entity.Property(e => e.AnRoundValue)
                .HasColumnName("anRoundValue")
                .HasColumnType("decimal(9, 4)");

            entity.Property(e => e.AnRtprice).HasColumnName("anRTPrice");

            entity.Property(e => e.AnRtpriceConverted).HasColumnName("anRTPriceConverted");

            entity.Property(e => e.AnRtpriceP).HasColumnName("anRTPriceP");

            entity.Property(e => e.AnSalePrice).HasColumnName("anSalePrice");

            entity.Property(e => e.AnSeqWhNoIn).HasColumnName("anSeqWhNoIn");

            entity.Property(e => e.AnSeqWhNoOut).HasColumnName("anSeqWhNoOut");

            entity.Property(e => e.AnStockPrice).HasColumnName("anStockPrice");

            entity.Property(e => e.AnTransport).HasColumnName("anTransport");

            entity.Property(e => e.AnUserChg).HasColumnName("anUserChg");

            entity.Property(e => e.AnUserIns).HasColumnName("anUserIns");

            entity.Property(e => e.AnVat).HasColumnName("anVAT");

            entity.Property(e => e.AnVatdiffCalc).HasColumnName("anVATDiffCalc");

            entity.Property(e => e.AnVatin).HasColumnName("anVATIn");

            // decimal(6, 2) leaves four integer digits and two fractional ones. The range is up to
            // 9999.99, and a value such as 22.5 is held as 22.50. anVATPDV uses the same type.
            entity.Property(e => e.AnVatinTr)
                .HasColumnName("anVATInTR")
                .HasColumnType("decimal(6, 2)");

            entity.Property(e => e.AnVatpdv)
                .HasColumnName("anVATPDV")
                .HasColumnType("decimal(6, 2)");

            // HasMaxLength(1) with IsUnicode(false) makes this a one-character varchar column.
            // These two settings only apply to string or binary properties, and this one is
            // configured like the other one-character text columns despite its prefix.
            entity.Property(e => e.AnVtype)
                .HasColumnName("anVType")
                .HasMaxLength(1)
                .IsUnicode(false);

            entity.Property(e => e.AnWarrenty).HasColumnName("anWarrenty");

            entity.Property(e => e.AnWsprice).HasColumnName("anWSPrice");

            entity.Property(e => e.AnWsprice2).HasColumnName("anWSPrice2");

            entity.Property(e => e.AnWsprice2P).HasColumnName("anWSPrice2P");

            entity.Property(e => e.AnWspriceP).HasColumnName("anWSPriceP");

            entity.Property(e => e.Cnaziv)
                .HasColumnName("CNaziv")
                .HasMaxLength(100)
                .IsUnicode(false);

            // DCena, DMPCena, DProdCena, DVPCena and DVPCena2 carry no store type. Unlike the
            // money-typed MProdCena below, their precision comes from the CLR types.
            entity.Property(e => e.Dcena).HasColumnName("DCena");

            entity.Property(e => e.Ddrzava)
                .HasColumnName("DDrzava")
                .HasMaxLength(60)
                .IsUnicode(false);

            entity.Property(e => e.Dmpcena).HasColumnName("DMPCena");

            entity.Property(e => e.DprodCena).HasColumnName("DProdCena");

            entity.Property(e => e.Dvpcena).HasColumnName("DVPCena");

            entity.Property(e => e.Dvpcena2).HasColumnName("DVPCena2");

            // No HasColumnName is given here, so EF Core uses the property name MacIsReturnPack as
            // the column name. IsRequired makes the string non-nullable in the model, so a null
            // value is rejected.
            entity.Property(e => e.MacIsReturnPack)
                .IsRequired()
                .HasMaxLength(1)
                .IsUnicode(false);

            entity.Property(e => e.Maktivno)
                .HasColumnName("MAktivno")
                .HasMaxLength(1)
                .IsUnicode(false);

            entity.Property(e => e.McarTarifa)
                .HasColumnName("MCarTarifa")
                .HasMaxLength(12)
                .IsUnicode(false);

            entity.Property(e => e.Mcena).HasColumnName("MCena");

            entity.Property(e => e.McenaDob).HasColumnName("MCenaDob");

            entity.Property(e => e.Mdajatve).HasColumnName("MDajatve");

            // MDavek, TDavek, anVATInTR and anVATPDV all use decimal(6, 2). A value moved among
            // them keeps exactly two fractional digits and cannot exceed 9999.99.
            entity.Property(e => e.Mdavek)
                .HasColumnName("MDavek")
                .HasColumnType("decimal(6, 2)");

            // The five MDim* measurement columns use decimal(19, 6), the same type as
            // anDimVolume's neighbours in quantity columns. A dimension like 0.0000015 loses its
            // seventh fractional digit.
            entity.Property(e => e.MdimGlobina)
                .HasColumnName("MDimGlobina")
                .HasColumnType("decimal(19, 6)");

            entity.Property(e => e.MdimSirina)
                .HasColumnName("MDimSirina")
                .HasColumnType("decimal(19, 6)");

            entity.Property(e => e.MdimTeza)
                .HasColumnName("MDimTeza")
                .HasColumnType("decimal(19, 6)");

            entity.Property(e => e.MdimTezaBruto)
                .HasColumnName("MDimTezaBruto")
                .HasColumnType("decimal(19, 6)");

            entity.Property(e => e.MdimVisina)
                .HasColumnName("MDimVisina")
                .HasColumnType("decimal(19, 6)");

            entity.Property(e => e.Mdobavitelj)
                .HasColumnName("MDobavitelj")
                .HasMaxLength(30)
                .IsUnicode(false);

            // MEM is the only unit column marked required, and the order of IsRequired within the
            // chain makes no difference. MEM2, MEM3 and the other MEM* unit columns below stay
            // nullable.
            entity.Property(e => e.Mem)
                .HasColumnName("MEM")
                .HasMaxLength(3)
                .IsUnicode(false)
                .IsRequired();

            entity.Property(e => e.Mem2)
                .HasColumnName("MEM2")
                .HasMaxLength(3)
                .IsUnicode(false);

            entity.Property(e => e.Mem3)
                .HasColumnName("MEM3")
                .HasMaxLength(3)
                .IsUnicode(false);

            entity.Property(e => e.Memdim1)
                .HasColumnName("MEMDim1")
                .HasMaxLength(3)
                .IsUnicode(false);

            entity.Property(e => e.Memdim2)
                .HasColumnName("MEMDim2")
                .HasMaxLength(3)
                .IsUnicode(false);

            entity.Property(e => e.Memsarza)
                .HasColumnName("MEMSarza")
                .HasMaxLength(3)
                .IsUnicode(false);

            // MEMToDeklaracija, MEMToEM2 and MEMToEM3 use decimal(19, 6). This lets factors like
            // 0.001 or 1000 be held exactly, with up to six fractional digits.
            entity.Property(e => e.MemtoDeklaracija)
                .HasColumnName("MEMToDeklaracija")
                .HasColumnType("decimal(19, 6)");

            entity.Property(e => e.MemtoEm2)
                .HasColumnName("MEMToEM2")
                .HasColumnType("decimal(19, 6)");

            entity.Property(e => e.MemtoEm3)
                .HasColumnName("MEMToEM3")
                .HasColumnType("decimal(19, 6)");

            entity.Property(e => e.Mevidencno)
                .HasColumnName("MEvidencno")
                .HasMaxLength(1)
                .IsUnicode(false);

            // MFieldNA through MFieldNJ are ten columns with the same decimal(19, 6) type. Adding
            // or removing one means adding or removing a matching property on VHeMovePrnItem.
            entity.Property(e => e.MfieldNa)
                .HasColumnName("MFieldNA")
                .HasColumnType("decimal(19, 6)");

            entity.Property(e => e.MfieldNb)
                .HasColumnName("MFieldNB")
                .HasColumnType("decimal(19, 6)");

            entity.Property(e => e.MfieldNc)
                .HasColumnName("MFieldNC")
                .HasColumnType("decimal(19, 6)");

            entity.Property(e => e.MfieldNd)
                .HasColumnName("MFieldND")
                .HasColumnType("decimal(19, 6)");

            entity.Property(e => e.MfieldNe)
                .HasColumnName("MFieldNE")
                .HasColumnType("decimal(19, 6)");

            entity.Property(e => e.MfieldNf)
                .HasColumnName("MFieldNF")
                .HasColumnType("decimal(19, 6)");

            entity.Property(e => e.MfieldNg)
                .HasColumnName("MFieldNG")
                .HasColumnType("decimal(19, 6)");

            entity.Property(e => e.MfieldNh)
                .HasColumnName("MFieldNH")
                .HasColumnType("decimal(19, 6)");

            entity.Property(e => e.MfieldNi)
                .HasColumnName("MFieldNI")
                .HasColumnType("decimal(19, 6)");

            entity.Property(e => e.MfieldNj)
                .HasColumnName("MFieldNJ")
                .HasColumnType("decimal(19, 6)");

            // MFieldSA through MFieldSJ are ten text columns, each mapped to varchar(255).
            // Together with the ten numeric MField columns above, they form parallel groups
            // lettered A to J.
            entity.Property(e => e.MfieldSa)
                .HasColumnName("MFieldSA")
                .HasMaxLength(255)
                .IsUnicode(false);

            entity.Property(e => e.MfieldSb)
                .HasColumnName("MFieldSB")
                .HasMaxLength(255)
                .IsUnicode(false);

            entity.Property(e => e.MfieldSc)
                .HasColumnName("MFieldSC")
                .HasMaxLength(255)
                .IsUnicode(false);

            entity.Property(e => e.MfieldSd)
                .HasColumnName("MFieldSD")
                .HasMaxLength(255)
                .IsUnicode(false);

            entity.Property(e => e.MfieldSe)
                .HasColumnName("MFieldSE")
                .HasMaxLength(255)
                .IsUnicode(false);

            entity.Property(e => e.MfieldSf)
                .HasColumnName("MFieldSF")
                .HasMaxLength(255)
                .IsUnicode(false);

            entity.Property(e => e.MfieldSg)
                .HasColumnName("MFieldSG")
                .HasMaxLength(255)
                .IsUnicode(false);

            entity.Property(e => e.MfieldSh)
                .HasColumnName("MFieldSH")
                .HasMaxLength(255)
                .IsUnicode(false);

            entity.Property(e => e.MfieldSi)
                .HasColumnName("MFieldSI")
                .HasMaxLength(255)
                .IsUnicode(false);

            entity.Property(e => e.MfieldSj)
                .HasColumnName("MFieldSJ")
                .HasMaxLength(255)
                .IsUnicode(false);

            entity.Property(e => e.Mformula)
                .HasColumnName("MFormula")
                .HasMaxLength(3)
                .IsUnicode(false);

            entity.Property(e => e.Mgarancija).HasColumnName("MGarancija");

            // MHTTPPath is bounded at 255 non-Unicode characters. A longer value, or one with
            // characters outside the column's code page, cannot be held as given.
            entity.Property(e => e.Mhttppath)
                .HasColumnName("MHTTPPath")
                .HasMaxLength(255)
                .IsUnicode(false);

            entity.Property(e => e.MizpisDeklaracija)
                .HasColumnName("MIzpisDeklaracija")
                .HasMaxLength(1)
                .IsUnicode(false);

            entity.Property(e => e.MizracunKalk)
                .HasColumnName("MIzracunKalk")
                .HasMaxLength(1)
                .IsUnicode(false);

            // MKalo, and the MMaxZaloga, MMinZaloga and MOptZaloga columns further down, use
            // decimal(19, 6). They share their scale with anQty, so comparisons against quantities
            // need no rounding.
            entity.Property(e => e.Mkalo)
                .HasColumnName("MKalo")
                .HasColumnType("decimal(19, 6)");

            entity.Property(e => e.Mklasif)
                .HasColumnName("MKlasif")
                .HasMaxLength(16)
                .IsUnicode(false);

            entity.Property(e => e.Mklasif2)
                .HasColumnName("MKlasif2")
                .HasMaxLength(16)
                .IsUnicode(false);

            entity.Property(e => e.MklasifPod).HasColumnName("MKlasifPod");

            entity.Property(e => e.Mkoda)
                .HasColumnName("MKoda")
                .HasMaxLength(50)
                .IsUnicode(false);

            entity.Property(e => e.MkolicSarza)
                .HasColumnName("MKolicSarza")
                .HasColumnType("decimal(19, 6)");

            entity.Property(e => e.MkolicVkodi)
                .HasColumnName("MKolicVKodi")
                .HasMaxLength(1)
                .IsUnicode(false);

            entity.Property(e => e.Mkonto)
                .HasColumnName("MKonto")
                .HasMaxLength(13)
                .IsUnicode(false);

            entity.Property(e => e.MmaxZaloga)
                .HasColumnName("MMaxZaloga")
                .HasColumnType("decimal(19, 6)");

            entity.Property(e => e.MminZaloga)
                .HasColumnName("MMinZaloga")
                .HasColumnType("decimal(19, 6)");

            entity.Property(e => e.Mmpcena).HasColumnName("MMPCena");

            entity.Property(e => e.MmpcenaP).HasColumnName("MMPCenaP");

            entity.Property(e => e.MnabaCena).HasColumnName("MNabaCena");

            entity.Property(e => e.MnarocPreVproiz)
                .HasColumnName("MNarocPreVProiz")
                .HasMaxLength(1)
                .IsUnicode(false);

            entity.Property(e => e.Mnaziv)
                .HasColumnName("MNaziv")
                .HasMaxLength(80)
                .IsUnicode(false);

            entity.Property(e => e.MnepStr).HasColumnName("MNepStr");

            entity.Property(e => e.Mnormirano)
                .HasColumnName("MNormirano")
                .HasMaxLength(1)
                .IsUnicode(false);

            entity.Property(e => e.Moddelek)
                .HasColumnName("MOddelek")
                .HasMaxLength(30)
                .IsUnicode(false);

            entity.Property(e => e.ModmikPc).HasColumnName("MOdmikPC");

            // No length is set here, so MOpis maps to varchar(max), the same as acNoteHead and
            // MTehPostopek.
            entity.Property(e => e.Mopis)
                .HasColumnName("MOpis")
                .IsUnicode(false);

            entity.Property(e => e.MoptZaloga)
                .HasColumnName("MOptZaloga")
                .HasColumnType("decimal(19, 6)");

            // decimal(8, 4) allows four integer and four fractional digits, with a range up to
            // 9999.9999. A value of 12.5 is held as 12.5000.
            entity.Property(e => e.Mpopust)
                .HasColumnName("MPopust")
                .HasColumnType("decimal(8, 4)");

            entity.Property(e => e.Mporeklo)
                .HasColumnName("MPoreklo")
                .HasMaxLength(3)
                .IsUnicode(false);

            entity.Property(e => e.MporekloTipIzjava)
                .HasColumnName("MPorekloTipIzjava")
                .HasMaxLength(30)
                .IsUnicode(false);

            entity.Property(e => e.MposlDogProiz)
                .HasColumnName("MPoslDogProiz")
                .HasMaxLength(4)
                .IsUnicode(false);

            // MProdCena is money, so it keeps four fractional digits. This differs from DProdCena
            // and anSalePrice, whose precision follows their CLR types.
            entity.Property(e => e.MprodCena)
                .HasColumnName("MProdCena")
                .HasColumnType("money");

            entity.Property(e => e.Mrabat).HasColumnName("MRabat");

            entity.Property(e => e.MserialNo)
                .HasColumnName("MSerialNo")
                .HasMaxLength(1)
                .IsUnicode(false);

            entity.Property(e => e.Msestavnica).HasColumnName("MSestavnica");

            entity.Property(e => e.MsestavnicaP).HasColumnName("MSestavnicaP");

            entity.Property(e => e.MshowAtena)
                .HasColumnName("MShowAtena")
                .HasMaxLength(1)
                .IsUnicode(false);

            entity.Property(e => e.Mslika).HasColumnName("MSlika");

            entity.Property(e => e.Mstolpec)
                .HasColumnName("MStolpec")
                .HasMaxLength(3)
                .IsUnicode(false);

            entity.Property(e => e.MtehPostopek)
                .HasColumnName("MTehPostopek")
                .IsUnicode(false);

            entity.Property(e => e.MtipIzjavePoreklo)
                .HasColumnName("MTipIzjavePoreklo")
                .HasMaxLength(3)
                .IsUnicode(false);

            entity.Property(e => e.Mtransport).HasColumnName("MTransport");

            entity.Property(e => e.Mtrosarina).HasColumnName("MTrosarina");

            entity.Property(e => e.MtrosarinaP).HasColumnName("MTrosarinaP");

            // MTS and MTSZnizana are two-character varchar columns, the same width as acVATCode
            // and acVATCodeTR.
            entity.Property(e => e.Mts)
                .HasColumnName("MTS")
                .HasMaxLength(2)
                .IsUnicode(false);

            entity.Property(e => e.Mtsznizana)
                .HasColumnName("MTSZnizana")
                .HasMaxLength(2)
                .IsUnicode(false);

            // MValuta and MValutaDob are three-character varchar columns, so any code stored in
            // them is at most three characters long.
            entity.Property(e => e.Mvaluta)
                .HasColumnName("MValuta")
                .HasMaxLength(3)
                .IsUnicode(false);

            entity.Property(e => e.MvalutaDob)
                .HasColumnName("MValutaDob")
                .HasMaxLength(3)
                .IsUnicode(false);

            entity.Property(e => e.Mvpcena).HasColumnName("MVPCena");

            entity.Property(e => e.Mvpcena2).HasColumnName("MVPCena2");

            entity.Property(e => e.Mvpcena2P).HasColumnName("MVPCena2P");

            entity.Property(e => e.MvpcenaP).HasColumnName("MVPCenaP");

            entity.Property(e => e.MvrDavek).HasColumnName("MVrDavek");

            entity.Property(e => e.MvrstaMs)
                .HasColumnName("MVrstaMS")
                .HasMaxLength(3)
                .IsUnicode(false);

            // TDavek shares decimal(6, 2) with MDavek, so values read from the two hold the same
            // number of fractional digits.
            entity.Property(e => e.Tdavek)
                .HasColumnName("TDavek")
                .HasColumnType("decimal(6, 2)");

            // TTarifStev is bounded at 10 characters. This is shorter than the 12 characters of
            // MCarTarifa, so a value from MCarTarifa does not always fit here.
            entity.Property(e => e.TtarifStev)
                .HasColumnName("TTarifStev")
                .HasMaxLength(10)
                .IsUnicode(false);
        });
        }
    }
}
