/*
 * Builds the Entity Framework Core mapping for eight document-store entity types. It maps each
 * type to its SQL Server table, with column names, lengths, Unicode flags, database defaults,
 * indexes and relationships. The single private method only records metadata on the ModelBuilder
 * it receives, so it has to run while the model is being built, before the context runs any query
 * or save. Documents are the hub: classifications, subjects, clerks, statuses, link rows and files
 * all attach to them through foreign keys. Classifications nest through a self-reference, and each
 * classification's field definitions pair with per-document metadata values.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata;
using LanreVex.WebApiDomain.Models.DocumentSystem;

namespace LanreVex.WebApiDomain.Models;

public partial class PantheonDbContext : DbContext
{
/// <summary>
/// The entity blocks can run in any order. Each lambda only adds configuration to its own entity
/// builder, and EF Core resolves the navigations between types when the model is finalized, not
/// when each block runs.
/// </summary>
private void ConfigureDocumentSystemEntities(ModelBuilder modelBuilder)
{
    modelBuilder.Entity<TMnDocuments>(entity =>
    {
        // The key is not marked ValueGeneratedNever, unlike the metadata view further down, so EF
        // Core's key conventions decide whether the database generates anQId on insert.
        entity.HasKey(e => e.AnQid);

        entity.ToTable("tMN_Documents");

        entity.HasIndex(e => e.AcDocType, "IX_tMN_Documents_04");

        // This unique index is enforced by the database, so a second document with the same acGUID
        // makes SaveChanges throw, not EF's change tracker.
        entity.HasIndex(e => e.AcGuid, "IX_tMN_Documents_02")
            .IsUnique();

        entity.HasIndex(e => e.AcStatus, "IX_tMN_Documents_01");

        entity.HasIndex(e => e.AcSubject, "IX_tMN_Documents_03");

        // A fill factor of 70 leaves about 30 percent free space in each index page, which reduces
        // page splits on inserts. It only matters when EF creates the index, for example through
        // migrations.
        entity.HasIndex(e => e.AcDept, "IX_tMN_Documents_06")
            .HasFillFactor(70);

        entity.HasIndex(e => e.AcCostDrv, "IX_tMN_Documents_07")
            .HasFillFactor(70);

        entity.Property(e => e.AnQid).HasColumnName("anQId");
        // IsUnicode(false) with length 1 maps to a single-byte varchar(1) column. The 'F' default
        // applies only when EF leaves the column out of the INSERT, which happens when the
        // property still holds its CLR default value.
        entity.Property(e => e.AcDeleted)
            .IsRequired()
            .IsUnicode(false)
            .HasDefaultValueSql("('F')")
            .HasColumnName("acDeleted")
            .HasMaxLength(1);
        entity.Property(e => e.AcDocType)
            .IsRequired()
            .HasColumnName("acDocType")
            .HasMaxLength(4);
        entity.Property(e => e.AcGuid).HasColumnName("acGUID");
        entity.Property(e => e.AcKey)
            .IsRequired()
            .HasColumnName("acKey")
            .HasMaxLength(13);
        entity.Property(e => e.AcNote)
            .HasDefaultValueSql("('')")
            .HasColumnName("acNote")
            .HasMaxLength(4000);
        // The 'O' default also feeds the composite status foreign key below. A document inserted
        // without a status must therefore find a status row for its own document type and 'O'.
        entity.Property(e => e.AcStatus)
            .IsUnicode(false)
            .HasDefaultValueSql("('O')")
            .HasColumnName("acStatus")
            .HasMaxLength(1);
        entity.Property(e => e.AcSubject)
            .HasDefaultValueSql("('')")
            .HasColumnName("acSubject")
            .HasMaxLength(30);
        entity.Property(e => e.AcTitle)
            .HasColumnName("acTitle")
            .HasMaxLength(255);
        entity.Property(e => e.AdDate)
            .HasColumnType("datetime")
            .HasColumnName("adDate");
        entity.Property(e => e.AdDateDue)
            .HasColumnType("datetime")
            .HasColumnName("adDateDue");
        // getdate() defaults only fire on INSERT. Updates leave adTimeChg unchanged unless the
        // code sets it, and the same holds for every adTimeChg column in this method.
        entity.Property(e => e.AdTimeChg)
            .HasDefaultValueSql("(getdate())")
            .HasColumnType("datetime")
            .HasColumnName("adTimeChg");
        entity.Property(e => e.AdTimeIns)
            .HasDefaultValueSql("(getdate())")
            .HasColumnType("datetime")
            .HasColumnName("adTimeIns");
        entity.Property(e => e.AnClassificationQid).HasColumnName("anClassifIcationQId");
        entity.Property(e => e.AnClerk).HasColumnName("anClerk");
        entity.Property(e => e.AnMailBoxQid).HasColumnName("anMailBoxQId");
        // A document saved without a storage id gets -1 from the database, not zero.
        entity.Property(e => e.AnStorageQid)
            .HasDefaultValueSql("((-1))")
            .HasColumnName("anStorageQId");
        entity.Property(e => e.AnUserChg)
            .HasDefaultValueSql("((0))")
            .HasColumnName("anUserChg");
        entity.Property(e => e.AnUserIns)
            .HasDefaultValueSql("((0))")
            .HasColumnName("anUserIns");
        entity.Property(e => e.AcCostDrv)
            .HasDefaultValueSql("('')")
            .HasColumnName("acCostDrv")
            .HasMaxLength(16);
        entity.Property(e => e.AcDept)
            .IsRequired()
            .HasDefaultValueSql("('')")
            .HasColumnName("acDept")
            .HasMaxLength(30);
        entity.Property(e => e.AcRefNo)
            .HasColumnName("acRefNo")
            .HasMaxLength(100);

        // ClientSetNull means EF nulls AnClassificationQid on tracked documents when their
        // classification is deleted. No cascading delete is configured for the constraint, so
        // untracked rows that still reference the classification are left to the database to
        // handle.
        entity.HasOne(d => d.AnClassification).WithMany()
            .HasForeignKey(d => d.AnClassificationQid)
            .OnDelete(DeleteBehavior.ClientSetNull);

        // The foreign key is the string column AcSubject, so the related subject row is found by
        // matching text against the principal's key, not by a numeric id.
        entity.HasOne(d => d.AcSubjectNavigation).WithMany()
            .HasForeignKey(d => d.AcSubject);

        entity.HasOne(d => d.AnClerkUser).WithMany()
            .HasForeignKey(d => d.AnClerk);

        // Status is a two-part foreign key, so the principal status entity needs a two-part key in
        // the same order. For example, document type "INV" with status "O" points to the status
        // row keyed ("INV","O"), so the same status letter can mean different rows for different
        // document types.
        entity.HasOne(d => d.AcStatusNavigation).WithMany()
            .HasForeignKey(d => new { d.AcDocType, d.AcStatus });

        // The only collection navigation configured on documents. Each link row's AnDocumentQid
        // points back to its document, and AnDocument is the reference from the link side.
        entity.HasMany(d => d.LinkMnemoAny).WithOne(l => l.AnDocument)
            .HasForeignKey(l => l.AnDocumentQid);
    });

    // Classifications define document types. Their nesting comes from the self-reference at the
    // end of this block.
    modelBuilder.Entity<TMnSetClassification>(entity =>
    {
        entity.HasKey(e => e.AnQid);

        entity.ToTable("tMN_SetClassification");

        entity.Property(e => e.AnQid).HasColumnName("anQId");
        // Fixed-width single-character flag stored as non-Unicode text, with 'O' filled in by the
        // database on insert.
        entity.Property(e => e.AcDocKind)
            .IsRequired()
            .IsUnicode(false)
            .HasDefaultValueSql("('O')")
            .HasColumnName("acDocKind")
            .HasMaxLength(1);
        entity.Property(e => e.AcNote)
            .HasColumnName("acNote")
            .HasMaxLength(255);
        entity.Property(e => e.AcType)
            .IsRequired()
            .HasDefaultValueSql("('')")
            .HasColumnName("acType")
            .HasMaxLength(9);
        entity.Property(e => e.AcTypeDesc)
            .IsRequired()
            .HasDefaultValueSql("('')")
            .HasColumnName("acTypeDesc")
            .HasMaxLength(100);
        entity.Property(e => e.AcDescription)
            .HasDefaultValueSql("('')")
            .HasColumnName("acDescription")
            .HasMaxLength(267);
        entity.Property(e => e.AcValidType)
            .IsUnicode(false)
            .HasColumnName("acValidType")
            .HasMaxLength(1);
        entity.Property(e => e.AdTimeChg)
            .HasDefaultValueSql("(getdate())")
            .HasColumnType("datetime")
            .HasColumnName("adTimeChg");
        entity.Property(e => e.AdTimeIns)
            .HasDefaultValueSql("(getdate())")
            .HasColumnType("datetime")
            .HasColumnName("adTimeIns");
        entity.Property(e => e.AnCbid).HasColumnName("anCBId");
        entity.Property(e => e.AnCbtopId).HasColumnName("anCBTopId");
        entity.Property(e => e.AnClerk).HasColumnName("anClerk");
        // The database supplies 8 when an insert leaves anEscalation at its CLR default.
        entity.Property(e => e.AnEscalation)
            .HasDefaultValueSql("((8))")
            .HasColumnName("anEscalation");
        entity.Property(e => e.AnStorageQid).HasColumnName("anStorageQId");
        entity.Property(e => e.AnTopId).HasColumnName("anTopID");
        entity.Property(e => e.AnUserChg)
            .HasDefaultValueSql("((0))")
            .HasColumnName("anUserChg");
        entity.Property(e => e.AnUserIns)
            .HasDefaultValueSql("((0))")
            .HasColumnName("anUserIns");
        entity.Property(e => e.AnValidValue).HasColumnName("anValidValue");
        entity.Property(e => e.AnWorkflowElapsedId).HasColumnName("anWorkflowElapsedId");
        entity.Property(e => e.AnWorkflowId).HasColumnName("anWorkflowId");

        // Self-reference: AnTopId points to a parent classification, and InverseAnTop collects its
        // children. The constraint name is given explicitly so EF uses the database's existing
        // name instead of one it would generate.
        entity.HasOne(d => d.AnTop).WithMany(p => p.InverseAnTop)
            .HasForeignKey(d => d.AnTopId)
            .HasConstraintName("rtMN_SetClassification_tMN_SetClassification_1");
    });

    // Workflow link rows only declare columns here. No navigation to documents or tasks is
    // configured, so anDocumentQid and anTaskInstId are plain values as far as EF is concerned.
    modelBuilder.Entity<TMnLinkDocumentsWf>(entity =>
    {
        entity.HasKey(e => e.AnQid);

        entity.ToTable("tMN_LinkDocumentsWF");

        entity.Property(e => e.AnQid)
            .HasColumnName("anQId");
        entity.Property(e => e.AdTimeChg)
            .HasDefaultValueSql("(getdate())")
            .HasColumnType("datetime")
            .HasColumnName("adTimeChg");
        entity.Property(e => e.AdTimeIns)
            .HasDefaultValueSql("(getdate())")
            .HasColumnType("datetime")
            .HasColumnName("adTimeIns");
        entity.Property(e => e.AnDocumentQid).HasColumnName("anDocumentQId");
        entity.Property(e => e.AnTaskInstId).HasColumnName("anTaskInstId");
        entity.Property(e => e.AnUserChg)
            .HasDefaultValueSql("((0))")
            .HasColumnName("anUserChg");
        entity.Property(e => e.AnUserIns)
            .HasDefaultValueSql("((0))")
            .HasColumnName("anUserIns");
    });

    // ToTable makes EF treat vMN_DocumentMetaData as a table, so migrations and SaveChanges would
    // address it like any other table.
    modelBuilder.Entity<VMnDocumentMetaData>(entity =>
    {
        // The key is declared nonclustered, which affects only the index EF would create.
        entity.HasKey(e => e.AnQid).IsClustered(false);

        entity.ToTable("vMN_DocumentMetaData");

        // ValueGeneratedNever makes EF send the caller's anQId on insert instead of expecting the
        // database to generate it. Every new row therefore needs its id set beforehand.
        entity.Property(e => e.AnQid)
            .ValueGeneratedNever()
            .HasColumnName("anQId");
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
            .IsUnicode(false)
            .HasColumnName("acMandatory")
            .HasMaxLength(1);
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
            .IsUnicode(false)
            .HasColumnName("acVisible")
            .HasMaxLength(1);
        entity.Property(e => e.AdTimeChg)
            .HasColumnType("datetime")
            .HasColumnName("adTimeChg");
        entity.Property(e => e.AdTimeIns)
            .HasColumnType("datetime")
            .HasColumnName("adTimeIns");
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
            .HasDefaultValueSql("(getdate())")
            .HasColumnType("datetime")
            .HasColumnName("adTimeChg");
        entity.Property(e => e.AdTimeIns)
            .HasDefaultValueSql("(getdate())")
            .HasColumnType("datetime")
            .HasColumnName("adTimeIns");
        entity.Property(e => e.AnDocumentQid).HasColumnName("anDocumentQId");

        // The move relationship names AnQid as its principal key explicitly. LinkMnemoMove on the
        // move side collects all link rows that point to that move.
        entity.HasOne(e => e.THeMove).WithMany(m => m.LinkMnemoMove)
            .HasForeignKey(p => p.AnMoveQid)
            .HasPrincipalKey(f => f.AnQid);

        entity.Property(e => e.AnMoveQid).HasColumnName("anMoveQId");
        entity.Property(e => e.AnUserChg)
            .HasDefaultValueSql("((0))")
            .HasColumnName("anUserChg");
        entity.Property(e => e.AnUserIns)
            .HasDefaultValueSql("((0))")
            .HasColumnName("anUserIns");
    });

    modelBuilder.Entity<TMnDocumentMetaData>(entity =>
    {
        entity.HasKey(e => e.AnQid);

        entity.ToTable("tMN_DocumentMetaData");

        // The unique pair allows one stored value per classification field per document. Writing
        // the same field twice for one document fails at the database.
        entity.HasIndex(e => new
        {
            e.AnDocumentQid, e.AnClassificationMetaQid
        }, "IX_tMN_DocumentMetaData_1")
            .IsUnique();

        entity.Property(e => e.AnQid).HasColumnName("anQId");
        entity.Property(e => e.AcValue).HasColumnName("acValue");
        // The column name begins with an underscore, unlike the property name, so it must be
        // mapped explicitly. It holds non-Unicode text.
        entity.Property(e => e.AcValue2)
            .IsUnicode(false)
            .HasColumnName("_acValue2");
        entity.Property(e => e.AdTimeChg)
            .HasDefaultValueSql("(getdate())")
            .HasColumnType("datetime")
            .HasColumnName("adTimeChg");
        entity.Property(e => e.AdTimeIns)
            .HasDefaultValueSql("(getdate())")
            .HasColumnType("datetime")
            .HasColumnName("adTimeIns");
        entity.Property(e => e.AnClassificationMetaQid).HasColumnName("anClassificationMetaQId");
        entity.Property(e => e.AnDocumentQid).HasColumnName("anDocumentQId");
        entity.Property(e => e.AnTaskInstId).HasColumnName("anTaskInstId");
        entity.Property(e => e.AnUserChg)
            .HasDefaultValueSql("((0))")
            .HasColumnName("anUserChg");
        entity.Property(e => e.AnUserId).HasColumnName("anUserId");
        entity.Property(e => e.AnUserIns)
            .HasDefaultValueSql("((0))")
            .HasColumnName("anUserIns");
    });

    modelBuilder.Entity<TMnFile>(entity =>
    {
        entity.HasKey(e => e.AnQid).HasName("kMN_Files_0");

        entity.ToTable("tMN_Files");

        // The uniqueness is per document. Two documents may each hold "scan.pdf", but one document
        // cannot hold that name twice.
        entity.HasIndex(e => new
        {
            e.AnDocumentQid, e.AcFileName
        }, "IX_tMN_Files_02")
            .HasFillFactor(70)
            .IsUnique();

        entity.Property(e => e.AnQid).HasColumnName("anQId");
        entity.Property(e => e.AcFileGuid).HasColumnName("acFileGUID");
        entity.Property(e => e.AcFileName)
            .IsRequired()
            .HasColumnName("acFileName")
            .HasMaxLength(250);
        // Persisted computed column that extracts the extension from the last dot onward. For
        // "report.final.pdf", the reversed string is "fdp.lanif.troper", the dot is at position 4,
        // and RIGHT returns ".pdf". A name with no dot gives charindex 0 and an empty extension.
        // EF never writes this column and only reads it back.
        entity.Property(e => e.AcFileNameExt)
            .HasComputedColumnSql("(right([acFileName],charindex('.',reverse([acFileName]))))", true)
            .HasColumnName("acFileNameExt")
            .HasMaxLength(250);
        entity.Property(e => e.AcInfo)
            .IsUnicode(false)
            .HasColumnName("acInfo")
            .HasMaxLength(255);
        entity.Property(e => e.AdTimeChg)
            .HasDefaultValueSql("(getdate())")
            .HasColumnType("datetime")
            .HasColumnName("adTimeChg");
        entity.Property(e => e.AdTimeIns)
            .HasDefaultValueSql("(getdate())")
            .HasColumnType("datetime")
            .HasColumnName("adTimeIns");
        entity.Property(e => e.AnDocumentQid).HasColumnName("anDocumentQId");
        entity.Property(e => e.AnFileSize).HasColumnName("anFileSize");
        entity.Property(e => e.AnUserChg)
            .HasDefaultValueSql("((0))")
            .HasColumnName("anUserChg");
        entity.Property(e => e.AnUserIns)
            .HasDefaultValueSql("((0))")
            .HasColumnName("anUserIns");

        // WithMany() without an argument means documents expose no collection of files; only the
        // file side navigates.
        entity.HasOne(d => d.AnDocument).WithMany()
            .HasForeignKey(d => d.AnDocumentQid);

        // Two separate relationships to the user entity, one for inserter and one for last
        // changer, each with its own navigation so EF can tell them apart.
        entity.HasOne(d => d.AnUserInsNavigation).WithMany()
            .HasForeignKey(d => d.AnUserIns);

        entity.HasOne(d => d.AnUserChgNavigation).WithMany()
            .HasForeignKey(d => d.AnUserChg);
    });

    // Field definitions for a classification. Each row describes one named variable that documents
    // of that classification carry, and its values are stored per document in the document
    // metadata table.
    modelBuilder.Entity<TMnSetClassificationMetaData>(entity =>
    {
        entity.HasKey(e => e.AnQid).HasName("kMN_SetClassificationMetaData_0");

        entity.ToTable("tMN_SetClassificationMetaData");

        // A variable name can occur once per classification, but different classifications may
        // reuse it.
        entity.HasIndex(e => new
        {
            e.AnClassificationQid, e.AcVarName
        }, "IX_tMN_SetClassificationMetaData_1")
            .HasFillFactor(70)
            .IsUnique();

        entity.Property(e => e.AnQid).HasColumnName("anQId");
        entity.Property(e => e.AcDefaultValue)
            .HasColumnName("acDefaultValue")
            .HasMaxLength(100);
        entity.Property(e => e.AcDisplayName)
            .IsRequired()
            .HasColumnName("acDisplayName")
            .HasMaxLength(50);
        entity.Property(e => e.AcDocumentFieldSync)
            .HasColumnName("acDocumentFieldSync")
            .HasMaxLength(30);
        entity.Property(e => e.AcHint)
            .HasColumnName("acHint")
            .HasMaxLength(255);
        // IsFixedLength turns the one-character flag into char(1) instead of varchar(1). The
        // database supplies 'T' when an insert leaves the property at its CLR default.
        entity.Property(e => e.AcMandatory)
            .IsRequired()
            .IsFixedLength()
            .IsUnicode(false)
            .HasDefaultValueSql("('T')")
            .HasColumnName("acMandatory")
            .HasMaxLength(1);
        entity.Property(e => e.AcSetter)
            .HasColumnName("acSetter")
            .HasMaxLength(50);
        entity.Property(e => e.AcSetterDataType)
            .HasColumnName("acSetterDataType")
            .HasMaxLength(50);
        entity.Property(e => e.AcVarName)
            .IsRequired()
            .HasColumnName("acVarName")
            .HasMaxLength(50);
        // Same fixed-width flag pattern as acMandatory, but the database default is 'F'.
        entity.Property(e => e.AcVisible)
            .IsRequired()
            .IsFixedLength()
            .IsUnicode(false)
            .HasDefaultValueSql("('F')")
            .HasColumnName("acVisible")
            .HasMaxLength(1);
        entity.Property(e => e.AdTimeChg)
            .HasDefaultValueSql("(getdate())")
            .HasColumnType("datetime")
            .HasColumnName("adTimeChg");
        entity.Property(e => e.AdTimeIns)
            .HasDefaultValueSql("(getdate())")
            .HasColumnType("datetime")
            .HasColumnName("adTimeIns");
        entity.Property(e => e.AnClassificationQid).HasColumnName("anClassificationQId");
        entity.Property(e => e.AnSequence).HasColumnName("anSequence");
        entity.Property(e => e.AnUserChg)
            .HasDefaultValueSql("((0))")
            .HasColumnName("anUserChg");
        entity.Property(e => e.AnUserIns)
            .HasDefaultValueSql("((0))")
            .HasColumnName("anUserIns");
    });
}
}
