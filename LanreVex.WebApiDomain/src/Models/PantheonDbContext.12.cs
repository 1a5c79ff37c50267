/*
 * Maps the THeAcctTransItem entity onto the tHE_AcctTransItem SQL Server table for EF Core,
 * covering the composite key, the triggers on the table, its named indexes, and each column's
 * name, length, type and database default. EF runs OnModelCreating once when it builds the model,
 * so every setting here decides how this table's queries, inserts and updates are translated.
 * Index names and fill factors only matter when EF itself creates the schema.
 */
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;

#nullable disable

namespace LanreVex.WebApiDomain.Models;

public partial class PantheonDbContext : DbContext
{
    /// <summary>
    /// Column defaults set below are applied by the database only when EF leaves the column out of
    /// an INSERT. EF does that when the property still holds its CLR default, such as null for a
    /// string.
    /// </summary>
    protected override void OnModelCreating(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<THeAcctTransItem>(entity =>
        {
            // Rows are identified by the pair AcKey and AnNo, so both must be set before saving.
            // Two rows with the same pair cannot be tracked or inserted.
            entity.HasKey(e => new { e.AcKey, e.AnNo }).HasName("kHE_AcctTransItem_0");

            // Declaring the triggers makes EF avoid a bare OUTPUT clause when saving. SQL Server
            // rejects OUTPUT without INTO on a table with enabled triggers, so removing any of
            // these declarations would make saves fail while that trigger exists.
            entity.ToTable("tHE_AcctTransItem", tb =>
                {
                    tb.HasTrigger("gHE_AcctTransItemInsUD");
                    tb.HasTrigger("gHE_AcctTransItemUpdUD");
                    tb.HasTrigger("gHE_AcctTransItem_UD");
                    tb.HasTrigger("gHE_AcctTransItem_not_null");
                    tb.HasTrigger("gPA_OnDelete_tHE_AcctTransItem");
                    tb.HasTrigger("gPA_tHE_AcctTransItem_UC");
                });

            // A fill factor of 70 leaves about 30% free space per index page when the index is
            // built.
            entity.HasIndex(e => new { e.AcAcct, e.AcSubject, e.AdDateDue }, "IX_tHE_AcctTransItem_Acct_Subject_DateDue")
                .HasFillFactor(70);

            // AnQid must be unique across the table, so inserting a duplicate value fails at the
            // database.
            entity.HasIndex(e => e.AnQid, "IX_tHE_AcctTransItem_Id")
                .IsUnique()
                .HasFillFactor(100);

            entity.HasIndex(e => new { e.AcAcct, e.AcKey }, "iHE_AcctTransItem_Acct")
                .HasFillFactor(70);

            entity.HasIndex(e => new { e.AcContraAcct, e.AcKey }, "iHE_AcctTransItem_ContraAcct")
                .HasFillFactor(70);

            entity.HasIndex(e => new { e.AcCostDrv, e.AcKey }, "iHE_AcctTransItem_CostDrv")
                .HasFillFactor(70);

            entity.HasIndex(e => new { e.AdDateDoc, e.AcKey }, "iHE_AcctTransItem_DateDoc")
                .HasFillFactor(70);

            entity.HasIndex(e => new { e.AdDateDue, e.AcKey }, "iHE_AcctTransItem_DateDue")
                .HasFillFactor(70);

            entity.HasIndex(e => new { e.AcDept, e.AcKey }, "iHE_AcctTransItem_Depart")
                .HasFillFactor(70);

            entity.HasIndex(e => new { e.AcDoc, e.AcKey }, "iHE_AcctTransItem_Document")
                .HasFillFactor(70);

            entity.HasIndex(e => new { e.AcKey, e.AcSubject }, "iHE_AcctTransItem_Key_Subject")
                .HasFillFactor(70);

            entity.HasIndex(e => new { e.AcKey, e.AnOrgNo }, "iHE_AcctTransItem_Key_anOrgNo")
                .HasFillFactor(70);

            // This index spans eight columns, so queries filtering on AcLinkDoc can be answered
            // from the index alone when they read only these columns.
            entity.HasIndex(e => new { e.AcLinkDoc, e.AcSubject, e.AcAcct, e.AcCurrency, e.AdDateDue, e.AdDateDoc, e.AnDebit, e.AnCredit }, "iHE_AcctTransItem_LinkDoc")
                .HasFillFactor(70);

            entity.HasIndex(e => e.AcLnkKey, "iHE_AcctTransItem_LnkKey")
                .HasFillFactor(70);

            entity.HasIndex(e => new { e.AcSubject, e.AcAcct, e.AcCurrency, e.AcLinkDoc }, "iHE_AcctTransItem_Subject")
                .HasFillFactor(70);

            entity.HasIndex(e => new { e.AcLnkKey, e.AcAcct, e.AcSubject, e.AcLinkDoc, e.AcKey }, "iHE_AcctTransItem_VKey")
                .HasFillFactor(70);

            entity.HasIndex(e => new { e.AcKeyCloseAcctTrans, e.AcSubject }, "iHE_AcctTransItem_acKeyCloseAcctTrans_acSubject")
                .HasFillFactor(70);

            entity.HasIndex(e => e.AcCurrency, "idx_tHE_AcctTransItem_12")
                .HasFillFactor(70);

            entity.HasIndex(e => e.AcKeyCloseAcctTrans, "idx_tHE_AcctTransItem_13")
                .HasFillFactor(70);

            entity.HasIndex(e => e.AnStatus, "idx_tHE_AcctTransItem_14")
                .HasFillFactor(70);

            entity.HasIndex(e => new { e.AcKeyCloseAcctTrans, e.AcLnkKey }, "idx_tHE_AcctTransItem_15")
                .HasFillFactor(70);

            // With IsFixedLength, a 13-character column stores shorter keys padded with trailing
            // spaces.
            entity.Property(e => e.AcKey)
                .HasMaxLength(13)
                .IsFixedLength()
                .HasDefaultValue("")
                .HasColumnName("acKey");
            entity.Property(e => e.AnNo).HasColumnName("anNo");
            // Under #nullable disable, string properties are optional by convention, so IsRequired
            // is what makes this column NOT NULL.
            entity.Property(e => e.AcAcct)
                .IsRequired()
                .HasMaxLength(13)
                .HasDefaultValue("")
                .HasColumnName("acAcct");
            // This is a one-character non-Unicode column. A null value on insert is omitted, so
            // the database stores "T".
            entity.Property(e => e.AcAutoPosting)
                .HasMaxLength(1)
                .IsUnicode(false)
                .IsFixedLength()
                .HasDefaultValue("T")
                .HasColumnName("acAutoPosting");
            entity.Property(e => e.AcContraAcct)
                .IsRequired()
                .HasMaxLength(13)
                .HasDefaultValue("")
                .HasColumnName("acContraAcct");
            entity.Property(e => e.AcCostDrv)
                .IsRequired()
                .HasMaxLength(16)
                .HasDefaultValue("")
                .HasColumnName("acCostDrv");
            entity.Property(e => e.AcCurrency)
                .IsRequired()
                .HasMaxLength(3)
                .HasDefaultValue("")
                .HasColumnName("acCurrency");
            entity.Property(e => e.AcDept)
                .IsRequired()
                .HasMaxLength(30)
                .HasDefaultValue("")
                .HasColumnName("acDept");
            entity.Property(e => e.AcDoc)
                .IsRequired()
                .HasMaxLength(50)
                .HasDefaultValue("")
                .HasColumnName("acDoc");
            entity.Property(e => e.AcForeignDoc)
                .HasMaxLength(50)
                .HasDefaultValue("")
                .HasColumnName("acForeignDoc");
            // This column has neither IsRequired nor a default, so it stays nullable and stores
            // null when the value is unset.
            entity.Property(e => e.AcKeyCloseAcctTrans)
                .HasMaxLength(13)
                .IsFixedLength()
                .HasColumnName("acKeyCloseAcctTrans");
            // The computed value is stored by the database and never written by EF. For a key
            // "ABCDEFGHIJKLM" it is "AB" + "-" + "CDE" + "-" + "HIJKLM", giving "AB-CDE-HIJKLM".
            // Characters 6 and 7 ("FG") do not appear in the result.
            entity.Property(e => e.AcKeyView)
                .HasMaxLength(13)
                .HasComputedColumnSql("((((left([acKey],(2))+'-')+substring([acKey],(3),(3)))+'-')+right([acKey],(6)))", true)
                .HasColumnName("acKeyView");
            entity.Property(e => e.AcLinkDoc)
                .IsRequired()
                .HasMaxLength(50)
                .HasDefaultValue("")
                .HasColumnName("acLinkDoc");
            entity.Property(e => e.AcLnkKey)
                .HasMaxLength(13)
                .IsFixedLength()
                .HasDefaultValue("")
                .HasColumnName("acLnkKey");
            entity.Property(e => e.AcNote)
                .HasMaxLength(255)
                .HasDefaultValue("")
                .HasColumnName("acNote");
            entity.Property(e => e.AcSubject)
                .IsRequired()
                .HasMaxLength(30)
                .HasDefaultValue("")
                .HasColumnName("acSubject");
            entity.Property(e => e.AcVatpayed)
                .HasMaxLength(1)
                .IsUnicode(false)
                .IsFixedLength()
                .HasDefaultValue("F")
                .HasColumnName("acVATPayed");
            // The default SQL counts whole days since day 0 and adds them back, which strips the
            // time. An insert at 14:35 therefore stores 00:00 of the same day. smalldatetime also
            // keeps only minute precision.
            entity.Property(e => e.AdDateDoc)
                .HasDefaultValueSql("(dateadd(day,datediff(day,(0),getdate()),(0)))")
                .HasColumnType("smalldatetime")
                .HasColumnName("adDateDoc");
            // Unlike the other date columns, this one has no database default.
            entity.Property(e => e.AdDateDue)
                .HasColumnType("smalldatetime")
                .HasColumnName("adDateDue");
            entity.Property(e => e.AdDateVat)
                .HasDefaultValueSql("(dateadd(day,datediff(day,(0),getdate()),(0)))")
                .HasColumnType("smalldatetime")
                .HasColumnName("adDateVAT");
            // getdate() fills this column only on insert. Nothing in this mapping refreshes it on
            // update.
            entity.Property(e => e.AdTimeChg)
                .HasDefaultValueSql("(getdate())")
                .HasColumnType("datetime")
                .HasColumnName("adTimeChg");
            entity.Property(e => e.AdTimeIns)
                .HasDefaultValueSql("(getdate())")
                .HasColumnType("datetime")
                .HasColumnName("adTimeIns");
            // The money type keeps four decimal places, so amounts with more decimal places are
            // rounded by the database.
            entity.Property(e => e.AnCredit)
                .HasColumnType("money")
                .HasColumnName("anCredit");
            entity.Property(e => e.AnDebit)
                .HasColumnType("money")
                .HasColumnName("anDebit");
            entity.Property(e => e.AnEventTypeId).HasColumnName("anEventTypeID");
            // decimal(12, 6) allows six integer and six fractional digits. A value equal to the
            // CLR default is omitted on insert, so the database stores 1.
            entity.Property(e => e.AnFxrate)
                .HasDefaultValue(1m)
                .HasColumnType("decimal(12, 6)")
                .HasColumnName("anFXRate");
            entity.Property(e => e.AnOrgNo).HasColumnName("anOrgNo");
            // The database generates this value on insert, and EF reads it back after SaveChanges.
            // EF does not send the property in the INSERT.
            entity.Property(e => e.AnQid)
                .ValueGeneratedOnAdd()
                .HasColumnName("anQId");
            entity.Property(e => e.AnStatus).HasColumnName("anStatus");
            // Both user columns default to 0. Because 0 is also the CLR default, an unset value
            // and an explicit 0 give the same stored result.
            entity.Property(e => e.AnUserChg)
                .HasDefaultValue(0)
                .HasColumnName("anUserChg");
            entity.Property(e => e.AnUserIns)
                .HasDefaultValue(0)
                .HasColumnName("anUserIns");
            // The value columns use the same money precision as AnDebit and AnCredit.
            entity.Property(e => e.AnValCredit)
                .HasColumnType("money")
                .HasColumnName("anValCredit");
            entity.Property(e => e.AnValDebit)
                .HasColumnType("money")
                .HasColumnName("anValDebit");
        });
    }
}
