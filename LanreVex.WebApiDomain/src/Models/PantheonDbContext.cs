/*
 * Exposes manufacturing and related tables as queryable sets on one Entity Framework Core context,
 * and adds a composable query over a database table-valued function. Being partial, the class can
 * gain more sets and model configuration elsewhere in the same assembly. Every set is queried and
 * tracked through the same context instance, so changes made across several of them are saved
 * together by one SaveChanges call.
 */
using System.Linq;
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApiDomain.Models.Manufacturing;

namespace LanreVex.WebApiDomain.Models;

public partial class PantheonDbContext : DbContext
{
    /// <summary>
    /// Sets are virtual so that a test double or derived context can override them; EF Core assigns
    /// each one through its public setter when the context is constructed.
    /// </summary>
    public virtual DbSet<THfResourcePriority> THfResourcePriorities { get; set; }
    public virtual DbSet<THfSetResurs> THfSetResurs { get; set; }
    public virtual DbSet<THfWoex> THfWoexs { get; set; }
    public virtual DbSet<THfWoexItem> THfWoexItems { get; set; }
    public virtual DbSet<THfWoexItemResource> THfWoexItemResources { get; set; }
    public virtual DbSet<THfWoexItemSerialNo> THfWoexItemSerialNos { get; set; }
    public virtual DbSet<THfWoexItemWork> THfWoexItemWorks { get; set; }
    public virtual DbSet<THfWoexRegOper> THfWoexRegOpers { get; set; }
    public virtual DbSet<THfWoexRegOperExp> THfWoexRegOperExps { get; set; }
    public virtual DbSet<THfWoexSerialNo> THfWoexSerialNos { get; set; }
    public virtual DbSet<VHfDailyPlanItem> VHfDailyPlanItems { get; set; }
    public virtual DbSet<VHfWoexSetsItem> VHfWoexSetsItems { get; set; }
    public virtual DbSet<THfWoexItemTool> THfWoexItemTools { get; set; }
    public virtual DbSet<THfWoexItemToolsSml> THfWoexItemToolsSmls { get; set; }
    public virtual DbSet<VHfStockResWo> VHfStockResWos { get; set; }

    public virtual DbSet<TMnLinkMnemoWoEx> TMnLinkMnemoWoices { get; set; }
    public virtual DbSet<TMnLinkMnemoPrStVariant> TMnLinkMnemoPrStVariants { get; set; }
    public virtual DbSet<THfSetPrStVariant> THfSetPrStVariants { get; set; }
    public virtual DbSet<TMnLinkMnemoResource> TMnLinkMnemoResources { get; set; }
    public virtual DbSet<THeMoveItemWork> THeMoveItemWorks { get; set; }
    public virtual DbSet<THfLinkMoveWoex> THfLinkMoveWoexes { get; set; }
    public virtual DbSet<THfLinkMoveItemWoexItem> THfLinkMoveItemWoexItems { get; set; }
    public virtual DbSet<VHfResursWorker> VHfResursWorkers { get; set; }

    public virtual DbSet<TPaLinkCalendarResource> TPaLinkCalendarResources { get; set; }


    public virtual DbSet<VHfSetHoldUp> VHfSetHoldUps { get; set; }
    public virtual DbSet<THfSetHoldUp> THfSetHoldUps { get; set; }
    public virtual DbSet<THfSetScrap> THfSetScraps { get; set; }
    public virtual DbSet<THfWoexSideProduct> THfWoexSideProducts { get; set; }
    public virtual DbSet<THfWoexRegOperExpHoldUp> THfWoexRegOperExpHoldUp { get; set; }
    public virtual DbSet<THfWoexRegOperExpScrap> THfWoexRegOperExpScrap { get; set; }

    //ItemCustomData
    public virtual DbSet<TWtWoExItemsCustomDataTemplate> TWtWoExItemsCustomDataTemplate { get; set; }
    public virtual DbSet<TWtWoExItemsCustomData> TWtWoExItemsCustomData { get; set; }
    public virtual DbSet<TWtWoExItemTempData> TWtWoExItemTempData { get; set; }
    public virtual DbSet<TPaConvert> TPaConvert { get; set; }
    public virtual DbSet<THrTrvl> THrTrvls { get; set; }

    /// <summary>
    /// Builds an IQueryable over the database function without running anything. FromExpression
    /// captures the lambda as an expression tree, so the inner call to this same method is
    /// translated rather than executed and does not recurse. Translation succeeds only when the
    /// method is mapped as a database function in the model. The ten arguments become the
    /// function's parameters in the listed order, and callers can filter or project the result
    /// before it runs on the server.
    /// </summary>
    public IQueryable<LanreVex.WebApi.Contracts.FHeGetItemStockOnDay> fHE_GetItemStockOnDay_ITF(
        string warehouse,
            string ident,
            System.DateTime date,
            int qty,
            string resKey,
            int resNo,
            string resType,
            string key,
            string currentStock,
            string identType) => FromExpression(() => fHE_GetItemStockOnDay_ITF(warehouse, ident, date, qty, resKey, resNo, resType, key, currentStock, identType));

}
