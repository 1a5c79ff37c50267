/*
 * Maps the THeAcctTransItem entity onto the SQL Server table tHE_AcctTransItem by setting its
 * composite key, the triggers declared on the table, its secondary indexes, and each column's
 * name, type, length and default. BuildAcctTransItemEntities works on the ModelBuilder it is
 * handed, so its mapping only exists once the context passes its model builder to it. The strings
 * here must match the database's own names for constraints, indexes, triggers and columns.
 */
using Microsoft.EntityFrameworkCore;

namespace LanreVex.WebApiDomain.Models
{
    public partial class PantheonDbContext : DbContext
    {
        private void BuildAcctTransItemEntities(ModelBuilder modelBuilder)
        {
            modelBuilder.Entity<THeAcctTransItem>(entity =>
            {
                // A row is identified by the pair AcKey plus AnNo, so the same AcKey can appear on
                // several rows with different AnNo values.
                entity.HasKey(e => new { e.AcKey, e.AnNo })
                    .HasName("kHE_AcctTransItem_0");

                // Once triggers are declared, the SQL Server provider no longer uses the plain
                // OUTPUT clause on saves, because SQL Server rejects that form on tables that have
                // triggers.
                entity.ToTable("tHE_AcctTransItem", tb =>
                {
                    tb.HasTrigger("gHE_AcctTransItemInsUD");

                    tb.HasTrigger("gHE_AcctTransItemUpdUD");

                    tb.HasTrigger("gHE_AcctTransItem_UD");

                    tb.HasTrigger("gHE_AcctTransItem_not_null");

                    tb.HasTrigger("gPA_OnDelete_tHE_AcctTransItem");

                    tb.HasTrigger("gPA_tHE_AcctTransItem_UC");
                });

                // A fill factor of 70 leaves about 30 percent free space in each leaf page so
                // inserts into the middle of the index cause fewer page splits.
                entity.HasIndex(e => new { e.AcAcct, e.AcSubject, e.AdDateDue }, "IX_tHE_AcctTransItem_Acct_Subject_DateDue")
                    .HasFillFactor(70);

                // Unique with fill factor 100: AnQid is filled in by the database on insert (see
                // its property below), and the database rejects any duplicate value.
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

                // The index holds the link document, subject, account, currency, both dates and
                // the debit and credit amounts, so a lookup by AcLinkDoc can read those columns
                // from the index alone.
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

                // With a database default set, EF leaves the column out of the INSERT when the
                // property holds its CLR default, so a null AcKey is stored as an empty string
                // padded to the fixed width of 13.
                entity.Property(e => e.AcKey).HasDefaultValue("").IsFixedLength().HasMaxLength(13).HasColumnName("acKey");
                entity.Property(e => e.AnNo).HasColumnName("anNo");
                // IsRequired makes the column NOT NULL, and the empty-string default covers
                // inserts where the property is left null.
                entity.Property(e => e.AcAcct).IsRequired().HasDefaultValue("").HasMaxLength(13).HasColumnName("acAcct");
                // A single fixed-width non-Unicode character that defaults to "T" when the
                // property is left unset.
                entity.Property(e => e.AcAutoPosting).IsFixedLength().HasMaxLength(1).IsUnicode(false).HasDefaultValue("T").HasColumnName("acAutoPosting");
                entity.Property(e => e.AcContraAcct).IsRequired().HasDefaultValue("").HasMaxLength(13).HasColumnName("acContraAcct");
                entity.Property(e => e.AcCostDrv).IsRequired().HasDefaultValue("").HasMaxLength(16).HasColumnName("acCostDrv");
                entity.Property(e => e.AcCurrency).IsRequired().HasDefaultValue("").HasMaxLength(3).HasColumnName("acCurrency");
                entity.Property(e => e.AcDept).IsRequired().HasDefaultValue("").HasMaxLength(30).HasColumnName("acDept");
                entity.Property(e => e.AcDoc).IsRequired().HasDefaultValue("").HasMaxLength(50).HasColumnName("acDoc");
                entity.Property(e => e.AcForeignDoc).HasDefaultValue("").HasMaxLength(50).HasColumnName("acForeignDoc");
                entity.Property(e => e.AcKeyCloseAcctTrans).IsFixedLength().HasMaxLength(13).HasColumnName("acKeyCloseAcctTrans");
                // A stored computed column that formats AcKey as 2, 3 and 6 characters joined by
                // dashes: for "ABCDEFGHIJKLM" it yields "AB-CDE-HIJKLM", dropping characters 6 and
                // 7, and 2+1+3+1+6 = 13 fits the maximum length of 13.
                entity.Property(e => e.AcKeyView).HasMaxLength(13).HasComputedColumnSql("((((left([acKey],(2))+'-')+substring([acKey],(3),(3)))+'-')+right([acKey],(6)))", true).HasColumnName("acKeyView");
                entity.Property(e => e.AcLinkDoc).IsRequired().HasDefaultValue("").HasMaxLength(50).HasColumnName("acLinkDoc");
                entity.Property(e => e.AcLnkKey).IsFixedLength().HasDefaultValue("").HasMaxLength(13).HasColumnName("acLnkKey");
                entity.Property(e => e.AcNote).HasDefaultValue("").HasMaxLength(255).HasColumnName("acNote");
                entity.Property(e => e.AcSubject).IsRequired().HasDefaultValue("").HasMaxLength(30).HasColumnName("acSubject");
                entity.Property(e => e.AcVatpayed).IsFixedLength().HasMaxLength(1).IsUnicode(false).HasDefaultValue("F").HasColumnName("acVATPayed");
                // The default counts whole days from day 0 to now and adds them back to day 0,
                // which removes the time part: an insert at 14:37 stores that day's date at 00:00.
                entity.Property(e => e.AdDateDoc).HasColumnType("smalldatetime").HasDefaultValueSql("(dateadd(day,datediff(day,(0),getdate()),(0)))").HasColumnName("adDateDoc");
                entity.Property(e => e.AdDateDue).HasColumnType("smalldatetime").HasColumnName("adDateDue");
                entity.Property(e => e.AdDateVat).HasColumnType("smalldatetime").HasDefaultValueSql("(dateadd(day,datediff(day,(0),getdate()),(0)))").HasColumnName("adDateVAT");
                // getdate() applies only as an insert default, so this mapping by itself does not
                // refresh AdTimeChg when a row is updated.
                entity.Property(e => e.AdTimeChg).HasColumnType("datetime").HasDefaultValueSql("(getdate())").HasColumnName("adTimeChg");
                entity.Property(e => e.AdTimeIns).HasColumnType("datetime").HasDefaultValueSql("(getdate())").HasColumnName("adTimeIns");
                // money columns store four decimal places.
                entity.Property(e => e.AnCredit).HasColumnType("money").HasColumnName("anCredit");
                entity.Property(e => e.AnDebit).HasColumnType("money").HasColumnName("anDebit");
                entity.Property(e => e.AnEventTypeId).HasColumnName("anEventTypeID");
                // decimal(12, 6) allows six digits before and six after the point, so the largest
                // rate it can hold is 999999.999999.
                entity.Property(e => e.AnFxrate).HasDefaultValue(1m).HasColumnType("decimal(12, 6)").HasColumnName("anFXRate");
                entity.Property(e => e.AnOrgNo).HasColumnName("anOrgNo");
                // EF expects the database to produce AnQid on insert and reads the generated value
                // back into the entity after saving.
                entity.Property(e => e.AnQid).ValueGeneratedOnAdd().HasColumnName("anQId");
                entity.Property(e => e.AnStatus).HasColumnName("anStatus");
                entity.Property(e => e.AnUserChg).HasDefaultValue(0).HasColumnName("anUserChg");
                entity.Property(e => e.AnUserIns).HasDefaultValue(0).HasColumnName("anUserIns");
                entity.Property(e => e.AnValCredit).HasColumnType("money").HasColumnName("anValCredit");
                entity.Property(e => e.AnValDebit).HasColumnType("money").HasColumnName("anValDebit");
            });
        }
    }
}
