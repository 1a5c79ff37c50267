/*
 * Maps entity types to database objects in the Entity Framework Core model of the partial
 * PantheonDbContext: one keyless read-only view of storage records and three tables that link a
 * fiscal template to payment methods, VAT codes and units of measure. Each method only registers
 * configuration on the ModelBuilder passed to it, so it has effect only when called while the
 * model is being built. The three link-table blocks share one layout: a surrogate key, a template
 * reference, a local code, its fiscal counterpart, a code data type and audit columns.
 */
using Microsoft.EntityFrameworkCore;

namespace LanreVex.WebApiDomain.Models
{
    public partial class PantheonDbContext
    {
        /// <summary>
        /// Registers the storage view mapping; every column is mapped explicitly because its
        /// database name differs from the property name in casing.
        /// </summary>
        private void BuildStorageEntities(ModelBuilder modelBuilder)
        {
            modelBuilder.Entity<VMnStorage>(entity =>
            {
                // Without a key, EF Core tracks no instances, so rows can be queried but never
                // inserted, updated or deleted through the context. Removing this line would
                // require a key to be configured or found by convention, and AnQid does not follow
                // the Id naming convention.
                entity.HasNoKey();

                // Entity types mapped with ToView are left out of migrations, so the view must
                // already exist in the database.
                entity.ToView("vMN_Storage");

                // IsRequired and HasMaxLength here only describe the view's columns in model
                // metadata, since nothing is written back through a keyless type.
                entity.Property(e => e.AcDescription)
                    .IsRequired()
                    .HasMaxLength(100)
                    .HasColumnName("acDescription");

                entity.Property(e => e.AcGuid).HasColumnName("acGUID");

                entity.Property(e => e.AcIdentify)
                    .HasMaxLength(50)
                    .HasColumnName("acIdentify");

                entity.Property(e => e.AcLoginsFormName)
                    .HasMaxLength(255)
                    .HasColumnName("acLoginsFormName");

                entity.Property(e => e.AcLoginsPassword)
                    .HasMaxLength(1000)
                    .HasColumnName("acLoginsPassword");

                entity.Property(e => e.AcLoginsUserName)
                    .HasMaxLength(50)
                    .HasColumnName("acLoginsUserName");

                entity.Property(e => e.AcName)
                    .IsRequired()
                    .HasMaxLength(20)
                    .HasColumnName("acName");

                entity.Property(e => e.AcUrl)
                    .HasMaxLength(1000)
                    .HasColumnName("acURL");

                // SQL Server datetime stores time in steps of about 3.33 ms, so a stored value may
                // differ slightly from the DateTime that was read or compared.
                entity.Property(e => e.AdLoginsDateValidTo)
                    .HasColumnName("adLoginsDateValidTo")
                    .HasColumnType("datetime");

                entity.Property(e => e.AdTimeChg)
                    .HasColumnName("adTimeChg")
                    .HasColumnType("datetime");

                entity.Property(e => e.AdTimeIns)
                    .HasColumnName("adTimeIns")
                    .HasColumnType("datetime");

                entity.Property(e => e.AnLoginsQid).HasColumnName("anLoginsQId");

                entity.Property(e => e.AnLoginsUserId).HasColumnName("anLoginsUserId");

                entity.Property(e => e.AnQid).HasColumnName("anQId");

                entity.Property(e => e.AnUserChg).HasColumnName("anUserChg");

                entity.Property(e => e.AnUserIns).HasColumnName("anUserIns");
            });
        }

        #region Template entities configuration

        /// <summary>
        /// Configures the three template link tables; a column added to one block is not added to
        /// the others.
        /// </summary>
        private void ConfigureTemplateEntities(ModelBuilder modelBuilder)
        {
            modelBuilder.Entity<THeLinkFiscTemplatePayMet>(entity =>
            {
                entity.HasKey(e => e.AnQid);

                entity.ToTable("tHE_LinkFiscTemplatePayMet");

                // At most one row may hold a given combination of template, local payment method
                // and fiscal code. For example, a second row with template 5, method "G" and code
                // "01" fails at SaveChanges with a database error.
                entity.HasIndex(e => new { e.AnFiscTemplateQid, e.AcPayMethod, e.AcFiscPayMethodCode }, "IX_tHE_LinkFiscTemplatePayMet_Link")
                    .IsUnique();

                entity.Property(e => e.AnQid).HasColumnName("anQId");

                // EF Core leaves the column out of the INSERT only when the property holds its CLR
                // default. A null string lets the database store 'int', while any other value,
                // including an empty string, is sent as is.
                entity.Property(e => e.AcCodeDataType)
                    .IsRequired()
                    .HasMaxLength(12)
                    .HasColumnName("acCodeDataType")
                    .HasDefaultValueSql("('int')");

                // Combined with IsRequired, the column never holds null, and a null property on
                // insert ends up stored as an empty string.
                entity.Property(e => e.AcFiscPayMethodCode)
                    .IsRequired()
                    .HasMaxLength(16)
                    .HasColumnName("acFiscPayMethodCode")
                    .HasDefaultValueSql("('')");

                entity.Property(e => e.AcPayMethod)
                    .HasMaxLength(3)
                    .HasColumnName("acPayMethod");

                // A database default applies only on insert, so adTimeChg keeps its insert time
                // unless the application sets it on update.
                entity.Property(e => e.AdTimeChg)
                    .HasColumnType("datetime")
                    .HasColumnName("adTimeChg")
                    .HasDefaultValueSql("(getdate())");

                entity.Property(e => e.AdTimeIns)
                    .HasColumnType("datetime")
                    .HasColumnName("adTimeIns")
                    .HasDefaultValueSql("(getdate())");

                entity.Property(e => e.AnFiscTemplateQid).HasColumnName("anFiscTemplateQId");

                // An insert that leaves the user id unset stores 0 through the database default.
                entity.Property(e => e.AnUserChg)
                    .HasColumnName("anUserChg")
                    .HasDefaultValueSql("((0))");

                entity.Property(e => e.AnUserIns)
                    .HasColumnName("anUserIns")
                    .HasDefaultValueSql("((0))");
            });

            // Tax variant of the same layout; uniqueness covers template, local VAT code and
            // fiscal VAT code.
            modelBuilder.Entity<THeLinkFiscTemplateTax>(entity =>
            {
                entity.HasKey(e => e.AnQid);

                entity.ToTable("tHE_LinkFiscTemplateTax");

                entity.HasIndex(e => new { e.AnFiscTemplateQid, e.AcVatcode, e.AcFiscVatcode }, "IX_tHE_LinkFiscTemplateTax_Link")
                    .IsUnique();

                entity.Property(e => e.AnQid).HasColumnName("anQId");

                entity.Property(e => e.AcCodeDataType)
                    .IsRequired()
                    .HasMaxLength(12)
                    .HasColumnName("acCodeDataType")
                    .HasDefaultValueSql("('int')");

                // The fiscal VAT code allows up to 8 characters, while the local VAT code it is
                // paired with allows only 2.
                entity.Property(e => e.AcFiscVatcode)
                    .IsRequired()
                    .HasMaxLength(8)
                    .HasColumnName("acFiscVATCode")
                    .HasDefaultValueSql("('')");

                entity.Property(e => e.AcVatcode)
                    .HasMaxLength(2)
                    .HasColumnName("acVATCode");

                entity.Property(e => e.AdTimeChg)
                    .HasColumnType("datetime")
                    .HasColumnName("adTimeChg")
                    .HasDefaultValueSql("(getdate())");

                entity.Property(e => e.AdTimeIns)
                    .HasColumnType("datetime")
                    .HasColumnName("adTimeIns")
                    .HasDefaultValueSql("(getdate())");

                entity.Property(e => e.AnFiscTemplateQid).HasColumnName("anFiscTemplateQId");

                entity.Property(e => e.AnUserChg)
                    .HasColumnName("anUserChg")
                    .HasDefaultValueSql("((0))");

                entity.Property(e => e.AnUserIns)
                    .HasColumnName("anUserIns")
                    .HasDefaultValueSql("((0))");
            });

            // Unit-of-measure variant of the same layout; uniqueness covers template, local unit
            // code and fiscal unit code.
            modelBuilder.Entity<THeLinkFiscTemplateUm>(entity =>
            {
                entity.HasKey(e => e.AnQid);

                entity.ToTable("tHE_LinkFiscTemplateUM");

                entity.HasIndex(e => new { e.AnFiscTemplateQid, e.AcUm, e.AcFiscUmcode }, "IX_tHE_LinkFiscTemplateUM_Link")
                    .IsUnique();

                entity.Property(e => e.AnQid).HasColumnName("anQId");

                entity.Property(e => e.AcCodeDataType)
                    .IsRequired()
                    .HasMaxLength(12)
                    .HasColumnName("acCodeDataType")
                    .HasDefaultValueSql("('int')");

                // Stored as an empty string rather than null when the property is left null on
                // insert, as with the other fiscal code columns.
                entity.Property(e => e.AcFiscUmcode)
                    .IsRequired()
                    .HasMaxLength(8)
                    .HasColumnName("acFiscUMCode")
                    .HasDefaultValueSql("('')");

                entity.Property(e => e.AcUm)
                    .HasMaxLength(3)
                    .HasColumnName("acUM");

                // As in the other link tables, this default fills the change time only when a row
                // is first inserted.
                entity.Property(e => e.AdTimeChg)
                    .HasColumnType("datetime")
                    .HasColumnName("adTimeChg")
                    .HasDefaultValueSql("(getdate())");

                entity.Property(e => e.AdTimeIns)
                    .HasColumnType("datetime")
                    .HasColumnName("adTimeIns")
                    .HasDefaultValueSql("(getdate())");

                entity.Property(e => e.AnFiscTemplateQid).HasColumnName("anFiscTemplateQId");

                entity.Property(e => e.AnUserChg)
                    .HasColumnName("anUserChg")
                    .HasDefaultValueSql("((0))");

                // Closes the unit-of-measure block with the same insert-time user default of 0 as
                // the other two tables.
                entity.Property(e => e.AnUserIns)
                    .HasColumnName("anUserIns")
                    .HasDefaultValueSql("((0))");
            });
        }
        #endregion
    }
}
