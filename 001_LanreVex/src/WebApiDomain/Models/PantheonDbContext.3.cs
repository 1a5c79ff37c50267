/*
 * Registers dashboard entity types with the Entity Framework Core model, binding six to explicit
 * tables keyed by AnQid and giving three result types a key without a table name, so EF Core
 * conventions pick their mapping.
 */
using Microsoft.EntityFrameworkCore;

namespace LanreVex.WebApiDomain.Models
{
    public partial class PantheonDbContext : DbContext
    {
	partial void BuildDashboardEntities(ModelBuilder modelBuilder)
	{
		modelBuilder.Entity<TZeDash>(entity =>
		{
			entity.ToTable("tZE_Dash");

			entity.HasKey(e => e.AnQid);
		});

		modelBuilder.Entity<TZeDashLocal>(entity =>
		{
			entity.ToTable("tZE_DashLocal");

			entity.HasKey(e => e.AnQid);
		});

		modelBuilder.Entity<TZeAnlyCaptions>(entity =>
		{
			entity.ToTable("tZE_AnlyCaptions");

			entity.HasKey(e => e.AnQid);
		});

		modelBuilder.Entity<TZeSetDash>(entity =>
		{
			entity.ToTable("tZE_SetDash");

			entity.HasKey(e => e.AnQid);
		});

		modelBuilder.Entity<TZeSetDashWebParams>(entity =>
		{
			entity.ToTable("tZE_SetDashWebParams");

			entity.HasKey(e => e.AnQid);

		});

		modelBuilder.Entity<TZeSetDashLocal>(entity =>
		{
			entity.ToTable("tZE_SetDashLocal");

			entity.HasKey(e => e.AnQid);
		});

		// Qid is the key here, unlike the AnQid key used by the table-bound types above.
		modelBuilder.Entity<TZePanelResult>(entity =>
		{
			entity.HasKey(e => e.Qid);
		});

		modelBuilder.Entity<TZePanelDataResult>(entity =>
		{
			entity.HasKey(e => e.Qid);
		});

		modelBuilder.Entity<TZeMapResult>(entity =>
		{
			// With Buyer as the key, one context cannot track two rows sharing a Buyer value.
			entity.HasKey(e => e.Buyer);
		});
	}
    }
}
