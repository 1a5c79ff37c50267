/*
 * Maps six entity classes to SQL Server tables through the EF Core fluent API, fixing column
 * names, lengths, defaults, keys and indexes for a document store. The main table holds documents.
 * Around it are a self-referencing classification tree, links from documents to task instances,
 * document metadata, and links to move records. A metadata entity is mapped to the
 * "vMN_DocumentMetaData" name alongside the table it shadows. The method only takes effect while
 * the context's model is being built, since it works solely on the ModelBuilder it is given.
 */
using LanreVex.WebApiDomain.Models.DocumentSystem;
using Microsoft.EntityFrameworkCore;

namespace LanreVex.WebApiDomain.Models
{
    public partial class PantheonDbContext : DbContext
    {
        /// <summary>
        /// Registers each entity in turn on the shared ModelBuilder; the blocks are independent, so
        /// their order does not matter and the model is only finalized after all fluent calls have
        /// run.
        /// </summary>
        private void ConfigureDocumentSystemEntities(ModelBuilder modelBuilder)
        {
            // Documents table: a single integer-style key plus four secondary indexes, and several
            // database-side defaults that EF reads back after insert.
            modelBuilder.Entity<TMnDocuments>(entity =>
            {
                entity.HasKey(e => e.AnQid);

                entity.ToTable("tMN_Documents");

                // These three indexes are non-unique, so many documents may share a type, status
                // or subject; they shape the schema created by migrations and do not change how EF
                // queries behave.
                entity.HasIndex(e => e.AcDocType)
                    .HasName("IX_tMN_Documents_04");

                // Unique index on the GUID column: saving a second document with the same AcGuid
                // makes SaveChanges throw a DbUpdateException from the database.
                entity.HasIndex(e => e.AcGuid)
                    .HasName("IX_tMN_Documents_02")
                    .IsUnique();

                entity.HasIndex(e => e.AcStatus)
                    .HasName("IX_tMN_Documents_01");

                entity.HasIndex(e => e.AcSubject)
                    .HasName("IX_tMN_Documents_03");

                entity.Property(e => e.AnQid).HasColumnName("anQId");

                // IsUnicode(false) with length 1 gives a varchar(1) NOT NULL column; when the
                // property still holds its CLR default, EF leaves it out of the INSERT so the
                // database default fills it.
                entity.Property(e => e.AcDeleted)
                    .IsRequired()
                    .HasColumnName("acDeleted")
                    .HasMaxLength(1)
                    .IsUnicode(false)
                    .HasDefaultValueSql("('F')");

                // Without IsUnicode(false) this becomes nvarchar(4); EF Core does not check the
                // length before saving, so a longer value is rejected by the database instead.
                entity.Property(e => e.AcDocType)
                    .IsRequired()
                    .HasColumnName("acDocType")
                    .HasMaxLength(4);

                entity.Property(e => e.AcGuid).HasColumnName("acGUID");

                entity.Property(e => e.AcKey)
                    .IsRequired()
                    .HasColumnName("acKey")
                    .HasMaxLength(13);

                // Because a default SQL is set, a null AcNote on insert is omitted from the
                // statement and the row stores an empty string, not NULL; on update a null is
                // written as-is.
                entity.Property(e => e.AcNote)
                    .HasColumnName("acNote")
                    .HasMaxLength(4000)
                    .HasDefaultValueSql("('')");

                entity.Property(e => e.AcStatus)
                    .IsRequired()
                    .HasColumnName("acStatus")
                    .HasMaxLength(1)
                    .IsUnicode(false)
                    .HasDefaultValueSql("('O')");

                entity.Property(e => e.AcSubject)
                    .HasColumnName("acSubject")
                    .HasMaxLength(30)
                    .HasDefaultValueSql("('')");

                entity.Property(e => e.AcTitle)
                    .HasColumnName("acTitle")
                    .HasMaxLength(255);

                // The "datetime" column type has a narrower range and coarser precision than the
                // datetime2 type EF would otherwise choose, so stored values can round slightly.
                entity.Property(e => e.AdDate)
                    .HasColumnName("adDate")
                    .HasColumnType("datetime");

                entity.Property(e => e.AdDateDue)
                    .HasColumnName("adDateDue")
                    .HasColumnType("datetime");

                // The getdate() default only fills these columns on insert; nothing in this
                // mapping refreshes AdTimeChg when a row is later updated.
                entity.Property(e => e.AdTimeChg)
                    .HasColumnName("adTimeChg")
                    .HasColumnType("datetime")
                    .HasDefaultValueSql("(getdate())");

                entity.Property(e => e.AdTimeIns)
                    .HasColumnName("adTimeIns")
                    .HasColumnType("datetime")
                    .HasDefaultValueSql("(getdate())");

                entity.Property(e => e.AnClassificationQid).HasColumnName("anClassifIcationQId");

                entity.Property(e => e.AnClerk).HasColumnName("anClerk");

                entity.Property(e => e.AnMailBoxQid).HasColumnName("anMailBoxQId");

                // Defaults trigger only when the property holds its CLR default: for example, a
                // new document left at 0 (or null, depending on the property type) is stored with
                // -1, so a literal 0 cannot be inserted through EF here.
                entity.Property(e => e.AnStorageQid)
                    .HasColumnName("anStorageQId")
                    .HasDefaultValueSql("((-1))");

                entity.Property(e => e.AnUserChg)
                    .HasColumnName("anUserChg")
                    .HasDefaultValueSql("((0))");

                entity.Property(e => e.AnUserIns)
                    .HasColumnName("anUserIns")
                    .HasDefaultValueSql("((0))");
            });

            // Classification table, which can form a hierarchy through AnTopId pointing at another
            // row of the same table.
            modelBuilder.Entity<TMnSetClassification>(entity =>
            {
                entity.HasKey(e => e.AnQid);

                entity.ToTable("tMN_SetClassification");

                entity.Property(e => e.AnQid).HasColumnName("anQId");

                entity.Property(e => e.AcDocKind)
                    .IsRequired()
                    .HasColumnName("acDocKind")
                    .HasMaxLength(1)
                    .IsUnicode(false)
                    .HasDefaultValueSql("('O')");

                entity.Property(e => e.AcNote)
                    .HasColumnName("acNote")
                    .HasMaxLength(255);

                entity.Property(e => e.AcType)
                    .IsRequired()
                    .HasColumnName("acType")
                    .HasMaxLength(9)
                    .HasDefaultValueSql("('')");

                entity.Property(e => e.AcTypeDesc)
                    .IsRequired()
                    .HasColumnName("acTypeDesc")
                    .HasMaxLength(100)
                    .HasDefaultValueSql("('')");

                // Lengths such as 9, 100 and 267 only shape the column definitions; values
                // exceeding them fail at the database when saved.
                entity.Property(e => e.AcDescription)
                    .IsRequired()
                    .HasColumnName("acDescription")
                    .HasMaxLength(267)
                    .HasDefaultValueSql("('')");

                entity.Property(e => e.AcValidType)
                    .HasColumnName("acValidType")
                    .HasMaxLength(1)
                    .IsUnicode(false);

                entity.Property(e => e.AdTimeChg)
                    .HasColumnName("adTimeChg")
                    .HasColumnType("datetime")
                    .HasDefaultValueSql("(getdate())");

                entity.Property(e => e.AdTimeIns)
                    .HasColumnName("adTimeIns")
                    .HasColumnType("datetime")
                    .HasDefaultValueSql("(getdate())");

                entity.Property(e => e.AnCbid).HasColumnName("anCBId");

                entity.Property(e => e.AnCbtopId).HasColumnName("anCBTopId");

                entity.Property(e => e.AnClerk).HasColumnName("anClerk");

                entity.Property(e => e.AnEscalation)
                    .HasColumnName("anEscalation")
                    .HasDefaultValueSql("((8))");

                entity.Property(e => e.AnStorageQid).HasColumnName("anStorageQId");

                entity.Property(e => e.AnTopId).HasColumnName("anTopID");

                entity.Property(e => e.AnUserChg)
                    .HasColumnName("anUserChg")
                    .HasDefaultValueSql("((0))");

                entity.Property(e => e.AnUserIns)
                    .HasColumnName("anUserIns")
                    .HasDefaultValueSql("((0))");

                entity.Property(e => e.AnValidValue).HasColumnName("anValidValue");

                entity.Property(e => e.AnWorkflowElapsedId).HasColumnName("anWorkflowElapsedId");

                entity.Property(e => e.AnWorkflowId).HasColumnName("anWorkflowId");

                // Self-reference: AnTop navigates to the parent row and InverseAnTop collects its
                // children, both joined on AnTopId; the constraint name is used when migrations
                // create the foreign key.
                entity.HasOne(d => d.AnTop)
                    .WithMany(p => p.InverseAnTop)
                    .HasForeignKey(d => d.AnTopId)
                    .HasConstraintName("rtMN_SetClassification_tMN_SetClassification_1");
            });

            // Link table with plain ID columns only; no relationships are configured here, so EF
            // joins nothing automatically and related rows must be loaded by matching IDs.
            modelBuilder.Entity<TMnLinkDocumentsWf>(entity =>
            {
                entity.HasKey(e => e.AnQid);

                entity.ToTable("tMN_LinkDocumentsWF");

                entity.Property(e => e.AnQid).HasColumnName("anQId");

                entity.Property(e => e.AdTimeChg)
                    .HasColumnName("adTimeChg")
                    .HasColumnType("datetime")
                    .HasDefaultValueSql("(getdate())");

                entity.Property(e => e.AdTimeIns)
                    .HasColumnName("adTimeIns")
                    .HasColumnType("datetime")
                    .HasDefaultValueSql("(getdate())");

                entity.Property(e => e.AnDocumentQid).HasColumnName("anDocumentQId");

                entity.Property(e => e.AnTaskInstId).HasColumnName("anTaskInstId");

                entity.Property(e => e.AnUserChg)
                    .HasColumnName("anUserChg")
                    .HasDefaultValueSql("((0))");

                entity.Property(e => e.AnUserIns)
                    .HasColumnName("anUserIns")
                    .HasDefaultValueSql("((0))");
            });

            modelBuilder.Entity<VMnDocumentMetaData>(entity =>
            {
                // The primary key is marked non-clustered, which only affects the SQL Server
                // schema that migrations generate for this mapping.
                entity.HasKey(e => e.AnQid)
                    .ForSqlServerIsClustered(false);

                entity.ToTable("vMN_DocumentMetaData");

                // ValueGeneratedNever makes EF send the key value supplied by the caller on insert
                // rather than expecting the database to generate it.
                entity.Property(e => e.AnQid)
                    .HasColumnName("anQId")
                    .ValueGeneratedNever();

                entity.Property(e => e.AcDefaultValue)
                    .HasColumnName("acDefaultValue")
                    .HasMaxLength(100);

                entity.Property(e => e.AcDisplayName)
                    .HasColumnName("acDisplayName")
                    .HasMaxLength(50);

                entity.Property(e => e.AcHint)
                    .HasColumnName("acHint")
                    .HasMaxLength(255);

                entity.Property(e => e.AcMandatory)
                    .HasColumnName("acMandatory")
                    .HasMaxLength(1)
                    .IsUnicode(false);

                entity.Property(e => e.AcSetter)
                    .HasColumnName("acSetter")
                    .HasMaxLength(50);

                entity.Property(e => e.AcSetterDataType)
                    .HasColumnName("acSetterDataType")
                    .HasMaxLength(50);

                entity.Property(e => e.AcValue).HasColumnName("acValue");

                entity.Property(e => e.AcVarName)
                    .HasColumnName("acVarName")
                    .HasMaxLength(50);

                entity.Property(e => e.AcVisible)
                    .HasColumnName("acVisible")
                    .HasMaxLength(1)
                    .IsUnicode(false);

                // Unlike the matching table mapping below, no default values are declared, so EF
                // neither omits these columns on insert nor reads values back.
                entity.Property(e => e.AdTimeChg)
                    .HasColumnName("adTimeChg")
                    .HasColumnType("datetime");

                entity.Property(e => e.AdTimeIns)
                    .HasColumnName("adTimeIns")
                    .HasColumnType("datetime");

                entity.Property(e => e.AnClassificationMetaQid).HasColumnName("anClassificationMetaQId");

                entity.Property(e => e.AnDocumentQid).HasColumnName("anDocumentQId");

                entity.Property(e => e.AnSequence).HasColumnName("anSequence");

                entity.Property(e => e.AnTaskInstId).HasColumnName("anTaskInstId");

                entity.Property(e => e.AnUserChg).HasColumnName("anUserChg");

                entity.Property(e => e.AnUserId).HasColumnName("anUserId");

                entity.Property(e => e.AnUserIns).HasColumnName("anUserIns");
            });

            modelBuilder.Entity<TMnLinkMnemoMove>(entity =>
            {
                entity.HasKey(e => e.AnQid);

                entity.ToTable("tMN_LinkMnemoMove");

                entity.Property(e => e.AnQid).HasColumnName("anQId");

                entity.Property(e => e.AdTimeChg)
                    .HasColumnName("adTimeChg")
                    .HasColumnType("datetime")
                    .HasDefaultValueSql("(getdate())");

                entity.Property(e => e.AdTimeIns)
                    .HasColumnName("adTimeIns")
                    .HasColumnType("datetime")
                    .HasDefaultValueSql("(getdate())");

                entity.Property(e => e.AnDocumentQid).HasColumnName("anDocumentQId");

                // Each move-link row points at one THeMove through AnMoveQid, matched against that
                // entity's AnQid explicitly instead of by convention; a move exposes its links
                // through LinkMnemoMove.
                entity.HasOne(e => e.THeMove)
                    .WithMany(m => m.LinkMnemoMove)
                    .HasForeignKey(p => p.AnMoveQid)
                    .HasPrincipalKey(f => f.AnQid);

                entity.Property(e => e.AnMoveQid).HasColumnName("anMoveQId");

                entity.Property(e => e.AnUserChg)
                    .HasColumnName("anUserChg")
                    .HasDefaultValueSql("((0))");

                entity.Property(e => e.AnUserIns)
                    .HasColumnName("anUserIns")
                    .HasDefaultValueSql("((0))");
            });

            modelBuilder.Entity<TMnDocumentMetaData>(entity =>
            {
                entity.HasKey(e => e.AnQid);

                entity.ToTable("tMN_DocumentMetaData");

                // Composite unique index: a document can hold at most one row per classification
                // metadata item, so saving a second row for document 5 and meta item 12 fails at
                // the database.
                entity.HasIndex(e => new { e.AnDocumentQid, e.AnClassificationMetaQid })
                    .HasName("IX_tMN_DocumentMetaData_1")
                    .IsUnique();

                entity.Property(e => e.AnQid).HasColumnName("anQId");

                entity.Property(e => e.AcValue).HasColumnName("acValue");

                // The column name starts with an underscore, unlike the other columns; with
                // IsUnicode(false) and no max length it maps to varchar(max) if the property is a
                // string.
                entity.Property(e => e.AcValue2)
                    .HasColumnName("_acValue2")
                    .IsUnicode(false);

                entity.Property(e => e.AdTimeChg)
                    .HasColumnName("adTimeChg")
                    .HasColumnType("datetime")
                    .HasDefaultValueSql("(getdate())");

                entity.Property(e => e.AdTimeIns)
                    .HasColumnName("adTimeIns")
                    .HasColumnType("datetime")
                    .HasDefaultValueSql("(getdate())");

                entity.Property(e => e.AnClassificationMetaQid).HasColumnName("anClassificationMetaQId");

                entity.Property(e => e.AnDocumentQid).HasColumnName("anDocumentQId");

                entity.Property(e => e.AnTaskInstId).HasColumnName("anTaskInstId");

                entity.Property(e => e.AnUserChg)
                    .HasColumnName("anUserChg")
                    .HasDefaultValueSql("((0))");

                entity.Property(e => e.AnUserId).HasColumnName("anUserId");

                entity.Property(e => e.AnUserIns)
                    .HasColumnName("anUserIns")
                    .HasDefaultValueSql("((0))");
            });
        }
    }
}
