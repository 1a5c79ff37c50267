/*
 * Adds entity sets for the HfWoex, HE, HFLinkMoveWOEx and Kadry groups to the partial EF Core
 * context, so LINQ queries against those sets become SQL against their mapped tables or views. It
 * also exposes one table-valued database function as a composable query root. The sets hold no
 * state of their own; they share the context's change tracker and connection.
 */
using System;
using System.Linq;
using LanreVex.WebApi.Contracts;
using Microsoft.EntityFrameworkCore;

namespace LanreVex.WebApiDomain.Models;

public partial class PantheonDbContext : DbContext
{
    // HfWoex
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

    public virtual DbSet<TMnLinkMnemoResource> TMnLinkMnemoResources { get; set; }

    // HE
    public virtual DbSet<THeMoveItemWork> THeMoveItemWorks { get; set; }

    // HFLinkMoveWOEx
    public virtual DbSet<THfLinkMoveWoex> THfLinkMoveWoexes { get; set; }

    public virtual DbSet<THfLinkMoveItemWoexItem> THfLinkMoveItemWoexItems { get; set; }

    // Kadry
    public virtual DbSet<VHfResursWorker> VHfResursWorkers { get; set; }

    public virtual DbSet<TPaLinkCalendarResource> TPaLinkCalendarResources { get; set; }

    public virtual DbSet<VHfSetHoldUp> VHfSetHoldUps { get; set; }
    
    public virtual DbSet<THfSetHoldUp> THfSetHoldUps { get; set; }
    
    public virtual DbSet<THfSetScrap> THfSetScraps { get; set; }
    
    public virtual DbSet<THfWoexSideProduct> THfWoexSideProducts { get; set; }

    /// <summary>
    /// These two set names are singular, unlike the rest, and queries must use them exactly as
    /// written.
    /// </summary>
    public virtual DbSet<THfWoexRegOperExpHoldUp> THfWoexRegOperExpHoldUp { get; set; }
        
    public virtual DbSet<THfWoexRegOperExpScrap> THfWoexRegOperExpScrap { get; set; }


    /// <summary>
    /// FromExpression captures the lambda as an expression tree and never invokes it, so the
    /// self-call inside does not recurse at runtime. EF Core instead emits a SQL call to the
    /// function with the ten arguments as parameters. Any Where or Select chained on the result is
    /// translated into the same statement. EF Core only translates this if the method is mapped as
    /// a database function in the model.
    /// </summary>
    public IQueryable<FHeGetItemStockOnDay>  fHE_GetItemStockOnDay_ITF(string warehouse, string ident, DateTime date, int qty, string resKey, int resNo, string resType, string key, string currentStock, string identType) =>
        FromExpression(() => fHE_GetItemStockOnDay_ITF(warehouse, ident, date, qty, resKey, resNo, resType, key, currentStock, identType));
}
