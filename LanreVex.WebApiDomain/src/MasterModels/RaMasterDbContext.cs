/*
 * Maps the master database's tables onto the entity classes in this namespace for EF Core. For
 * each table it sets the table and column names, keys, unique and plain indexes, lengths, varchar
 * or nvarchar storage, database-side defaults and two foreign keys. Code reads and writes through
 * the DbSet properties. EF Core runs OnModelCreating once while building the model, so every rule
 * below shapes all queries and inserts. Sites own sync datalinks, and each announcement owns one
 * row per site that records whether and when it was read.
 */
using Microsoft.EntityFrameworkCore;

namespace LanreVex.WebApiDomain.MasterModels;

public class MasterContext : DbContext
{
    /// <summary>
    /// Creates the context without options; only the constructor below hands provider settings to
    /// the DbContext base class.
    /// </summary>
    public MasterContext()
    {
    }

    /// <summary>
    /// Takes options, such as the provider and connection, from the caller and passes them on to
    /// DbContext.
    /// </summary>
    public MasterContext(DbContextOptions<MasterContext> options)
        : base(options)
    {
    }

    /// <summary>
    /// The sets are virtual, so a derived class can override them; each exposes a table configured
    /// in OnModelCreating.
    /// </summary>
    public virtual DbSet<TRaMasterComSite> TRaMasterComSite { get; set; }

    public virtual DbSet<TRaSyncDatalinks> TRaSyncDatalinks { get; set; }

    public virtual DbSet<TRaMasterRefPosDevice> TRaMasterRefPosDevice { get; set; }

    public virtual DbSet<TRaMasterParamSys> TRaMasterParamSys { get; set; }
    public virtual DbSet<TRaAnnouncementWeb> TRaAnnouncementWeb { get; set; }
    public virtual DbSet<TRaAnnouncementWebSite> TRaAnnouncementWebSite { get; set; }


    /// <summary>
    /// Exposes TPaSeltatixHostUsers rows under the property name TPaPawostUsers; the table they map
    /// to is tPA_SELTATIXHostUsers.
    /// </summary>
    public virtual DbSet<TPaSeltatixHostUsers> TPaPawostUsers { get; set; }  

    /// <summary>
    /// Runs once per model build, not once per query, so a change here alters the mapping for every
    /// instance of the context.
    /// </summary>
    protected override void OnModelCreating(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<TRaMasterComSite>(entity =>
        {
            // SiteId is the primary key and maps to site_id; Country has no HasColumnName, so its
            // column keeps the property name.
            entity.HasKey(e => e.SiteId);


            entity.ToTable("tRA_MasterComSite");

            // The unique index makes the database reject a second site with the same Identifier,
            // so inserts must expect that failure.
            entity.HasIndex(e => e.Identifier)
                .HasDatabaseName("uk_tRA_MasterComSite1")
                .IsUnique();

            entity.Property(e => e.SiteId).HasColumnName("site_id");
            // IsUnicode(false) stores varchar rather than nvarchar. If Country is still null on
            // insert, EF Core leaves it out and the database default 'SI' fills the two-character
            // column.
            entity.Property(e => e.Country)
                .IsRequired()
                .HasMaxLength(2)
                .IsUnicode(false)
                .HasDefaultValueSql("('SI')");
            entity.Property(e => e.DatabaseName)
                .HasMaxLength(50)
                .HasColumnName("database_name");
            // IsRequired makes the column NOT NULL even though DomainName, like several site
            // properties, is declared nullable in C#.
            entity.Property(e => e.DomainName)
                .IsRequired()
                .HasMaxLength(50)
                .IsUnicode(false)
                .HasColumnName("domain_name");
            entity.Property(e => e.Identifier)
                .IsRequired()
                .HasMaxLength(20)
                .IsUnicode(false)
                .HasColumnName("identifier");
            entity.Property(e => e.ServerName)
                .HasMaxLength(50)
                .HasColumnName("server_name");
            entity.Property(e => e.SiteUid)
                .IsRequired()
                .HasMaxLength(30)
                .IsUnicode(false)
                .HasColumnName("site_uid");
            entity.Property(e => e.UserName)
                .IsRequired()
                .HasMaxLength(50)
                .HasColumnName("user_name");
            entity.Property(e => e.UserPassword)
                .IsRequired()
                .HasMaxLength(50)
                .HasColumnName("user_password");
            entity.Property(e => e.WebApiUrl)
           .IsRequired()
           .HasMaxLength(255)
           .HasColumnName("WebApiUrl");

            entity.Property(e => e.PaasApi)
             .HasMaxLength(255)
             .HasColumnName("PaasApi");


        });

        // There is no HasKey here, so EF Core takes Id as the key by convention.
        modelBuilder.Entity<TRaSyncDatalinks>(entity =>
        {
            entity.ToTable("tRA_SyncDatalinks");

            entity.Property(e => e.Id).HasColumnName("id");
            entity.Property(e => e.ApiPassword)
                .HasMaxLength(500)
                .IsUnicode(false)
                .HasColumnName("api_password");
            entity.Property(e => e.ApiUsername)
                .HasMaxLength(500)
                .IsUnicode(false)
                .HasColumnName("api_username");
            entity.Property(e => e.Build).HasColumnName("build"); 
            // Created is a non-nullable DateTime. When it still holds its default value on insert,
            // EF Core omits it and the database stores getdate() instead.
            entity.Property(e => e.Created)
                .HasDefaultValueSql("(getdate())")
                .HasColumnType("datetime")
                .HasColumnName("created");
            entity.Property(e => e.DataSource)
                .IsRequired()
                .HasMaxLength(500)
                .IsUnicode(false)
                .HasColumnName("data_source");
            entity.Property(e => e.DbPassword)
                .IsRequired()
                .HasMaxLength(2000)
                .IsUnicode(false)
                .HasColumnName("db_password");
            entity.Property(e => e.DbUserId)
                .IsRequired()
                .HasMaxLength(200)
                .IsUnicode(false)
                .HasColumnName("db_user_id");
            entity.Property(e => e.InitialCatalog)
                .IsRequired()
                .HasMaxLength(200)
                .IsUnicode(false)
                .HasColumnName("initial_catalog");
            // IsEnabled is bool?, so the column accepts null; no default is set for it.
            entity.Property(e => e.IsEnabled).HasColumnName("is_enabled");
            entity.Property(e => e.Revision).HasColumnName("revision");
            entity.Property(e => e.SiteId).HasColumnName("site_id");
            entity.Property(e => e.SyncStartingDate).HasColumnName("sync_starting_date");



            // Links each datalink to its site through SiteId. ClientSetNull gives the database
            // constraint no delete action, so a site that still has datalink rows cannot be
            // deleted in the database.
            entity.HasOne(d => d.Site).WithMany(p => p.TRaSyncDatalinks)
                .HasForeignKey(d => d.SiteId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_tRA_SyncDatalinks_tRA_MasterComSite");

        });



        // Only site_id is stored. The Site navigation on this entity has no relationship
        // configured here, so EF Core's conventions decide how it maps.
        modelBuilder.Entity<TRaMasterRefPosDevice>(entity =>
        {
            entity.HasKey(e => e.DeviceId);

            entity.ToTable("tRA_MasterRefPosDevice");

            entity.Property(e => e.DeviceId).HasColumnName("device_id");
            entity.Property(e => e.DeviceUid)
                .IsRequired()
                .HasMaxLength(30)
                .IsUnicode(false)
                .HasColumnName("device_uid");
            // Without IsUnicode(false), Password is stored as nvarchar with a limit of 128
            // characters.
            entity.Property(e => e.Password)
                .IsRequired()
                .HasMaxLength(128)
                .HasColumnName("password");
            entity.Property(e => e.SiteId).HasColumnName("site_id");

        });

        // There is no ToTable call: the Table attribute on the class names the table, and the
        // columns keep the snake-case property names.
        modelBuilder.Entity<TRaMasterParamSys>(entity =>
        {
            // Gives the primary key constraint the name pk_com_license. site_id, quantity and
            // change_type have no settings here and map by convention.
            entity.HasKey(e => e.license_id).HasName("pk_com_license");
            entity.Property(e => e.date).HasColumnType("datetime");
            entity.Property(e => e.expiration_date).HasColumnType("datetime");
            // is_blocked and is_enabled are one-character varchar flags. Left null on insert, they
            // take the defaults 'N' and 'Y'.
            entity.Property(e => e.is_blocked)
                .IsRequired()
                .HasMaxLength(1)
                .IsUnicode(false)
                .HasDefaultValueSql("('N')");
            entity.Property(e => e.is_enabled)
                .IsRequired()
                .HasMaxLength(1)
                .IsUnicode(false)
                .HasDefaultValueSql("('Y')");
            entity.Property(e => e.license_key)
                .IsRequired()
                .HasMaxLength(50)
                .IsUnicode(false);
            entity.Property(e => e.reg_user)
                .IsRequired()
                .HasMaxLength(40);
            entity.Property(e => e.serial_number)
                .IsRequired()
                .HasMaxLength(15)
                .IsUnicode(false);
            entity.Property(e => e.type)
                .IsRequired()
                .HasMaxLength(15)
                .IsUnicode(false);
        });

        modelBuilder.Entity<TRaAnnouncementWeb>(entity =>
        {
            entity.HasKey(e => e.AcAnnouncementUid);

            entity.ToTable("tRA_AnnouncementWeb");

            // EF Core never generates this Guid key, so callers must assign AcAnnouncementUid
            // before adding a row.
            entity.Property(e => e.AcAnnouncementUid)
                .ValueGeneratedNever()
                .HasColumnName("acAnnouncementUid");
            entity.Property(e => e.AcCountry)
                .HasMaxLength(2)
                .HasColumnName("acCountry");
            // AcText has no length limit, so on SQL Server it maps to nvarchar(max).
            entity.Property(e => e.AcText).HasColumnName("acText");
            entity.Property(e => e.AcTitle)
                .HasMaxLength(255)
                .HasColumnName("acTitle");
            entity.Property(e => e.AcType)
                .HasMaxLength(20)
                .HasColumnName("acType");
            entity.Property(e => e.AdEndDate)
                .HasColumnType("datetime")
                .HasColumnName("adEndDate");
            entity.Property(e => e.AdStartDate)
                .HasColumnType("datetime")
                .HasColumnName("adStartDate");
            entity.Property(e => e.VersionUts)
                .HasColumnType("datetime")
                .HasColumnName("version_uts");
        });

        modelBuilder.Entity<TRaAnnouncementWebSite>(entity =>
        {
            // The composite key allows one row per pair of announcement and site and rejects a
            // duplicate pair.
            entity.HasKey(e => new { e.AcAnnouncementUid, e.SiteId });

            entity.ToTable("tRA_AnnouncementWebSite");

            // Each key column also gets its own named index, so a lookup by site alone can use
            // IX_site_id.
            entity.HasIndex(e => e.AcAnnouncementUid).HasDatabaseName("IX_acAnnouncementUid");

            entity.HasIndex(e => e.SiteId).HasDatabaseName("IX_site_id");

            entity.Property(e => e.AcAnnouncementUid).HasColumnName("acAnnouncementUid");
            entity.Property(e => e.SiteId).HasColumnName("site_id");
            // AdReadDate and AnReadByUserId are nullable, so a row can exist with no read
            // recorded.
            entity.Property(e => e.AdReadDate)
                .HasColumnType("datetime")
                .HasColumnName("adReadDate");
            entity.Property(e => e.AnReadByUserId).HasColumnName("anReadByUserId");
            entity.Property(e => e.VersionUts)
                .HasColumnType("datetime")
                .HasColumnName("version_uts");

            // Joins each row to its announcement. The constraint takes no delete action in the
            // database, so an announcement that still has site rows cannot be deleted there
            // directly.
            entity.HasOne(d => d.AcAnnouncementU).WithMany(p => p.TRaAnnouncementWebSite)
                .HasForeignKey(d => d.AcAnnouncementUid)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_dbo.tRA_AnnouncementWebSite_dbo.tRA_AnnouncementWeb_acAnnouncementUid");
        });



        modelBuilder.Entity<TPaSeltatixHostUsers>(entity =>
        {
            entity.HasKey(e => e.AcUserId);

            entity.ToTable("tPA_SELTATIXHostUsers");

            // This string key holds up to 30 varchar characters and is never generated, so every
            // insert must supply it.
            entity.Property(e => e.AcUserId)
                .HasMaxLength(30)
                .IsUnicode(false)
                .ValueGeneratedNever()
                .HasColumnName("acUserID");
            entity.Property(e => e.AcDatabase)
                .IsRequired()
                .HasMaxLength(50)
                .HasColumnName("acDatabase");
            entity.Property(e => e.AcHostIp)
                .IsRequired()
                .HasMaxLength(30)
                .IsUnicode(false)
                .HasColumnName("acHostIP");
            // Left null on insert, AcInHostDb takes the database default 'F'.
            entity.Property(e => e.AcInHostDb)
                .HasMaxLength(1)
                .IsUnicode(false)
                .HasDefaultValueSql("('F')")
                .HasColumnName("acInHostDB");
            entity.Property(e => e.AcLocalisation)
                .IsRequired()
                .HasMaxLength(3)
                .IsUnicode(false)
                .HasColumnName("acLocalisation");
            // AdTimeIns behaves like Created above: a default DateTime on insert lets the database
            // store getdate().
            entity.Property(e => e.AdTimeIns)
                .HasDefaultValueSql("(getdate())")
                .HasColumnType("datetime")
                .HasColumnName("adTimeIns");
            entity.Property(e => e.AnUserIns).HasColumnName("anUserIns");
        });
    }
}
