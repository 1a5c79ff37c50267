/*
 * Maps four tables to entity sets on the context and configures them through Entity Framework
 * Core's fluent API. Three of them share one shape: a key AnQid, a foreign-looking
 * AnFiscTemplateQid, a pair of codes under a composite unique index, and audit columns with
 * database defaults. The fourth, THeSetCountry, is keyed by a string and carries several
 * single-column unique indexes. The two private configure methods only take effect when called
 * with the ModelBuilder that is building this context's model, so they have to run during model
 * creation, before the context is first used.
 */
using System.ComponentModel.DataAnnotations.Schema;
using LanreVex.WebApiDomain.Models;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata;

namespace LanreVex.WebApiDomain.Models
{
    public partial class PantheonDbContext : DbContext
    {
        /// <summary>
        /// Query and change-track rows of tHE_SetCountry; the table name, key and columns come from
        /// ConfigureTheSetCountry, not from this property's name.
        /// </summary>
        public virtual DbSet<THeSetCountry> THeSetCountry { get; set; }
        /// <summary>
        /// These three sets map to the tHE_LinkFiscTemplate* tables configured in
        /// ConfigureTemplateEntities.
        /// </summary>
        public virtual DbSet<THeLinkFiscTemplatePayMet> THeLinkFiscTemplatePayMet { get; set; }
        public virtual DbSet<THeLinkFiscTemplateTax> THeLinkFiscTemplateTax { get; set; }
        public virtual DbSet<THeLinkFiscTemplateUm> THeLinkFiscTemplateUm { get; set; }

        /// <summary>
        /// Configures the three link entities with the same pattern, differing only in table, index
        /// name, code columns and their lengths (PayMet 3/16, Tax 2/8, Um 3/8). A change to the
        /// shared audit or AcCodeDataType columns should be made in all three blocks to keep them
        /// consistent.
        /// </summary>
        private void ConfigureTemplateEntities(ModelBuilder modelBuilder)
        {
            modelBuilder.Entity<THeLinkFiscTemplatePayMet>(entity =>
            {
                // No value-generation setting is given for AnQid here, so EF Core's conventions
                // for the property's type decide whether the database supplies it on insert.
                entity.HasKey(e => e.AnQid);
                entity.ToTable("tHE_LinkFiscTemplatePayMet");

                // SQL Server rejects a second row with the same triple at SaveChanges, raising an
                // update exception. For example, template 5, pay method "A", code "01" may exist
                // only once, but template 5, "A", "02" is allowed.
                entity.HasIndex(e => new { e.AnFiscTemplateQid, e.AcPayMethod, e.AcFiscPayMethodCode })
                    .HasName("IX_tHE_LinkFiscTemplatePayMet_Link")
                    .IsUnique();

                entity.Property(e => e.AnQid).HasColumnName("anQId");

                // Required, yet the database supplies 'int' when EF leaves the value unset. EF
                // Core omits a property holding its CLR default from the INSERT when a default SQL
                // is configured.
                entity.Property(e => e.AcCodeDataType)
                    .IsRequired()
                    .HasColumnName("acCodeDataType")
                    .HasMaxLength(12)
                    .HasDefaultValueSql("('int')");

                // A missing code becomes an empty string rather than NULL, and that empty string
                // still takes part in the unique index above.
                entity.Property(e => e.AcFiscPayMethodCode)
                    .IsRequired()
                    .HasColumnName("acFiscPayMethodCode")
                    .HasMaxLength(16)
                    .HasDefaultValueSql("('')");

                entity.Property(e => e.AcPayMethod)
                    .HasColumnName("acPayMethod")
                    .HasMaxLength(3);

                // getdate() is a column default, so it fills AdTimeChg only on insert. Updates
                // keep the old value unless the code sets it. Without the default, an unset
                // DateTime would be sent as year 1, which a SQL datetime column cannot store.
                entity.Property(e => e.AdTimeChg)
                    .HasColumnName("adTimeChg")
                    .HasColumnType("datetime")
                    .HasDefaultValueSql("(getdate())");

                entity.Property(e => e.AdTimeIns)
                    .HasColumnName("adTimeIns")
                    .HasColumnType("datetime")
                    .HasDefaultValueSql("(getdate())");

                entity.Property(e => e.AnFiscTemplateQid).HasColumnName("anFiscTemplateQId");

                // Unset user ids become 0 in the database; a value of 0 left on the entity is
                // omitted and gets the same 0 from the default.
                entity.Property(e => e.AnUserChg)
                    .HasColumnName("anUserChg")
                    .HasDefaultValueSql("((0))");

                entity.Property(e => e.AnUserIns)
                    .HasColumnName("anUserIns")
                    .HasDefaultValueSql("((0))");
            });

            // Same layout as the pay-method table, with VAT codes in place of pay-method codes.
            // The source code column here is only 2 characters, so longer values fail at the
            // database on save.
            modelBuilder.Entity<THeLinkFiscTemplateTax>(entity =>
            {
                entity.HasKey(e => e.AnQid);
                entity.ToTable("tHE_LinkFiscTemplateTax");

                entity.HasIndex(e => new { e.AnFiscTemplateQid, e.AcVatcode, e.AcFiscVatcode })
                    .HasName("IX_tHE_LinkFiscTemplateTax_Link")
                    .IsUnique();

                entity.Property(e => e.AnQid).HasColumnName("anQId");

                entity.Property(e => e.AcCodeDataType)
                    .IsRequired()
                    .HasColumnName("acCodeDataType")
                    .HasMaxLength(12)
                    .HasDefaultValueSql("('int')");

                entity.Property(e => e.AcFiscVatcode)
                    .IsRequired()
                    .HasColumnName("acFiscVATCode")
                    .HasMaxLength(8)
                    .HasDefaultValueSql("('')");

                entity.Property(e => e.AcVatcode)
                    .HasColumnName("acVATCode")
                    .HasMaxLength(2);

                entity.Property(e => e.AdTimeChg)
                    .HasColumnName("adTimeChg")
                    .HasColumnType("datetime")
                    .HasDefaultValueSql("(getdate())");

                entity.Property(e => e.AdTimeIns)
                    .HasColumnName("adTimeIns")
                    .HasColumnType("datetime")
                    .HasDefaultValueSql("(getdate())");

                entity.Property(e => e.AnFiscTemplateQid).HasColumnName("anFiscTemplateQId");

                entity.Property(e => e.AnUserChg)
                    .HasColumnName("anUserChg")
                    .HasDefaultValueSql("((0))");

                entity.Property(e => e.AnUserIns)
                    .HasColumnName("anUserIns")
                    .HasDefaultValueSql("((0))");
            });

            // Same layout again, keyed on AcUm (3 characters) and AcFiscUmcode (8 characters).
            modelBuilder.Entity<THeLinkFiscTemplateUm>(entity =>
            {
                entity.HasKey(e => e.AnQid);
                entity.ToTable("tHE_LinkFiscTemplateUM");

                entity.HasIndex(e => new { e.AnFiscTemplateQid, e.AcUm, e.AcFiscUmcode })
                    .HasName("IX_tHE_LinkFiscTemplateUM_Link")
                    .IsUnique();

                entity.Property(e => e.AnQid).HasColumnName("anQId");

                entity.Property(e => e.AcCodeDataType)
                    .IsRequired()
                    .HasColumnName("acCodeDataType")
                    .HasMaxLength(12)
                    .HasDefaultValueSql("('int')");

                entity.Property(e => e.AcFiscUmcode)
                    .IsRequired()
                    .HasColumnName("acFiscUMCode")
                    .HasMaxLength(8)
                    .HasDefaultValueSql("('')");

                entity.Property(e => e.AcUm)
                    .HasColumnName("acUM")
                    .HasMaxLength(3);

                entity.Property(e => e.AdTimeChg)
                    .HasColumnName("adTimeChg")
                    .HasColumnType("datetime")
                    .HasDefaultValueSql("(getdate())");

                entity.Property(e => e.AdTimeIns)
                    .HasColumnName("adTimeIns")
                    .HasColumnType("datetime")
                    .HasDefaultValueSql("(getdate())");

                entity.Property(e => e.AnFiscTemplateQid).HasColumnName("anFiscTemplateQId");

                entity.Property(e => e.AnUserChg)
                    .HasColumnName("anUserChg")
                    .HasDefaultValueSql("((0))");

                entity.Property(e => e.AnUserIns)
                    .HasColumnName("anUserIns")
                    .HasDefaultValueSql("((0))");
            });
        }

        /// <summary>
        /// Configures THeSetCountry, whose primary key is the string AcCountry, while AnQid is a
        /// separate database-generated number kept unique by its own index.
        /// </summary>
        private void ConfigureTheSetCountry(ModelBuilder modelBuilder)
        {
            modelBuilder.Entity<THeSetCountry>(entity =>
            {
                // Changing a country's AcCountry means changing its key. EF Core does not allow
                // that on a tracked entity, so it requires deleting and re-inserting the row.
                entity.HasKey(e => e.AcCountry);

                entity.ToTable("tHE_SetCountry");

                // Non-unique, so many countries may share one currency.
                entity.HasIndex(e => e.AcCurrency)
                    .HasName("idx_tHE_SetCountry_5");

                // Each unique index admits a value only once, the default '' included. If two
                // countries are saved with AcIsocode left empty, the second insert fails. The same
                // holds for AcOrigin and AcVatcodePrefix below.
                entity.HasIndex(e => e.AcIsocode)
                    .HasName("iHE_SetCountry_2")
                    .IsUnique();

                entity.HasIndex(e => e.AcOrigin)
                    .HasName("iHE_SetCountry_1")
                    .IsUnique();

                entity.HasIndex(e => e.AcVatcodePrefix)
                    .HasName("iHE_SetCountry_3")
                    .IsUnique();

                entity.HasIndex(e => e.AnQid)
                    .HasName("IX_tHE_SetCountry_Id")
                    .IsUnique();

                entity.Property(e => e.AcCountry)
                    .HasColumnName("acCountry")
                    .HasMaxLength(20)
                    .HasDefaultValueSql("('')");

                entity.Property(e => e.AcCallingCode)
                    .HasColumnName("acCallingCode")
                    .HasMaxLength(7)
                    .HasDefaultValueSql("('')");

                entity.Property(e => e.AcCitizenship)
                    .HasColumnName("acCitizenship")
                    .HasMaxLength(16)
                    .HasDefaultValueSql("('')");

                entity.Property(e => e.AcCurrency)
                    .HasColumnName("acCurrency")
                    .HasMaxLength(3)
                    .HasDefaultValueSql("('')");

                // IsUnicode(false) makes this a one-character varchar instead of the nvarchar used
                // by the other string columns.
                entity.Property(e => e.AcDutyCommunity)
                    .HasColumnName("acDutyCommunity")
                    .HasMaxLength(1)
                    .IsUnicode(false)
                    .HasDefaultValueSql("('')");

                entity.Property(e => e.AcHrcode)
                    .HasColumnName("acHRCode")
                    .HasMaxLength(3)
                    .HasDefaultValueSql("('')");

                entity.Property(e => e.AcIbanmask)
                    .HasColumnName("acIBANmask")
                    .HasMaxLength(60)
                    .HasDefaultValueSql("('')");

                entity.Property(e => e.AcInternationalName)
                    .HasColumnName("acInternationalName")
                    .HasMaxLength(100);

                entity.Property(e => e.AcIntrastatCode)
                    .HasColumnName("acIntrastatCode")
                    .HasMaxLength(3)
                    .HasDefaultValueSql("('')");

                // Also a one-character varchar; rows inserted without a value get 'F'.
                entity.Property(e => e.AcIsEu)
                    .HasColumnName("acIsEU")
                    .HasMaxLength(1)
                    .IsUnicode(false)
                    .HasDefaultValueSql("('F')");

                entity.Property(e => e.AcIsocitizenship)
                    .HasColumnName("acISOCitizenship")
                    .HasMaxLength(3)
                    .HasDefaultValueSql("('')");

                entity.Property(e => e.AcIsocode)
                    .HasColumnName("acISOCode")
                    .HasMaxLength(3)
                    .HasDefaultValueSql("('')");

                entity.Property(e => e.AcLanguage)
                    .HasColumnName("acLanguage")
                    .HasMaxLength(30)
                    .HasDefaultValueSql("('')");

                entity.Property(e => e.AcOrigin)
                    .HasColumnName("acOrigin")
                    .HasMaxLength(3)
                    .HasDefaultValueSql("('')");

                // Marked required, so this column is NOT NULL, while its '' default still fills it
                // when left unset.
                entity.Property(e => e.AcVatcodePrefix)
                    .IsRequired()
                    .HasColumnName("acVATCodePrefix")
                    .HasMaxLength(3)
                    .HasDefaultValueSql("('')");

                entity.Property(e => e.AdTimeChg)
                    .HasColumnName("adTimeChg")
                    .HasColumnType("datetime")
                    .HasDefaultValueSql("(getdate())");

                entity.Property(e => e.AdTimeIns)
                    .HasColumnName("adTimeIns")
                    .HasColumnType("datetime")
                    .HasDefaultValueSql("(getdate())");

                // Precision 19 with scale 14 leaves 5 digits before the decimal point, enough for
                // ±180, and digits past the 14th decimal place are not kept.
                entity.Property(e => e.AnLatitude)
                    .HasColumnName("anLatitude")
                    .HasColumnType("decimal(19, 14)");

                entity.Property(e => e.AnLongitude)
                    .HasColumnName("anLongitude")
                    .HasColumnType("decimal(19, 14)");

                // The database generates AnQid on insert and EF reads it back after SaveChanges.
                // The value is therefore only known once the row is saved, even though it is not
                // the key.
                entity.Property(e => e.AnQid)
                    .HasColumnName("anQId")
                    .ValueGeneratedOnAdd();

                entity.Property(e => e.AnUserChg)
                    .HasColumnName("anUserChg")
                    .HasDefaultValueSql("((0))");

                entity.Property(e => e.AnUserIns)
                    .HasColumnName("anUserIns")
                    .HasDefaultValueSql("((0))");
            });
        }
    }
}
