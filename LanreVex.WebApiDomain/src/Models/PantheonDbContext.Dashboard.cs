/*
 * Maps the dashboard-related entity classes onto SQL Server tables through EF Core's fluent API.
 * It does so from a private method of the partial PantheonDbContext. The method takes the
 * ModelBuilder and registers each entity in turn: its table, key, column names and sizes,
 * server-side defaults and relationships. Two user-security tables link users to dashboards and to
 * dashboard settings through composite keys. Their foreign keys into the dashboard and settings
 * tables go through the AnQid column.
 */
using Microsoft.EntityFrameworkCore;

namespace LanreVex.WebApiDomain.Models
{
	public partial class PantheonDbContext : DbContext
	{
		//Configurar Entity Models
		private void BuildDashboardEntities(ModelBuilder modelBuilder)
		{
			// Dashboard rows use AnQid both as the named primary key and as a separately named
			// unique index on the same column.
			modelBuilder.Entity<TZeDash>(entity =>
			{
				entity.HasKey(e => new { e.AnQid })
					.HasName("kZE_Dash_0");

				entity.ToTable("tZE_Dash");

				// Fill factor 100 tells SQL Server to pack index pages full, which suits a key
				// that only grows through identity inserts.
				entity.HasIndex(e => e.AnQid, "IX_tZE_Dash_Id")
					.IsUnique()
					.HasFillFactor(100);

				entity.Property(e => e.AnNo).HasColumnName("anNo");

				// Flag columns like this one are char(1), non-Unicode and fixed length, holding
				// letters such as 'F' or 'T' as their defaults show. EF Core leaves a column out
				// of the INSERT when the property still holds its CLR default, so the server
				// default applies.
				entity.Property(e => e.AcDldefault)
					.HasColumnName("acDLDefault")
					.HasMaxLength(1)
					.IsUnicode(false)
					.IsFixedLength()
					.HasDefaultValueSql("('F')");

				entity.Property(e => e.AcFa)
					.HasColumnName("acFA")
					.HasMaxLength(1)
					.IsUnicode(false)
					.IsFixedLength()
					.HasDefaultValueSql("('F')");

				entity.Property(e => e.AcLt)
					.HasColumnName("acLT")
					.HasMaxLength(1)
					.IsUnicode(false)
					.IsFixedLength()
					.HasDefaultValueSql("('F')");

				entity.Property(e => e.AcMenuName)
					.HasColumnName("acMenuName")
					.HasMaxLength(50);

				entity.Property(e => e.AcName)
					.HasColumnName("acName")
					.HasMaxLength(100);

				// Unlike the other flags here, AcPa defaults to 'T'.
				entity.Property(e => e.AcPa)
					.HasColumnName("acPA")
					.HasMaxLength(1)
					.IsUnicode(false)
					.IsFixedLength()
					.HasDefaultValueSql("('T')");

				entity.Property(e => e.AcVet)
					.HasColumnName("acVET")
					.HasMaxLength(1)
					.IsUnicode(false)
					.IsFixedLength()
					.HasDefaultValueSql("('F')");

				// getdate() only fills the column on insert; nothing in this mapping refreshes
				// adTimeChg on later updates.
				entity.Property(e => e.AdTimeChg)
					.HasColumnName("adTimeChg")
					.HasColumnType("datetime")
					.HasDefaultValueSql("(getdate())");

				entity.Property(e => e.AdTimeIns)
					.HasColumnName("adTimeIns")
					.HasColumnType("datetime")
					.HasDefaultValueSql("(getdate())");

				entity.Property(e => e.AnHeight).HasColumnName("anHeight");

				// The database generates AnQid on insert and EF Core reads it back into the entity
				// after SaveChanges.
				entity.Property(e => e.AnQid)
					.HasColumnName("anQId")
					.ValueGeneratedOnAdd();

				// User columns default to 0 when the inserting code does not set them.
				entity.Property(e => e.AnUserChg)
					.HasColumnName("anUserChg")
					.HasDefaultValueSql("((0))");

				entity.Property(e => e.AnUserIns)
					.HasColumnName("anUserIns")
					.HasDefaultValueSql("((0))");

				entity.Property(e => e.AnWidth).HasColumnName("anWidth");
			});

			//Apolon
			modelBuilder.Entity<TZeApolon>(entity =>
			{
				entity.ToTable("tZE_Apolon");
				// TZeApolon is keyed by its AcKey value, which TZeApolonItem uses as its foreign
				// key.
				entity.HasKey(e => e.AcKey);
			});

			modelBuilder.Entity<TZeApolonItem>(entity =>
			{
				entity.ToTable("tZE_ApolonItem");
				entity.HasKey(e => e.AnQid);

				// ClientSetNull nulls AcKey only on items the context is tracking; the database
				// constraint gets no cascade. Deleting a header that still has untracked items can
				// therefore fail at the server.
				entity.HasOne(d => d.TZeApolon)
					.WithMany(p => p.TZeApolonItem)
					.HasForeignKey(d => d.AcKey)
					.OnDelete(DeleteBehavior.ClientSetNull);
			});

			//System Auto Run
			modelBuilder.Entity<TPaSysAutoRun>(entity =>
			{
				// With no HasColumnName calls, columns for this and the next few tables follow EF
				// Core's naming conventions from the property names.
				entity.ToTable("tPA_SysAutoRun");
				entity.HasKey(e => e.AnQid);
			});

			//Local Oper Dash
			modelBuilder.Entity<TZeDashLocal>(entity =>
			{
				entity.ToTable("tZE_DashLocal");
				entity.HasKey(e => e.AnQid);
			});

			//Captions
			modelBuilder.Entity<TZeAnlyCaptions>(entity =>
			{
				entity.ToTable("tZE_AnlyCaptions");
				entity.HasKey(e => e.AnQid);
			});

			modelBuilder.Entity<TZeSetDash>(entity =>
			{
				// Settings rows are keyed by the seven-character AcKey, while the identity AnQid
				// gets its own unique index. The security mapping below uses AnQid as a principal
				// key.
				entity.HasKey(e => new { e.AcKey })
					.HasName("kZE_SetDash_0");

				entity.ToTable("tZE_SetDash");

				entity.HasIndex(e => e.AnQid, "IX_tZE_SetDash_Id")
					.IsUnique()
					.HasFillFactor(100);

				// Being fixed length, shorter keys come back from SQL Server padded with trailing
				// spaces to seven characters, so C# comparisons against trimmed values will not
				// match.
				entity.Property(e => e.AcKey)
					.HasColumnName("acKey")
					.HasMaxLength(7)
					.IsFixedLength()
					.HasDefaultValueSql("('')");

				// This sort flag has no IsFixedLength call, so it maps to varchar(1) rather than
				// char(1), defaulting to 'N'.
				entity.Property(e => e.AcBottomAxisSort)
					.HasColumnName("acBottomAxisSort")
					.HasMaxLength(1)
					.IsUnicode(false)
					.HasDefaultValueSql("('N')");

				entity.Property(e => e.AcChartData).HasColumnName("acChartData");

				entity.Property(e => e.AcChartDataPicOra).HasColumnName("acChartDataPicOra");

				// IsUnicode(false) with no length gives a varchar(max) column, so data stored here
				// is limited to non-Unicode characters.
				entity.Property(e => e.AcData)
					.HasColumnName("acData")
					.IsUnicode(false);

				entity.Property(e => e.AcDldefault)
					.HasColumnName("acDLDefault")
					.HasMaxLength(1)
					.IsUnicode(false)
					.IsFixedLength()
					.HasDefaultValueSql("('F')");

				entity.Property(e => e.AcField)
					.HasColumnName("acField")
					.HasMaxLength(1)
					.IsUnicode(false)
					.IsFixedLength()
					.HasDefaultValueSql("('0')");

				entity.Property(e => e.AcFilterAddSummary)
					.HasColumnName("acFilterAddSummary")
					.HasMaxLength(1)
					.IsUnicode(false)
					.HasDefaultValueSql("('T')");

				// Filter field and value lists share a 1000-character limit, and the database
				// rejects longer input.
				entity.Property(e => e.AcFilterField)
					.HasColumnName("acFilterField")
					.HasMaxLength(1000);

				entity.Property(e => e.AcFilterSort)
					.HasColumnName("acFilterSort")
					.HasMaxLength(1)
					.IsUnicode(false)
					.IsFixedLength()
					.HasDefaultValueSql("('A')");

				entity.Property(e => e.AcFilterValue)
					.HasColumnName("acFilterValue")
					.HasMaxLength(1000);

				entity.Property(e => e.AcGroupMarkers)
					.HasColumnName("acGroupMarkers")
					.HasMaxLength(1)
					.IsUnicode(false)
					.IsFixedLength()
					.HasDefaultValueSql("('F')");

				entity.Property(e => e.AcItemDesc)
					.HasColumnName("acItemDesc")
					.HasMaxLength(1000);

				entity.Property(e => e.AcLeftAxisSort)
					.HasColumnName("acLeftAxisSort")
					.HasMaxLength(1)
					.IsUnicode(false)
					.HasDefaultValueSql("('N')");

				entity.Property(e => e.AcMultiCompUrl)
					.HasColumnName("acMultiCompURL")
					.HasMaxLength(300);

				entity.Property(e => e.AcPa)
					.HasColumnName("acPA")
					.HasMaxLength(1)
					.IsUnicode(false)
					.IsFixedLength()
					.HasDefaultValueSql("('T')");

				entity.Property(e => e.AcPicture).HasColumnName("acPicture");

				entity.Property(e => e.AcPrepare)
					.HasColumnName("acPrepare")
					.HasMaxLength(1)
					.IsUnicode(false)
					.IsFixedLength()
					.HasDefaultValueSql("('F')");

				entity.Property(e => e.AcShowCb)
					.HasColumnName("acShowCB")
					.HasMaxLength(1)
					.IsUnicode(false)
					.IsFixedLength()
					.HasDefaultValueSql("('T')");

				entity.Property(e => e.AcShowPageNum)
					.HasColumnName("acShowPageNum")
					.HasMaxLength(1)
					.IsUnicode(false)
					.IsFixedLength()
					.HasDefaultValueSql("('T')");

				entity.Property(e => e.AcSql).HasColumnName("acSQL");

				entity.Property(e => e.AcTable)
					.HasColumnName("acTable")
					.HasMaxLength(50);

				entity.Property(e => e.AcTileColor)
					.HasColumnName("acTileColor")
					.HasMaxLength(20)
					.HasDefaultValueSql("('')");

				entity.Property(e => e.AcTileField)
					.HasColumnName("acTileField")
					.HasMaxLength(20)
					.HasDefaultValueSql("('')");

				entity.Property(e => e.AcTileMeasure)
					.HasColumnName("acTileMeasure")
					.HasMaxLength(20)
					.HasDefaultValueSql("('')");

				entity.Property(e => e.AcTitle)
					.HasColumnName("acTitle")
					.HasMaxLength(50);

				// Unlike the neighbouring flags, AcType has no server default, so its value comes
				// only from the entity.
				entity.Property(e => e.AcType)
					.HasColumnName("acType")
					.HasMaxLength(1)
					.IsUnicode(false)
					.IsFixedLength();

				entity.Property(e => e.AcTypeWeb)
					.HasColumnName("acTypeWeb")
					.HasMaxLength(20)
					.HasDefaultValueSql("('')");

				// These column names are upper case in the database and are mapped exactly as
				// written.
				entity.Property(e => e.Acfieldshow)
					.HasColumnName("ACFIELDSHOW")
					.HasMaxLength(50);

				entity.Property(e => e.Actypeshow)
					.HasColumnName("ACTYPESHOW")
					.HasMaxLength(50);

				entity.Property(e => e.AdDateChg)
					.HasColumnName("adDateChg")
					.HasColumnType("datetime")
					.HasDefaultValueSql("(getdate())");

				entity.Property(e => e.AdDateIns)
					.HasColumnName("adDateIns")
					.HasColumnType("datetime")
					.HasDefaultValueSql("(getdate())");

				// No default is set, so this timestamp stays as whatever the caller assigns.
				entity.Property(e => e.AdDateLastPrefetch).HasColumnName("adDateLastPrefetch")
						.HasColumnType("datetime");

				// AnQid is generated on insert even though it is not the primary key. Its
				// uniqueness comes from the index above.
				entity.Property(e => e.AnQid)
					.HasColumnName("anQId")
					.ValueGeneratedOnAdd();

				// Rounding defaults to 2 when the entity leaves it unset.
				entity.Property(e => e.AnRound)
					.HasColumnName("anRound")
					.HasDefaultValueSql("((2))");

				entity.Property(e => e.AnUserChg)
					.HasColumnName("anUserChg")
					.HasDefaultValueSql("((0))");

				entity.Property(e => e.AnUserIns)
					.HasColumnName("anUserIns")
					.HasDefaultValueSql("((0))");
			});

			//Web params
			modelBuilder.Entity<TZeSetDashWebParams>(entity =>
			{
				entity.ToTable("tZE_SetDashWebParams");
				entity.HasKey(e => e.AnQid);
			});

			//Local Oper SetDash
			modelBuilder.Entity<TZeSetDashLocal>(entity =>
			{
				entity.ToTable("tZE_SetDashLocal");
				entity.HasKey(e => e.AnQid);
			});

			//Panel Result
			modelBuilder.Entity<TZePanelResult>(entity =>
			{
				// Only a key is configured for this and the next two result types; table and
				// column names come from EF Core conventions.
				entity.HasKey(e => e.Qid);
			});

			//PanelData Result
			modelBuilder.Entity<TZePanelDataResult>(entity =>
			{
				entity.HasKey(e => e.Qid);
			});

			modelBuilder.Entity<TZeMapResult>(entity =>
			{
				// With Buyer as the key, a tracked query that returns two rows with the same Buyer
				// yields one shared instance, so per-row differences are lost.
				entity.HasKey(e => e.Buyer);
			});

			modelBuilder.Entity<TZeSetDashUserSecurity>(entity =>
			{
				// The composite key allows one security row per user and settings record. Adding a
				// second row with the same pair throws on SaveChanges.
				entity.HasKey(e => new { e.AnUserId, e.AnSetDashId })
					.HasName("pk_tze_setdash_security");

				entity.ToTable("tZE_SetDashUserSecurity");

				entity.Property(e => e.AnUserId).HasColumnName("anUserId");

				entity.Property(e => e.AnSetDashId).HasColumnName("anSetDashId");

				// AcKeyRls matches the seven-character fixed-length AcKey of the settings table,
				// which it references at the relationship below.
				entity.Property(e => e.AcKeyRls)
					.HasColumnName("acKeyRLS")
					.HasMaxLength(7)
					.IsFixedLength();

				entity.Property(e => e.AcUserIdRls)
					.HasColumnName("acUserIdRLS")
					.HasMaxLength(128);

				entity.Property(e => e.AdTimeChg)
					.HasColumnName("adTimeChg")
					.HasColumnType("datetime")
					.HasDefaultValueSql("(getdate())");

				entity.Property(e => e.AnIsInherited).HasColumnName("anIsInherited");

				entity.Property(e => e.AnPermissionDelete).HasColumnName("anPermissionDelete");

				entity.Property(e => e.AnPermissionSelect).HasColumnName("anPermissionSelect");

				entity.Property(e => e.AnPermissionUpdate).HasColumnName("anPermissionUpdate");

				entity.Property(e => e.AnUserChg)
					.HasColumnName("anUserChg")
					.HasDefaultValueSql("((0))");

				// The settings table is referenced twice, once through AcKey here and once through
				// AnQid next. Each reference fills its own collection on TZeSetDash.
				entity.HasOne(d => d.AcKeyRlsNavigation)
					.WithMany(p => p.TZeSetDashUserSecurityAcKeyRlsNavigations)
					.HasForeignKey(d => d.AcKeyRls)
					.HasConstraintName("rtZE_SetDashUserSecurity_tZE_SetDash_3");

				// Using AnQid as principal key makes it an alternate key on TZeSetDash. EF Core
				// treats key values as unchangeable once an entity is saved.
				entity.HasOne(d => d.AnSetDash)
					.WithMany(p => p.TZeSetDashUserSecurityAnSetDashes)
					.HasPrincipalKey(p => p.AnQid)
					.HasForeignKey(d => d.AnSetDashId)
					.OnDelete(DeleteBehavior.ClientSetNull)
					.HasConstraintName("rtZE_SetDashUserSecurity_tZE_SetDash_2");

				// With ClientSetNull, the database constraint does not cascade. Security rows must
				// be removed before the referenced user can be deleted at the server.
				entity.HasOne(d => d.AnUser)
					.WithMany(p => p.TZeSetDashUserSecurities)
					.HasForeignKey(d => d.AnUserId)
					.OnDelete(DeleteBehavior.ClientSetNull)
					.HasConstraintName("rtZE_SetDashUserSecurity_tHE_SetSubjContact_1");
			});

			modelBuilder.Entity<TZeDashUserSecurity>(entity =>
			{
				// The dashboard permissions follow the settings pattern, with one row per user and
				// dashboard pair.
				entity.HasKey(e => new { e.AnUserId, e.AnDashId })
					.HasName("pk_tze_DashUserSecurity");

				entity.ToTable("tZE_DashUserSecurity");

				entity.Property(e => e.AnUserId).HasColumnName("anUserId");

				entity.Property(e => e.AnDashId).HasColumnName("anDashId");

				entity.Property(e => e.AcUserIdRls)
					.HasColumnName("acUserIdRLS")
					.HasMaxLength(128);

				entity.Property(e => e.AdTimeChg)
					.HasColumnName("adTimeChg")
					.HasColumnType("datetime")
					.HasDefaultValueSql("(getdate())");

				entity.Property(e => e.AnIsInherited).HasColumnName("anIsInherited");

				entity.Property(e => e.AnPermissionDelete).HasColumnName("anPermissionDelete");

				entity.Property(e => e.AnPermissionSelect).HasColumnName("anPermissionSelect");

				entity.Property(e => e.AnPermissionUpdate).HasColumnName("anPermissionUpdate");

				entity.Property(e => e.AnUserChg)
					.HasColumnName("anUserChg")
					.HasDefaultValueSql("((0))");

				// AnQid is already the primary key of TZeDash, so naming it as the principal key
				// adds no alternate key here.
				entity.HasOne(d => d.AnDash)
					.WithMany(p => p.TZeDashUserSecurities)
					.HasPrincipalKey(p => p.AnQid)
					.HasForeignKey(d => d.AnDashId)
					.OnDelete(DeleteBehavior.ClientSetNull)
					.HasConstraintName("rtZE_DashUserSecurity_tZE_Dash_2");

				// Like the settings permissions, deleting a user still referenced here is refused
				// by the database constraint unless these rows go first.
				entity.HasOne(d => d.AnUser)
					.WithMany(p => p.TZeDashUserSecurities)
					.HasForeignKey(d => d.AnUserId)
					.OnDelete(DeleteBehavior.ClientSetNull)
					.HasConstraintName("rtZE_DashUserSecurity_tHE_SetSubjContact_1");
			});
		}
	}
}
