/*
 * Maps the THeSetCountry entity onto the tHE_SetCountry table for Entity Framework Core, fixing
 * its key, indexes, column names, lengths, defaults and generated values. ConfigureTheSetCountry
 * does all of this in one Entity lambda on the ModelBuilder it receives. It only has an effect if
 * it is called while the model is being built.
 */
using System.Linq.Expressions;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;


namespace LanreVex.WebApiDomain.Models
{
    public partial class PantheonDbContext : DbContext
    {


        private void ConfigureTheSetCountry(ModelBuilder modelBuilder)
        {
            modelBuilder.Entity<THeSetCountry>(entity =>
            {
                // The primary key is the country name string acCountry, not the generated anQid.
                // kHE_SetCountry_0 is the key constraint's name.
                entity.HasKey(e => e.AcCountry)
                    .HasName("kHE_SetCountry_0");

                entity.ToTable("tHE_SetCountry");

                // A fill factor of 100 fills index pages completely. A fill factor of 70 leaves
                // about 30 percent free, so later inserts into the middle of an index split pages
                // less often.
                entity.HasIndex(e => e.AnQid, "IX_tHE_SetCountry_Id")
                    .IsUnique()
                    .HasFillFactor(100);

                // Origin, ISO code and VAT prefix must each be unique. These columns default to
                // the empty string, so only one row can leave each of them empty.
                entity.HasIndex(e => e.AcOrigin, "iHE_SetCountry_1")
                    .IsUnique()
                    .HasFillFactor(70);

                entity.HasIndex(e => e.AcIsocode, "iHE_SetCountry_2")
                    .IsUnique()
                    .HasFillFactor(70);

                entity.HasIndex(e => e.AcVatcodePrefix, "iHE_SetCountry_3")
                    .IsUnique()
                    .HasFillFactor(70);

                // Currency is indexed but not unique, so several countries can share one currency.
                entity.HasIndex(e => e.AcCurrency, "idx_tHE_SetCountry_5")
                    .HasFillFactor(70);

                // The SQL default is used only when EF leaves the column out of the INSERT. That
                // happens when the property holds its CLR default.
                entity.Property(e => e.AcCountry)
                    .HasColumnName("acCountry")
                    .HasMaxLength(60)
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

                // A one-character, non-Unicode, fixed-length column maps to char(1), a single flag
                // character.
                entity.Property(e => e.AcDutyCommunity)
                    .HasColumnName("acDutyCommunity")
                    .HasMaxLength(1)
                    .IsUnicode(false)
                    .HasDefaultValueSql("('')")
                    .IsFixedLength();

                entity.Property(e => e.AcHrcode)
                    .HasColumnName("acHRCode")
                    .HasMaxLength(3)
                    .HasDefaultValueSql("('')")
                    .IsFixedLength();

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
                    .HasDefaultValueSql("('')")
                    .IsFixedLength();

                // The EU flag follows the same char(1) pattern but defaults to 'F' instead of
                // empty.
                entity.Property(e => e.AcIsEu)
                    .HasColumnName("acIsEU")
                    .HasMaxLength(1)
                    .IsUnicode(false)
                    .HasDefaultValueSql("('F')")
                    .IsFixedLength();

                entity.Property(e => e.AcIsocitizenship)
                    .HasColumnName("acISOCitizenship")
                    .HasMaxLength(3)
                    .HasDefaultValueSql("('')")
                    .IsFixedLength();

                // IsRequired makes the column non-nullable. Together with the unique index, every
                // row needs a distinct ISO code, and the empty default counts as one value.
                entity.Property(e => e.AcIsocode)
                    .IsRequired()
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

                entity.Property(e => e.AcVatcodePrefix)
                    .IsRequired()
                    .HasColumnName("acVATCodePrefix")
                    .HasMaxLength(3)
                    .HasDefaultValueSql("('')");

                // getdate() supplies the time only on insert. Nothing in this mapping refreshes
                // adTimeChg when a row is later updated.
                entity.Property(e => e.AdTimeChg)
                    .HasColumnName("adTimeChg")
                    .HasColumnType("datetime")
                    .HasDefaultValueSql("(getdate())");

                entity.Property(e => e.AdTimeIns)
                    .HasColumnName("adTimeIns")
                    .HasColumnType("datetime")
                    .HasDefaultValueSql("(getdate())");

                // decimal(19, 14) keeps 5 integer digits and 14 fractional digits, so a longitude
                // such as -179.12345678901234 fits.
                entity.Property(e => e.AnLatitude)
                    .HasColumnName("anLatitude")
                    .HasColumnType("decimal(19, 14)");

                entity.Property(e => e.AnLongitude)
                    .HasColumnName("anLongitude")
                    .HasColumnType("decimal(19, 14)");

                // EF treats anQid as generated by the database on insert and reads the value back
                // after saving.
                entity.Property(e => e.AnQid)
                    .HasColumnName("anQId")
                    .ValueGeneratedOnAdd();

                // User IDs default to 0 when the insert does not supply them.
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
