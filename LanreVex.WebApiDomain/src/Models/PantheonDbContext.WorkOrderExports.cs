/*
 * Extends the shared EF Core context with a nullable user ID field and six entity sets for
 * querying and saving.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Diagnostics;
using LanreVex.WebApiLibs;

namespace LanreVex.WebApiDomain.Models
{
    public partial class PantheonDbContext: DbContext
    {
	/// <summary>
	/// Null until assigned elsewhere.
	/// </summary>
	public int? AuthUserID;
        
        
	/// <summary>
	/// EF Core fills these public-setter DbSet properties when the context is constructed; being
	/// virtual, they can be overridden, for example by test doubles.
	/// </summary>
	public virtual DbSet<THfWoex> ThfWoEx { get; set; }
	public virtual DbSet<THfWoexItem> ThfWoExItem { get; set; }
	public virtual DbSet<THfWoexItemWork> THfWoexItemWork { get; set; }
	public virtual DbSet<THfWoexRegOper> THfWoexRegOper { get; set; }
	public virtual DbSet<THfWoexRegOperExp> ThfWOExRegOperExp { get; set; }
	public virtual DbSet<VhfWOExSetsItem> VhfWOExSetsItem { get; set; }
    }
}
