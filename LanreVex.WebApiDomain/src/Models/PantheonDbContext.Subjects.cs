/*
 * Builds the Entity Framework Core model metadata for a group of subject-related entity types,
 * mapping each one to a SQL Server table through the fluent API. THeSetSubj gets the full mapping:
 * a named primary key, many secondary indexes with fill factors, per-column lengths, types and
 * database defaults, and foreign-key relationships to other entities. The remaining entity types
 * set only their key and table name, so their columns follow EF Core conventions. Nothing here
 * runs queries. The calls only describe the model and take effect when made during model building.
 * Each Entity<T> block is independent, so their order does not change the resulting model.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace LanreVex.WebApiDomain.Models;

public partial class PantheonDbContext
{
    /// <summary>
    /// Registers table, key, index, column and relationship mappings on the given ModelBuilder. It
    /// must be called while the model is being built, before EF Core finalizes it. Each
    /// Entity&lt;T&gt; call returns the same builder for that type, so settings made elsewhere for
    /// these types add to or replace these ones.
    /// </summary>
    public void ConfigureTheSetSubj(ModelBuilder modelBuilder)
    {
        // Only the key and the table name are set for THeSetSubjType. Column names and types come
        // from conventions on its properties.
        modelBuilder.Entity<THeSetSubjType>(entity =>
        {
            // AnQid is the primary key here, while THeSetSubj below uses its string AcSubject as
            // the key and keeps AnQid only as a uniquely indexed column.
            entity.HasKey(e => e.AnQid);

            entity.ToTable("tHE_SetSubjType");
        });

        // Holds the largest mapping in the method: indexes first, then column facets, then
        // relationships. Within the lambda the order of the calls does not matter, because each
        // call only sets metadata on the same entity builder.
        modelBuilder.Entity<THeSetSubj>(entity =>
        {
            // The primary key is the string AcSubject, and its constraint gets the explicit name
            // kHE_SetSubj_0 instead of EF Core's conventional PK_ name. Migrations and database
            // comparisons then keep the existing constraint name.
            entity.HasKey(e => e.AcSubject).HasName("kHE_SetSubj_0");

            entity.ToTable("tHE_SetSubj");

            // Each HasIndex call passes an explicit index name, so EF Core does not generate one
            // of the form IX_Table_Column. Fill factor 70 is a SQL Server option that leaves about
            // 30 percent of each leaf page free when the index is built or rebuilt. Later inserts
            // into the middle of the key order then cause fewer page splits.
            entity.HasIndex(e => e.AcAcctClaim, "IX_SetSubj_tDE_SetAccountCo183").HasFillFactor(70);

            entity.HasIndex(e => e.AcAcctOblig, "IX_SetSubj_tDE_SetAccountCo184").HasFillFactor(70);

            entity.HasIndex(e => e.AcMunicipCreditor, "IX_SetSubj_tHE_SetSubj_3073").HasFillFactor(70);

            // The unique index is what keeps AnQid unique, because AcSubject is the primary key.
            // Fill factor 100 packs leaf pages completely, so rows whose keys land inside an
            // already full page cause a page split.
            entity.HasIndex(e => e.AnQid, "IX_tHE_SetSubj_Id")
                .IsUnique()
                .HasFillFactor(100);

            // In a composite index the column order matters. Seeks can use AcWarehouse alone or
            // AcWarehouse plus AcStockManage, but not AcStockManage alone. The
            // iHE_SetSubj_StockManageName index below leads with AcStockManage.
            entity.HasIndex(e => new { e.AcWarehouse, e.AcStockManage }, "IX_tHE_SetSubj_Warehouse").HasFillFactor(100);

            // AcDept is a one-character column, so on its own it separates rows only coarsely.
            // Adding AcSubject as the second column lets rows filtered on AcDept be read in
            // AcSubject order from the index.
            entity.HasIndex(e => new { e.AcDept, e.AcSubject }, "iHE_SetSubj_Dept").HasFillFactor(70);

            entity.HasIndex(e => e.AcMunicipCode, "iHE_SetSubj_MunicipCode").HasFillFactor(70);

            // Rows that share an AcPayer value are ordered by AcSubject inside this index. AcPayer
            // is also the foreign key of the AcPayerNavigation relationship configured further
            // down.
            entity.HasIndex(e => new { e.AcPayer, e.AcSubject }, "iHE_SetSubj_Payer").HasFillFactor(70);

            // This index has five columns. A query can use it for a seek only when it constrains a
            // leading prefix, starting with AcStockManage. The four one-character columns come
            // first and AcSubject last, so subjects with the same combination of these values sit
            // together in AcSubject order.
            entity.HasIndex(e => new { e.AcStockManage, e.AcDispDoc, e.AcStockValue, e.AcStockRetailValue, e.AcSubject }, "iHE_SetSubj_StockManageName").HasFillFactor(70);

            // AnClerk and AnSuppClerk use fill factor 100, while most of the single-column indexes
            // in this block use 70.
            entity.HasIndex(e => e.AnClerk, "idx_tHE_SetSubj_11").HasFillFactor(100);

            entity.HasIndex(e => e.AcCurrency, "idx_tHE_SetSubj_12").HasFillFactor(70);

            entity.HasIndex(e => e.AcPayMethod, "idx_tHE_SetSubj_13").HasFillFactor(70);

            entity.HasIndex(e => e.AcDelivery, "idx_tHE_SetSubj_14").HasFillFactor(70);

            entity.HasIndex(e => e.AcActivityCode, "idx_tHE_SetSubj_15").HasFillFactor(70);

            entity.HasIndex(e => e.AcSetOfInterestRates, "idx_tHE_SetSubj_21").HasFillFactor(70);

            entity.HasIndex(e => e.AcParity, "idx_tHE_SetSubj_22").HasFillFactor(70);

            entity.HasIndex(e => e.AcParityPost, "idx_tHE_SetSubj_23").HasFillFactor(70);

            entity.HasIndex(e => e.AcSkis, "idx_tHE_SetSubj_26").HasFillFactor(70);

            entity.HasIndex(e => e.AcVatcodePrefix, "idx_tHE_SetSubj_27").HasFillFactor(70);

            entity.HasIndex(e => e.AcPayLoc, "idx_tHE_SetSubj_32").HasFillFactor(70);

            entity.HasIndex(e => e.AcPost, "idx_tHE_SetSubj_6").HasFillFactor(70);

            entity.HasIndex(e => e.AcCountry, "idx_tHE_SetSubj_7").HasFillFactor(70);

            entity.HasIndex(e => e.AcStatement, "idx_tHE_SetSubj_8").HasFillFactor(70);

            // Several ix_FK_ indexes cover columns that appear as foreign keys in the HasOne calls
            // below, such as AcDeptMuni, AcSuprCommune and AcSuprDept. Others, such as AcPerInv
            // and AcSuppPayMet, have no relationship configured in this method.
            entity.HasIndex(e => e.AcDeptMuni, "ix_FK_acDeptMuni").HasFillFactor(70);

            entity.HasIndex(e => e.AcPerInv, "ix_FK_acPerInv").HasFillFactor(70);

            entity.HasIndex(e => e.AcSubjTypeBuyer, "ix_FK_acSubjTypeBuyer").HasFillFactor(70);

            entity.HasIndex(e => e.AcSubjTypeSupp, "ix_FK_acSubjTypeSupp").HasFillFactor(70);

            entity.HasIndex(e => e.AcSuppCurr, "ix_FK_acSuppCurr").HasFillFactor(70);

            entity.HasIndex(e => e.AcSuppDelivery, "ix_FK_acSuppDelivery").HasFillFactor(70);

            entity.HasIndex(e => e.AcSuppParity, "ix_FK_acSuppParity").HasFillFactor(70);

            entity.HasIndex(e => e.AcSuppParityPost, "ix_FK_acSuppParityPost").HasFillFactor(70);

            entity.HasIndex(e => e.AcSuppPayMet, "ix_FK_acSuppPayMet").HasFillFactor(70);

            entity.HasIndex(e => e.AcSuppPerInv, "ix_FK_acSuppPerInv").HasFillFactor(70);

            entity.HasIndex(e => e.AcSuppStatement, "ix_FK_acSuppStatement").HasFillFactor(70);

            entity.HasIndex(e => e.AcSuprCommune, "ix_FK_acSuprCommune").HasFillFactor(70);

            entity.HasIndex(e => e.AcSuprDept, "ix_FK_acSuprDept").HasFillFactor(70);

            entity.HasIndex(e => e.AnSuppClerk, "ix_FK_anSuppClerk").HasFillFactor(100);

            // Indexes the second name column. It is an nvarchar(255) per the property mapping
            // below, so each index entry can be up to 510 bytes of key data.
            entity.HasIndex(e => e.AcName2, "ix_the_setsubj_name_alternative").HasFillFactor(70);

            // AcPin is nvarchar(11) with no default and no IsRequired, so the index can hold NULL
            // keys, and several rows with NULL are allowed because the index is not unique.
            entity.HasIndex(e => e.AcPin, "ix_the_setsubj_pin").HasFillFactor(70);

            // The key column is nvarchar(30). The self-referencing foreign keys below (AcDeptMuni,
            // AcPayer, AcPayerS, AcSuprCommune and others) are also declared with length 30,
            // matching this key.
            entity.Property(e => e.AcSubject)
                .HasMaxLength(30)
                .HasDefaultValueSql("('')")
                .HasColumnName("acSubject");
            // With no IsRequired and no default, whether this column allows NULL depends on the
            // CLR property's nullability. Unicode is left at its default, so a string here maps to
            // nvarchar(13).
            entity.Property(e => e.AcAcctClaim)
                .HasMaxLength(13)
                .HasColumnName("acAcctClaim");
            entity.Property(e => e.AcAcctExpense)
                .HasMaxLength(13)
                .HasColumnName("acAcctExpense");
            // The column name is spelled acAcctGLOpen, which differs in case from the property
            // name. HasColumnName is what keeps the mapping correct, so it has to be kept if the
            // property is renamed.
            entity.Property(e => e.AcAcctGlopen)
                .HasMaxLength(13)
                .HasDefaultValueSql("('')")
                .HasColumnName("acAcctGLOpen");
            entity.Property(e => e.AcAcctIncome)
                .HasMaxLength(13)
                .HasColumnName("acAcctIncome");
            entity.Property(e => e.AcAcctOblig)
                .HasMaxLength(13)
                .HasColumnName("acAcctOblig");
            entity.Property(e => e.AcAcctRebateExtra)
                .HasMaxLength(13)
                .HasColumnName("acAcctRebateExtra");
            // HasDefaultValueSql makes EF Core omit the column from an INSERT when the property
            // still holds its CLR default. For example, a new subject with AcActive left null is
            // inserted with 'T'. On UPDATE the value is always sent, so setting it to null then
            // fails against the NOT NULL column.
            entity.Property(e => e.AcActive)
                .IsRequired()
                .HasMaxLength(1)
                .IsUnicode(false)
                .IsFixedLength()
                .HasDefaultValueSql("('T')")
                .HasColumnName("acActive");
            entity.Property(e => e.AcActiveContacts)
                .HasMaxLength(1)
                .IsUnicode(false)
                .IsFixedLength()
                .HasDefaultValueSql("('T')")
                .HasColumnName("acActiveContacts");
            entity.Property(e => e.AcActivityCode)
                .HasMaxLength(15)
                .HasDefaultValueSql("('')")
                .HasColumnName("acActivityCode");
            entity.Property(e => e.AcAddress)
                .HasMaxLength(256)
                .HasDefaultValueSql("('')")
                .HasColumnName("acAddress");
            entity.Property(e => e.AcAssortment)
                .HasMaxLength(1)
                .IsUnicode(false)
                .IsFixedLength()
                .HasDefaultValueSql("('F')")
                .HasColumnName("acAssortment");
            entity.Property(e => e.AcAtwarehouse)
                .HasMaxLength(1)
                .IsUnicode(false)
                .IsFixedLength()
                .HasDefaultValueSql("('F')")
                .HasColumnName("acATWarehouse");
            entity.Property(e => e.AcBank)
                .HasMaxLength(1)
                .IsUnicode(false)
                .IsFixedLength()
                .HasDefaultValueSql("('F')")
                .HasColumnName("acBank");
            // IsUnicode is not set to false, so this is nchar(7). A value shorter than seven
            // characters is padded with trailing spaces when stored.
            entity.Property(e => e.AcBankCode)
                .HasMaxLength(7)
                .IsFixedLength()
                .HasDefaultValueSql("('')")
                .HasColumnName("acBankCode");
            entity.Property(e => e.AcBranch)
                .HasMaxLength(1)
                .IsUnicode(false)
                .IsFixedLength()
                .HasDefaultValueSql("('F')")
                .HasColumnName("acBranch");
            // AcBranchForm is fixed-length nchar(3) with no database default. An insert that
            // leaves it unset stores NULL if the column allows it.
            entity.Property(e => e.AcBranchForm)
                .HasMaxLength(3)
                .IsFixedLength()
                .HasColumnName("acBranchForm");
            // This one-character flag has a database default that differs from the 'T'/'F'
            // defaults of its neighbours. An insert that leaves it unset therefore does not get
            // one of those letters.
            entity.Property(e => e.AcBudgetUser)
                .HasMaxLength(1)
                .IsUnicode(false)
                .IsFixedLength()
                .HasDefaultValueSql("('')")
                .HasColumnName("acBudgetUser");
            entity.Property(e => e.AcBuyer)
                .HasMaxLength(1)
                .IsUnicode(false)
                .IsFixedLength()
                .HasDefaultValueSql("('T')")
                .HasColumnName("acBuyer");
            entity.Property(e => e.AcBuyerCalcInvoOutFallDue)
                .HasMaxLength(1)
                .IsUnicode(false)
                .IsFixedLength()
                .HasDefaultValueSql("('')")
                .HasColumnName("acBuyerCalcInvoOutFallDue");
            entity.Property(e => e.AcBuyerLimitCtrl)
                .HasMaxLength(1)
                .IsUnicode(false)
                .IsFixedLength()
                .HasDefaultValueSql("('F')")
                .HasColumnName("acBuyerLimitCtrl");
            // As a fixed-length nchar(20), a two-character code is stored followed by 18 spaces.
            // SQL Server ignores trailing spaces in = comparisons, but values read back into .NET
            // still contain the padding.
            entity.Property(e => e.AcCode)
                .HasMaxLength(20)
                .IsFixedLength()
                .HasDefaultValueSql("('')")
                .HasColumnName("acCode");
            // AcCountry is nvarchar(60) and is the foreign key of the AcCountryNavigation
            // relationship below. A non-null value must match the principal's primary key.
            entity.Property(e => e.AcCountry)
                .HasMaxLength(60)
                .HasDefaultValueSql("('')")
                .HasColumnName("acCountry");
            entity.Property(e => e.AcCreatePayOrd)
                .HasMaxLength(1)
                .IsUnicode(false)
                .IsFixedLength()
                .HasDefaultValueSql("('T')")
                .HasColumnName("acCreatePayOrd");
            entity.Property(e => e.AcCurrency)
                .HasMaxLength(3)
                .HasDefaultValueSql("('')")
                .HasColumnName("acCurrency");
            entity.Property(e => e.AcDelivery)
                .HasMaxLength(2)
                .HasDefaultValueSql("('')")
                .HasColumnName("acDelivery");
            // AcDept is char(1) with default 'F' and is the leading column of the iHE_SetSubj_Dept
            // composite index.
            entity.Property(e => e.AcDept)
                .HasMaxLength(1)
                .IsUnicode(false)
                .IsFixedLength()
                .HasDefaultValueSql("('F')")
                .HasColumnName("acDept");
            // AcDeptMuni is nvarchar(30), the same length as the AcSubject key, and is the foreign
            // key of AcDeptMuniNavigation below.
            entity.Property(e => e.AcDeptMuni)
                .HasMaxLength(30)
                .HasDefaultValueSql("('')")
                .HasColumnName("acDeptMuni");
            entity.Property(e => e.AcDeptRegNo)
                .HasMaxLength(3)
                .HasDefaultValueSql("('')")
                .HasColumnName("acDeptRegNo");
            entity.Property(e => e.AcDispDoc)
                .HasMaxLength(1)
                .IsUnicode(false)
                .IsFixedLength()
                .HasDefaultValueSql("('F')")
                .HasColumnName("acDispDoc");
            entity.Property(e => e.AcDontSendReminders)
                .HasMaxLength(1)
                .IsUnicode(false)
                .IsFixedLength()
                .HasDefaultValueSql("('F')")
                .HasColumnName("acDontSendReminders");
            entity.Property(e => e.AcEslogContractCt)
                .HasMaxLength(1)
                .IsUnicode(false)
                .IsFixedLength()
                .HasDefaultValueSql("('F')")
                .HasColumnName("acEslogContractCT");
            entity.Property(e => e.AcExciseNumber)
                .HasMaxLength(20)
                .HasDefaultValueSql("('')")
                .HasColumnName("acExciseNumber");
            // AcFax and AcPhone are fixed-length nchar(20), so stored numbers come back padded
            // with spaces up to 20 characters.
            entity.Property(e => e.AcFax)
                .HasMaxLength(20)
                .IsFixedLength()
                .HasDefaultValueSql("('')")
                .HasColumnName("acFax");
            // AcFieldSa through AcFieldSj are ten identical nvarchar(255) columns with the same
            // default. The ten decimal columns AnFieldNa–AnFieldNj and the four datetime columns
            // AdFieldDa–AdFieldDd below follow the same naming.
            entity.Property(e => e.AcFieldSa)
                .HasMaxLength(255)
                .HasDefaultValueSql("('')")
                .HasColumnName("acFieldSA");
            entity.Property(e => e.AcFieldSb)
                .HasMaxLength(255)
                .HasDefaultValueSql("('')")
                .HasColumnName("acFieldSB");
            entity.Property(e => e.AcFieldSc)
                .HasMaxLength(255)
                .HasDefaultValueSql("('')")
                .HasColumnName("acFieldSC");
            entity.Property(e => e.AcFieldSd)
                .HasMaxLength(255)
                .HasDefaultValueSql("('')")
                .HasColumnName("acFieldSD");
            entity.Property(e => e.AcFieldSe)
                .HasMaxLength(255)
                .HasDefaultValueSql("('')")
                .HasColumnName("acFieldSE");
            entity.Property(e => e.AcFieldSf)
                .HasMaxLength(255)
                .HasDefaultValueSql("('')")
                .HasColumnName("acFieldSF");
            entity.Property(e => e.AcFieldSg)
                .HasMaxLength(255)
                .HasDefaultValueSql("('')")
                .HasColumnName("acFieldSG");
            entity.Property(e => e.AcFieldSh)
                .HasMaxLength(255)
                .HasDefaultValueSql("('')")
                .HasColumnName("acFieldSH");
            entity.Property(e => e.AcFieldSi)
                .HasMaxLength(255)
                .HasDefaultValueSql("('')")
                .HasColumnName("acFieldSI");
            entity.Property(e => e.AcFieldSj)
                .HasMaxLength(255)
                .HasDefaultValueSql("('')")
                .HasColumnName("acFieldSJ");
            // AcFiscalNo is nchar(9) with no default, so an insert without it stores NULL where
            // the column allows it.
            entity.Property(e => e.AcFiscalNo)
                .HasMaxLength(9)
                .IsFixedLength()
                .HasColumnName("acFiscalNo");
            // AcGln is nchar(13) with no default. A shorter value is space-padded to 13
            // characters.
            entity.Property(e => e.AcGln)
                .HasMaxLength(13)
                .IsFixedLength()
                .HasColumnName("acGLN");
            // The database column is acHTTPPath, in a different case from the property name, so
            // the HasColumnName string must stay as written.
            entity.Property(e => e.AcHttppath)
                .HasMaxLength(255)
                .HasDefaultValueSql("('')")
                .HasColumnName("acHTTPPath");
            entity.Property(e => e.AcIbanprefix)
                .HasMaxLength(2)
                .IsFixedLength()
                .HasDefaultValueSql("('')")
                .HasColumnName("acIBANprefix");
            entity.Property(e => e.AcInstitution)
                .HasMaxLength(1)
                .IsUnicode(false)
                .IsFixedLength()
                .HasDefaultValueSql("('F')")
                .HasColumnName("acInstitution");
            entity.Property(e => e.AcIntrstsBuyer)
                .HasMaxLength(1)
                .IsUnicode(false)
                .IsFixedLength()
                .HasDefaultValueSql("('T')")
                .HasColumnName("acIntrstsBuyer");
            entity.Property(e => e.AcIntrstsSupplier)
                .HasMaxLength(1)
                .IsUnicode(false)
                .IsFixedLength()
                .HasDefaultValueSql("('T')")
                .HasColumnName("acIntrstsSupplier");
            // The column name acJIBCode differs in case from the property name. This is
            // nvarchar(20) with a database default.
            entity.Property(e => e.AcJibcode)
                .HasMaxLength(20)
                .HasDefaultValueSql("('')")
                .HasColumnName("acJIBCode");
            entity.Property(e => e.AcLocComm)
                .HasMaxLength(1)
                .IsUnicode(false)
                .IsFixedLength()
                .HasDefaultValueSql("('F')")
                .HasColumnName("acLocComm");
            entity.Property(e => e.AcLoyaltyPrefix)
                .HasMaxLength(3)
                .IsFixedLength()
                .HasDefaultValueSql("('')")
                .HasColumnName("acLoyaltyPrefix");
            entity.Property(e => e.AcMunicipCode)
                .HasMaxLength(5)
                .IsFixedLength()
                .HasDefaultValueSql("('')")
                .HasColumnName("acMunicipCode");
            entity.Property(e => e.AcMunicipCreditor)
                .HasMaxLength(30)
                .HasDefaultValueSql("('')")
                .HasColumnName("acMunicipCreditor");
            // nvarchar(30) with a default. It has no index and no relationship in this mapping.
            entity.Property(e => e.AcRotationNumber)
                .HasMaxLength(30)
                .HasDefaultValueSql("('')")
                .HasColumnName("acRotationNumber");
            // 4000 is the largest length SQL Server allows for nvarchar before nvarchar(max). This
            // column has no default, so it is NULL on insert unless set.
            entity.Property(e => e.AcConsignee)
                .HasMaxLength(4000)
                .HasColumnName("acConsignee");
            entity.Property(e => e.AcIdentList)
                .HasMaxLength(4000)
                .HasColumnName("acIdentList");
            // No length is configured for this column or the two after it. On SQL Server a string
            // property without a max length maps to nvarchar(max). The database default is applied
            // only when EF Core omits the column on insert.
            entity.Property(e => e.AcLnkDocFill)
                .HasDefaultValueSql("('')")
                .HasColumnName("acLnkDocFill");
            entity.Property(e => e.AcOurItemName)
                .HasDefaultValueSql("('')")
                .HasColumnName("acOurItemName");
            entity.Property(e => e.AcSearchItemCode)
                .HasDefaultValueSql("('')")
                .HasColumnName("acSearchItemCode");
            entity.Property(e => e.AcMunicipality)
                .HasMaxLength(1)
                .IsUnicode(false)
                .IsFixedLength()
                .HasDefaultValueSql("('F')")
                .HasColumnName("acMunicipality");
            entity.Property(e => e.AcName2)
                .HasMaxLength(255)
                .HasDefaultValueSql("('')")
                .HasColumnName("acName2");
            entity.Property(e => e.AcName3)
                .HasMaxLength(255)
                .HasDefaultValueSql("('')")
                .HasColumnName("acName3");
            // AcNaturalPerson is a required char(1) with default 'F'. A null property on a new
            // entity is left out of the INSERT, so the row gets 'F' and does not violate NOT NULL.
            entity.Property(e => e.AcNaturalPerson)
                .IsRequired()
                .HasMaxLength(1)
                .IsUnicode(false)
                .IsFixedLength()
                .HasDefaultValueSql("('F')")
                .HasColumnName("acNaturalPerson");
            entity.Property(e => e.AcNcc)
                .HasMaxLength(13)
                .HasDefaultValueSql("('')")
                .HasColumnName("acNCC");
            entity.Property(e => e.AcNoExciseCalc)
                .HasMaxLength(1)
                .IsUnicode(false)
                .IsFixedLength()
                .HasDefaultValueSql("('F')")
                .HasColumnName("acNoExciseCalc");
            // Only the column name is set, so the type and nullability follow conventions for the
            // CLR property.
            entity.Property(e => e.AcNote)
                .HasColumnName("acNote");
            entity.Property(e => e.AcPac)
                .HasMaxLength(6)
                .IsFixedLength()
                .HasColumnName("acPAC");
            entity.Property(e => e.AcParity)
                .HasMaxLength(3)
                .HasDefaultValueSql("('')")
                .HasColumnName("acParity");
            entity.Property(e => e.AcParityPost)
                .HasMaxLength(13)
                .HasDefaultValueSql("('')")
                .HasColumnName("acParityPost");
            entity.Property(e => e.AcParityType)
                .HasMaxLength(1)
                .IsUnicode(false)
                .IsFixedLength()
                .HasDefaultValueSql("('')")
                .HasColumnName("acParityType");
            entity.Property(e => e.AcPayLoc)
                .HasMaxLength(3)
                .IsFixedLength()
                .HasDefaultValueSql("('')")
                .HasColumnName("acPayLoc");
            entity.Property(e => e.AcPayMethod)
                .HasMaxLength(3)
                .HasDefaultValueSql("('')")
                .HasColumnName("acPayMethod");
            // A one-character default in an nchar(2) column is stored padded: the default '9' is
            // saved as '9' followed by one space.
            entity.Property(e => e.AcPayOrdPriorty)
                .HasMaxLength(2)
                .IsFixedLength()
                .HasDefaultValueSql("('9')")
                .HasColumnName("acPayOrdPriorty");
            entity.Property(e => e.AcPayer)
                .HasMaxLength(30)
                .HasDefaultValueSql("('')")
                .HasColumnName("acPayer");
            // AcPayerS is a second nvarchar(30) payer reference, separate from AcPayer. It has its
            // own relationship (AcPayerSNavigation) below.
            entity.Property(e => e.AcPayerS)
                .HasMaxLength(30)
                .HasDefaultValueSql("('')")
                .HasColumnName("acPayerS");
            entity.Property(e => e.AcPerInv)
                .HasMaxLength(3)
                .HasDefaultValueSql("('')")
                .HasColumnName("acPerInv");
            entity.Property(e => e.AcPermitLumpCompen)
                .HasMaxLength(30)
                .HasColumnName("acPermitLumpCompen");
            entity.Property(e => e.AcPhone)
                .HasMaxLength(20)
                .IsFixedLength()
                .HasDefaultValueSql("('')")
                .HasColumnName("acPhone");
            // AcPin has no default and is the column of the ix_the_setsubj_pin index.
            entity.Property(e => e.AcPin)
                .HasMaxLength(11)
                .HasColumnName("acPIN");
            // AcPincodePrefix is required and is the foreign key of a relationship whose principal
            // key is AcVatcodePrefix, not the principal's primary key. A non-null value must match
            // an existing principal row's AcVatcodePrefix.
            entity.Property(e => e.AcPincodePrefix)
                .IsRequired()
                .HasMaxLength(3)
                .HasDefaultValueSql("('')")
                .HasColumnName("acPINCodePrefix");
            entity.Property(e => e.AcPost)
                .HasMaxLength(13)
                .HasDefaultValueSql("('')")
                .HasColumnName("acPost");
            // The default '0' is a character in a char(1) column, not a number. Comparisons in
            // code must use the string "0".
            entity.Property(e => e.AcPriceCalcMethod)
                .HasMaxLength(1)
                .IsUnicode(false)
                .IsFixedLength()
                .HasDefaultValueSql("('0')")
                .HasColumnName("acPriceCalcMethod");
            entity.Property(e => e.AcPriceRate)
                .HasMaxLength(1)
                .IsUnicode(false)
                .IsFixedLength()
                .HasDefaultValueSql("('1')")
                .HasColumnName("acPriceRate");
            entity.Property(e => e.AcRegNo)
                .HasMaxLength(20)
                .IsFixedLength()
                .HasDefaultValueSql("('')")
                .HasColumnName("acRegNo");
            entity.Property(e => e.AcRegion)
                .HasMaxLength(1)
                .IsUnicode(false)
                .IsFixedLength()
                .HasDefaultValueSql("('F')")
                .HasColumnName("acRegion");
            // AcRemindersSendType is required, with default 'P'. An unset value on insert becomes
            // 'P'.
            entity.Property(e => e.AcRemindersSendType)
                .IsRequired()
                .HasMaxLength(1)
                .IsUnicode(false)
                .IsFixedLength()
                .HasDefaultValueSql("('P')")
                .HasColumnName("acRemindersSendType");
            entity.Property(e => e.AcRetail)
                .HasMaxLength(1)
                .IsUnicode(false)
                .IsFixedLength()
                .HasDefaultValueSql("('F')")
                .HasColumnName("acRetail");
            // AcRsbainDistrikt and AcRsbainDistriktBuyer share the default 'K', but only the
            // second is marked IsRequired. The first may be NULL when the CLR type allows it.
            entity.Property(e => e.AcRsbainDistrikt)
                .HasMaxLength(1)
                .IsUnicode(false)
                .IsFixedLength()
                .HasDefaultValueSql("('K')")
                .HasColumnName("acRSBAInDistrikt");
            entity.Property(e => e.AcRsbainDistriktBuyer)
                .IsRequired()
                .HasMaxLength(1)
                .IsUnicode(false)
                .IsFixedLength()
                .HasDefaultValueSql("('K')")
                .HasColumnName("acRSBAInDistriktBuyer");
            entity.Property(e => e.AcSchool)
                .HasMaxLength(1)
                .IsUnicode(false)
                .IsFixedLength()
                .HasDefaultValueSql("('F')")
                .HasColumnName("acSchool");
            entity.Property(e => e.AcSeparSaleCalc)
                .HasMaxLength(1)
                .IsUnicode(false)
                .IsFixedLength()
                .HasDefaultValueSql("('F')")
                .HasColumnName("acSeparSaleCalc");
            // nvarchar(2), indexed as idx_tHE_SetSubj_21.
            entity.Property(e => e.AcSetOfInterestRates)
                .HasMaxLength(2)
                .HasDefaultValueSql("('')")
                .HasColumnName("acSetOfInterestRates");
            // AcSkis and AcSkis2 are nvarchar(7), the same length as the AcSkis key of
            // THeSetSubjCis mapped below. No relationship between the two entities is configured
            // in this method.
            entity.Property(e => e.AcSkis)
                .HasMaxLength(7)
                .HasDefaultValueSql("('')")
                .HasColumnName("acSKIS");
            entity.Property(e => e.AcSkis2)
                .HasMaxLength(7)
                .HasDefaultValueSql("('')")
                .HasColumnName("acSKIS2");
            // As nchar(400), every row stores 400 characters (800 bytes) for this column, whatever
            // the length of its value. Each entry of the idx_tHE_SetSubj_8 index on it carries the
            // same padded width.
            entity.Property(e => e.AcStatement)
                .HasMaxLength(400)
                .IsFixedLength()
                .HasDefaultValueSql("('')")
                .HasColumnName("acStatement");
            entity.Property(e => e.AcStockInMinus)
                .HasMaxLength(1)
                .IsUnicode(false)
                .IsFixedLength()
                .HasDefaultValueSql("('F')")
                .HasColumnName("acStockInMinus");
            // Unlike the one-character flags around it, this column does not call IsFixedLength,
            // so it maps to varchar(1) rather than char(1).
            entity.Property(e => e.AcWarehouseStockNotInQty)
                .HasMaxLength(1)
                .IsUnicode(false)
                .HasDefaultValueSql("('F')")
                .HasColumnName("acWarehouseStockNotInQty");
            // AcStockManage defaults to '0'. It is the second column of IX_tHE_SetSubj_Warehouse
            // and the first of iHE_SetSubj_StockManageName.
            entity.Property(e => e.AcStockManage)
                .HasMaxLength(1)
                .IsUnicode(false)
                .IsFixedLength()
                .HasDefaultValueSql("('0')")
                .HasColumnName("acStockManage");
            // AcStockRetailValue and AcStockValue default to the character '0' and are part of the
            // five-column stock index above.
            entity.Property(e => e.AcStockRetailValue)
                .HasMaxLength(1)
                .IsUnicode(false)
                .IsFixedLength()
                .HasDefaultValueSql("('0')")
                .HasColumnName("acStockRetailValue");
            entity.Property(e => e.AcStockValue)
                .HasMaxLength(1)
                .IsUnicode(false)
                .IsFixedLength()
                .HasDefaultValueSql("('0')")
                .HasColumnName("acStockValue");
            entity.Property(e => e.AcSubUnit)
                .HasMaxLength(1)
                .IsUnicode(false)
                .IsFixedLength()
                .HasDefaultValueSql("('F')")
                .HasColumnName("acSubUnit");
            // The sub-unit columns mix fixed and variable lengths: AcSubUnitCode is nchar(4),
            // AcSubUnitRegNo is nchar(10) with no default, and AcSubUnitTaxCode is nvarchar(10).
            entity.Property(e => e.AcSubUnitCode)
                .HasMaxLength(4)
                .IsFixedLength()
                .HasDefaultValueSql("('')")
                .HasColumnName("acSubUnitCode");
            entity.Property(e => e.AcSubUnitRegNo)
                .HasMaxLength(10)
                .IsFixedLength()
                .HasColumnName("acSubUnitRegNo");
            entity.Property(e => e.AcSubUnitTaxCode)
                .HasMaxLength(10)
                .HasDefaultValueSql("('')")
                .HasColumnName("acSubUnitTaxCode");
            // AcSubjTypeBuyer and AcSubjTypeSupp are nvarchar(16) and have ix_FK_ indexes, but no
            // relationship is configured for them here.
            entity.Property(e => e.AcSubjTypeBuyer)
                .HasMaxLength(16)
                .HasDefaultValueSql("('')")
                .HasColumnName("acSubjTypeBuyer");
            entity.Property(e => e.AcSubjTypeSupp)
                .HasMaxLength(16)
                .HasDefaultValueSql("('')")
                .HasColumnName("acSubjTypeSupp");
            // The columns prefixed AcSupp mirror the buyer-side settings above, such as
            // AcCurrency, AcDelivery, AcParity and AcPayMethod, and repeat their lengths: 3, 2, 3
            // and 3.
            entity.Property(e => e.AcSuppCurr)
                .HasMaxLength(3)
                .HasDefaultValueSql("('')")
                .HasColumnName("acSuppCurr");
            entity.Property(e => e.AcSuppDelivery)
                .HasMaxLength(2)
                .HasDefaultValueSql("('')")
                .HasColumnName("acSuppDelivery");
            entity.Property(e => e.AcSuppParity)
                .HasMaxLength(3)
                .HasDefaultValueSql("('')")
                .HasColumnName("acSuppParity");
            entity.Property(e => e.AcSuppParityPost)
                .HasMaxLength(13)
                .HasDefaultValueSql("('')")
                .HasColumnName("acSuppParityPost");
            entity.Property(e => e.AcSuppParityType)
                .HasMaxLength(1)
                .IsUnicode(false)
                .IsFixedLength()
                .HasDefaultValueSql("('')")
                .HasColumnName("acSuppParityType");
            entity.Property(e => e.AcSuppPayMet)
                .HasMaxLength(3)
                .HasDefaultValueSql("('')")
                .HasColumnName("acSuppPayMet");
            entity.Property(e => e.AcSuppPerInv)
                .HasMaxLength(3)
                .HasDefaultValueSql("('')")
                .HasColumnName("acSuppPerInv");
            entity.Property(e => e.AcSuppPriceCalcMet)
                .HasMaxLength(1)
                .IsUnicode(false)
                .IsFixedLength()
                .HasDefaultValueSql("('0')")
                .HasColumnName("acSuppPriceCalcMet");
            // AcSuppSaleMet defaults to 'D', while the buyer-side AcWayOfSale below defaults to
            // 'Z'.
            entity.Property(e => e.AcSuppSaleMet)
                .HasMaxLength(1)
                .IsUnicode(false)
                .IsFixedLength()
                .HasDefaultValueSql("('D')")
                .HasColumnName("acSuppSaleMet");
            entity.Property(e => e.AcSuppStatement)
                .HasMaxLength(4)
                .HasDefaultValueSql("('')")
                .HasColumnName("acSuppStatement");
            // nchar(10), so stored values are space-padded to ten characters.
            entity.Property(e => e.AcSuppYearStatement)
                .HasMaxLength(10)
                .IsFixedLength()
                .HasDefaultValueSql("('')")
                .HasColumnName("acSuppYearStatement");
            entity.Property(e => e.AcSupplier)
                .HasMaxLength(1)
                .IsUnicode(false)
                .IsFixedLength()
                .HasDefaultValueSql("('T')")
                .HasColumnName("acSupplier");
            entity.Property(e => e.AcSuprCommune)
                .HasMaxLength(30)
                .HasDefaultValueSql("('')")
                .HasColumnName("acSuprCommune");
            entity.Property(e => e.AcSuprDept)
                .HasMaxLength(30)
                .HasDefaultValueSql("('')")
                .HasColumnName("acSuprDept");
            // nchar(12). A shorter code is stored with trailing spaces up to 12 characters.
            entity.Property(e => e.AcSwiftcode)
                .HasMaxLength(12)
                .IsFixedLength()
                .HasDefaultValueSql("('')")
                .HasColumnName("acSWIFTCode");
            entity.Property(e => e.AcUser)
                .HasMaxLength(1)
                .IsUnicode(false)
                .IsFixedLength()
                .HasDefaultValueSql("('F')")
                .HasColumnName("acUser");
            // AcVatcodePrefix is nvarchar(3), the same length as AcPincodePrefix. Both are foreign
            // keys to the principal's AcVatcodePrefix alternate key.
            entity.Property(e => e.AcVatcodePrefix)
                .HasMaxLength(3)
                .HasDefaultValueSql("('')")
                .HasColumnName("acVATCodePrefix");
            // AcVatpayRealSupp is a required char(1) with default 'F', so on insert a null becomes
            // 'F'.
            entity.Property(e => e.AcVatpayRealSupp)
                .IsRequired()
                .HasMaxLength(1)
                .IsUnicode(false)
                .IsFixedLength()
                .HasDefaultValueSql("('F')")
                .HasColumnName("acVATPayRealSupp");
            entity.Property(e => e.AcVeterinarian)
                .HasMaxLength(1)
                .IsUnicode(false)
                .IsFixedLength()
                .HasDefaultValueSql("('F')")
                .HasColumnName("acVeterinarian");
            entity.Property(e => e.AcWarehouse)
                .HasMaxLength(1)
                .IsUnicode(false)
                .IsFixedLength()
                .HasDefaultValueSql("('F')")
                .HasColumnName("acWarehouse");
            entity.Property(e => e.AcWarehouseCapacityUm)
                .HasMaxLength(3)
                .IsFixedLength()
                .HasDefaultValueSql("('')")
                .HasColumnName("acWarehouseCapacityUM");
            // AcWayOfSale is a char(1) whose default is 'Z'.
            entity.Property(e => e.AcWayOfSale)
                .HasMaxLength(1)
                .IsUnicode(false)
                .IsFixedLength()
                .HasDefaultValueSql("('Z')")
                .HasColumnName("acWayOfSale");
            entity.Property(e => e.AcWorker)
                .HasMaxLength(1)
                .IsUnicode(false)
                .IsFixedLength()
                .HasDefaultValueSql("('F')")
                .HasColumnName("acWorker");
            entity.Property(e => e.AcXmldocCript)
                .HasMaxLength(1)
                .IsUnicode(false)
                .IsFixedLength()
                .HasDefaultValueSql("('F')")
                .HasColumnName("acXMLDocCript");
            entity.Property(e => e.AcXmldocSign)
                .HasMaxLength(1)
                .IsUnicode(false)
                .IsFixedLength()
                .HasDefaultValueSql("('F')")
                .HasColumnName("acXMLDocSign");
            // The column name acXMLGLNNo differs in case from the property. This is nvarchar(35).
            entity.Property(e => e.AcXmlglnno)
                .HasMaxLength(35)
                .HasDefaultValueSql("('')")
                .HasColumnName("acXMLGLNNo");
            // AcYearStatement is nchar(30), while the supplier counterpart AcSuppYearStatement is
            // nchar(10).
            entity.Property(e => e.AcYearStatement)
                .HasMaxLength(30)
                .IsFixedLength()
                .HasDefaultValueSql("('')")
                .HasColumnName("acYearStatement");
            // nchar(6) with default '1.6', so the default is stored as '1.6' followed by three
            // spaces. Code comparing this value in .NET must trim it or account for the padding.
            entity.Property(e => e.AceSlogVer)
                .HasMaxLength(6)
                .IsFixedLength()
                .HasDefaultValueSql("('1.6')")
                .HasColumnName("aceSlogVer");
            // datetime keeps about 3 ms precision, and values are rounded to increments of .000,
            // .003 or .007 seconds. There is no default, so the column is NULL unless set.
            entity.Property(e => e.AdAnafcheckDate)
                .HasColumnType("datetime")
                .HasColumnName("adANAFCheckDate");
            // smalldatetime stores values only to the minute and has a narrower date range than
            // datetime. Seconds are rounded when stored, and values outside its range fail on
            // save.
            entity.Property(e => e.AdDateInvent)
                .HasColumnType("smalldatetime")
                .HasColumnName("adDateInvent");
            entity.Property(e => e.AdDateLimit)
                .HasColumnType("smalldatetime")
                .HasColumnName("adDateLimit");
            entity.Property(e => e.AdDateState)
                .HasColumnType("smalldatetime")
                .HasColumnName("adDateState");
            entity.Property(e => e.AdFieldDa)
                .HasColumnType("datetime")
                .HasColumnName("adFieldDA");
            entity.Property(e => e.AdFieldDb)
                .HasColumnType("datetime")
                .HasColumnName("adFieldDB");
            entity.Property(e => e.AdFieldDc)
                .HasColumnType("datetime")
                .HasColumnName("adFieldDC");
            entity.Property(e => e.AdFieldDd)
                .HasColumnType("datetime")
                .HasColumnName("adFieldDD");
            entity.Property(e => e.AdSuppDateLim)
                .HasColumnType("smalldatetime")
                .HasColumnName("adSuppDateLim");
            entity.Property(e => e.AdSuppDateSta)
                .HasColumnType("smalldatetime")
                .HasColumnName("adSuppDateSta");
            // getdate() is evaluated only when a row is inserted without this column. Later
            // updates do not refresh AdTimeChg unless the code sets it.
            entity.Property(e => e.AdTimeChg)
                .HasColumnType("datetime")
                .HasDefaultValueSql("(getdate())")
                .HasColumnName("adTimeChg");
            // AdTimeIns gets the server's local time from getdate() when the insert leaves it
            // unset.
            entity.Property(e => e.AdTimeIns)
                .HasColumnType("datetime")
                .HasDefaultValueSql("(getdate())")
                .HasColumnName("adTimeIns");
            // decimal(5, 2) holds values up to 999.99. A value with more integer digits cannot be
            // saved, and extra fraction digits are rounded to two places.
            entity.Property(e => e.AnAllowedInvShort)
                .HasColumnType("decimal(5, 2)")
                .HasColumnName("anAllowedInvShort");
            // The default 0 matters only when EF Core omits the column on insert. For a
            // non-nullable int, 0 is also the CLR default, so the stored result is 0 either way.
            entity.Property(e => e.AnClerk)
                .HasDefaultValueSql("((0))")
                .HasColumnName("anClerk");
            entity.Property(e => e.AnContactPrsnB)
                .HasDefaultValueSql("((0))")
                .HasColumnName("anContactPrsnB");
            entity.Property(e => e.AnContactPrsnS)
                .HasDefaultValueSql("((0))")
                .HasColumnName("anContactPrsnS");
            // Only the column name is set. The SQL type comes from the CLR type by convention, and
            // there is no database default.
            entity.Property(e => e.AnDaysForPayment)
                .HasColumnName("anDaysForPayment");
            // decimal(19, 6) leaves 13 digits before the decimal point and 6 after. For example,
            // 1234.5678901 is stored as 1234.567890.
            entity.Property(e => e.AnFieldNa)
                .HasColumnType("decimal(19, 6)")
                .HasColumnName("anFieldNA");
            entity.Property(e => e.AnFieldNb)
                .HasColumnType("decimal(19, 6)")
                .HasColumnName("anFieldNB");
            entity.Property(e => e.AnFieldNc)
                .HasColumnType("decimal(19, 6)")
                .HasColumnName("anFieldNC");
            entity.Property(e => e.AnFieldNd)
                .HasColumnType("decimal(19, 6)")
                .HasColumnName("anFieldND");
            entity.Property(e => e.AnFieldNe)
                .HasColumnType("decimal(19, 6)")
                .HasColumnName("anFieldNE");
            entity.Property(e => e.AnFieldNf)
                .HasColumnType("decimal(19, 6)")
                .HasColumnName("anFieldNF");
            entity.Property(e => e.AnFieldNg)
                .HasColumnType("decimal(19, 6)")
                .HasColumnName("anFieldNG");
            entity.Property(e => e.AnFieldNh)
                .HasColumnType("decimal(19, 6)")
                .HasColumnName("anFieldNH");
            entity.Property(e => e.AnFieldNi)
                .HasColumnType("decimal(19, 6)")
                .HasColumnName("anFieldNI");
            entity.Property(e => e.AnFieldNj)
                .HasColumnType("decimal(19, 6)")
                .HasColumnName("anFieldNJ");
            // If AnInstalmentNo is a non-nullable int, 0 is its CLR default, so EF Core leaves the
            // column out of the INSERT and the row gets -1. A deliberate 0 on a new entity
            // therefore does not survive insertion. A nullable property avoids this.
            entity.Property(e => e.AnInstalmentNo)
                .HasDefaultValueSql("((-1))")
                .HasColumnName("anInstalmentNo");
            entity.Property(e => e.AnKm)
                .HasColumnName("anKm");
            // decimal(19, 14) allows five integer digits and 14 fractional ones, so values range
            // up to ±99999.99999999999999. That is wide enough for degrees of latitude or
            // longitude at this precision.
            entity.Property(e => e.AnLatitude)
                .HasColumnType("decimal(19, 14)")
                .HasColumnName("anLatitude");
            // money is a SQL Server fixed-point type with four decimal places. AnLimit has no
            // default.
            entity.Property(e => e.AnLimit)
                .HasColumnType("money")
                .HasColumnName("anLimit");
            entity.Property(e => e.AnLongitude)
                .HasColumnType("decimal(19, 14)")
                .HasColumnName("anLongitude");
            entity.Property(e => e.AnMaxDaysPayDelay)
                .HasDefaultValueSql("((0))")
                .HasColumnName("anMaxDaysPayDelay");
            // The database default is -1, applied only when EF Core omits the column. For a
            // non-nullable decimal, an unset 0 is omitted and becomes -1. decimal(8, 4) limits
            // values to ±9999.9999.
            entity.Property(e => e.AnMaxRebate)
                .HasDefaultValueSql("((-1))")
                .HasColumnType("decimal(8, 4)")
                .HasColumnName("anMaxRebate");
            // AnMinMargin has the same facets as AnMaxRebate: decimal(8, 4) with a database
            // default of -1.
            entity.Property(e => e.AnMinMargin)
                .HasDefaultValueSql("((-1))")
                .HasColumnType("decimal(8, 4)")
                .HasColumnName("anMinMargin");
            entity.Property(e => e.AnOrgColor)
                .HasColumnName("anOrgColor");
            // ValueGeneratedOnAdd tells EF Core that the database supplies AnQid on insert. EF
            // Core does not send a value and reads the generated one back after SaveChanges.
            entity.Property(e => e.AnQid)
                .ValueGeneratedOnAdd()
                .HasColumnName("anQId");
            entity.Property(e => e.AnRebate)
                .HasColumnType("decimal(8, 4)")
                .HasColumnName("anRebate");
            // AnSubjVar1 through AnSubjVar10 share decimal(19, 6) with a database default of 0.
            // The calls are in name order (1, 10, 2, …), which has no effect on the model.
            entity.Property(e => e.AnSubjVar1)
                .HasDefaultValueSql("((0))")
                .HasColumnType("decimal(19, 6)")
                .HasColumnName("anSubjVar1");
            entity.Property(e => e.AnSubjVar10)
                .HasDefaultValueSql("((0))")
                .HasColumnType("decimal(19, 6)")
                .HasColumnName("anSubjVar10");
            entity.Property(e => e.AnSubjVar2)
                .HasDefaultValueSql("((0))")
                .HasColumnType("decimal(19, 6)")
                .HasColumnName("anSubjVar2");
            entity.Property(e => e.AnSubjVar3)
                .HasDefaultValueSql("((0))")
                .HasColumnType("decimal(19, 6)")
                .HasColumnName("anSubjVar3");
            entity.Property(e => e.AnSubjVar4)
                .HasDefaultValueSql("((0))")
                .HasColumnType("decimal(19, 6)")
                .HasColumnName("anSubjVar4");
            entity.Property(e => e.AnSubjVar5)
                .HasDefaultValueSql("((0))")
                .HasColumnType("decimal(19, 6)")
                .HasColumnName("anSubjVar5");
            entity.Property(e => e.AnSubjVar6)
                .HasDefaultValueSql("((0))")
                .HasColumnType("decimal(19, 6)")
                .HasColumnName("anSubjVar6");
            entity.Property(e => e.AnSubjVar7)
                .HasDefaultValueSql("((0))")
                .HasColumnType("decimal(19, 6)")
                .HasColumnName("anSubjVar7");
            entity.Property(e => e.AnSubjVar8)
                .HasDefaultValueSql("((0))")
                .HasColumnType("decimal(19, 6)")
                .HasColumnName("anSubjVar8");
            entity.Property(e => e.AnSubjVar9)
                .HasDefaultValueSql("((0))")
                .HasColumnType("decimal(19, 6)")
                .HasColumnName("anSubjVar9");
            entity.Property(e => e.AnSuppClerk)
                .HasDefaultValueSql("((0))")
                .HasColumnName("anSuppClerk");
            // decimal(19, 6) with no default, the same precision as the numbered AnSubjVar
            // columns.
            entity.Property(e => e.AnSuppDiscount)
                .HasColumnType("decimal(19, 6)")
                .HasColumnName("anSuppDiscount");
            // Like AnInstalmentNo, this column defaults to -1. For a non-nullable int, an insert
            // leaving it at 0 stores -1.
            entity.Property(e => e.AnSuppInstalmentNo)
                .HasDefaultValueSql("((-1))")
                .HasColumnName("anSuppInstalmentNo");
            // money column for the supplier-side limit. It mirrors AnLimit and has no default.
            entity.Property(e => e.AnSuppLimit)
                .HasColumnType("money")
                .HasColumnName("anSuppLimit");
            entity.Property(e => e.AnSuppPayDays)
                .HasColumnName("anSuppPayDays");
            entity.Property(e => e.AnUserChg)
                .HasDefaultValueSql("((0))")
                .HasColumnName("anUserChg");
            entity.Property(e => e.AnUserIns)
                .HasDefaultValueSql("((0))")
                .HasColumnName("anUserIns");
            // decimal(15, 2) allows values up to 9999999999999.99, with a database default of 0.
            entity.Property(e => e.AnWarehouseCapacity)
                .HasDefaultValueSql("((0))")
                .HasColumnType("decimal(15, 2)")
                .HasColumnName("anWarehouseCapacity");
            // AnWorkingDaysInWeek and AnWorkingHours get their SQL types from the CLR properties
            // and have a database default of 0.
            entity.Property(e => e.AnWorkingDaysInWeek)
                .HasDefaultValueSql("((0))")
                .HasColumnName("anWorkingDaysInWeek");
            entity.Property(e => e.AnWorkingHours)
                .HasDefaultValueSql("((0))")
                .HasColumnName("anWorkingHours");

            // Each subject references at most one principal through AcCountry, and the principal
            // exposes all such subjects in THeSetSubjAcCountryNavigation. There is no
            // HasPrincipalKey, so AcCountry must match the principal's primary key. There is also
            // no OnDelete, so the delete behaviour is EF Core's default for this relationship's
            // requiredness.
            entity.HasOne(d => d.AcCountryNavigation).WithMany(p => p.THeSetSubjAcCountryNavigation)
                .HasForeignKey(d => d.AcCountry)
                .HasConstraintName("rtHE_SetSubj_tHE_SetCountry_2");

            // The FK columns of this relationship and of AcMunicipCreditor, AcPayer, AcPayerS,
            // AcSuprCommune and AcSuprDept are all 30 characters, matching AcSubject. Each pairs
            // with its own Inverse… collection, so EF Core keeps them as separate relationships
            // and does not merge them.
            entity.HasOne(d => d.AcDeptMuniNavigation).WithMany(p => p.InverseAcDeptMuniNavigation)
                .HasForeignKey(d => d.AcDeptMuni)
                .HasConstraintName("rtHE_SetSubj_tHE_SetSubj_29");

            entity.HasOne(d => d.AcMunicipCreditorNavigation).WithMany(p => p.InverseAcMunicipCreditorNavigation)
                .HasForeignKey(d => d.AcMunicipCreditor)
                .HasConstraintName("rtHE_SetSubj_tHE_SetSubj_30");

            // AcParityPost, AcPost and AcSuppParityPost each map to a distinct collection on their
            // principal side. The distinct navigation pairs are what let EF Core tell these
            // relationships apart.
            entity.HasOne(d => d.AcParityPostNavigation).WithMany(p => p.THeSetSubjAcParityPostNavigations)
                .HasForeignKey(d => d.AcParityPost)
                .HasConstraintName("rtHE_SetSubj_tHE_SetPostCode_19");

            // AcPayer and AcPayerS are configured as two separate relationships with their own
            // navigations and constraint names.
            entity.HasOne(d => d.AcPayerNavigation).WithMany(p => p.InverseAcPayerNavigation)
                .HasForeignKey(d => d.AcPayer)
                .HasConstraintName("rtHE_SetSubj_tHE_SetSubj_10");

            entity.HasOne(d => d.AcPayerSNavigation).WithMany(p => p.InverseAcPayerSNavigation)
                .HasForeignKey(d => d.AcPayerS)
                .HasConstraintName("rtHE_SetSubj_tHE_SetSubj_38");

            // HasPrincipalKey makes AcPincodePrefix reference the principal's AcVatcodePrefix
            // instead of its primary key, and EF Core treats that property as an alternate key.
            // Because AcPincodePrefix is required, this relationship would cascade deletes by
            // default. ClientSetNull instead creates the constraint without a cascading action, so
            // deleting a referenced principal row fails at the database while subjects still point
            // to it.
            entity.HasOne(d => d.AcPincodePrefixNavigation).WithMany(p => p.THeSetSubjAcPincodePrefixNavigation)
                .HasPrincipalKey(p => p.AcVatcodePrefix)
                .HasForeignKey(d => d.AcPincodePrefix)
                .HasConstraintName("rtHE_SetSubj_tHE_SetCountry_33")
                .OnDelete(DeleteBehavior.ClientSetNull);

            // AcPost references the principal's primary key. The constraint is named explicitly so
            // it matches the existing database constraint.
            entity.HasOne(d => d.AcPostNavigation).WithMany(p => p.THeSetSubjAcPostNavigations)
                .HasForeignKey(d => d.AcPost)
                .HasConstraintName("rtHE_SetSubj_tHE_SetPostCode_1");

            // The supplier-side postcode reference, kept separate from AcParityPost by its own
            // navigation and collection.
            entity.HasOne(d => d.AcSuppParityPostNavigation).WithMany(p => p.THeSetSubjAcSuppParityPostNavigations)
                .HasForeignKey(d => d.AcSuppParityPost)
                .HasConstraintName("rtHE_SetSubj_tHE_SetPostCode_21");

            // AcSuprCommune and AcSuprDept are two more 30-character self-style references, each
            // with its own Inverse… collection.
            entity.HasOne(d => d.AcSuprCommuneNavigation).WithMany(p => p.InverseAcSuprCommuneNavigation)
                .HasForeignKey(d => d.AcSuprCommune)
                .HasConstraintName("rtHE_SetSubj_tHE_SetSubj_24");

            entity.HasOne(d => d.AcSuprDeptNavigation).WithMany(p => p.InverseAcSuprDeptNavigation)
                .HasForeignKey(d => d.AcSuprDept)
                .HasConstraintName("rtHE_SetSubj_tHE_SetSubj_25");

            // This relationship uses the same principal key, AcVatcodePrefix, as the
            // AcPincodePrefix relationship above, so both share one alternate key on the
            // principal. No OnDelete is given, so the default delete behaviour for an optional
            // relationship applies.
            entity.HasOne(d => d.AcVatcodePrefixNavigation).WithMany(p => p.THeSetSubjAcVatcodePrefixNavigation)
                .HasPrincipalKey(p => p.AcVatcodePrefix)
                .HasForeignKey(d => d.AcVatcodePrefix)
                .HasConstraintName("rtHE_SetSubj_tHE_SetCountry_23");
        });

        // The key is the seven-character AcSkis code, and AnQid is again a database-generated
        // column that a unique index keeps unique.
        modelBuilder.Entity<THeSetSubjCis>(entity =>
        {
            entity.HasKey(e => e.AcSkis);

            entity.ToTable("tHE_SetSubjCIS");

            // No fill factor is given here, so the index uses the server's default fill factor.
            entity.HasIndex(e => e.AnQid, "IX_tHE_SetSubjCIS_Id").IsUnique();

            entity.Property(e => e.AcSkis)
                .HasMaxLength(7)
                .HasDefaultValueSql("('')")
                .HasColumnName("acSKIS");
            // varchar(1) rather than char(1), because IsFixedLength is not called. Its default is
            // 'F'.
            entity.Property(e => e.AcIsSfr)
                .HasMaxLength(1)
                .IsUnicode(false)
                .HasDefaultValueSql("('F')")
                .HasColumnName("acIsSFR");
            // AcName is nvarchar(50) here, while AcName2 in the same table allows 255 characters.
            entity.Property(e => e.AcName)
                .HasMaxLength(50)
                .HasDefaultValueSql("('')")
                .HasColumnName("acName");
            entity.Property(e => e.AcName2)
                .HasMaxLength(255)
                .HasDefaultValueSql("('')")
                .HasColumnName("acName2");
            // As in tHE_SetSubj, both timestamps default to getdate() only on insert. AdTimeChg is
            // not updated automatically afterwards.
            entity.Property(e => e.AdTimeChg)
                .HasColumnType("datetime")
                .HasDefaultValueSql("(getdate())")
                .HasColumnName("adTimeChg");
            entity.Property(e => e.AdTimeIns)
                .HasColumnType("datetime")
                .HasDefaultValueSql("(getdate())")
                .HasColumnName("adTimeIns");
            // The database generates AnQid on insert, and EF Core reads the value back after
            // saving.
            entity.Property(e => e.AnQid)
                .ValueGeneratedOnAdd()
                .HasColumnName("anQId");
            // AnUserChg and AnUserIns default to 0 when EF Core leaves them out of an insert.
            entity.Property(e => e.AnUserChg)
                .HasDefaultValueSql("((0))")
                .HasColumnName("anUserChg");
            entity.Property(e => e.AnUserIns)
                .HasDefaultValueSql("((0))")
                .HasColumnName("anUserIns");
        });

        // The key AcActivityCode is nvarchar(15), the same length as THeSetSubj.AcActivityCode. No
        // relationship between the two is configured in this method.
        modelBuilder.Entity<THeSetSubjNace>(entity =>
        {
            entity.HasKey(e => e.AcActivityCode);

            entity.ToTable("tHE_SetSubjNACE");

            // A unique index keeps the generated AnQid unique alongside the string primary key.
            entity.HasIndex(e => e.AnQid, "IX_tHE_SetSubjNACE_Id").IsUnique();

            entity.Property(e => e.AcActivityCode)
                .HasMaxLength(15)
                .HasDefaultValueSql("('')")
                .HasColumnName("acActivityCode");
            // A one-character varchar column, not fixed-length, with a database default.
            entity.Property(e => e.AcActivityField)
                .HasMaxLength(1)
                .IsUnicode(false)
                .HasDefaultValueSql("('')")
                .HasColumnName("acActivityField");
            // No default and not required, so a new row leaves AcIsSubsidised NULL unless the CLR
            // type is non-nullable.
            entity.Property(e => e.AcIsSubsidised)
                .HasMaxLength(1)
                .IsUnicode(false)
                .HasColumnName("acIsSubsidised");
            // nvarchar(200), the longest name column among these lookup tables.
            entity.Property(e => e.AcName)
                .HasMaxLength(200)
                .HasDefaultValueSql("('')")
                .HasColumnName("acName");
            // Timestamp columns default to getdate() only when EF Core omits them on insert.
            entity.Property(e => e.AdTimeChg)
                .HasColumnType("datetime")
                .HasDefaultValueSql("(getdate())")
                .HasColumnName("adTimeChg");
            entity.Property(e => e.AdTimeIns)
                .HasColumnType("datetime")
                .HasDefaultValueSql("(getdate())")
                .HasColumnName("adTimeIns");
            // AnQid is generated by the database on insert and read back by EF Core.
            entity.Property(e => e.AnQid)
                .ValueGeneratedOnAdd()
                .HasColumnName("anQId");
            // User columns default to 0 on insert when left unset.
            entity.Property(e => e.AnUserChg)
                .HasDefaultValueSql("((0))")
                .HasColumnName("anUserChg");
            entity.Property(e => e.AnUserIns)
                .HasDefaultValueSql("((0))")
                .HasColumnName("anUserIns");
        });

        // Only the AnQid key and the table name are configured. Other columns follow EF Core
        // conventions on THeSetSubjRemark.
        modelBuilder.Entity<THeSetSubjRemark>(entity =>
        {
            entity.HasKey(e => e.AnQid);

            entity.ToTable("tHE_SetSubjRemark");
        });

        // Key and table only. THeWebShop's other columns are mapped by convention.
        modelBuilder.Entity<THeWebShop>(entity =>
        {
            entity.HasKey(e => e.AnQid);

            entity.ToTable("tHE_WebShop");
        });

        // Key and table only. The table name uses a different prefix from the others in this
        // method.
        modelBuilder.Entity<TMnSetECommerceParameters>(entity =>
        {
            entity.HasKey(e => e.AnQid);

            entity.ToTable("tMN_SetECommerceParameters");
        });

        // Key and table only. The remaining columns of TPaSetEExchange are mapped by convention.
        modelBuilder.Entity<TPaSetEExchange>(entity =>
        {
            entity.HasKey(e => e.AnQid);

            entity.ToTable("tPA_SetEExchange");
        });
    }
}
