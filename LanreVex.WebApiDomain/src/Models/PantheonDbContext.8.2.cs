/*
 * Builds the Entity Framework Core model for PantheonDbContext. Each block picks an entity type
 * and either gives it a key or declares it keyless. It then points the type at a named table or
 * the convention table, or clears its view mapping, and pairs its navigations with a delete
 * behavior. OnConfiguring adds a single warning rule, while OnModelCreating runs when EF builds
 * the model, which is then cached, and it finishes by calling OnModelCreatingPartial so another
 * part of the class can add to or override these settings. Most relationships use ClientSetNull,
 * so deletes only null foreign keys on tracked rows, while a few chains, such as pay orders,
 * travel orders and surplus hours, use Cascade. Keyless types can only be read, several entity
 * types share one table, as tPaSetDocType and tHeSetHourWorkM do, and types configured in two
 * blocks get both sets of settings because Entity<T> returns one builder per type.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Diagnostics;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.ChangeTracking;
using Microsoft.Data.SqlClient;
using LanreVex.WebApiDomain.ProcedureModels;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.Calendar;
using LanreVex.WebApiDomain.Models.WorkHours;
using LanreVex.WebApiDomain.Models.Calendar;
using LanreVex.WebApi.Contracts.WorkHours;
using LanreVex.WebApi.Contracts.TravelOrders;
using Newtonsoft.Json;
using Microsoft.EntityFrameworkCore.Infrastructure;
using LanreVex.WebApiDomain.Models.DocumentSystem;
using LanreVex.WebApiDomain.Models.TravelOrders;

namespace LanreVex.WebApiDomain.Models
{
    public partial class PantheonDbContext : DbContext
    {
        /// <summary>
        /// Only a warning rule is set here. No provider or connection string is chosen, so both
        /// have to arrive through the options the context is constructed with, and this rule is
        /// added on top of whatever those options already hold.
        /// </summary>
        protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
        {
            optionsBuilder.ConfigureWarnings(wb =>
            {
                // PendingModelChangesWarning reports that the model configured below no longer
                // matches the latest migration snapshot. Ignoring it lets migration commands go
                // ahead without that report, so after changing any key, table name or relationship
                // in OnModelCreating, nothing here prompts for a new migration.
                wb.Ignore(RelationalEventId.PendingModelChangesWarning);
            });
        }

        /// <summary>
        /// EF calls this when it first builds the model for this context type and reuses the cached
        /// result for later instances, so edits take effect only when the model is rebuilt.
        /// Entity&lt;T&gt; returns the same builder every time, so a type configured in two blocks
        /// gets the union of both, and for one setting the later block wins. Inside each block the
        /// inner lambda parameter d is the entity instance and hides the outer builder d.
        /// </summary>
        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
            // Most relationships in this method follow this shape: HasOne and WithMany name both
            // navigations, the foreign key is found by convention, and ClientSetNull governs
            // deletes. With ClientSetNull, deleting a tracked resource makes EF set the foreign
            // key to null on the THfResourcePriority rows it is tracking. Rows that are not loaded
            // are left to the database constraint, and EF never deletes a dependent for this kind
            // of link.
            modelBuilder.Entity<THfResourcePriority>(d =>
            {
                d.HasKey(d => d.FHfResourcePriorityFID);
                // An explicit table name fixes the mapping regardless of the DbSet property name.
                // In blocks without a named ToTable, the table name comes from convention, that is
                // from the DbSet property or the type name.
                d.ToTable("tHfResourcePriority");
                d.HasOne(d => d.RelatedTHfResurs).WithMany(d => d.RelatedTHfResourcePriority).OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<THfSetResurs>(d =>
            {
                d.HasKey(d => d.FHfSetResursFID);
                // The view mapping is dropped first and ToTable then maps the type to
                // tHfSetResurs, so both queries and SaveChanges target that table and not a view.
                d.ToView(null);
                d.ToTable("tHfSetResurs");
            });

            modelBuilder.Entity<THfWoex>(d =>
            {
                d.HasKey(d => d.FHfWoexFID);
                d.ToTable("tHfWoex");
                // THfWoex carries two responsible references, and each has its own navigation and
                // its own inverse collection (RelatedTHfWoexResponsible and
                // RelatedTHfWoexResponsible1). That is what lets EF map them as two separate
                // relationships with two foreign keys instead of trying to merge them.
                d.HasOne(d => d.RelatedTHeSetSubjDeptResponsible).WithMany(d => d.RelatedTHfWoexResponsible).OnDelete(DeleteBehavior.ClientSetNull);
                d.HasOne(d => d.RelatedTHeSetSubjResponsible).WithMany(d => d.RelatedTHfWoexResponsible1).OnDelete(DeleteBehavior.ClientSetNull);
            });


            modelBuilder.Entity<THfWoexItem>(d =>
            {
                d.HasKey(d => d.FHfWoexItemFID);
                // This ToTable overload keeps the convention table name and changes only how saves
                // are written. With the OUTPUT clause turned off, the SQL Server provider reads
                // generated values back by another statement instead of OUTPUT, which SQL Server
                // rejects without INTO on a table that has enabled triggers. Every block in this
                // method that calls UseSqlOutputClause(false) works the same way.
                d.ToTable(tb => tb.UseSqlOutputClause(false));
                // Deleting a tracked THfWoex nulls the foreign key on its tracked THfWoexItem rows
                // instead of removing them. Rows that are not loaded depend on the database
                // constraint, which may refuse the delete.
                d.HasOne(d => d.RelatedTHfWoex).WithMany(d => d.RelatedTHfWoexItem).OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<THfWoexItemResource>(d =>
            {
                d.HasKey(d => d.FHfWoexItemResourceFID);
                d.ToTable("tHfWoexItemResource");
                // THfWoexItem is the principal for six collections in this method: resources,
                // work, tools, tool summaries, set rows and move-item links. Each of them uses
                // ClientSetNull, so removing an item through EF never removes any of those
                // children.
                d.HasOne(d => d.RelatedTHfWoexItem).WithMany(d => d.RelatedTHfWoexItemResource).OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<THfWoexItemSerialNo>(d =>
            {
                d.HasKey(d => d.FHfWoexItemSerialNoFID);
                // This uses the same save mode as THfWoexItem, so generated values come back
                // without an OUTPUT clause.
                d.ToTable(tb => tb.UseSqlOutputClause(false));
                d.HasOne(d => d.RelatedTHeSerialNo).WithMany(d => d.RelatedTHfWoexItemSerialNo).OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<THfWoexItemWork>(d =>
            {
                d.HasKey(d => d.FHfWoexItemWorkFID);
                d.ToTable(tb => tb.UseSqlOutputClause(false));
                d.HasOne(d => d.RelatedTHfWoexItem).WithMany(d => d.RelatedTHfWoexItemWork).OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<THfWoexRegOper>(d =>
            {
                d.HasKey(d => d.FHfWoexRegOperFID);
                d.ToTable("tHfWoexRegOper");
                // The two work-realization references keep separate inverse collections
                // (RelatedTHfWoexRegOper and RelatedTHfWoexRegOper1), so each one gets its own
                // foreign key.
                d.HasOne(d => d.RelatedTHeWorkRealization).WithMany(d => d.RelatedTHfWoexRegOper).OnDelete(DeleteBehavior.ClientSetNull);
                d.HasOne(d => d.RelatedTHeWorkRealizationItem).WithMany(d => d.RelatedTHfWoexRegOper1).OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<THfWoexRegOperExp>(d =>
            {
                d.HasKey(d => d.FHfWoexRegOperExpFID);
                d.ToTable("tHfWoexRegOperExp");
                // Expense rows hang off THfWoexRegOper, and hold-up and scrap rows, configured
                // further down, hang off the expense rows. Every link in that chain is
                // ClientSetNull, so deleting a registered operation through EF removes nothing
                // beneath it.
                d.HasOne(d => d.RelatedTHfWoexRegOper).WithMany(d => d.RelatedTHfWoexRegOperExp).OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<THfWoexSerialNo>(d =>
            {
                d.HasKey(d => d.FHfWoexSerialNoFID);
                d.ToTable("tHfWoexSerialNo");
                d.HasOne(d => d.RelatedTHeSerialNo).WithMany(d => d.RelatedTHfWoexSerialNo).OnDelete(DeleteBehavior.ClientSetNull);
                // The serial-number reference and the subject reference use distinct inverse
                // names, RelatedTHfWoexSerialNo and RelatedTHfWoexSerialNo1, so the two
                // relationships stay apart.
                d.HasOne(d => d.RelatedTHeSetSubj).WithMany(d => d.RelatedTHfWoexSerialNo1).OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<VHfDailyPlanItem>(d =>
            {
                // A key is set even though the view mapping is cleared, so instances are tracked
                // by Fid. In a tracking query, two result rows with the same Fid come back as one
                // object, so Fid has to be unique in whatever result fills this type.
                d.HasKey(d => d.Fid);
                d.ToView(null);
            });

            modelBuilder.Entity<VHfWoexSetsItem>(d =>
            {
                // FMainKey is the identity used for tracking. The relationship lets queries
                // include the THfWoexItem behind each row, and a delete of that item only nulls
                // the foreign key on tracked rows of this type.
                d.HasKey(d => d.FMainKey);
                d.ToView(null);
                d.HasOne(d => d.RelatedTHfWoexItem).WithMany(d => d.RelatedVHfWoexSetsItem).OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<THfWoexItemTool>(d =>
            {
                d.HasKey(d => d.FHfWoexItemToolFID);
                d.ToTable("tHfWoexItemTool");
                d.HasOne(d => d.RelatedTHfWoexItem).WithMany(d => d.RelatedTHfWoexItemTool).OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<THfWoexItemToolsSml>(d =>
            {
                // This type uses the same key property name as THfWoexItemTool but a different
                // table, tHfWoexItemToolsSML, so the two types are tracked separately even when
                // their key values match.
                d.HasKey(d => d.FHfWoexItemToolFID);
                d.ToTable("tHfWoexItemToolsSML");
                d.HasOne(d => d.RelatedTHfWoexItem).WithMany(d => d.RelatedTHfWoexItemToolsSml).OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<WoExOperWorkResult>(d =>
            {
                // Identity is the pair of Cid and FHeMoveItemWorkFID. For example, rows (Cid 1,
                // work 10) and (Cid 2, work 10) are two instances, while two rows (1, 10) in a
                // tracking query resolve to one.
                d.HasKey(e => new { e.Cid, e.FHeMoveItemWorkFID });
                d.ToView(null);
            });

            modelBuilder.Entity<PHfPrStWorkOrderItems>(d =>
            {
                d.HasKey(d => d.FItemFID);
                d.ToView(null);
            });

            modelBuilder.Entity<FHeGetItemStockOnDay>(d =>
            {
                // One instance exists per FId per DayDate: the same FId on three different days
                // yields three instances, and a repeated (FId, DayDate) pair collapses into one.
                d.HasKey(d => new { d.FId, d.DayDate });
                d.ToView(null);
            });

            modelBuilder.Entity<WOCloseCheckingsResponse>(d =>
            {
                // Without a key, EF never tracks instances of this type, so SaveChanges cannot
                // insert, update or delete them. Every row read is materialized as its own object,
                // even when rows are identical.
                d.HasNoKey();
                d.ToView(null);
            });

            modelBuilder.Entity<VHfStockResWo>(d =>
            {
                // WrCntrTy alone is the key, so each value must appear only once in a result.
                // Otherwise a tracking query returns the first instance again for every repeat of
                // that value.
                d.HasKey(d => d.WrCntrTy);
                d.ToView(null);
            });

            modelBuilder.Entity<TMnLinkMnemoWoEx>(d =>
            {
                d.HasKey(d => d.FMnLinkMnemoWoExFID);
                d.ToTable("tMnLinkMnemoWoEx");
                // FIDWoEx is named as the foreign key explicitly. Without HasForeignKey, EF would
                // look for a property matching its naming convention for the THfWoex key and,
                // finding none, would add a shadow property instead of using FIDWoEx.
                d.HasOne(d => d.RelatedTHfWoex).WithMany(d => d.RelatedTMnLinkMnemoWoEx).HasForeignKey(d => d.FIDWoEx).OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<TMnLinkMnemoResource>(d =>
            {
                d.HasKey(d => d.FMnLinkMnemoResourceFID);
                d.ToTable("tMnLinkMnemoResource");
                d.HasOne(d => d.RelatedTHfResurs).WithMany(d => d.RelatedTMnLinkMnemoResource).OnDelete(DeleteBehavior.ClientSetNull);
            });


            // There is no HasKey here, so the key for THeMoveItemWork has to come from conventions
            // or attributes on the type. The table name also comes from convention, because this
            // ToTable overload only switches off the OUTPUT clause. The same holds for the two
            // link types that follow.
            modelBuilder.Entity<THeMoveItemWork>(d =>
            {
                d.ToTable(tb => tb.UseSqlOutputClause(false));
                // THeMoveItemWork, THfLinkMoveWoex and THfLinkMoveItemWoexItem point at
                // THfWoexItemResource, THfWoex and THfWoexItem in turn. All three use
                // ClientSetNull, so deleting the work-order side leaves these rows in place with
                // their foreign keys nulled when they are tracked.
                d.HasOne(d => d.RelatedTHfWoexItemResource).WithMany(d => d.RelatedTHeMoveItemWork).OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<THfLinkMoveWoex>(d =>
            {
                d.ToTable(tb => tb.UseSqlOutputClause(false));
                d.HasOne(d => d.RelatedTHfWoex).WithMany(d => d.RelatedTHfLinkMoveWoex).OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<THfLinkMoveItemWoexItem>(d =>
            {
                d.ToTable(tb => tb.UseSqlOutputClause(false));
                d.HasOne(d => d.RelatedTHfWoexItem).WithMany(d => d.RelatedTHfLinkMoveItemWoexItem).OnDelete(DeleteBehavior.ClientSetNull);
            });


            modelBuilder.Entity<VHfResursWorker>(d =>
            {
                // Identity is FPrsnFID together with Status, so one person appears once per status
                // value. A person listed with statuses 1 and 2 gives two instances, while two rows
                // with the same person and status give one.
                d.HasKey(d => new { d.FPrsnFID, d.Status });
                d.ToView(null);
            });

            modelBuilder.Entity<TPaLinkCalendarResource>(d =>
            {
                d.HasKey(d => d.FPaLinkCalendarResourceFID);
                d.ToTable("tPaLinkCalendarResource");
                d.HasOne(d => d.RelatedTHfResurs).WithMany(d => d.RelatedTPaLinkCalendarResource).OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<VHfSetHoldUp>(d =>
            {
                // The keyed read type VHfSetHoldUp and the table type THfSetHoldUp share the key
                // name FHfSetHoldUpFID. They are still separate entity types with separate
                // identity maps, so editing one does not refresh the other.
                d.HasKey(d => d.FHfSetHoldUpFID);
                d.ToView(null);
            });

            modelBuilder.Entity<THfSetHoldUp>(d =>
            {
                d.HasKey(d => d.FHfSetHoldUpFID);
                d.ToTable(tb => tb.UseSqlOutputClause(false));
                // There are two storage references, RelatedTHeStorageFrom and RelatedTHeStorage,
                // each with its own inverse collection. This keeps two foreign keys on the table
                // instead of one shared relationship.
                d.HasOne(d => d.RelatedTHeStorageFrom).WithMany(d => d.RelatedTHfSetHoldUpStorageFrom).OnDelete(DeleteBehavior.ClientSetNull);
                d.HasOne(d => d.RelatedTHeStorage).WithMany(d => d.RelatedTHfSetHoldUp).OnDelete(DeleteBehavior.ClientSetNull);
            });


            modelBuilder.Entity<THfSetScrap>(d =>
            {
                d.HasKey(d => d.FHfSetScrapFID);
                d.ToTable(tb => tb.UseSqlOutputClause(false));
                // The scrap setting points at a company record with ClientSetNull, so deleting
                // that company through EF only nulls this foreign key on tracked rows.
                d.HasOne(d => d.RelatedTHeCompany).WithMany(d => d.RelatedTHfSetScrap).OnDelete(DeleteBehavior.ClientSetNull);
            });


            modelBuilder.Entity<THfWoexSideProduct>(d =>
            {
                d.HasKey(d => d.FHfWoexSideProductFID);
                d.ToTable(tb => tb.UseSqlOutputClause(false));
                d.HasOne(d => d.RelatedTHfWoex).WithMany(d => d.RelatedTHfWoexSideProduct).OnDelete(DeleteBehavior.ClientSetNull);
            });



            // This and the keyless types after it are read-only shapes: no key means no tracking,
            // so they cannot be saved. ToView(null) clears any view name that conventions or
            // attributes might otherwise attach to them.
            modelBuilder.Entity<WorkersListResponse>(d =>
            {
                d.HasNoKey();
                d.ToView(null);
            });

            modelBuilder.Entity<SpWorkRegCommitWork>(d =>
            {
                d.HasNoKey();
                d.ToView(null);
            });

            modelBuilder.Entity<ReportPermissionsResponse>(d =>
            {
                d.HasNoKey();
                d.ToView(null);
            });







            modelBuilder.Entity<THfWoexRegOperExpHoldUp>(d =>
            {
                d.HasKey(d => d.FHfWoexRegOperExpHoldUpFID);
                d.ToTable(tb => tb.UseSqlOutputClause(false));
                // Hold-up rows under an expense row use ClientSetNull like the expense row itself,
                // so removing the expense row through EF leaves them with a null foreign key when
                // they are tracked.
                d.HasOne(d => d.RelatedTHfWoexRegOperExp).WithMany(d => d.RelatedTHfWoexRegOperExpHoldUp).OnDelete(DeleteBehavior.ClientSetNull);
            });


            modelBuilder.Entity<THfWoexRegOperExpScrap>(d =>
            {
                d.HasKey(d => d.FHfWoexRegOperExpScrapFID);
                d.ToTable(tb => tb.UseSqlOutputClause(false));
                // Scrap rows follow the same rule as the hold-up rows above: they are detached
                // from their expense row, never deleted with it.
                d.HasOne(d => d.RelatedTHfWoexRegOperExp).WithMany(d => d.RelatedTHfWoexRegOperExpScrap).OnDelete(DeleteBehavior.ClientSetNull);
            });


            modelBuilder.Entity<WOExMateTemp>(d =>
            {
                d.HasNoKey();
                d.ToView(null);
            });


            modelBuilder.Entity<ServiceWoPosition>(d =>
            {
                d.HasNoKey();
                d.ToView(null);
            });

            modelBuilder.Entity<PayOrderXmlResult>(d =>
            {
                d.HasNoKey();
                d.ToView(null);
            });

            modelBuilder.Entity<PHeCallResult>(d =>
            {
                d.HasNoKey();
                d.ToView(null);
            });

            // The key is FAccount alone. In a tracking query, two rows for the same account
            // collapse into one instance, so the mapping only reads every row when the result has
            // one row per account.
            modelBuilder.Entity<VHeGLOutstandingItem>(d =>
            {
                d.HasKey(d => d.FAccount);
                d.ToView(null);
            });

            modelBuilder.Entity<PDeGLDebtStructureResult>(d =>
            {
                d.HasNoKey();
                d.ToView(null);
            });

            modelBuilder.Entity<THeSetEventType>(d =>
            {
                // The key is RowId rather than a property ending in FID, so any lookup or Find on
                // THeSetEventType must use RowId values.
                d.HasKey(e => e.RowId);
                d.ToTable("tHeSetEventType");
            });

            modelBuilder.Entity<PayOrderDebitor>(d =>
            {
                d.HasNoKey();
                d.ToView(null);
            });

            modelBuilder.Entity<GLAccountCard>(d =>
            {
                d.HasNoKey();
                d.ToView(null);
            });

            modelBuilder.Entity<VHeSetAccount>(d =>
            {
                d.HasKey(e => e.FHeSetAccountFID);
                d.ToView(null);
                // Relationships can be declared on read types whose view mapping is cleared. This
                // one lets queries navigate from an account row to its ledger subject, and deletes
                // on that subject only null tracked foreign keys here.
                d.HasOne(d => d.RelatedTHeSetSubjGL).WithMany(d => d.RelatedVHeSetAccount).OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<VMnSetClassificationLook>(d =>
            {
                d.HasKey(d => d.FMnSetClassificationFID);
                d.ToView(null);
            });

            modelBuilder.Entity<IdentStock>(d =>
            {
                d.HasNoKey();
                d.ToView(null);
            });

            modelBuilder.Entity<THeFaQuery>(d =>
            {
                d.HasKey(d => d.FHeFaQueryFID);
                d.ToTable("tHeFaQuery");
                d.HasOne(d => d.RelatedTHeSetSubj).WithMany(d => d.RelatedTHeFaQuery).OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<VDeLinkCashRegCashReg>(d =>
            {
                // FMoveFID is the key, so the result feeding this type must have one row per move;
                // a move linked to two cash registers would otherwise collapse into one tracked
                // instance.
                d.HasKey(d => d.FMoveFID);
                d.ToView(null);
            });

            modelBuilder.Entity<PaLinkDocResult>(d =>
            {
                d.HasNoKey();
                d.ToView(null);
            });

            modelBuilder.Entity<GetDocumentQidFromInvoiceModel>(d =>
            {
                d.HasNoKey();
                d.ToView(null);
            });

            modelBuilder.Entity<MoveTransItemResult>(d =>
            {
                d.HasNoKey();
                d.ToView(null);
            });

            // This keyless shape is used for reads only, so a query yields one DecimalResult
            // object per row and none of them can be saved back.
            modelBuilder.Entity<DecimalResult>(d =>
            {
                d.HasNoKey();
                d.ToView(null);
            });

            modelBuilder.Entity<FPaSettingsDataRead>(d =>
            {
                d.HasNoKey();
                d.ToView(null);
            });

            modelBuilder.Entity<THeSetItemFormula>(d =>
            {
                d.HasKey(e => e.FHeSetItemFormulaFID);
                d.ToTable("tHeSetItemFormula");
            });

            modelBuilder.Entity<THeSetItemExtItemSubj>(d =>
            {
                d.HasKey(d => d.FHeSetItemExtItemSubjFID);
                d.ToTable("tHeSetItemExtItemSubj");
                // Item and subject extension rows depend on THeSetItem with ClientSetNull, so
                // deleting an item through EF keeps these rows and nulls their foreign key when
                // they are tracked.
                d.HasOne(d => d.RelatedTHeSetItem).WithMany(d => d.RelatedTHeSetItemExtItemSubj).OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<THeSetSubjTypePriceItem>(d =>
            {
                d.HasKey(e => e.FHeSetSubjTypePriceItemFID);
                d.ToTable("tHeSetSubjTypePriceItem");
                // Each subject-type price row references one price item type, and deleting that
                // type through EF leaves the row in place with a null reference.
                d.HasOne(d => d.RelatedTHeSetPriceItemType).WithMany(d => d.RelatedTHeSetSubjTypePriceItem).OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<VHeSetSubjPriceItemExtToday>(d =>
            {
                // FMainKey is the identity of each row in this read type, so duplicates of
                // FMainKey in one result would be merged during tracking.
                d.HasKey(d => d.FMainKey);
                d.ToView(null);
            });

            modelBuilder.Entity<VHeMove>(d =>
            {
                // VHeMove is keyed by FMoveFID, so a tracking query that returns the same move
                // twice yields one instance.
                d.HasKey(d => d.FMoveFID);
                d.ToView(null);
            });

            modelBuilder.Entity<THeSetSubjPriceItem>(d =>
            {
                d.HasKey(d => d.FHeSetSubjPriceItemFID);
                d.ToTable("tHeSetSubjPriceItem");
            });

            modelBuilder.Entity<THeSetSubjPriceCateg>(d =>
            {
                d.HasKey(d => d.FHeSetSubjPriceCategFID);
                d.ToTable("tHeSetSubjPriceCateg");
                // A price category row sits between an item category and a subject price item.
                // Both references use ClientSetNull, so deleting either principal leaves the
                // category row in place.
                d.HasOne(d => d.RelatedTHeSetItemCateg).WithMany(d => d.RelatedTHeSetSubjPriceCateg).OnDelete(DeleteBehavior.ClientSetNull);
                d.HasOne(d => d.RelatedTHeSetSubjPriceItem).WithMany(d => d.RelatedTHeSetSubjPriceCateg).OnDelete(DeleteBehavior.ClientSetNull);
            });



            modelBuilder.Entity<ThrJob>(d =>
            {
                // The view mapping is cleared but the type keeps a key, so it can be tracked by
                // FHrJobFID and still cannot come from a named view through EF.
                d.HasKey(d => d.FHrJobFID);
                d.ToView(null);
            });




            modelBuilder.Entity<THrSetTrvl>(d =>
            {
                d.HasKey(d => d.FHrSetTrvlFID);
                // The travel settings table is the principal for the daily-allowance and kilometre
                // tables configured next. Neither child cascades, so deleting a setting through EF
                // nulls their foreign key on tracked rows instead.
                d.ToTable("tHrSetTrvl");
            });

            modelBuilder.Entity<THrSetTrvlDa>(d =>
            {
                d.HasKey(d => d.FHrSetTrvlDaFID);
                d.ToTable("tHrSetTrvlDA");
                // A daily-allowance row has two principals, a subject and a travel setting, and
                // deleting either one through EF leaves the row with that foreign key nulled.
                d.HasOne(d => d.RelatedTHeSetSubj).WithMany(d => d.RelatedTHrSetTrvlDa).OnDelete(DeleteBehavior.ClientSetNull);
                d.HasOne(d => d.RelatedTHrSetTrvl).WithMany(d => d.RelatedTHrSetTrvlDa).OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<THrSetTrvlKm>(d =>
            {
                d.HasKey(d => d.FHrSetTrvlKmFID);
                d.ToTable("tHrSetTrvlKM");
                d.HasOne(d => d.RelatedTHrSetTrvl).WithMany(d => d.RelatedTHrSetTrvlKm).OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<VHeSetSubjTrvl>(d =>
            {
                d.HasKey(d => d.FMainKey);
                d.ToView(null);
            });

            modelBuilder.Entity<THrPrsnJob>(d =>
            {
                d.HasKey(d => d.FHrPrsnJobFID);
                // THrPrsnJob has six references. Where two point at similar principals, such as
                // RelatedTHrSetOccup and RelatedTHrSetOccupFD, the inverse names are numbered
                // (RelatedTHrPrsnJob, RelatedTHrPrsnJob1 and so on) so that each reference stays
                // its own relationship and foreign key.
                d.ToTable("tHrPrsnJob");
                d.HasOne(d => d.RelatedTHrPrsn).WithMany(d => d.RelatedTHrPrsnJob).OnDelete(DeleteBehavior.ClientSetNull);
                d.HasOne(d => d.RelatedTHrSetOccup).WithMany(d => d.RelatedTHrPrsnJob).OnDelete(DeleteBehavior.ClientSetNull);
                d.HasOne(d => d.RelatedTHrSetOccupFD).WithMany(d => d.RelatedTHrPrsnJob1).OnDelete(DeleteBehavior.ClientSetNull);
                d.HasOne(d => d.RelatedTHrSetOrgLevelFE).WithMany(d => d.RelatedTHrPrsnJob2).OnDelete(DeleteBehavior.ClientSetNull);
                d.HasOne(d => d.RelatedTHrSetDepart).WithMany(d => d.RelatedTHrPrsnJob3).OnDelete(DeleteBehavior.ClientSetNull);
                d.HasOne(d => d.RelatedTHrSetOrgLevelZ).WithMany(d => d.RelatedTHrPrsnJob4).OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<TPAsysLogEvent>(d =>
            {
                // FLogID is the only key, and the table name uses the lowercase tpaSysLogEvent
                // form exactly as given. SQL Server's default collation treats that case
                // difference as irrelevant, but a case-sensitive collation would not.
                d.HasKey(d => d.FLogID);
                d.ToTable("tpaSysLogEvent");
            });

            modelBuilder.Entity<ThrParam>(d =>
            {
                // ThrParam and ThrParam2 share the key name FHrPrsnJobFID but are separate types,
                // so a row appears once per job in each of them independently.
                d.HasKey(d => d.FHrPrsnJobFID);
                d.ToView(null);
            });

            modelBuilder.Entity<ThrParam2>(d =>
            {
                d.HasKey(d => d.FHrPrsnJobFID);
                d.ToView(null);
            });


            modelBuilder.Entity<ThrPrsnResid>(d =>
            {
                d.HasKey(d => d.FHrPrsnResidFID);
                d.ToView(null);
            });

            modelBuilder.Entity<ThrPrsnStatus>(d =>
            {
                d.HasKey(d => d.FHrPrsnStatusFID);
                d.ToView(null);
            });

            modelBuilder.Entity<VhrPrsn>(d =>
            {
                d.HasKey(d => d.FPrsnFID);
                d.ToView(null);
            });

            modelBuilder.Entity<TRwComConfiguration>(d =>
            {
                d.HasKey(d => d.FRwComConfigurationFID);
                d.ToTable("tRwComConfiguration");
                // Each COM configuration references one POS device. Deleting the device through EF
                // only nulls this foreign key on tracked configurations.
                d.HasOne(d => d.RelatedTRwRefPosDevice).WithMany(d => d.RelatedTRwComConfiguration).OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<TPaUser>(d =>
            {
                d.HasKey(d => d.FPaUserFID);
                d.ToTable("tpaUser");
                // Users link to a person-job record with ClientSetNull, so removing the job
                // through EF keeps the user row and nulls its reference when it is tracked.
                d.HasOne(d => d.RelatedTHrPrsnJob).WithMany(d => d.RelatedTPaUser).OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<VPaSetDocType>(d =>
            {
                d.HasKey(d => d.FPaSetDocTypeFID);
                d.ToView(null);
            });

            modelBuilder.Entity<VHeSetSubj>(d =>
            {
                d.HasKey(d => d.FMainKey);
                d.ToView(null);
            });

            modelBuilder.Entity<VHeSubjDeptLook>(d =>
            {
                d.HasKey(d => d.FHeSubjDeptLookFID);
                d.ToView(null);
                d.HasOne(d => d.RelatedTHeSetSubjDept).WithMany(d => d.RelatedVHeSubjDeptLook).OnDelete(DeleteBehavior.ClientSetNull);
            });


            modelBuilder.Entity<VPaSysUsersSelect>(d =>
            {
                d.HasKey(d => d.FPaUserFID);
                d.ToView(null);
                // The read type is keyed by user id and can navigate to the user's job. Because
                // the key is FPaUserFID, a result with two rows per user collapses to one
                // instance.
                d.HasOne(d => d.RelatedTHrPrsnJob).WithMany(d => d.RelatedVPaSysUsersSelect).OnDelete(DeleteBehavior.ClientSetNull);
            });


            modelBuilder.Entity<VHeSetCountry>(d =>
            {
                d.HasKey(d => d.FHeSetCountryFID);
                d.ToView(null);
                // Each of these four read types (country, currency, payment method, tax) has a
                // navigation back to a table type. This allows Include in queries, while deletes
                // on the table side only null tracked foreign keys.
                d.HasOne(d => d.RelatedTHfSetCompanyCountry).WithMany(d => d.RelatedVHeSetCountry).OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<VHeSetCurrency>(d =>
            {
                d.HasKey(d => d.FHeSetCurrencyFID);
                d.ToView(null);
                d.HasOne(d => d.RelatedTHeSetCurrency).WithMany(d => d.RelatedVHeSetCurrency).OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<VHeSetPayMet>(d =>
            {
                d.HasKey(d => d.FHeSetPayMetFID);
                d.ToView(null);
                d.HasOne(d => d.RelatedTHeSetSubjGL).WithMany(d => d.RelatedVHeSetPayMet).OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<VHeSetTax>(d =>
            {
                d.HasKey(d => d.FHeSetTaxFID);
                d.ToView(null);
                d.HasOne(d => d.RelatedTHfSetCompanyTax).WithMany(d => d.RelatedVHeSetTax).OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<THeSetItem>(d =>
            {
                // The item master references a DCP setting, an item type and a tax, each by its
                // own relationship. Removing any of those through EF does not remove items.
                d.HasKey(e => e.FHeSetItemFID);
                d.ToTable("tHeSetItem");
                d.HasOne(d => d.RelatedTPaSetDcp).WithMany(d => d.RelatedTHeSetItem).OnDelete(DeleteBehavior.ClientSetNull);
                d.HasOne(d => d.RelatedTHeSetItemType).WithMany(d => d.RelatedTHeSetItem).OnDelete(DeleteBehavior.ClientSetNull);
                d.HasOne(d => d.RelatedTHeSetTax).WithMany(d => d.RelatedTHeSetItem).OnDelete(DeleteBehavior.ClientSetNull);
            });

            // There is no ToTable, so THeMove maps to its convention table. Its three references
            // to DCP, move data and move-out rows all use ClientSetNull.
            modelBuilder.Entity<THeMove>(d =>
            {
                d.HasKey(e => e.FHeMoveFID);
                d.HasOne(d => d.RelatedTPaSetDcp).WithMany(d => d.RelatedTHeMove).OnDelete(DeleteBehavior.ClientSetNull);
                d.HasOne(d => d.RelatedTHeMoveData).WithMany(d => d.RelatedTHeMove).OnDelete(DeleteBehavior.ClientSetNull);
                d.HasOne(d => d.RelatedTHeMoveOut).WithMany(d => d.RelatedTHeMove).OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<THeMoveItem>(d =>
            {
                // Move items reference the move header, item data, the item, the item tax, the
                // second unit of measure and the project. Deleting a move through EF therefore
                // detaches tracked items by nulling their foreign key instead of deleting them.
                d.HasKey(d => d.FHeMoveItemFID);
                d.HasOne(d => d.RelatedTHeMove).WithMany(d => d.RelatedTHeMoveItem).OnDelete(DeleteBehavior.ClientSetNull);
                d.HasOne(d => d.RelatedTHeMoveItemData).WithMany(d => d.RelatedTHeMoveItem).OnDelete(DeleteBehavior.ClientSetNull);
                d.HasOne(d => d.RelatedTHeSetItem).WithMany(d => d.RelatedTHeMoveItem).OnDelete(DeleteBehavior.ClientSetNull);
                d.HasOne(d => d.RelatedTPxSetItemTax).WithMany(d => d.RelatedTHeMoveItem).OnDelete(DeleteBehavior.ClientSetNull);
                d.HasOne(d => d.RelatedTHeSetUm2).WithMany(d => d.RelatedTHeMoveItem).OnDelete(DeleteBehavior.ClientSetNull);
                d.HasOne(d => d.RelatedTHeSetProj).WithMany(d => d.RelatedTHeMoveItem).OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<VHeSetDocText>(d =>
            {
                d.HasKey(d => d.FHeSetDocTextFID);
                d.ToView(null);
            });

            modelBuilder.Entity<THeSetTax>(d =>
            {
                // The tax setting has five references: one to a goods record and four to subject
                // records. The four subject references use inverse names RelatedTHeSetTax through
                // RelatedTHeSetTax3, which keeps them as four distinct foreign keys.
                d.HasKey(d => d.FHeSetTaxFID);
                d.ToTable("tHeSetTax");
                d.HasOne(d => d.RelatedTHeSetGood).WithMany(d => d.RelatedTHeSetTax).OnDelete(DeleteBehavior.ClientSetNull);
                d.HasOne(d => d.RelatedTHeSetSubj).WithMany(d => d.RelatedTHeSetTax).OnDelete(DeleteBehavior.ClientSetNull);
                d.HasOne(d => d.RelatedTHeSetSubj1).WithMany(d => d.RelatedTHeSetTax1).OnDelete(DeleteBehavior.ClientSetNull);
                d.HasOne(d => d.RelatedTHeSetSubj2).WithMany(d => d.RelatedTHeSetTax2).OnDelete(DeleteBehavior.ClientSetNull);
                d.HasOne(d => d.RelatedTHeSetSubj3).WithMany(d => d.RelatedTHeSetTax3).OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<VpaSysParam>(d =>
            {
                // The system parameter read shape is keyless, so every row read is a fresh
                // untracked object and updates to parameters cannot go through this type.
                d.HasNoKey();
                d.ToView(null);
            });

            modelBuilder.Entity<THeSetSubjContactAddress>(d =>
            {
                d.HasKey(d => d.FHeSetSubjContactAddressFID);
                // Addresses depend on a contact, and contacts (next block) depend on a subject,
                // both with ClientSetNull. Deleting a subject through EF therefore removes neither
                // contacts nor addresses.
                d.ToTable(tb => tb.UseSqlOutputClause(false));
                d.HasOne(d => d.RelatedTHeSetSubjContact).WithMany(d => d.RelatedTHeSetSubjContactAddress).OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<THeSetSubjContact>(d =>
            {
                // There is no ToTable, so the contact table name comes from convention, while the
                // save mode stays the default.
                d.HasKey(d => d.FHeSetSubjContactFID);
                d.HasOne(d => d.RelatedTHeSetSubj).WithMany(d => d.RelatedTHeSetSubjContact).OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<THeSetUm>(d =>
            {
                d.HasKey(d => d.FHeSetUmFID);
                d.ToTable("tHeSetUm");
                // A unit of measure references both an item and a conversion record. Both links
                // use ClientSetNull, so the unit row stays in place when either principal is
                // deleted.
                d.HasOne(d => d.RelatedTHeSetItem).WithMany(d => d.RelatedTHeSetUm).OnDelete(DeleteBehavior.ClientSetNull);
                d.HasOne(d => d.RelatedTHeSetUmConvers).WithMany(d => d.RelatedTHeSetUm).OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<THeSetItemCateg>(d =>
            {
                d.HasKey(d => d.FHeSetItemCategFID);
                d.ToTable("tHeSetItemCateg");
            });

            modelBuilder.Entity<THeSetItemType>(d =>
            {
                d.HasKey(d => d.FHeSetItemTypeFID);
                d.ToTable("tHeSetItemType");
            });

            modelBuilder.Entity<THeSetAssPack>(d =>
            {
                d.HasKey(d => d.FHeSetAssPackFID);
                d.ToTable("tHeSetAssPack");
                // Pack rows belong to an item with ClientSetNull, following the same rule as the
                // other item children in this method.
                d.HasOne(d => d.RelatedTHeSetItem).WithMany(d => d.RelatedTHeSetAssPack).OnDelete(DeleteBehavior.ClientSetNull);
            });
            modelBuilder.Entity<THeSetDocText>(d =>
            {
                d.HasKey(d => d.FHeSetDocTextFID);
                d.ToTable("tHeSetDocText");
                // Document texts reference a language record. Deleting a language through EF nulls
                // the reference on tracked text rows.
                d.HasOne(d => d.RelatedTPaLanguage).WithMany(d => d.RelatedTHeSetDocText).OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<THeMoveCash>(d =>
            {
                d.HasKey(d => d.FHeMoveCashFID);
                // Cash rows of a move save without the OUTPUT clause and detach, rather than
                // vanish, when their move is deleted through EF.
                d.ToTable(tb => tb.UseSqlOutputClause(false));
                d.HasOne(d => d.RelatedTHeMove).WithMany(d => d.RelatedTHeMoveCash).OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<TPaWorkflowTaskInstance>(d =>
            {
                d.HasKey(d => d.FPaWorkflowTaskInstanceFID);
                d.ToTable("tpaWorkflowTaskInstance");
                // A task instance references the assigned person-job, its task definition and its
                // workflow instance. None of them cascades, so finishing or deleting a workflow
                // instance through EF keeps its task rows.
                d.HasOne(d => d.RelatedTHrPrsnJobAssignedTo).WithMany(d => d.RelatedTPeWorkflowTaskInstanceAssigned).OnDelete(DeleteBehavior.ClientSetNull);
                d.HasOne(d => d.RelatedTPaWorkflowTaskDefinition).WithMany(d => d.RelatedTPaWorkflowTaskInstance).OnDelete(DeleteBehavior.ClientSetNull);
                d.HasOne(d => d.RelatedTPaWorkflowWfInstance).WithMany(d => d.RelatedTPaWorkflowTaskInstance).OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<VPaWorkflowTaskLog>(d =>
            {
                // The anonymous type holds one member, so this is a single-column key on
                // FPaWorkflowWfInstanceFID. A log with several rows per workflow instance would
                // resolve to one tracked object per instance.
                d.HasKey(d => new { d.FPaWorkflowWfInstanceFID });
                d.ToView(null);
            });

            modelBuilder.Entity<THeMoveFiscalPrints>(d =>
            {
                d.HasKey(e => e.FHeMoveFiscalPrintsFID);
                // The navigation targets a read type, RelatedVRwRefPosDevice, not the
                // tRwRefPosDevice table type, so includes through it load from that read type.
                d.HasOne(d => d.RelatedVRwRefPosDevice).WithMany(d => d.RelatedTHeMoveFiscalPrints).OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<THeFiscalWorkPlace>(d =>
            {
                d.HasKey(e => e.FHeFiscalWorkPlaceFID);
                d.HasOne(d => d.RelatedTHrPrsnJob).WithMany(d => d.RelatedTHeFiscalWorkPlace).OnDelete(DeleteBehavior.ClientSetNull);
                d.HasOne(d => d.RelatedTHeWrh).WithMany(d => d.RelatedTHeFiscalWorkPlace).OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<THeCashReg>(d =>
            {
                d.HasKey(e => e.FHeCashRegFID);
                // A cash register row has three subject references, with inverse collections
                // RelatedTHeCashReg, RelatedTHeCashReg1 and RelatedTHeCashReg2 keeping them
                // separate.
                d.HasOne(d => d.RelatedTHeCashRegSubj).WithMany(d => d.RelatedTHeCashReg).OnDelete(DeleteBehavior.ClientSetNull);
                d.HasOne(d => d.RelatedTHeCashRegSubj1).WithMany(d => d.RelatedTHeCashReg1).OnDelete(DeleteBehavior.ClientSetNull);
                d.HasOne(d => d.RelatedTHeCashRegSubj2).WithMany(d => d.RelatedTHeCashReg2).OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<THeCashRegItem>(d =>
            {
                d.HasKey(d => d.FHeCashRegItemFID);
                // Register items depend on the register with ClientSetNull, so deleting a register
                // through EF leaves its tracked items with a null foreign key.
                d.HasOne(d => d.RelatedTHeCashReg).WithMany(d => d.RelatedTHeCashRegItem).OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<VHeCashRegDocYearNo>(d =>
            {
                // The key is XMax, so the result is expected to contain one row per XMax value; a
                // second row with the same value returns the first instance again in a tracking
                // query.
                d.HasKey(d => d.XMax);
                d.ToView(null);
            });

            modelBuilder.Entity<THeSetSubjBank>(d =>
            {
                d.HasKey(d => d.FHeSetSubjBankFID);
                d.ToTable("tHeSetSubjBank");
                // Bank accounts of a subject are detached, not deleted, when the subject is
                // deleted through EF.
                d.HasOne(d => d.RelatedTHeSetSubj).WithMany(d => d.RelatedTHeSetSubjBank).OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<THeMoveFiscalisation>(d =>
            {
                d.HasKey(d => d.FHeMoveFiscalisationFID);
                // Fiscalisation rows reference their move by convention foreign key, and the table
                // name also comes from convention since ToTable is not called.
                d.HasOne(d => d.RelatedTHeMove).WithMany(d => d.RelatedTHeMoveFiscalisation).OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<VHeSetItemStock>(d =>
            {
                // The anonymous type has a single member, so the key is just FMainKey.
                d.HasKey(d => new { d.FMainKey });
                d.ToView(null);
            });

            modelBuilder.Entity<TRwRefPosDevice>(d =>
            {
                d.HasKey(d => d.FRwRefPosDeviceFID);
                d.ToTable("tRwRefPosDevice");
                // A POS device references its device type. The type table, configured next, has no
                // relationships of its own in this method.
                d.HasOne(d => d.RelatedTRwRefPosDeviceType).WithMany(d => d.RelatedTRwRefPosDevice).OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<TRwRefPosDeviceType>(d =>
            {
                d.HasKey(d => d.FRwRefPosDeviceTypeFID);
                d.ToTable("tRwRefPosDeviceType");
            });

            modelBuilder.Entity<TPaSetDocType>(d =>
            {
                d.HasKey(d => d.FPaSetDocTypeFID);
                // This is the first of several entity types mapped to tPaSetDocType with key
                // FPaSetDocTypeFID. Each one declares its own navigations to subjects, report name
                // templates and granules over the same table, and numbered inverse names on the
                // principals keep each relationship distinct.
                d.ToTable("tPaSetDocType");
                d.HasOne(d => d.RelatedTHeSetSubj1).WithMany(d => d.RelatedTPaSetDocType).OnDelete(DeleteBehavior.ClientSetNull);
                d.HasOne(d => d.RelatedTHeSetSubj).WithMany(d => d.RelatedTPaSetDocType1).OnDelete(DeleteBehavior.ClientSetNull);
                d.HasOne(d => d.RelatedTPaReportNameTemplate).WithMany(d => d.RelatedTPaSetDocType).OnDelete(DeleteBehavior.ClientSetNull);
                d.HasOne(d => d.RelatedTPaReportNameTemplate1).WithMany(d => d.RelatedTPaSetDocType1).OnDelete(DeleteBehavior.ClientSetNull);
                d.HasOne(d => d.RelatedTPaReportNameTemplate2).WithMany(d => d.RelatedTPaSetDocType2).OnDelete(DeleteBehavior.ClientSetNull);
                d.HasOne(d => d.RelatedTPaReportNameTemplate3).WithMany(d => d.RelatedTPaSetDocType3).OnDelete(DeleteBehavior.ClientSetNull);
                d.HasOne(d => d.RelatedTPaReportNameTemplate4).WithMany(d => d.RelatedTPaSetDocType4).OnDelete(DeleteBehavior.ClientSetNull);
                d.HasOne(d => d.RelatedTPaReportNameTemplate5).WithMany(d => d.RelatedTPaSetDocType5).OnDelete(DeleteBehavior.ClientSetNull);
                d.HasOne(d => d.RelatedTPaReportNameTemplate10).WithMany(d => d.RelatedTPaSetDocType10).OnDelete(DeleteBehavior.ClientSetNull);
                d.HasOne(d => d.RelatedTPaReportNameTemplate11).WithMany(d => d.RelatedTPaSetDocType11).OnDelete(DeleteBehavior.ClientSetNull);
                d.HasOne(d => d.RelatedTPaReportNameTemplate6).WithMany(d => d.RelatedTPaSetDocType6).OnDelete(DeleteBehavior.ClientSetNull);
                d.HasOne(d => d.RelatedTPaReportNameTemplate9).WithMany(d => d.RelatedTPaSetDocType9).OnDelete(DeleteBehavior.ClientSetNull);
                d.HasOne(d => d.RelatedTPaReportNameTemplate8).WithMany(d => d.RelatedTPaSetDocType8).OnDelete(DeleteBehavior.ClientSetNull);
                d.HasOne(d => d.RelatedTPaReportNameTemplate7).WithMany(d => d.RelatedTPaSetDocType7).OnDelete(DeleteBehavior.ClientSetNull);
                d.HasOne(d => d.RelatedTPaSetGranule1).WithMany(d => d.RelatedTPaSetDocType).OnDelete(DeleteBehavior.ClientSetNull);
                d.HasOne(d => d.RelatedTPaSetGranule).WithMany(d => d.RelatedTPaSetDocType1).OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<VHePosmoveReceipt>(d =>
            {
                // The receipt read type is keyed by move id, so the query behind it has to return
                // at most one row per move for every row to be materialized.
                d.HasKey(d => d.FMoveFID);
                d.ToView(null);
            });

            modelBuilder.Entity<THeSetPostCode>(d =>
            {
                d.HasKey(e => e.FHeSetPostCodeFID);
                d.ToTable("tHeSetPostCode");
                // Post codes reference a country with ClientSetNull, so deleting a country through
                // EF detaches tracked post codes.
                d.HasOne(d => d.RelatedTHeSetCountry).WithMany(d => d.RelatedTHeSetPostCode).OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<TPaSysParam>(d =>
            {
                d.HasKey(d => d.FPaSysParamFID);
                d.ToTable("tpaSysParam");
            });

            modelBuilder.Entity<THrPrsn>(d =>
            {
                d.HasKey(d => d.FPrsnFID);
                // The person table references blood type, education and gender settings. All three
                // are optional in the ClientSetNull sense: removing a setting nulls the person's
                // reference instead of removing the person.
                d.ToTable("tHrPrsn");
                d.HasOne(d => d.RelatedTHrSetBloodType).WithMany(d => d.RelatedTHrPrsn).OnDelete(DeleteBehavior.ClientSetNull);
                d.HasOne(d => d.RelatedTHrSetEducation).WithMany(d => d.RelatedTHrPrsn).OnDelete(DeleteBehavior.ClientSetNull);
                d.HasOne(d => d.RelatedTHrSetGender).WithMany(d => d.RelatedTHrPrsn).OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<VHeFabase>(d =>
            {
                // The key is FPaGranuleFID, so each granule appears once in this read type.
                d.HasKey(d => d.FPaGranuleFID);
                d.ToView(null);
            });

            modelBuilder.Entity<VHrSetPrsnStatus>(d =>
            {
                d.HasKey(d => d.FHrSetPrsnStatusFID);
                d.ToView(null);
                // This read type points back to a parent status through its own navigation, which
                // is usable in includes only.
                d.HasOne(d => d.RelatedTHrSetPrsnStatusParent).WithMany(d => d.RelatedVHrSetPrsnStatus).OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<TPaCertificates>(d =>
            {
                d.HasKey(d => d.FPaCertificatesFID);
                d.ToTable("tpaCertificates");
                // Certificates belong to a person and are detached, not deleted, when the person
                // is deleted through EF.
                d.HasOne(d => d.RelatedTHrPrsn).WithMany(d => d.RelatedTPaCertificates).OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<THrSlryCalcSum>(d =>
            {
                d.HasKey(d => d.FHrSlryCalcSumFID);
                d.ToTable("tHrSlryCalcSum");
                // Salary calculation sums reference the person-job with ClientSetNull.
                d.HasOne(d => d.RelatedTHrPrsnJob).WithMany(d => d.RelatedTHrSlryCalcSum).OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<THrSlryPrep>(d =>
            {
                // The key spans four columns: job, accounting date from, accounting date to and
                // salary type. For example, job 7 from the 1st to the 31st with salary types 1 and
                // 2 gives two rows, and adding a second row with type 1 for the same job and dates
                // conflicts with the first.
                d.HasKey(d => new { d.FHrPrsnJobFID, d.FAccountDateFrom, d.FAccountDateTo, d.FHrSalaryTypeFID });
                d.ToTable("tHrSlryPrep");
                d.HasOne(d => d.RelatedTHrPrsnJob).WithMany(d => d.RelatedTHrSlryPrep).OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<VHeSetPayRefTemplate>(d =>
            {
                d.HasKey(e => e.FMainKey);
                d.ToView(null);
            });

            modelBuilder.Entity<THeLinkMoveMove>(d =>
            {
                d.HasKey(d => d.FHeLinkMoveMoveFID);
                // A link row connects two moves through two references to THeMove, and each has
                // its own inverse collection. A move therefore sees the links where it is the
                // first side separately from those where it is the second.
                d.HasOne(d => d.RelatedTHeMove).WithMany(d => d.RelatedTHeLinkMoveMoveRelatedTHeMove).OnDelete(DeleteBehavior.ClientSetNull);
                d.HasOne(d => d.RelatedTHeMove1).WithMany(d => d.RelatedTHeLinkMoveMoveRelatedTHeMove1).OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<THfSetParam>(d =>
            {
                d.HasKey(d => d.FHfSetParamFID);
                // This parameter table has only a key and a table name, so every property is
                // mapped by convention.
                d.ToTable("tHfSetParam");
            });

            modelBuilder.Entity<FPaSetDoctypeSecurity>(d =>
            {
                // The security read types keyed by user id hold one row per user. Of them,
                // SetItemCategSecurity and CostDrvSecurity are keyed by category id and cost
                // driver id instead, so their results need one row per category or driver.
                d.HasKey(d => d.FPaUserFID);
                d.ToView(null);
            });

            modelBuilder.Entity<SetItemCategSecurity>(d =>
            {
                d.HasKey(d => d.FHeSetItemCategFID);
                d.ToView(null);
            });

            modelBuilder.Entity<CostDrvSecurity>(d =>
            {
                d.HasKey(d => d.FHeCostDrvFID);
                d.ToView(null);
            });

            modelBuilder.Entity<VpaAuthorizationUserAcquiredSecurity>(d =>
            {
                d.HasKey(d => d.FUserFID);
                d.ToView(null);
            });

            modelBuilder.Entity<THeLinkMoveCashReg>(d =>
            {
                d.HasKey(d => d.FHeLinkMoveCashRegFID);
                // A cash-register link row references both a register and a move. Deleting either
                // principal through EF detaches tracked links instead of deleting them.
                d.HasOne(d => d.RelatedTHeCashReg).WithMany(d => d.RelatedTHeLinkMoveCashReg).OnDelete(DeleteBehavior.ClientSetNull);
                d.HasOne(d => d.RelatedTHeMove).WithMany(d => d.RelatedTHeLinkMoveCashReg).OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<TPaSysParamSys>(d =>
            {
                d.HasKey(d => d.FPaSysParamSysFID);
                // The system parameter and document-type text and status tables are configured
                // with the lowercase tpa prefix where given. Text and status rows both point at
                // the document type and use ClientSetNull.
                d.ToTable("tpaSysParamSys");
            });

            modelBuilder.Entity<TPaSetDocTypeText>(d =>
            {
                d.HasKey(d => d.FPaSetDocTypeTextFID);
                d.ToTable("tpaSetDocTypeText");
                d.HasOne(d => d.RelatedTpaSetDocType).WithMany(d => d.RelatedTPaSetDocTypeText).OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<TPaSetDocTypeStat>(d =>
            {
                d.HasKey(d => d.FPaSetDocTypeStatFID);
                d.ToTable("tPaSetDocTypeStat");
                d.HasOne(d => d.RelatedTPaSetDocType).WithMany(d => d.RelatedTPaSetDocTypeStat).OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<THeSetDelMet>(d =>
            {
                d.HasKey(d => d.FHeSetDelMetFID);
                d.ToTable("tHeSetDelMet");
            });

            modelBuilder.Entity<VHeMoveInventory>(d =>
            {
                // Inventory rows are keyless, so every row read is independent and none can be
                // saved.
                d.HasNoKey();
                d.ToView(null);
            });

            modelBuilder.Entity<THeSetFxrate>(d =>
            {
                d.HasKey(d => d.FHeSetFxrateFID);
                d.ToTable("tHeSetFXRate");
                // An exchange rate has two currency references, RelatedTHeSetCurrency and
                // RelatedTHeSetCurrency1, whose inverse collections RelatedTHeSetFxrate and
                // RelatedTHeSetFxrate1 keep the two currencies apart.
                d.HasOne(d => d.RelatedTHeSetCurrency).WithMany(d => d.RelatedTHeSetFxrate).OnDelete(DeleteBehavior.ClientSetNull);
                d.HasOne(d => d.RelatedTHeSetCurrency1).WithMany(d => d.RelatedTHeSetFxrate1).OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<THeFiscDevice>(d =>
            {
                d.HasKey(d => d.FHeFiscDeviceFID);
                d.ToTable("tHeFiscDevice");
                // Fiscal devices reference a warehouse with ClientSetNull.
                d.HasOne(d => d.RelatedTHeWrh).WithMany(d => d.RelatedTHeFiscDevice).OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<THeFiscTemplate>(d =>
            {
                d.HasKey(d => d.FHeFiscTemplateFID);
                d.ToTable("tHeFiscTemplate");
            });

            modelBuilder.Entity<THrSetMunicip>(d =>
            {
                // THrSetMunicip is keyed by FHeSetPostCodeFID and has its view mapping cleared.
                // Each municipality row is therefore identified by a post code id, and one post
                // code id yields one tracked instance.
                d.HasKey(d => d.FHeSetPostCodeFID);
                d.ToView(null);
                d.HasOne(d => d.RelatedTHeSetCounty).WithMany(d => d.RelatedTHrSetMunicip).OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<TPaSetDocTypeHe>(d =>
            {
                // THeSetDocTypeHe is a second entity type over tPaSetDocType with the same key.
                // Loading one row through two of these types yields two separate objects, and
                // saving both would write the same row twice.
                d.HasKey(d => d.FPaSetDocTypeFID);
                d.ToTable("tPaSetDocType");
                d.HasOne(d => d.RelatedTHeSetSubj2).WithMany(d => d.RelatedTPaSetDocType4).OnDelete(DeleteBehavior.ClientSetNull);
                d.HasOne(d => d.RelatedTHeSetSubj1).WithMany(d => d.RelatedTPaSetDocType5).OnDelete(DeleteBehavior.ClientSetNull);
                d.HasOne(d => d.RelatedTPaReportNameTemplate1).WithMany(d => d.RelatedTPaSetDocType12).OnDelete(DeleteBehavior.ClientSetNull);
                d.HasOne(d => d.RelatedTHeSetSubj).WithMany(d => d.RelatedTPaSetDocType2).OnDelete(DeleteBehavior.ClientSetNull);
                d.HasOne(d => d.RelatedTHeSetSubj4).WithMany(d => d.RelatedTPaSetDocType3).OnDelete(DeleteBehavior.ClientSetNull);
                d.HasOne(d => d.RelatedTPaReportNameTemplate).WithMany(d => d.RelatedTPaSetDocType13).OnDelete(DeleteBehavior.ClientSetNull);
                d.HasOne(d => d.RelatedTHeSetSubj3).WithMany(d => d.RelatedTPaSetDocType1).OnDelete(DeleteBehavior.ClientSetNull);
                d.HasOne(d => d.RelatedTPaReportNameTemplate10).WithMany(d => d.RelatedTPaSetDocType15).OnDelete(DeleteBehavior.ClientSetNull);
                d.HasOne(d => d.RelatedTPaReportNameTemplate11).WithMany(d => d.RelatedTPaSetDocType16).OnDelete(DeleteBehavior.ClientSetNull);
                d.HasOne(d => d.RelatedTPaReportNameTemplate).WithMany(d => d.RelatedTPaSetDocType17).OnDelete(DeleteBehavior.ClientSetNull);
                d.HasOne(d => d.RelatedTPaReportNameTemplate1).WithMany(d => d.RelatedTPaSetDocType18).OnDelete(DeleteBehavior.ClientSetNull);
                d.HasOne(d => d.RelatedTPaReportNameTemplate2).WithMany(d => d.RelatedTPaSetDocType19).OnDelete(DeleteBehavior.ClientSetNull);
                d.HasOne(d => d.RelatedTPaReportNameTemplate3).WithMany(d => d.RelatedTPaSetDocType20).OnDelete(DeleteBehavior.ClientSetNull);
                d.HasOne(d => d.RelatedTPaReportNameTemplate4).WithMany(d => d.RelatedTPaSetDocType21).OnDelete(DeleteBehavior.ClientSetNull);
                d.HasOne(d => d.RelatedTPaReportNameTemplate5).WithMany(d => d.RelatedTPaSetDocType22).OnDelete(DeleteBehavior.ClientSetNull);
                d.HasOne(d => d.RelatedTPaReportNameTemplate6).WithMany(d => d.RelatedTPaSetDocType23).OnDelete(DeleteBehavior.ClientSetNull);
                d.HasOne(d => d.RelatedTPaReportNameTemplate7).WithMany(d => d.RelatedTPaSetDocType24).OnDelete(DeleteBehavior.ClientSetNull);
                d.HasOne(d => d.RelatedTPaReportNameTemplate8).WithMany(d => d.RelatedTPaSetDocType25).OnDelete(DeleteBehavior.ClientSetNull);
                d.HasOne(d => d.RelatedTPaReportNameTemplate9).WithMany(d => d.RelatedTPaSetDocType26).OnDelete(DeleteBehavior.ClientSetNull);
                d.HasOne(d => d.RelatedTPaSetGranule).WithMany(d => d.RelatedTPaSetDocType6).OnDelete(DeleteBehavior.ClientSetNull);
                d.HasOne(d => d.RelatedTPaSetGranule1).WithMany(d => d.RelatedTPaSetDocType7).OnDelete(DeleteBehavior.ClientSetNull);
                d.HasOne(d => d.RelatedTPaSetGranule3).WithMany(d => d.RelatedTPaSetDocType8).OnDelete(DeleteBehavior.ClientSetNull);
                d.HasOne(d => d.RelatedTPaSetGranule2).WithMany(d => d.RelatedTPaSetDocType9).OnDelete(DeleteBehavior.ClientSetNull);
                d.HasOne(d => d.RelatedTPaSetGranule5).WithMany(d => d.RelatedTPaSetDocType10).OnDelete(DeleteBehavior.ClientSetNull);
                d.HasOne(d => d.RelatedTPaSetGranule7).WithMany(d => d.RelatedTPaSetDocType11).OnDelete(DeleteBehavior.ClientSetNull);
                d.HasOne(d => d.RelatedTPaSetGranule6).WithMany(d => d.RelatedTPaSetDocType14).OnDelete(DeleteBehavior.ClientSetNull);
                d.HasOne(d => d.RelatedTPaSetGranule4).WithMany(d => d.RelatedTPaSetDocType).OnDelete(DeleteBehavior.ClientSetNull);
                d.HasOne(d => d.RelatedTPaSetGranule10).WithMany(d => d.RelatedTPaSetDocType13).OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<TPaSetDocTypeWorkingPlace>(d =>
            {
                // The working-place variant maps the same table and key again, declaring the
                // subset of subject, template and granule navigations it uses.
                d.HasKey(d => d.FPaSetDocTypeFID);
                d.ToTable("tPaSetDocType");
                d.HasOne(d => d.RelatedTHeSetSubj4).WithMany(d => d.RelatedTPaSetDocType4).OnDelete(DeleteBehavior.ClientSetNull);
                d.HasOne(d => d.RelatedTPaReportNameTemplate12).WithMany(d => d.RelatedTPaSetDocType20).OnDelete(DeleteBehavior.ClientSetNull);
                d.HasOne(d => d.RelatedTPaSetGranule1).WithMany(d => d.RelatedTPaSetDocType7).OnDelete(DeleteBehavior.ClientSetNull);
                d.HasOne(d => d.RelatedTPaReportNameTemplate1).WithMany(d => d.RelatedTPaSetDocType18).OnDelete(DeleteBehavior.ClientSetNull);
                d.HasOne(d => d.RelatedTPaReportNameTemplate).WithMany(d => d.RelatedTPaSetDocType13).OnDelete(DeleteBehavior.ClientSetNull);
                d.HasOne(d => d.RelatedTPaSetGranule3).WithMany(d => d.RelatedTPaSetDocType8).OnDelete(DeleteBehavior.ClientSetNull);
                d.HasOne(d => d.RelatedTPaReportNameTemplate13).WithMany(d => d.RelatedTPaSetDocType35).OnDelete(DeleteBehavior.ClientSetNull);
                d.HasOne(d => d.RelatedTPaSetGranule10).WithMany(d => d.RelatedTPaSetDocType13).OnDelete(DeleteBehavior.ClientSetNull);
                d.HasOne(d => d.RelatedTPaSetGranule4).WithMany(d => d.RelatedTPaSetDocType).OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<THeLinkMoveItemOrderItem>(d =>
            {
                d.HasKey(d => d.FLinkMoveItemOrderItemFID);
                d.ToTable("tHeLinkMoveItemOrderItem");
                // This link ties a move item to an order item. Deleting either side through EF
                // nulls the link's foreign key on tracked links and keeps the row.
                d.HasOne(d => d.RelatedTHeMoveItem).WithMany(d => d.RelatedTHeLinkMoveItemOrderItem).OnDelete(DeleteBehavior.ClientSetNull);
                d.HasOne(d => d.RelatedTHeOrderItem).WithMany(d => d.RelatedTHeLinkMoveItemOrderItem).OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<THeLinkPayFgnTransMove>(d =>
            {
                d.HasKey(d => d.FHeLinkPayFgnTransMoveFID);
                d.ToTable("tHeLinkPayFgnTransMove");
                // Foreign-transaction payment links reference both a move and a
                // foreign-transaction move, each with ClientSetNull.
                d.HasOne(d => d.RelatedTHeMove).WithMany(d => d.RelatedTHeLinkPayFgnTransMove).OnDelete(DeleteBehavior.ClientSetNull);
                d.HasOne(d => d.RelatedTHeMoveFgnTrans).WithMany(d => d.RelatedTHeLinkPayFgnTransMove).OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<THeSetSubjWarehouseUserSecurity>(d =>
            {
                // The entity type name differs from the table: THeSetSubjWarehouseUserSecurity
                // maps to tHeSetSubjWarehouseUser, so queries on the type read that table
                // directly.
                d.HasKey(d => d.FHeSetSubjWarehouseUserFID);
                d.ToTable("tHeSetSubjWarehouseUser");
                d.HasOne(d => d.RelatedTHeWrh).WithMany(d => d.RelatedTHeSetSubjWarehouseUser).OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<VHeMoveItemMove>(d =>
            {
                // VHeMoveItemMove is keyed by move id, so each move appears once even if the
                // underlying result has one row per item.
                d.HasKey(e => e.FMoveFID);
                d.ToView(null);
            });

            modelBuilder.Entity<ThrPrsnWorkerGroup>(d =>
            {
                // The key property here is spelled Fprsnfid. The person worker-group view below
                // uses FPrsnFID, so the two types cannot share key-based code without mapping
                // between them.
                d.HasKey(e => e.Fprsnfid);
                d.ToView(null);
            });

            modelBuilder.Entity<VhrPrsnWorkerGroup>(d =>
            {
                d.HasKey(e => e.FPrsnFID);
                d.ToView(null);
            });

            modelBuilder.Entity<VPaSetDocTypeSec>(d =>
            {
                d.HasKey(d => d.FPaSetDocTypeFID);
                d.ToView(null);
            });

            modelBuilder.Entity<THeSetFillSales>(d =>
            {
                d.HasKey(d => d.FHeSetFillSalesFID);
                d.ToTable("tHeSetFillSales");
                // Fill-sales settings reference a person-job with ClientSetNull.
                d.HasOne(d => d.RelatedTHrPrsnJob).WithMany(d => d.RelatedTHeSetFillSales).OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<VHeSetSubjContacts>(d =>
            {
                d.HasKey(e => e.FMainKey);
                d.ToView(null);
            });

            modelBuilder.Entity<VHeLookPostCode>(d =>
            {
                d.HasKey(e => e.FHeSetPostCodeFID);
                d.ToView(null);
            });

            modelBuilder.Entity<VHeViewDocAdvance>(d =>
            {
                d.HasKey(d => d.FMainKey);
                d.ToView(null);
            });

            modelBuilder.Entity<TPaWorkflowDefinition>(d =>
            {
                d.HasKey(d => d.FPaWorkflowDefinitionFID);
                d.ToTable("tpaWorkflowDefinition");
                // Workflow definitions reference a person status setting, which can be deleted
                // through EF without removing definitions.
                d.HasOne(d => d.RelatedTHrSetPrsnStatus).WithMany(d => d.RelatedTPaWorkflowDefinition).OnDelete(DeleteBehavior.ClientSetNull);
            });


            modelBuilder.Entity<THeSetParam2>(d =>
            {
                // The key here is FHeParam2FID, while THeSetParam further down uses
                // FHeParamParamFID, so the two parameter tables are independent types.
                d.HasKey(d => d.FHeParam2FID);
                d.ToTable("tHeSetParam2");
            });


            modelBuilder.Entity<TPaUserTemplate>(d =>
            {
                d.HasKey(d => d.FPaUserTemplateFID);
                d.ToTable(tb => tb.UseSqlOutputClause(false));
                // User templates save without the OUTPUT clause and are detached, not removed,
                // when their user is deleted through EF.
                d.HasOne(d => d.RelatedTPaUser).WithMany(d => d.RelatedTPaUserTemplate).OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<THeFiscalWorkPlaceCash>(d =>
            {
                d.HasKey(d => d.FHeFiscalWorkPlaceCashFID);
                d.ToTable("tHeFiscalWorkPlaceCash");
                // Cash rows of a fiscal work place depend on it with ClientSetNull.
                d.HasOne(d => d.RelatedTHeFiscalWorkPlace).WithMany(d => d.RelatedTHeFiscalWorkPlaceCash).OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<VPxPosxstorno>(d =>
            {
                // The storno read type is keyed by FHePosxDocStornoFID, so one instance exists per
                // storno document id.
                d.HasKey(d => d.FHePosxDocStornoFID);
                d.ToView(null);
            });

            modelBuilder.Entity<TPaReports>(d =>
            {
                d.HasKey(d => d.FPaReportsFID);
                d.ToTable("tpaReports");
            });

            modelBuilder.Entity<TPaUserSetting>(d =>
            {
                d.HasKey(d => d.FPaUserSettingFID);
                d.ToTable("tPaUserSetting");
                d.HasOne(d => d.RelatedTPaUser).WithMany(d => d.RelatedTPaUserSetting).OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<TPaReportDocType>(d =>
            {
                d.HasKey(d => d.FPaReportDocTypeFID);
                d.ToTable("tPaReportDocType");
                // Report document-type rows reference a report, and deleting the report through EF
                // keeps them with a null reference.
                d.HasOne(d => d.RelatedTPaReports).WithMany(d => d.RelatedTPaReportDocType).OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<VATValidCheck>(d =>
            {
                // The VAT check result is keyed by person id, so one check row per person is
                // returned as a tracked object.
                d.HasKey(d => d.FPrsnFID);
                d.ToView(null);
            });

            modelBuilder.Entity<AttachmentLinkData>(d =>
            {
                // This keyless type has no ToView(null), so any view mapping from conventions or
                // attributes on the type stays in effect, unlike the keyless types that clear it.
                d.HasNoKey();
            });

            modelBuilder.Entity<IdentificationNumberValidMessage>(d =>
            {
                d.HasNoKey();
            });

            modelBuilder.Entity<THeOrderDispList>(d =>
            {
                // Identity is the move and order pair, so one move listed against two orders gives
                // two instances.
                d.HasKey(d => new { d.FMoveFID, d.FOrderFID });
                d.ToView(null);
            });

            modelBuilder.Entity<THfLinkWoexOrderItem>(d =>
            {
                d.HasKey(d => d.FHfLinkWoexOrderItemFID);
                d.ToTable("tHfLinkWoexOrderItem");
                // Work-order links to order items use ClientSetNull, so removing an order item
                // through EF keeps the link with a null reference.
                d.HasOne(d => d.RelatedTHeOrderItem).WithMany(d => d.RelatedTHfLinkWoexOrderItem).OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<VHfPlanItemSi>(d =>
            {
                d.HasKey(d => d.FId);
                d.ToView(null);
            });

            modelBuilder.Entity<VMnLinkMnemoOrder>(d =>
            {
                // The key is OrderFID without the F prefix used elsewhere, so Find calls on this
                // type take an order id.
                d.HasKey(d => d.OrderFID);
                d.ToView(null);
            });

            modelBuilder.Entity<VPaSysReportSelect>(d =>
            {
                d.HasKey(d => d.FPaUserFID);
                d.ToView(null);
            });

            modelBuilder.Entity<TpaLog>(d =>
            {
                // The log table is keyed by Fid and has no relationships here, so log rows can be
                // added without any principal loaded.
                d.HasKey(d => d.Fid);
                d.ToTable("tpaLog");
            });

            modelBuilder.Entity<THeSetParam>(d =>
            {
                d.HasKey(d => d.FHeParamParamFID);
                d.ToTable("tHeSetParam");
            });

            modelBuilder.Entity<THeCostDrv>(d =>
            {
                d.HasKey(d => d.FHeCostDrvFID);
                d.ToTable("tHeCostDrv");
                // Cost drivers reference a status row, and the status table, configured next, has
                // no outgoing relationships.
                d.HasOne(d => d.RelatedTHeCostDrvStatus).WithMany(d => d.RelatedTHeCostDrv).OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<THeCostDrvStatus>(d =>
            {
                d.HasKey(d => d.FHeCostDrvStatusFID);
                d.ToTable("tHeCostDrvStatus");
            });

            modelBuilder.Entity<VHrSetMunicip>(d =>
            {
                d.HasKey(d => d.FHeSetPostCodeFID);
                d.ToView(null);
                // VHrSetMunicip uses the same key as THrSetMunicip but adds a region navigation,
                // which is available only on this read type.
                d.HasOne(d => d.RelatedTHrSetRegion).WithMany(d => d.RelatedVHrSetMunicip).OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<TPaSysParamPrimCurr>(d =>
            {
                d.HasKey(d => d.FPaSysParamFID);
                d.ToView(null);
                // TPaSysParamPrimCurr has its view mapping cleared, is keyed by the parameter id
                // and can navigate to a company subject. One parameter id yields one instance.
                d.HasOne(d => d.RelatedTHeSetSubjCompany).WithMany(d => d.RelatedTPaSysParamPrimCurr).OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<MoveItemWithExcise>(d =>
            {
                // The excise read type is keyed by move-item id, so one instance exists per item.
                d.HasKey(d => d.FHeMoveItemFID);
                d.ToView(null);
            });

            modelBuilder.Entity<VHeViewDocMove>(d =>
            {
                d.HasKey(d => d.FMainKey);
                d.ToView(null);
            });

            modelBuilder.Entity<THeSetSubjBc>(d =>
            {
                d.HasKey(d => d.FHeSetSubjBcFID);
                d.ToTable("tHeSetSubjBc");
                // The foreign key FHeSetSubjCompanyFID is named explicitly here, so EF uses that
                // property instead of searching by convention or adding a shadow column.
                d.HasOne(d => d.RelatedTHeSetSubjCompany)
                    .WithMany(p => p.RelatedTHeSetSubjBc)
                    .HasForeignKey(d => d.FHeSetSubjCompanyFID)
                    .OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<THrSetEval>(d =>
            {
                // The evaluation settings table uses key FHrEvalEvalFID and has no relationships
                // configured here.
                d.HasKey(d => d.FHrEvalEvalFID);
                d.ToTable("tHrSetEval");
            });

            modelBuilder.Entity<ThrPrsnjobEvalPos>(d =>
            {
                // Evaluation positions are keyed by job id and reference the job four times: job,
                // boss, evaluating boss and FD. The numbered inverse collections
                // RelatedThrPrsnjobEvalPos through RelatedThrPrsnjobEvalPos3 keep those four
                // foreign keys separate.
                d.HasKey(d => d.FHrPrsnJobFID);
                d.ToView(null);
                d.HasOne(d => d.RelatedTHrPrsnJob).WithMany(d => d.RelatedThrPrsnjobEvalPos).OnDelete(DeleteBehavior.ClientSetNull);
                d.HasOne(d => d.RelatedTHrPrsnJobBoss).WithMany(d => d.RelatedThrPrsnjobEvalPos1).OnDelete(DeleteBehavior.ClientSetNull);
                d.HasOne(d => d.RelatedTHrPrsnJobEvalBoss).WithMany(d => d.RelatedThrPrsnjobEvalPos2).OnDelete(DeleteBehavior.ClientSetNull);
                d.HasOne(d => d.RelatedTHrPrsnJobFD).WithMany(d => d.RelatedThrPrsnjobEvalPos3).OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<ThrPrsnjobEval>(d =>
            {
                d.HasKey(d => d.FHrPrsnJobFID);
                d.ToView(null);
                // ThrPrsnjobEval is keyed by the same job id it references, so there is at most
                // one instance per job.
                d.HasOne(d => d.RelatedTHrPrsnJob).WithMany(d => d.RelatedThrPrsnjobEval).OnDelete(DeleteBehavior.ClientSetNull);
            });


            modelBuilder.Entity<THeFiskSettingsRs>(d =>
            {
                d.HasKey(d => d.FHeFiskSettingsRsFID);
                d.ToTable("tHeFiskSettingsRs");
                // Fiscal settings reference a company subject with ClientSetNull.
                d.HasOne(d => d.RelatedTHeSetSubjCompany).WithMany(d => d.RelatedTHeFiskSettingsRs).OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<THeRefund>(d =>
            {
                // THeRefund is keyed by FMoveFID and has a one-to-many navigation from THeMove.
                // Because the key is the move id, the table holds at most one refund row per move
                // id value.
                d.HasKey(d => d.FMoveFID);
                d.ToTable("tHeRefund");
                d.HasOne(d => d.RelatedTHeMove).WithMany(d => d.RelatedTHeRefund).OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<VHeMovePrnItem>(d =>
            {
                d.HasKey(d => d.FMoveFID);
                d.ToView(null);
            });

            modelBuilder.Entity<VHeBuyerCostCenterTypeLookup>(d =>
            {
                // The lookup key is CostCenterFID, and rows also navigate to a category for
                // includes.
                d.HasKey(d => d.CostCenterFID);
                d.ToView(null);
                d.HasOne(d => d.RelatedTHeSetCategory).WithMany(d => d.RelatedVHeBuyerCostCenterTypeLookup).OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<VHeBuyerTypeLookup>(d =>
            {
                // The buyer-type lookup is keyed by SubjectFID, so each subject appears once.
                d.HasKey(d => d.SubjectFID);
                d.ToView(null);
            });

            modelBuilder.Entity<THeLinkOrderItemOrderItem>(d =>
            {
                d.HasKey(d => d.FLinkOrderItemOrderItemFID);
                d.ToTable("tHeLinkOrderItemOrderItem");
                // Order-item links connect two order items through two references with separate
                // inverse collections, so an order item sees its links on each side separately.
                d.HasOne(d => d.RelatedTHeOrderItem).WithMany(d => d.RelatedTHeLinkOrderItemOrderItem).OnDelete(DeleteBehavior.ClientSetNull);
                d.HasOne(d => d.RelatedTHeOrderItem1).WithMany(d => d.RelatedTHeLinkOrderItemOrderItem1).OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<FHeFinReportSecurity>(d =>
            {
                // This security read type is keyed by user id, so a result listing a user against
                // several reports would collapse into one instance per user.
                d.HasKey(d => d.FPaUserFID);
                d.ToView(null);
            });

            modelBuilder.Entity<THeFinReport>(d =>
            {
                d.HasKey(d => d.FHeFinReportFID);
                d.ToTable("tHeFinReport");
                // Financial reports reference a report setting with ClientSetNull.
                d.HasOne(d => d.RelatedTPaSetReport).WithMany(d => d.RelatedTHeFinReport).OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<TMnMailbox>(d =>
            {
                d.HasKey(d => d.FMnMailboxFID);
                d.ToTable("tMnMailbox");
                // Mailbox rows reference a workflow task instance and are detached, not deleted,
                // with it.
                d.HasOne(d => d.RelatedTPaWorkflowTaskInstance).WithMany(d => d.RelatedTMnMailbox).OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<TPaLogins>(d =>
            {
                d.HasKey(d => d.FPaLoginsFID);
                d.ToTable("tpaLogins");
            });

            modelBuilder.Entity<EncDataResult>(d =>
            {
                // The encrypted-data result is keyless and keeps any convention view mapping,
                // since ToView(null) is not called.
                d.HasNoKey();
            });

            modelBuilder.Entity<TPaGranules>(d =>
            {
                d.HasKey(d => d.FPaGranuleFID);
                d.ToTable("tPaGranules");
                // Granules reference a company record with ClientSetNull.
                d.HasOne(d => d.RelatedTHeCompany).WithMany(d => d.RelatedTPaGranules).OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<VHeMoveOutPos>(d =>
            {
                // The POS move-out read type is keyed by move id.
                d.HasKey(d => d.FMoveFID);
                d.ToView(null);
            });

            modelBuilder.Entity<TimePlannedQuery>(d =>
            {
                // The planned-time read type is keyed by calendar item id and carries eight
                // navigations: entry type, person, person calendar, job, department, occupation,
                // subject and calendar entry type setting. They let queries include those records
                // from a planned-time row.
                d.HasKey(d => d.FHrCalendarItemFID);
                d.ToView(null);
                d.HasOne(d => d.RelatedTHrCalendarEntryType).WithMany(d => d.RelatedTimePlannedQuery).OnDelete(DeleteBehavior.ClientSetNull);
                d.HasOne(d => d.RelatedTHrPrsn).WithMany(d => d.RelatedTimePlannedQuery).OnDelete(DeleteBehavior.ClientSetNull);
                d.HasOne(d => d.RelatedTHrPrsnCalendar).WithMany(d => d.RelatedTimePlannedQuery).OnDelete(DeleteBehavior.ClientSetNull);
                d.HasOne(d => d.RelatedTHrPrsnJob).WithMany(d => d.RelatedTimePlannedQuery).OnDelete(DeleteBehavior.ClientSetNull);
                d.HasOne(d => d.RelatedTHrSetDepart).WithMany(d => d.RelatedTimePlannedQuery).OnDelete(DeleteBehavior.ClientSetNull);
                d.HasOne(d => d.RelatedTHrSetOccup).WithMany(d => d.RelatedTimePlannedQuery).OnDelete(DeleteBehavior.ClientSetNull);
                d.HasOne(d => d.RelatedTHrSetSubj).WithMany(d => d.RelatedTimePlannedQuery).OnDelete(DeleteBehavior.ClientSetNull);
                d.HasOne(d => d.RelatedTPaSetCalendarEntryType).WithMany(d => d.RelatedTimePlannedQuery).OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<VHrSetCalendarAbsence>(d =>
            {
                // The absence read type is keyed by entry type id, so each calendar entry type
                // appears once.
                d.HasKey(d => d.HrSetCalendarEntryTypeFID);
                d.ToView(null);
                d.HasOne(d => d.RelatedTPaSetCalendarEntryType).WithMany(d => d.RelatedVHrSetCalendarAbsence).OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<VHrPrsnAutho>(d =>
            {
                d.HasKey(d => d.FHrPrsnAuthoFID);
                d.ToView(null);
            });

            modelBuilder.Entity<THeMoveInstPay>(d =>
            {
                // THeMoveInstPay is keyed by FHeMoveFID while also referencing THeMove, so there
                // is at most one instalment row per key value. Deleting the move through EF nulls
                // the tracked row's foreign key.
                d.HasKey(d => d.FHeMoveFID);
                d.ToTable("tHeMoveInstPay");
                d.HasOne(d => d.RelatedTHeMove).WithMany(d => d.RelatedTHeMoveInstPay).OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<THeSetParamTax>(d =>
            {
                d.HasKey(d => d.FHeParamTaxFID);
                d.ToTable("tHeSetParamTax");
            });

            modelBuilder.Entity<TPxSetParam>(d =>
            {
                // POS parameters reference a subject record with ClientSetNull.
                d.HasKey(d => d.FPxParamFID);
                d.ToTable("tPxSetParam");
                d.HasOne(d => d.RelatedTHeSetSubjPxCenter).WithMany(d => d.RelatedTPxSetParam).OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<SetItemSerialNumberStock>(d =>
            {
                // Identity is the serial-number id together with the storage id, so one serial
                // number held in two storages gives two instances.
                d.HasKey(d => new { d.StSnpFID, d.StSnpStorageFID });
                d.ToView(null);
            });

            modelBuilder.Entity<THeMoveEinvoice>(d =>
            {
                // THeMoveEinvoice is keyed by FMoveFID and maps to tHeMoveEInvoice, with a
                // ClientSetNull link to THeMove.
                d.HasKey(d => d.FMoveFID);
                d.ToTable("tHeMoveEInvoice");
                d.HasOne(d => d.RelatedTHeMove).WithMany(d => d.RelatedTHeMoveEinvoice).OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<THeSetItemSnt>(d =>
            {
                // The key property is FHeMtgrPackFID even though the table is tHeSetItemSnt, so
                // keyed lookups on this type use that property.
                d.HasKey(d => d.FHeMtgrPackFID);
                d.ToTable("tHeSetItemSnt");
                d.HasOne(d => d.RelatedTHeSetItem).WithMany(d => d.RelatedTHeSetItemSnt).OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<THeOrderItemSerialNo>(d =>
            {
                // There is no HasKey, so THeOrderItemSerialNo takes its key from conventions or
                // attributes, and its table name from convention. The same applies to
                // THeMoveItemSerialNo below.
                d.HasOne(d => d.RelatedTHeOrderItem).WithMany(d => d.RelatedTHeOrderItemSerialNo).OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<VHeSerialNoP>(d =>
            {
                // The serial-number read type is keyed by StSnpFID alone, so a serial number
                // listed in several storages collapses to one tracked instance here, unlike
                // SetItemSerialNumberStock above.
                d.HasKey(d => d.StSnpFID);
                d.ToView(null);
            });

            modelBuilder.Entity<THeMoveItemSerialNo>(d =>
            {
                d.HasOne(d => d.RelatedTHeMoveItem).WithMany(d => d.RelatedTHeMoveItemSerialNo).OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<TPaSetAuthoFunc>(d =>
            {
                d.HasKey(d => d.FPaSetAuthoFuncFID);
                d.ToTable("tPaSetAuthoFunc");
            });

            modelBuilder.Entity<THeSetFatypes>(d =>
            {
                d.HasKey(e => e.FHeSetFatypesFID);
                d.ToTable("tHeSetFAtypes");
            });

            modelBuilder.Entity<VHrPrsnFuncKnow>(d =>
            {
                d.HasKey(d => d.FHrPrsnFuncKnowFID);
                d.ToView(null);
            });

            modelBuilder.Entity<VHrPrsnFuncKnowAutho>(d =>
            {
                d.HasKey(d => d.FHrPrsnFuncKnowAuthoFID);
                d.ToView(null);
            });

            modelBuilder.Entity<THrPrsnFuncKnow>(d =>
            {
                d.HasKey(d => d.FHrPrsnFuncKnowFID);
                d.ToTable("tHrPrsnFuncKnow");
                // Function-knowledge rows reference TPaSetAuthoFunc twice, with inverse
                // collections RelatedTHrPrsnFuncKnow and RelatedTHrPrsnFuncKnow1 keeping the two
                // functions as separate foreign keys.
                d.HasOne(d => d.RelatedTPaSetAuthoFunc).WithMany(d => d.RelatedTHrPrsnFuncKnow).OnDelete(DeleteBehavior.ClientSetNull);
                d.HasOne(d => d.RelatedTPaSetAuthoFunc1).WithMany(d => d.RelatedTHrPrsnFuncKnow1).OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<VHrSetSubjEducation>(d =>
            {
                d.HasKey(d => d.FMainKey);
                d.ToView(null);
            });

            modelBuilder.Entity<THeFadeprecItem>(d =>
            {
                d.HasKey(d => d.FHeFadeprecItemFID);
                d.ToTable("tHeFadeprecItem");
                // Depreciation items reference a fixed-asset row with ClientSetNull.
                d.HasOne(d => d.RelatedTHeFa).WithMany(d => d.RelatedTHeFadeprecItem).OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<THePosSetting>(d =>
            {
                d.HasKey(e => e.FHePosSettingFID);
                d.ToTable("tHePosSetting");
                // POS settings reference a company subject.
                d.HasOne(d => d.RelatedTHeSetSubjCompany).WithMany(d => d.RelatedTHePosSetting).OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<THeSetItemPriceForWrh>(d =>
            {
                d.HasKey(d => d.FHeSetItemPriceForWrhFID);
                d.ToTable("tHeSetItemPriceForWrh");
                // A warehouse price row references an item and a warehouse, so deleting either
                // through EF keeps the price row with that reference nulled.
                d.HasOne(d => d.RelatedTHeSetItem).WithMany(d => d.RelatedTHeSetItemPriceForWrh).OnDelete(DeleteBehavior.ClientSetNull);
                d.HasOne(d => d.RelatedTHeWrh).WithMany(d => d.RelatedTHeSetItemPriceForWrh).OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<VHeSetItemPriceForWrh>(d =>
            {
                d.HasKey(d => d.FMainKey);
                d.ToView(null);
            });

            modelBuilder.Entity<THrSetVacationFormulaM>(d =>
            {
                d.HasKey(d => d.FHrSetVacationFormulaMFID);
                d.ToTable("tHrSetVacationFormulaM");
            });

            modelBuilder.Entity<VHrPrsnVacation>(d =>
            {
                d.HasKey(d => d.FHrPrsnVacationFID);
                d.ToView(null);
            });

            modelBuilder.Entity<THrPrsnVacation>(d =>
            {
                d.HasKey(d => d.FHrPrsnVacationFID);
                d.ToTable("tHrPrsnVacation");
                // Vacation rows hang off a person-job. Vacation items and vacation parts hang off
                // the vacation, and item parts hang off items, all with ClientSetNull, so no level
                // of that chain is deleted by EF along with its parent.
                d.HasOne(d => d.RelatedTHrPrsnJob).WithMany(d => d.RelatedTHrPrsnVacation).OnDelete(DeleteBehavior.ClientSetNull);
            });


            modelBuilder.Entity<THrPrsnVacationItem>(d =>
            {
                d.HasKey(d => d.FHrPrsnVacationItemFID);
                d.ToTable("tHrPrsnVacationItem");
                // A vacation item references both a calendar entry type and its vacation.
                d.HasOne(d => d.RelatedTHrCalendarEntryType).WithMany(d => d.RelatedTHrPrsnVacationItem).OnDelete(DeleteBehavior.ClientSetNull);
                d.HasOne(d => d.RelatedTHrPrsnVacation).WithMany(d => d.RelatedTHrPrsnVacationItem).OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<THrSetVacationFormula>(d =>
            {
                d.HasKey(d => d.FHrSetVacationFormulaFID);
                d.ToTable("tHrSetVacationFormula");
                // Vacation formulas reference their master formula row in tHrSetVacationFormulaM.
                d.HasOne(d => d.RelatedTHrSetVacationFormulaM).WithMany(d => d.RelatedTHrSetVacationFormula).OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<VHrSetEmployType>(d =>
            {
                d.HasKey(d => d.FHrSetEmployTypeFID);
                d.ToView(null);
            });

            modelBuilder.Entity<FHrLosWorker>(d =>
            {
                // This and the next two result types are keyless with no ToView(null), so they are
                // read-only and keep any convention view mapping.
                d.HasNoKey();
            });

            modelBuilder.Entity<FHrCalendarOverlapCheck202>(d =>
            {
                d.HasNoKey();
            });

            modelBuilder.Entity<PersonCalendarTotalResult>(d =>
            {
                d.HasNoKey();
            });

            modelBuilder.Entity<VPaSetDocTypeMove>(d =>
            {
                d.HasKey(d => d.FPaSetDocTypeFID);
                d.ToView(null);
            });

            modelBuilder.Entity<TPaSetDocTypeDe>(d =>
            {
                // THeSetDocTypeDe is another entity type over tPaSetDocType with key
                // FPaSetDocTypeFID, exposing its own subset of subject, template and granule
                // navigations.
                d.HasKey(d => d.FPaSetDocTypeFID);
                d.ToTable("tPaSetDocType");
                d.HasOne(d => d.RelatedTHeSetSubj2).WithMany(d => d.RelatedTPaSetDocType3).OnDelete(DeleteBehavior.ClientSetNull);
                d.HasOne(d => d.RelatedTHeSetSubj1).WithMany(d => d.RelatedTPaSetDocType4).OnDelete(DeleteBehavior.ClientSetNull);
                d.HasOne(d => d.RelatedTPaReportNameTemplate1).WithMany(d => d.RelatedTPaSetDocType10).OnDelete(DeleteBehavior.ClientSetNull);
                d.HasOne(d => d.RelatedTHeSetSubj3).WithMany(d => d.RelatedTPaSetDocType1).OnDelete(DeleteBehavior.ClientSetNull);
                d.HasOne(d => d.RelatedTPaReportNameTemplate).WithMany(d => d.RelatedTPaSetDocType11).OnDelete(DeleteBehavior.ClientSetNull);
                d.HasOne(d => d.RelatedTHeSetSubj).WithMany(d => d.RelatedTPaSetDocType2).OnDelete(DeleteBehavior.ClientSetNull);
                d.HasOne(d => d.RelatedTPaReportNameTemplate11).WithMany(d => d.RelatedTPaSetDocType15).OnDelete(DeleteBehavior.ClientSetNull);
                d.HasOne(d => d.RelatedTPaReportNameTemplate4).WithMany(d => d.RelatedTPaSetDocType22).OnDelete(DeleteBehavior.ClientSetNull);
                d.HasOne(d => d.RelatedTPaReportNameTemplate5).WithMany(d => d.RelatedTPaSetDocType23).OnDelete(DeleteBehavior.ClientSetNull);
                d.HasOne(d => d.RelatedTPaReportNameTemplate3).WithMany(d => d.RelatedTPaSetDocType21).OnDelete(DeleteBehavior.ClientSetNull);
                d.HasOne(d => d.RelatedTPaReportNameTemplate7).WithMany(d => d.RelatedTPaSetDocType13).OnDelete(DeleteBehavior.ClientSetNull);
                d.HasOne(d => d.RelatedTPaReportNameTemplate8).WithMany(d => d.RelatedTPaSetDocType6).OnDelete(DeleteBehavior.ClientSetNull);
                d.HasOne(d => d.RelatedTPaReportNameTemplate6).WithMany(d => d.RelatedTPaSetDocType9).OnDelete(DeleteBehavior.ClientSetNull);
                d.HasOne(d => d.RelatedTPaSetGranule1).WithMany(d => d.RelatedTPaSetDocType7).OnDelete(DeleteBehavior.ClientSetNull);
                d.HasOne(d => d.RelatedTPaSetGranule).WithMany(d => d.RelatedTPaSetDocType8).OnDelete(DeleteBehavior.ClientSetNull);
                d.HasOne(d => d.RelatedTPaReportNameTemplate2).WithMany(d => d.RelatedTPaSetDocType16).OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<THeMoveTipFiscalisation>(d =>
            {
                d.HasKey(d => d.FHeMoveTipFiscalisationFID);
                // Tip fiscalisation rows reference a move and use the convention table name.
                d.HasOne(d => d.RelatedTHeMove).WithMany(d => d.RelatedTHeMoveTipFiscalisation).OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<VHrPrsnCalendarAutho>(d =>
            {
                d.HasKey(d => d.FHrPrsnCalendarAuthoFID);
                d.ToView(null);
            });

            modelBuilder.Entity<TPaTask>(d =>
            {
                // TPaTask is keyless, so tasks read through this type cannot be changed or saved
                // back through the context.
                d.HasNoKey();
            });

            modelBuilder.Entity<TPaSerialDocNoBgnew>(d =>
            {
                // Identity is F17 together with DocRowId. The same DocRowId under two F17 values
                // gives two rows, and the pair must be unique in the table.
                d.HasKey(d => new { d.F17, d.DocRowId });
                d.ToTable("tpaSerialDocNoBGNEW");
                // Serial number rows reference their document type with ClientSetNull.
                d.HasOne(d => d.RelatedTPaSetDocType).WithMany(d => d.RelatedTPaSerialDocNoBgnew).OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<TaskChatLog>(d =>
            {
                // Only the key is configured, so TaskChatLog's table name and columns all come
                // from convention.
                d.HasKey(e => e.FMnTaskChatLogFID);
            });

            modelBuilder.Entity<THeSetProdSt>(d =>
            {
                d.HasKey(d => d.FHeSetProdStFID);
                d.ToTable("tHeSetProdSt");
                // Production structures reference an item. Order structures and move-item
                // structures, configured below, reference the production structure, all with
                // ClientSetNull.
                d.HasOne(d => d.RelatedTHeSetItem).WithMany(d => d.RelatedTHeSetProdSt).OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<VHeSetProdSt>(d =>
            {
                d.HasKey(d => d.FMainKey);
                d.ToView(null);
            });

            modelBuilder.Entity<ProdStTree>(d =>
            {
                // Identity is the structure id together with the item id, so one structure
                // containing five items yields five instances, and the same item appearing twice
                // in a structure yields one.
                d.HasKey(d => new { d.FHeSetProdStFID, d.FHeSetItemFID });
                d.ToView(null);
            });

            modelBuilder.Entity<THeOrderPrSt>(d =>
            {
                d.HasKey(d => d.FHeOrderItemProSetFID);
                d.ToTable("tHeOrderPrSt");
                d.HasOne(d => d.RelatedTHeSetProdSt).WithMany(d => d.RelatedTHeOrderPrSt).OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<OrderPrStTree>(d =>
            {
                // The order structure tree is keyed by FMainKey together with the item id, in the
                // same way as ProdStTree.
                d.HasKey(d => new { d.FMainKey, d.FHeSetItemFID });
                d.ToView(null);
            });

            modelBuilder.Entity<THeMoveItemPrSt>(d =>
            {
                d.HasKey(d => d.FHeMoveItemProSetFID);
                d.ToTable("tHeMoveItemPrSt");
                d.HasOne(d => d.RelatedTHeSetProdSt).WithMany(d => d.RelatedTHeMoveItemPrSt).OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<VHrSetWorkEntryTypeForException>(d =>
            {
                d.HasKey(d => d.FHrSetCalendarEntryTypeFID);
                d.ToView(null);
            });

            modelBuilder.Entity<THrSetWorkEntryTypeForException>(d =>
            {
                // The key pairs an entry type with an exception entry type, so each combination
                // can be stored once. For example, (3, 5) and (5, 3) are two different rows.
                d.HasKey(d => new { d.FHrSetCalendarEntryTypeFID, d.FHrSetCalendarEntryTypeExcFID });
                d.ToTable("tHrSetWorkEntryTypeForException");
                d.HasOne(d => d.RelatedTHrSetCalendarEntryType).WithMany(d => d.RelatedTHrSetWorkEntryTypeForException).OnDelete(DeleteBehavior.ClientSetNull);
                // Both references target calendar entry types, with distinct inverse collections
                // so that the entry type and the exception type are separate foreign keys.
                d.HasOne(d => d.RelatedTHrSetCalendarEntryTypeExc).WithMany(d => d.RelatedTHrSetWorkEntryTypeForExceptionRelatedTHrSetCalendarEntryTypeExc).OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<THrPrsnVacationItemPart>(d =>
            {
                d.HasKey(d => d.FHrPrsnVacationItemPartFID);
                d.ToTable("tHrPrsnVacationItemPart");
                d.HasOne(d => d.RelatedTHrPrsnVacationItem).WithMany(d => d.RelatedTHrPrsnVacationItemPart).OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<THrPrsnVacationPart>(d =>
            {
                d.HasKey(d => d.FHrPrsnVacationPartFID);
                d.ToTable("tHrPrsnVacationPart");
                d.HasOne(d => d.RelatedTHrPrsnVacation).WithMany(d => d.RelatedTHrPrsnVacationPart).OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<THrSetOccup>(d =>
            {
                d.HasKey(d => d.FHrSetOccupFID);
                d.ToTable("tHrSetOccup");
                // Occupations reference a basic occupation row with ClientSetNull.
                d.HasOne(d => d.RelatedTHrSetOccupBasic).WithMany(d => d.RelatedTHrSetOccup).OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<THrSetSubjEducation>(d =>
            {
                d.HasKey(d => d.FHeSetSubjEducationFID);
                d.ToTable("tHrSetSubjEducation");
                // Subject education rows map to tHrSetSubjEducation and reference a subject.
                d.HasOne(d => d.RelatedTHeSetSubj).WithMany(d => d.RelatedTHrSetSubjEducation).OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<TMnStorage>(d =>
            {
                d.HasKey(d => d.FMnStorageFID);
                d.ToTable("tMnStorage");
                // Storage rows reference a delivery method and a storage configuration.
                d.HasOne(d => d.RelatedTHeSetDelMet).WithMany(d => d.RelatedTMnStorage).OnDelete(DeleteBehavior.ClientSetNull);
                d.HasOne(d => d.RelatedTMnStorageConfig).WithMany(d => d.RelatedTMnStorage).OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<VHeSetItem>(d =>
            {
                // The item read type is keyed by FHeSetItemFIDS, which is not the FHeSetItemFID
                // used by THeSetItem.
                d.HasKey(d => d.FHeSetItemFIDS);
                d.ToView(null);
            });

            modelBuilder.Entity<THeStock>(d =>
            {
                d.HasKey(d => d.FHeStockFID);
                d.ToTable("tHeStock");
                // A stock row references an item and a warehouse, so deleting either through EF
                // leaves stock rows with that reference nulled.
                d.HasOne(d => d.RelatedTHeSetItem).WithMany(d => d.RelatedTHeStock).OnDelete(DeleteBehavior.ClientSetNull);
                d.HasOne(d => d.RelatedTHeWrh).WithMany(d => d.RelatedTHeStock).OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<VHeOrderItemView>(d =>
            {
                d.HasKey(d => d.FHeOrderItemFID);
                d.ToView(null);
            });

            modelBuilder.Entity<TMnDocumentsAuth>(d =>
            {
                d.HasKey(d => d.FMnDocumentsAuthFID);
                d.ToTable("tMnDocumentsAuth");
                // Document authorisation rows reference a document with ClientSetNull.
                d.HasOne(d => d.RelatedTMnDocuments).WithMany(d => d.RelatedTMnDocumentsAuth).OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<LOSCalculation>(d =>
            {
                // LOSCalculation is a keyless result, read only.
                d.HasNoKey();
            });

            modelBuilder.Entity<TPaSysLicence>(d =>
            {
                d.HasKey(d => d.FPaSysLicenceFID);
                d.ToTable("tpaSysLicence");
            });

            modelBuilder.Entity<VPaUserLicence>(d =>
            {
                // The user licence read shape is keyless, so every licence row read is
                // independent.
                d.HasNoKey();
                d.ToView(null);
            });

            modelBuilder.Entity<THeFacount>(d =>
            {
                d.HasKey(d => d.FHeFacountFID);
                d.ToTable("tHeFAcount");
            });

            modelBuilder.Entity<THeFacountItem>(d =>
            {
                d.HasKey(d => d.FHeFacountItemFID);
                d.ToTable("tHeFAcountItem");
                // Inventory count items reference their count header with ClientSetNull.
                d.HasOne(d => d.RelatedTHeFacount).WithMany(d => d.RelatedTHeFacountItem).OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<VHeSetFalocation>(d =>
            {
                d.HasKey(d => d.FHeSetFalocationFID);
                d.ToView(null);
                // The location read type can navigate to its granule.
                d.HasOne(d => d.RelatedTPaGranules).WithMany(d => d.RelatedVHeSetFalocation).OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<FAInventLoc>(d =>
            {
                d.HasNoKey();
                d.ToView(null);
            });

            modelBuilder.Entity<THeSetFalocation>(d =>
            {
                // A fixed-asset location has six references to granules. The numbered inverse
                // collections RelatedTHeSetFalocation through RelatedTHeSetFalocation5 keep each
                // reference as its own foreign key.
                d.HasKey(d => d.FHeSetFalocationFID);
                d.ToTable("tHeSetFALocation");
                d.HasOne(d => d.RelatedTPaGranules).WithMany(d => d.RelatedTHeSetFalocation).OnDelete(DeleteBehavior.ClientSetNull);
                d.HasOne(d => d.RelatedTPaGranules1).WithMany(d => d.RelatedTHeSetFalocation1).OnDelete(DeleteBehavior.ClientSetNull);
                d.HasOne(d => d.RelatedTPaGranules2).WithMany(d => d.RelatedTHeSetFalocation2).OnDelete(DeleteBehavior.ClientSetNull);
                d.HasOne(d => d.RelatedTPaGranules3).WithMany(d => d.RelatedTHeSetFalocation3).OnDelete(DeleteBehavior.ClientSetNull);
                d.HasOne(d => d.RelatedTPaGranules4).WithMany(d => d.RelatedTHeSetFalocation4).OnDelete(DeleteBehavior.ClientSetNull);
                d.HasOne(d => d.RelatedTPaGranules5).WithMany(d => d.RelatedTHeSetFalocation5).OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<TPaSetGranule>(d =>
            {
                d.HasKey(d => d.FPaGranuleFID);
                d.ToTable("tPaSetGranule");
            });

            modelBuilder.Entity<TPaLinkFormClassification>(d =>
            {
                // FParameterName is the key, so each parameter name can appear only once in
                // tpaLinkFormClassification, and a lookup by that name returns at most one row.
                d.HasKey(d => d.FParameterName);
                d.ToTable("tpaLinkFormClassification");
            });

            modelBuilder.Entity<TPaSetDocTypeHf>(d =>
            {
                // THeSetDocTypeHf is the variant over tPaSetDocType with the most navigations,
                // including two calendar references whose long inverse names keep them apart on
                // the calendar type.
                d.HasKey(d => d.FPaSetDocTypeFID);
                d.ToTable("tPaSetDocType");
                d.HasOne(d => d.RelatedTHeSetSubj2).WithMany(d => d.RelatedTPaSetDocType1).OnDelete(DeleteBehavior.ClientSetNull);
                d.HasOne(d => d.RelatedTHeSetSubj1).WithMany(d => d.RelatedTPaSetDocType2).OnDelete(DeleteBehavior.ClientSetNull);
                d.HasOne(d => d.RelatedTPaReportNameTemplate1).WithMany(d => d.RelatedTPaSetDocType10).OnDelete(DeleteBehavior.ClientSetNull);
                d.HasOne(d => d.RelatedTHeSetSubj).WithMany(d => d.RelatedTPaSetDocType).OnDelete(DeleteBehavior.ClientSetNull);
                d.HasOne(d => d.RelatedTPaReportNameTemplate).WithMany(d => d.RelatedTPaSetDocType11).OnDelete(DeleteBehavior.ClientSetNull);
                d.HasOne(d => d.RelatedTPaReportNameTemplate2).WithMany(d => d.RelatedTPaSetDocType13).OnDelete(DeleteBehavior.ClientSetNull);
                d.HasOne(d => d.RelatedTPaReportNameTemplate3).WithMany(d => d.RelatedTPaSetDocType14).OnDelete(DeleteBehavior.ClientSetNull);
                d.HasOne(d => d.RelatedTPaReportNameTemplate4).WithMany(d => d.RelatedTPaSetDocType15).OnDelete(DeleteBehavior.ClientSetNull);
                d.HasOne(d => d.RelatedTPaReportNameTemplate5).WithMany(d => d.RelatedTPaSetDocType20).OnDelete(DeleteBehavior.ClientSetNull);
                d.HasOne(d => d.RelatedTPaReportNameTemplate6).WithMany(d => d.RelatedTPaSetDocType21).OnDelete(DeleteBehavior.ClientSetNull);
                d.HasOne(d => d.RelatedTPaReportNameTemplate7).WithMany(d => d.RelatedTPaSetDocType23).OnDelete(DeleteBehavior.ClientSetNull);
                d.HasOne(d => d.RelatedTPaReportNameTemplate8).WithMany(d => d.RelatedTPaSetDocType24).OnDelete(DeleteBehavior.ClientSetNull);
                d.HasOne(d => d.RelatedTPaReportNameTemplate9).WithMany(d => d.RelatedTPaSetDocType25).OnDelete(DeleteBehavior.ClientSetNull);
                d.HasOne(d => d.RelatedTPaReportNameTemplate).WithMany(d => d.RelatedTPaSetDocType3).OnDelete(DeleteBehavior.ClientSetNull);
                d.HasOne(d => d.RelatedTPaReportNameTemplate1).WithMany(d => d.RelatedTPaSetDocType4).OnDelete(DeleteBehavior.ClientSetNull);
                d.HasOne(d => d.RelatedTPaReportNameTemplate2).WithMany(d => d.RelatedTPaSetDocType5).OnDelete(DeleteBehavior.ClientSetNull);
                d.HasOne(d => d.RelatedTPaReportNameTemplate3).WithMany(d => d.RelatedTPaSetDocType6).OnDelete(DeleteBehavior.ClientSetNull);
                d.HasOne(d => d.RelatedTPaReportNameTemplate4).WithMany(d => d.RelatedTPaSetDocType7).OnDelete(DeleteBehavior.ClientSetNull);
                d.HasOne(d => d.RelatedTPaReportNameTemplate5).WithMany(d => d.RelatedTPaSetDocType8).OnDelete(DeleteBehavior.ClientSetNull);
                d.HasOne(d => d.RelatedTPaReportNameTemplate6).WithMany(d => d.RelatedTPaSetDocType9).OnDelete(DeleteBehavior.ClientSetNull);
                d.HasOne(d => d.RelatedTPaReportNameTemplate7).WithMany(d => d.RelatedTPaSetDocType18).OnDelete(DeleteBehavior.ClientSetNull);
                d.HasOne(d => d.RelatedTPaReportNameTemplate8).WithMany(d => d.RelatedTPaSetDocType19).OnDelete(DeleteBehavior.ClientSetNull);
                d.HasOne(d => d.RelatedTPaReportNameTemplate9).WithMany(d => d.RelatedTPaSetDocType26).OnDelete(DeleteBehavior.ClientSetNull);
                d.HasOne(d => d.RelatedTPaSetGranule2).WithMany(d => d.RelatedTPaSetDocType).OnDelete(DeleteBehavior.ClientSetNull);
                d.HasOne(d => d.RelatedTPaSetGranule1).WithMany(d => d.RelatedTPaSetDocType1).OnDelete(DeleteBehavior.ClientSetNull);
                d.HasOne(d => d.RelatedTPaSetGranule).WithMany(d => d.RelatedTPaSetDocType5).OnDelete(DeleteBehavior.ClientSetNull);
                d.HasOne(d => d.RelatedTpaSetCalendar).WithMany(d => d.RelatedTPaSetDocTypeRelatedTpaSetCalendar).OnDelete(DeleteBehavior.ClientSetNull);
                d.HasOne(d => d.RelatedTpaSetCalendar1).WithMany(d => d.RelatedTPaSetDocTypeRelatedTpaSetCalendar1).OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<TMnLinkMnemoAny>(d =>
            {
                d.HasKey(d => d.FMnLinkMnemoAnyFID);
                d.ToTable("tMnLinkMnemoAny");
                // Generic link rows reference both a resource and a work order, each with
                // ClientSetNull.
                d.HasOne(d => d.RelatedTHfResurs).WithMany(d => d.RelatedTMnLinkMnemoAny).OnDelete(DeleteBehavior.ClientSetNull);
                d.HasOne(d => d.RelatedTHfWoex).WithMany(d => d.RelatedTMnLinkMnemoAny).OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<VHeCostDrvMoveIssueItem>(d =>
            {
                // The cost-driver issue result is keyless and read only.
                d.HasNoKey();
                d.ToView(null);
            });

            modelBuilder.Entity<TTmCalendar>(d =>
            {
                // TTmCalendar is configured here and again further down. Entity<T> returns the
                // same builder, so the second block adds its relationship to the three declared
                // here, and repeating the key and table name has no further effect.
                d.HasKey(d => d.FCalendarFID);
                d.ToTable("tTmCalendar");
                d.HasOne(d => d.RelatedTHrSetDepart).WithMany(d => d.RelatedTTmCalendar).OnDelete(DeleteBehavior.ClientSetNull);
                d.HasOne(d => d.RelatedTHrSetOccup).WithMany(d => d.RelatedTTmCalendar).OnDelete(DeleteBehavior.ClientSetNull);
                d.HasOne(d => d.RelatedTPaSysParamSys).WithMany(d => d.RelatedTTmCalendar).OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<TPACalendar>(d =>
            {
                // Only the table name is set in this block. The key and the granule relationship
                // for TPACalendar are added in its second block further down.
                d.ToTable("tPACalendar");
            });

            modelBuilder.Entity<TTmCostDrvTm>(d =>
            {
                d.HasKey(d => d.FTmCostDrvTmFID);
                d.ToTable("tTmCostDrvTm");
                // The time cost-driver row references a cost driver. Subject and user rows,
                // configured below, reference the time cost-driver row, all with ClientSetNull.
                d.HasOne(d => d.RelatedTHeSetCostDrv).WithMany(d => d.RelatedTTmCostDrvTm).OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<TTmCostDrvTmSubj>(d =>
            {
                d.HasKey(d => d.FTmCostDrvTmSubjFID);
                d.ToTable("tTmCostDrvTmSubj");
                d.HasOne(d => d.RelatedTTmCostDrvTm).WithMany(d => d.RelatedTTmCostDrvTmSubj).OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<TPaSetCourt>(d =>
            {
                d.HasKey(d => d.FPaSetCourtFID);
                d.ToTable("tPaSetCourt");
                // Courts reference a country with ClientSetNull.
                d.HasOne(d => d.RelatedTHeSetCountry).WithMany(d => d.RelatedTPaSetCourt).OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<THeChronos>(d =>
            {
                d.HasKey(d => d.FHeChronosFID);
                d.ToTable("tHeChronos");
                // The chronos table references a workflow task instance.
                d.HasOne(d => d.RelatedTPaWorkflowTaskInstance).WithMany(d => d.RelatedTHeChronos).OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<TTmCostDrvTmUsers>(d =>
            {
                d.HasKey(d => d.FTmCostDrvTmUsersFID);
                d.ToTable("tTmCostDrvTmUsers");
                d.HasOne(d => d.RelatedTTmCostDrvTm).WithMany(d => d.RelatedTTmCostDrvTmUsers).OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<VMnDefault>(d =>
            {
                // VMnDefault is configured here and again with the same settings further down, and
                // the repeated block leaves the model unchanged.
                d.HasKey(d => d.FMnSetClassificationFID);
                d.ToView(null);
            });

            modelBuilder.Entity<TTmCalendar>(d =>
            {
                d.HasKey(d => d.FCalendarFID);
                d.ToTable("tTmCalendar");
                // This second TTmCalendar block adds the class reference to the relationships
                // declared in the first block.
                d.HasOne(d => d.RelatedTTmClassZpp).WithMany(d => d.RelatedTTmCalendar).OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<VPaSetDocTypeLookup>(d =>
            {
                d.HasKey(d => d.FPaSetDocTypeFID);
                d.ToView(null);
            });

            modelBuilder.Entity<THrPrsnHealth>(d =>
            {
                d.HasKey(d => d.FHrPrsnHealthFID);
                d.ToTable("tHrPrsnHealth");
                // Health rows reference a person and a health type. Disability rows, configured
                // below, reference a health row, all with ClientSetNull.
                d.HasOne(d => d.RelatedTHrPrsn).WithMany(d => d.RelatedTHrPrsnHealth).OnDelete(DeleteBehavior.ClientSetNull);
                d.HasOne(d => d.RelatedTHrSetHealthType).WithMany(d => d.RelatedTHrPrsnHealth).OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<VHrPrsnHealth>(d =>
            {
                d.HasKey(d => d.FHrPrsnHealthFID);
                d.ToView(null);
            });

            modelBuilder.Entity<THrPrsnDisability>(d =>
            {
                // THrPrsnDisability's key is named FHrPrsnHealthFID, so each health id can carry
                // at most one disability row.
                d.HasKey(d => d.FHrPrsnHealthFID);
                d.ToTable("tHrPrsnDisability");
                d.HasOne(d => d.RelatedTHrPrsnHealth).WithMany(d => d.RelatedTHrPrsnDisability).OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<VHeDeliveryPriority>(d =>
            {
                // The delivery priority read type is keyed by FId.
                d.HasKey(d => d.FId);
                d.ToView(null);
            });

            modelBuilder.Entity<VHrLookPeriod>(d =>
            {
                d.HasKey(d => d.FHrLookPeriodFID);
                d.ToView(null);
            });

            modelBuilder.Entity<VMnDefault>(d =>
            {
                d.HasKey(d => d.FMnSetClassificationFID);
                d.ToView(null);
            });

            modelBuilder.Entity<TPaLinkCalendarDocuments>(d =>
            {
                // A calendar can link a document only once, because the key is the pair of
                // calendar id and document id. The calendar item and calendar order links below
                // follow the same rule with item and order ids.
                d.HasKey(d => new { d.FPaCalendarFID, d.FDocumentFID });
                d.ToTable("tPaLinkCalendarDocuments");
                d.HasOne(d => d.RelatedTHeMove).WithMany(d => d.RelatedTPaLinkCalendarDocuments).OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<TPaLinkCalendarItem>(d =>
            {
                d.HasKey(d => new { d.FPaCalendarFID, d.FItemFID });
                d.ToTable("tPaLinkCalendarItem");
                d.HasOne(d => d.RelatedTHeSetItem).WithMany(d => d.RelatedTPaLinkCalendarItem).OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<TPaLinkCalendarOrder>(d =>
            {
                // The order link keys on FFilterRowFID rather than on a calendar id, together with
                // the order id.
                d.HasKey(d => new { d.FFilterRowFID, d.FOrderFID });
                d.ToTable("tPaLinkCalendarOrder");
                d.HasOne(d => d.RelatedTHeOrder).WithMany(d => d.RelatedTPaLinkCalendarOrder).OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<SetDocTypeLookupBasic>(d =>
            {
                d.HasKey(d => d.FPaSetDocTypeFID);
                d.ToView(null);
            });

            modelBuilder.Entity<SpEventItem>(d =>
            {
                // SpEventItem keeps a key on person id without clearing a view mapping. In a
                // tracking query, several events for one person therefore collapse into one
                // instance.
                d.HasKey(d => d.FPrsnFID);
            });
            modelBuilder.Entity<SpDocumentEventItem>(d =>
            {
                // SpDocumentEventItem is keyless, so every event row is materialized on its own.
                d.HasNoKey();
            });

            modelBuilder.Entity<SpVacationProportional>(d =>
            {
                d.HasNoKey();
                d.ToView(null);
            });
            modelBuilder.Entity<SysLoginUpdateDate>(d =>
            {
                d.HasNoKey();
                d.ToView(null);
            });
            modelBuilder.Entity<SpEmployeeSalaryCustomData>(d =>
            {
                d.HasNoKey();
                d.ToView(null);
            });
            modelBuilder.Entity<THeChronosItem>(d =>
            {
                d.HasKey(d => d.FHeChronosItemFID);
                d.ToTable("tHeChronosItem");
                // Chronos items reference a chronos document with ClientSetNull.
                d.HasOne(d => d.RelatedTHeChronosDoc).WithMany(d => d.RelatedTHeChronosItem).OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<THrPrsnGeofence>(d =>
            {
                d.HasKey(d => d.FHrPrsnGeofenceFID);
                d.ToTable(tb => tb.UseSqlOutputClause(false));
                // Geofence assignments link a person to a geofence and save without the OUTPUT
                // clause.
                d.HasOne(d => d.RelatedTHrPrsn).WithMany(d => d.RelatedTHrPrsnGeofence).OnDelete(DeleteBehavior.ClientSetNull);
                d.HasOne(d => d.RelatedTHrSetGeofence).WithMany(d => d.RelatedTHrPrsnGeofence).OnDelete(DeleteBehavior.ClientSetNull);
            });
            modelBuilder.Entity<VHrSetGeofence>(d =>
            {
                d.HasKey(d => d.FHrSetGeofenceFID);
                d.ToView(null);
            });

            modelBuilder.Entity<THrSetGeofence>(d =>
            {
                d.HasKey(d => d.FHrSetGeofenceFID);
                d.ToTable(tb => tb.UseSqlOutputClause(false));
                // Geofence settings reference a municipality.
                d.HasOne(d => d.RelatedTHrSetMunicip).WithMany(d => d.RelatedTHrSetGeofence).OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<VHrCalendarEntryTypeGroup>(d =>
            {
                d.HasKey(d => d.FHrCalendarEntryTypeGroupFID);
                d.ToView(null);
            });
            modelBuilder.Entity<THrPrsnSurplusHour>(d =>
            {
                d.HasKey(d => d.FHrPrsnSurplusHourFID);
                d.ToTable(tb => tb.UseSqlOutputClause(false));
                // Surplus-hour rows cascade from their job. Deleting a tracked THrPrsnJob deletes
                // its tracked surplus-hour rows, and a database built from this model deletes the
                // rest.
                d.HasOne(d => d.RelatedTHrPrsnJob).WithMany(d => d.RelatedTHrPrsnSurplusHour).OnDelete(DeleteBehavior.Cascade);
            });
            modelBuilder.Entity<THrPrsnSurplusHoursDet>(d =>
            {
                d.HasKey(d => d.FCntKey);
                d.ToTable(tb => tb.UseSqlOutputClause(false));
                // Detail rows cascade from the job too but only nulls their link to the
                // surplus-hour row. For example, deleting job 7 removes its surplus-hour rows and
                // detail rows, while deleting one surplus-hour row on its own keeps its details
                // with a null reference.
                d.HasOne(d => d.RelatedTHrPrsnJob).WithMany(d => d.RelatedTHrPrsnSurplusHoursDet).OnDelete(DeleteBehavior.Cascade);
                d.HasOne(d => d.RelatedTHrPrsnSurplusHour).WithMany(d => d.RelatedTHrPrsnSurplusHoursDet).OnDelete(DeleteBehavior.ClientSetNull);
            });
            modelBuilder.Entity<THrSetOvertimeReason>(d =>
            {
                d.HasKey(d => d.FSetOvertimeReasonFID);
                // Overtime reasons, fiscal counters, item CPA rows, class-by-activity rows and
                // work shifts all save without the OUTPUT clause. Only fiscal counters and item
                // CPA rows declare relationships here.
                d.ToTable(tb => tb.UseSqlOutputClause(false));
            });
            modelBuilder.Entity<TPaSetFiscalCounter>(d =>
            {
                d.HasKey(d => d.FPaSetFiscalCounterFID);
                d.ToTable(tb => tb.UseSqlOutputClause(false));
                d.HasOne(d => d.RelatedTHeSetSubjCompany).WithMany(d => d.RelatedTPaSetFiscalCounter).OnDelete(DeleteBehavior.ClientSetNull);
            });
            modelBuilder.Entity<THeSetItemCpa>(d =>
            {
                d.HasKey(d => d.FHeSetItemCpaFID);
                d.ToTable(tb => tb.UseSqlOutputClause(false));
                d.HasOne(d => d.RelatedTHeSetItem).WithMany(d => d.RelatedTHeSetItemCpa).OnDelete(DeleteBehavior.ClientSetNull);
            });
            modelBuilder.Entity<THeSetClassProdByAct>(d =>
            {
                d.HasKey(d => d.FHeSetClassProdByActFID);
                d.ToTable(tb => tb.UseSqlOutputClause(false));
            });
            modelBuilder.Entity<THrSetWorkShift>(d =>
            {
                d.HasKey(d => d.FHrSetWorkShiftFID);
                d.ToTable(tb => tb.UseSqlOutputClause(false));
            });
            modelBuilder.Entity<THeAcctTransItem>(d =>
            {
                // Items are identified by the transaction id together with FId. FId only has to be
                // unique within one transaction, so transactions 1 and 2 can both have an item
                // with FId 1.
                d.HasKey(d => new { d.FHeAcctTransFID, d.FId });
                d.ToTable(tb => tb.UseSqlOutputClause(false));
                // Deleting an accounting transaction cascades to its items.
                d.HasOne(d => d.RelatedTHeAcctTrans).WithMany(d => d.RelatedTHeAcctTransItem).OnDelete(DeleteBehavior.Cascade);
            });



            // Declares the int sequence used by the default value on TZeApolon below. Without this
            // declaration the model would not know about the sequence that the SQL expression
            // names.
            modelBuilder.HasSequence<int>("SQLogon#");


            modelBuilder.Entity<TZeDash>(d =>
            {
                // The TZe types configured from here down set only a key, FMainKey, so their table
                // names come from convention.
                d.HasKey(e => e.FMainKey);
            });



            modelBuilder.Entity<TZeApolon>(d =>
            {
                d.HasKey(d => d.FMainKey);
                // The column gets its value from the database on insert: the expression takes the
                // next value of the sequence, converts it to varbinary(10) and then to
                // uniqueidentifier. Because a default SQL is set, EF treats FApolonCounter as
                // generated on add and omits it when the property holds its CLR default.
                // IsFixedLength marks the column as fixed-length.
                d.Property(e => e.FApolonCounter).HasDefaultValueSql("(CONVERT([uniqueidentifier],CONVERT([varbinary](10),next value for [SQLogon#])))")
                    .IsFixedLength();
            });

            modelBuilder.Entity<TZeApolonItem>(d =>
            {
                d.HasKey(d => d.FMainKey);
            });

            modelBuilder.Entity<TPaSysAutoRun>(d =>
            {
                d.HasKey(d => d.FPaSysAutoRunFID);
                // Auto-run settings map to tpaSysAutoRun by name.
                d.ToTable("tpaSysAutoRun");
            });

            modelBuilder.Entity<TZeDashLocal>(d =>
            {
                d.HasKey(e => e.FMainKey);
            });

            modelBuilder.Entity<TZeAnlyCaptions>(d =>
            {
                d.HasKey(e => e.FMainKey);
            });

            modelBuilder.Entity<TZeSetDash>(d =>
            {
                d.HasKey(e => e.FMainKey);
            });

            modelBuilder.Entity<TZeSetDashWebParams>(d =>
            {
                d.HasKey(e => e.FMainKey);
            });

            modelBuilder.Entity<TZeSetDashLocal>(d =>
            {
                d.HasKey(e => e.FMainKey);
            });

            modelBuilder.Entity<TZePanelResult>(d =>
            {
                d.HasKey(e => e.FMainKey);
            });

            modelBuilder.Entity<TZePanelDataResult>(d =>
            {
                d.HasKey(e => e.FMainKey);
            });

            modelBuilder.Entity<TZeMapResult>(d =>
            {
                d.HasKey(e => e.FMainKey);
            });

            modelBuilder.Entity<TZeSetDashUserSecurity>(d =>
            {
                // Identity is the dashboard set id together with the user id, so one user can
                // appear once per dashboard set. The dashboard security type below uses the
                // dashboard id in the same way.
                d.HasKey(e => new { e.FZeSetDashFID, e.FPaUserFID });
                // Passing null removes any default value SQL configured for FStatus, so the value
                // EF sends is stored and EF does not treat the property as generated on insert.
                d.Property(e => e.FStatus).HasDefaultValueSql(null);
            });

            modelBuilder.Entity<TZeDashUserSecurity>(d =>
            {
                d.HasKey(e => new { e.FZeDashFID, e.FPaUserFID });
                d.Property(e => e.FStatus).HasDefaultValueSql(null);
            });

            modelBuilder.Entity<TMnDocuments>(d =>
            {
                d.HasKey(e => e.FMainKey);
                d.ToTable("tMnDocuments");
            });

            modelBuilder.Entity<TMnSetClassification>(d =>
            {
                d.HasKey(e => e.FMnSetClassificationFID);
                d.ToTable("tMnSetClassification");
            });

            modelBuilder.Entity<TMnLinkDocumentsWf>(d =>
            {
                d.HasKey(e => e.FMnLinkDocumentsWfFID);
                d.ToTable("tMnLinkDocumentsWf");
                // There is no OnDelete here, so EF's default applies: Cascade if the foreign key
                // is required and ClientSetNull if it is optional. This also holds for the
                // classification metadata link below.
                d.HasOne(d => d.RelatedTMnDocuments).WithMany(p => p.RelatedTMnLinkDocumentsWf);
            });

            modelBuilder.Entity<VMnDocumentMetaData>(d =>
            {
                // The document metadata read shape is keyless, unlike the TMnDocumentMetaData
                // table type configured further down.
                d.HasNoKey();
            });

            modelBuilder.Entity<TMnLinkMnemoMove>(d =>
            {
                d.HasKey(e => e.FMnLinkMnemoMoveFID);
                d.ToTable("tMnLinkMnemoMove");
                // Mnemo move links reference a move with ClientSetNull.
                d.HasOne(d => d.RelatedTHeMove).WithMany(d => d.RelatedTMnLinkMnemoMove).OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<TMnDocumentMetaData>(d =>
            {
                d.HasKey(e => e.FMainKey);
                d.ToTable("tMnDocumentMetaData");
                // Document metadata references a classification metadata row, which in turn
                // references a classification.
                d.HasOne(d => d.RelatedTMnSetClassificationMetaData).WithMany(d => d.RelatedTMnDocumentMetaData).OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<TMnFile>(d =>
            {
                d.HasKey(e => e.FMnFileFID);
                d.ToTable("tMnFile");
            });

            modelBuilder.Entity<TMnSetClassificationMetaData>(d =>
            {
                d.HasKey(e => e.FMnSetClassificationMetaDataFID);
                d.ToTable("tMnSetClassificationMetaData");
                d.HasOne(d => d.RelatedTMnSetClassification).WithMany(p => p.RelatedTMnSetClassificationMetaData);
            });

            modelBuilder.Entity<THrPrsnForeign>(d =>
            {
                d.HasKey(d => d.FHrPrsnForeignFID);
                d.ToTable("tHrPrsnForeign");
                // This is a one-to-one between THrPrsnForeign and THrPrsn. No foreign key is
                // named, so EF picks the dependent side and the key by convention, and each person
                // can have at most one foreign-worker row.
                d.HasOne(d => d.RelatedTHrPrsn).WithOne(d => d.RelatedTHrPrsnForeign).OnDelete(DeleteBehavior.ClientSetNull);
                d.HasOne(d => d.RelatedTHrSetWorkPermitIssuer).WithMany(d => d.RelatedTHrPrsnForeign).OnDelete(DeleteBehavior.ClientSetNull);
                // The work-permit issuer and type references use ClientSetNull, so removing a
                // setting through EF keeps the foreign-worker row.
                d.HasOne(d => d.RelatedTHrSetWorkPermitType).WithMany(d => d.RelatedTHrPrsnForeign).OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<VHrSetWorkPermitType>(d =>
            {
                d.HasKey(d => d.FHrSetWorkPermitTypeFID);
                d.ToView(null);
            });

            modelBuilder.Entity<VHrSetWorkPermitIssuer>(d =>
            {
                d.HasKey(d => d.FHrSetWorkPermitIssuerFID);
                d.ToView(null);
            });

            modelBuilder.Entity<THrSetWorkPermitIssuer>(d =>
            {
                d.HasKey(d => d.FHrSetWorkPermitIssuerFID);
                d.ToTable("tHrSetWorkPermitIssuer");
            });

            modelBuilder.Entity<THrPrsnFamilyMember>(d =>
            {
                d.HasKey(d => d.FHrPrsnFamilyMemberFID);
                d.ToTable("tHrPrsnFamilyMember");
                d.HasOne(d => d.RelatedTHrPrsn).WithMany(d => d.RelatedTHrPrsnFamilyMember).OnDelete(DeleteBehavior.ClientSetNull);
                // Family members reference a person and a marital status.
                d.HasOne(d => d.RelatedTHrSetPrsnMaritalStatus).WithMany(d => d.RelatedTHrPrsnFamilyMember).OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<VHrPrsnFamilyMember>(d =>
            {
                // The family member read type is keyed by Fid, not by FHrPrsnFamilyMemberFID.
                d.HasKey(d => d.Fid);
                d.ToView(null);
            });

            modelBuilder.Entity<VHrPrsnFamilyZSVarPre>(d =>
            {
                // This read type is keyed by person id, so one row per person is expected.
                d.HasKey(d => d.FHrPrsnFID);
                d.ToView(null);
            });

            modelBuilder.Entity<VHrPrsnAddDoc>(d =>
            {
                d.HasKey(d => d.FHrPrsnAddDocFID);
                d.ToView(null);
            });

            modelBuilder.Entity<THrPrsnAddDoc>(d =>
            {
                d.HasKey(d => d.FHrPrsnAddDocFID);
                d.ToTable("tHrPrsnAddDoc");
                d.HasOne(d => d.RelatedTHrPrsn).WithMany(d => d.RelatedTHrPrsnAddDoc).OnDelete(DeleteBehavior.ClientSetNull);
                // Additional documents reference a person and a booklet setting.
                d.HasOne(d => d.RelatedTHrSetBooklet).WithMany(d => d.RelatedTHrPrsnAddDoc).OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<VHrSetBooklet>(d =>
            {
                d.HasKey(d => d.FHrSetBookletFID);
                d.ToView(null);
            });

            modelBuilder.Entity<THrPrsnEmplRec>(d =>
            {
                d.HasKey(d => d.FHrPrsnEmplRecFID);
                d.ToTable("tHrPrsnEmplRec");
                // Employment records reference another employment record of the same type.
                // InverseRelatedTHrPrsnEmplRec collects the records that point at a given one, and
                // the other four references target job, two length-of-service benefits and
                // employment type.
                d.HasOne(d => d.RelatedTHrPrsnEmplRec).WithMany(d => d.InverseRelatedTHrPrsnEmplRec).OnDelete(DeleteBehavior.ClientSetNull);
                d.HasOne(d => d.RelatedTHrPrsnJob).WithMany(d => d.RelatedTHrPrsnEmplRec).OnDelete(DeleteBehavior.ClientSetNull);
                d.HasOne(d => d.RelatedTHrSetBenLOS).WithMany(d => d.RelatedTHrPrsnEmplRec).OnDelete(DeleteBehavior.ClientSetNull);
                // The two benefit references, RelatedTHrSetBenLOS and RelatedTHrSetBenLOSBP, have
                // inverse collections RelatedTHrPrsnEmplRec and RelatedTHrPrsnEmplRec1, which
                // keeps them as separate foreign keys.
                d.HasOne(d => d.RelatedTHrSetBenLOSBP).WithMany(d => d.RelatedTHrPrsnEmplRec1).OnDelete(DeleteBehavior.ClientSetNull);
                d.HasOne(d => d.RelatedTHrSetEmployType).WithMany(d => d.RelatedTHrPrsnEmplRec).OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<THrEntranceCause>(d =>
            {
                d.HasKey(d => d.FHrEntryCauseEntryCauseFID);
                d.ToTable("tHrEntranceCause");
            });

            modelBuilder.Entity<THrSetTermType>(d =>
            {
                d.HasKey(d => d.FHrTerminationTypeFID);
                d.ToTable("tHrSetTermType");
            });

            modelBuilder.Entity<THrSetBenLOS>(d =>
            {
                d.HasKey(d => d.FHrBenefitLOSFID);
                d.ToTable("tHrSetBenLOS");
                // Length-of-service benefits reference a sector row.
                d.HasOne(d => d.RelatedTHrSetBenLOSSector).WithMany(d => d.RelatedTHrSetBenLOS).OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<THrPrsnLTaxReduction>(d =>
            {
                d.HasKey(d => d.FHrPrsnLTaxReductionFID);
                d.ToTable("tHrPrsnLTaxReduction");
                // Tax reduction rows reference a person with ClientSetNull.
                d.HasOne(d => d.RelatedTHrPrsn).WithMany(d => d.RelatedTHrPrsnLTaxReduction).OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<TPaLinkCalendarUser>(d =>
            {
                // Only a table name is set, so the key of TPaLinkCalendarUser comes from
                // conventions or attributes on the type.
                d.ToTable("tPaLinkCalendarUser");
            });

            modelBuilder.Entity<THrSetSchoolClass>(d =>
            {
                d.HasKey(d => d.FHrSetSchoolClassFID);
                d.ToTable("tHrSetSchoolClass");
            });

            modelBuilder.Entity<THrSetProfEduc>(d =>
            {
                // THrSetProfEduc maps to tHrSetEduProf with key FHrSetEduProfFID. The two Klasius
                // types and VHrSetProfEduc below use the same key name but have their view mapping
                // cleared, so they are separate types.
                d.HasKey(d => d.FHrSetEduProfFID);
                d.ToTable("tHrSetEduProf");
                d.HasOne(d => d.RelatedTHrSetSchoolClass).WithMany(d => d.RelatedTHrSetProfEduc).OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<THrSetKlasiusP>(d =>
            {
                d.HasKey(d => d.FHrSetEduProfFID);
                d.ToView(null);
            });

            modelBuilder.Entity<THrSetKlasiusSRV>(d =>
            {
                d.HasKey(d => d.FHrSetEduProfFID);
                d.ToView(null);
            });

            modelBuilder.Entity<VHrPrsnEduc>(d =>
            {
                d.HasKey(d => d.FHrPrsnEducFID);
                d.ToView(null);
            });

            modelBuilder.Entity<THrPrsnEduc>(d =>
            {
                d.HasKey(d => d.FHrPrsnEducFID);
                // Education rows reference a person, place, level, profession and qualification
                // level, each with ClientSetNull.
                d.ToTable("tHrPrsnEduc");
                d.HasOne(d => d.RelatedTHrPrsn).WithMany(d => d.RelatedTHrPrsnEduc).OnDelete(DeleteBehavior.ClientSetNull);
                d.HasOne(d => d.RelatedTHrSetEduPlace).WithMany(d => d.RelatedTHrPrsnEduc).OnDelete(DeleteBehavior.ClientSetNull);
                d.HasOne(d => d.RelatedTHrSetEduLvl).WithMany(d => d.RelatedTHrPrsnEduc).OnDelete(DeleteBehavior.ClientSetNull);
                d.HasOne(d => d.RelatedTHrSetEduProf).WithMany(d => d.RelatedTHrPrsnEduc).OnDelete(DeleteBehavior.ClientSetNull);
                d.HasOne(d => d.RelatedTHrSetProfQualiLvl).WithMany(d => d.RelatedTHrPrsnEduc).OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<VHrApprenticeTreineeYr>(d =>
            {
                // The apprentice result is keyless and read only.
                d.HasNoKey();
                d.ToView(null);
            });

            modelBuilder.Entity<VHrSetProfQualiLvl>(d =>
            {
                d.HasKey(d => d.FHrSetProfQualiLvlFID);
                d.ToView(null);
            });

            modelBuilder.Entity<THrSetProfQualiLvl>(d =>
            {
                d.HasKey(d => d.FHrSetProfQualiLvlFID);
                d.ToTable("tHrSetProfQualiLvl");
            });

            modelBuilder.Entity<VHrLookSufix>(d =>
            {
                // VHrLookSufix is keyless while the prefix lookup next to it is keyed, so only
                // prefixes are tracked by id.
                d.HasNoKey();
                d.ToView(null);
            });

            modelBuilder.Entity<VHrLookPrefix>(d =>
            {
                d.HasKey(d => d.FHrLookPrefixFID);
                d.ToView(null);
            });

            modelBuilder.Entity<VHrPrsnjobView>(d =>
            {
                d.HasKey(d => d.FHrPrsnJobFID);
                d.ToView(null);
            });

            modelBuilder.Entity<VHrSetBenLos>(d =>
            {
                // The anonymous type holds one member, so the key is FHrBenefitLOSFID. The sector
                // navigation mirrors the one on THrSetBenLOS.
                d.HasKey(d => new { d.FHrBenefitLOSFID });
                d.ToView(null);
                d.HasOne(d => d.RelatedTHrSetBenLOSSector).WithMany(d => d.RelatedVHrSetBenLos).OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<THrSetShiftWork>(d =>
            {
                d.HasKey(d => d.FHrSetShiftWorkFID);
                d.ToTable(tb => tb.UseSqlOutputClause(false));
                // Shift work rows reference a medical note code and save without the OUTPUT
                // clause.
                d.HasOne(d => d.RelatedTHrSetMedNoteCode).WithMany(d => d.RelatedTHrSetShiftWork).OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<VHrSetOccupSkp>(d =>
            {
                d.HasKey(d => d.FMainKey);
                d.ToView(null);
            });

            modelBuilder.Entity<VHrPrsnjobPayUpLoc>(d =>
            {
                d.HasKey(e => e.FHrPrsnJobFID);
                d.ToView(null);
            });

            modelBuilder.Entity<VHrSetSlryIncomeGroup>(d =>
            {
                d.HasKey(d => d.FHrSlryIncomeGroupFID);
                d.ToView(null);
            });

            modelBuilder.Entity<VHrSetLInsurType>(d =>
            {
                d.HasKey(d => d.FHrInsurTypeFID);
                d.ToView(null);
            });

            modelBuilder.Entity<VHrSetProfEduc>(d =>
            {
                d.HasKey(d => d.FHrSetEduProfFID);
                d.ToView(null);
            });
            modelBuilder.Entity<THrSetInspect>(d =>
            {
                d.HasKey(d => d.FHrSetInspectFID);
                d.ToTable("tHrSetInspect");
            });
            modelBuilder.Entity<THrPrsnMedExam>(d =>
            {
                d.HasKey(d => d.FHrPrsnMedExamFID);
                d.ToTable("tHrPrsnMedExam");
                // Medical exams reference a person and a medical note code.
                d.HasOne(d => d.RelatedTHrPrsn).WithMany(d => d.RelatedTHrPrsnMedExam).OnDelete(DeleteBehavior.ClientSetNull);
                d.HasOne(d => d.RelatedTHrSetMedNoteCode).WithMany(d => d.RelatedTHrPrsnMedExam).OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<VHrPrsnMedExam>(d =>
            {
                d.HasKey(d => d.FHrPrsnMedExamFID);
                d.ToView(null);
            });

            modelBuilder.Entity<THrSetMedNote>(d =>
            {
                // The medical note table uses key FHeMedNoteMedNoteFID.
                d.HasKey(d => d.FHeMedNoteMedNoteFID);
                d.ToTable("tHrSetMedNote");
            });
            modelBuilder.Entity<TPaSysIris>(d =>
            {
                d.HasKey(d => d.FPaSysIrisFID);
                d.ToTable("tpaSysIris");
                // Iris rows reference a language, and their items, configured next, reference the
                // iris row.
                d.HasOne(d => d.RelatedTPaLanguage).WithMany(d => d.RelatedTPaSysIris).OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<TPaSysIrisItem>(d =>
            {
                // The item key spans three columns: item id, iris id and translation id. For
                // example, the same item id under two translations is two rows.
                d.HasKey(d => new { d.FPaSysIrisItemFID, d.FPaSysIrisFID, d.FPaTranslationFID });
                d.ToTable("tpaSysIrisItem");
                // The inverse collection is named RelatedTPaSysIsisItem, and code that walks from
                // an iris row to its items has to use that exact name.
                d.HasOne(d => d.RelatedTPaSysIris).WithMany(d => d.RelatedTPaSysIsisItem).OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<PayOrdImpHeaderResult>(d =>
            {
                // The pay order import header result is keyless.
                d.HasNoKey();
            });

            modelBuilder.Entity<TDeUPNPurpCode>(d =>
            {
                // The purpose-code table is keyed by Fid.
                d.HasKey(e => e.Fid);
                d.ToTable("tDeUPNPurpCode");
            });

            modelBuilder.Entity<VHeSetSubjBank>(d =>
            {
                d.HasKey(e => e.FHeSetSubjBankFID);
                d.ToView(null);
            });

            modelBuilder.Entity<VHeCashReg>(d =>
            {
                d.HasKey(e => e.FMainKey);
                d.ToView(null);
            });

            modelBuilder.Entity<AcKeyResult>(d =>
            {
                // These result types, AcKeyResult, AcKeyViewResult, AnQidResult, StatusResult and
                // TotalItemsResult, are keyless with view mapping cleared, so they exist for reads
                // only.
                d.HasNoKey();
                d.ToView(null);
            });

            modelBuilder.Entity<AcKeyViewResult>(d =>
            {
                d.HasNoKey();
                d.ToView(null);
            });

            modelBuilder.Entity<AnQidResult>(d =>
            {
                d.HasNoKey();
                d.ToView(null);
            });
            modelBuilder.Entity<StatusResult>(d =>
            {
                d.HasNoKey();
                d.ToView(null);
            });
            modelBuilder.Entity<TotalItemsResult>(d =>
            {
                d.HasNoKey();
                d.ToView(null);
            });
            modelBuilder.Entity<VHeSerialNoFree>(d =>
            {
                // The free serial-number read type is keyed by FMainKey.
                d.HasKey(e => e.FMainKey);
                d.ToView(null);
            });


            modelBuilder.Entity<THeSetApproval>(d =>
            {
                d.HasKey(d => d.FHeSetApprovalFID);
                d.ToTable("tHeSetApproval");
            });

            modelBuilder.Entity<THeSetSubjApproval>(d =>
            {
                d.HasKey(d => d.FHeSetSubjApprovalFID);
                d.ToTable("tHeSetSubjApproval");
                // Subject approvals cascade from their subject. Deleting a tracked subject deletes
                // its tracked approvals, and a database built from this model deletes the rest.
                d.HasOne(d => d.RelatedTHeSetSubj).WithMany(d => d.RelatedTHeSetSubjApproval).OnDelete(DeleteBehavior.Cascade);
            });

            modelBuilder.Entity<MovePostingResult>(d =>
            {
                d.HasNoKey();
                d.ToView(null);
            });

            modelBuilder.Entity<DeletePermissionResponse>(d =>
            {
                d.HasNoKey();
                d.ToView(null);
            });

            modelBuilder.Entity<THePayOrderSig>(d =>
            {
                d.HasKey(d => d.FHePayOrderSigFID);
                d.ToTable("tHePayOrderSig");
                // Signatures cascade from their pay order.
                d.HasOne(d => d.RelatedTHePayOrder).WithMany(d => d.RelatedTHePayOrderSig).OnDelete(DeleteBehavior.Cascade);
            });


            modelBuilder.Entity<TDePayOrderStatus>(d =>
            {
                d.HasKey(d => d.Fid);
                d.ToTable("tDePayOrderStatus");
            });

            modelBuilder.Entity<LHePayOrderOPBank>(d =>
            {
                d.HasKey(d => d.FHePayOrderOPFID);
                d.ToTable("lHePayOrderOPBank");
                // This is a one-to-one whose foreign key, FHePayOrderOPFID, is also the key, so
                // the bank row shares its id with the pay order and there can be only one per
                // order. Cascade removes it with the order.
                d.HasOne(d => d.RelatedTHePayOrder).WithOne(d => d.RelatedLHePayOrderOPBank).HasForeignKey<LHePayOrderOPBank>(d => d.FHePayOrderOPFID).OnDelete(DeleteBehavior.Cascade);
            });

            modelBuilder.Entity<THeSetPayRefTemplate>(d =>
            {
                d.HasKey(d => d.FHeSetPayRefTemplateFID);
                d.ToTable("tHeSetPayRefTemplate");
            });

            modelBuilder.Entity<THePayOrder>(d =>
            {
                d.HasKey(d => d.FHePayOrderFID);
                d.ToTable("tHePayOrder");
                // Pay orders cascade from their move, which completes a chain. Deleting a tracked
                // move deletes its pay orders, each order's signatures and its bank row, while
                // other children of the move only get their foreign key nulled.
                d.HasOne(d => d.RelatedTHeMove).WithMany(d => d.RelatedTHePayOrder).OnDelete(DeleteBehavior.Cascade);
            });


            modelBuilder.Entity<VHePayOrder>(d =>
            {
                // The pay order read type is keyed by move id, so one instance exists per move
                // even if a move has several orders.
                d.HasKey(d => d.FMoveFID);
                d.ToView(null);
            });

            modelBuilder.Entity<THrSetPersonalIncome>(d =>
            {
                d.HasKey(d => d.FHrSetPersonalIncomeFID);
                d.ToTable("tHrSetPersonalIncome");
            });

            modelBuilder.Entity<THeSetPayCodes1>(d =>
            {
                // Both pay-code tables use the key name FHeSetPayCodesFID but different tables, so
                // they are tracked separately.
                d.HasKey(d => d.FHeSetPayCodesFID);
                d.ToTable("tHeSetPayCodes1");
            });

            modelBuilder.Entity<THeSetPayCodes23>(d =>
            {
                d.HasKey(d => d.FHeSetPayCodesFID);
                d.ToTable("tHeSetPayCodes23");
            });

            modelBuilder.Entity<CashRegisterResponse>(d =>
            {
                // The cash register results here and the travel order cash register results below
                // are keyless, so each row read is its own object.
                d.HasNoKey();
            });

            modelBuilder.Entity<CashReportDb>(d =>
            {
                d.HasNoKey();
            });

            modelBuilder.Entity<THeSetCashReceipt>(d =>
            {
                d.HasKey(d => d.FHeSetCashReceiptFID);
                d.ToTable("tHeSetCashReceipt");
                // Cash receipt settings reference a subject with ClientSetNull.
                d.HasOne(d => d.RelatedTHeSetSubj).WithMany(d => d.RelatedTHeSetCashReceipt).OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<TravelOrderCashRegisterResult>(d =>
            {
                d.HasNoKey();
            });

            modelBuilder.Entity<TravelOrderCashRegisterItemResult>(d =>
            {
                d.HasNoKey();
            });

            modelBuilder.Entity<TravelOrderCashRegisterDistributionResult>(d =>
            {
                d.HasNoKey();
            });

            modelBuilder.Entity<TravelOrderCashRegisterTotalAmountResult>(d =>
            {
                d.HasNoKey();
            });

            modelBuilder.Entity<DomesticPayOrderResult>(d =>
            {
                d.HasNoKey();
            });

            modelBuilder.Entity<VHeMoveItemChgPrice>(d =>
            {
                // The price change read type is keyed by move-item id.
                d.HasKey(d => d.FHeMoveItemFID);
                d.ToView(null);
            });

            modelBuilder.Entity<THeSetCustTariff>(d =>
            {
                d.HasKey(d => d.FHeSetCustTariffFID);
                d.ToTable("tHeSetCustTariff");
                // A customs tariff references two countries through separate inverse collections,
                // RelatedTHeSetCustTariff and RelatedTHeSetCustTariff1.
                d.HasOne(d => d.RelatedTHeSetCountry).WithMany(d => d.RelatedTHeSetCustTariff).OnDelete(DeleteBehavior.ClientSetNull);
                d.HasOne(d => d.RelatedTHeSetCountry1).WithMany(d => d.RelatedTHeSetCustTariff1).OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<THeSetDuty>(d =>
            {
                d.HasKey(d => d.FHeSetDutyFID);
                d.ToTable("tHeSetDuty");
                // Duties mix behaviors: the first country and the first tax cascade, while the
                // second country, the subject and the second tax use ClientSetNull. Deleting a
                // tracked country therefore deletes duties where it is the first country and only
                // nulls those where it is the second.
                d.HasOne(d => d.RelatedTHeSetCountry).WithMany(d => d.RelatedTHeSetDuty).OnDelete(DeleteBehavior.Cascade);
                d.HasOne(d => d.RelatedTHeSetCountry1).WithMany(d => d.RelatedTHeSetDuty1).OnDelete(DeleteBehavior.ClientSetNull);
                d.HasOne(d => d.RelatedTHeSetSubj).WithMany(d => d.RelatedTHeSetDuty).OnDelete(DeleteBehavior.ClientSetNull);
                d.HasOne(d => d.RelatedTHeSetTax1).WithMany(d => d.RelatedTHeSetDuty1).OnDelete(DeleteBehavior.ClientSetNull);
                d.HasOne(d => d.RelatedTHeSetTax).WithMany(d => d.RelatedTHeSetDuty).OnDelete(DeleteBehavior.Cascade);
            });

            modelBuilder.Entity<THeSetCustTariffSaleEx>(d =>
            {
                d.HasKey(d => d.FHeSetCustTariffSaleExFID);
                d.ToTable("tHeSetCustTariffSaleEx");
                d.HasOne(d => d.RelatedTHeSetCountry).WithMany(d => d.RelatedTHeSetCustTariffSaleEx).OnDelete(DeleteBehavior.ClientSetNull);
                // The sale-exception row references a country, a sub-country, a size and a duty.
                // The sub-country uses the long inverse name so that it stays separate from the
                // country reference.
                d.HasOne(d => d.RelatedTHeSetCountrySub).WithMany(d => d.RelatedTHeSetCustTariffSaleExRelatedTHeSetCountrySub).OnDelete(DeleteBehavior.ClientSetNull);
                d.HasOne(d => d.RelatedTHeSetSize).WithMany(d => d.RelatedTHeSetCustTariffSaleEx).OnDelete(DeleteBehavior.ClientSetNull);
                d.HasOne(d => d.RelatedTHeSetDuty).WithMany(d => d.RelatedTHeSetCustTariffSaleEx).OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<VHeMoveOut>(d =>
            {
                d.HasKey(d => d.FMoveFID);
                d.ToView(null);
            });

            modelBuilder.Entity<THeMoveItemExciseOut>(d =>
            {
                d.HasKey(d => d.FMoveItemExciseOutFID);
                d.ToTable("tHeMoveItemExciseOut");
                // Excise-out rows reference a move item and a unit of measure.
                d.HasOne(d => d.RelatedTHeMoveItem).WithMany(d => d.RelatedTHeMoveItemExciseOut).OnDelete(DeleteBehavior.ClientSetNull);
                d.HasOne(d => d.RelatedTHeSetUm).WithMany(d => d.RelatedTHeMoveItemExciseOut).OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<THeLinkMoveItemMoveItem>(d =>
            {
                d.HasKey(d => d.FHeLinkMoveItemMoveItemFID);
                d.ToTable("tHeLinkMoveItemMoveItem");
                // Move-item links connect two move items, with separate inverse collections for
                // each side.
                d.HasOne(d => d.RelatedTHeMoveItem).WithMany(d => d.RelatedTHeLinkMoveItemMoveItem).OnDelete(DeleteBehavior.ClientSetNull);
                d.HasOne(d => d.RelatedTHeMoveItem1).WithMany(d => d.RelatedTHeLinkMoveItemMoveItem1).OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<TPaSetDocTypePrCh>(d =>
            {
                // THeSetDocTypePrCh is the smallest variant over tPaSetDocType, with two template
                // and two granule navigations.
                d.HasKey(d => d.FPaSetDocTypeFID);
                d.ToTable("tPaSetDocType");
                d.HasOne(d => d.RelatedTPaReportNameTemplate).WithMany(d => d.RelatedTPaSetDocType2).OnDelete(DeleteBehavior.ClientSetNull);
                d.HasOne(d => d.RelatedTPaReportNameTemplate1).WithMany(d => d.RelatedTPaSetDocType3).OnDelete(DeleteBehavior.ClientSetNull);
                d.HasOne(d => d.RelatedTPaSetGranule1).WithMany(d => d.RelatedTPaSetDocType).OnDelete(DeleteBehavior.ClientSetNull);
                d.HasOne(d => d.RelatedTPaSetGranule).WithMany(d => d.RelatedTPaSetDocType1).OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<VRwInventoryLink>(d =>
            {
                // The inventory link read type is keyed by sales order id.
                d.HasKey(d => d.FSalesOrderFID);
                d.ToView(null);
            });

            modelBuilder.Entity<VHeMoveItemIsSerialNo>(d =>
            {
                d.HasKey(e => e.FMainKey);
                d.ToView(null);
            });

            modelBuilder.Entity<THeOrder>(d =>
            {
                d.HasKey(e => e.FHeOrderFID);
                d.ToTable("tHeOrder");
                // Orders reference a DCP setting. Order items, configured next, reference the
                // order, item, second unit and item tax, all with ClientSetNull.
                d.HasOne(d => d.RelatedTPaSetDcp).WithMany(d => d.RelatedTHeOrder).OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<THeOrderItem>(d =>
            {
                d.HasKey(d => d.FHeOrderItemFID);
                d.HasOne(d => d.RelatedTHeOrder).WithMany(d => d.RelatedTHeOrderItem).OnDelete(DeleteBehavior.ClientSetNull);
                d.HasOne(d => d.RelatedTHeSetItem).WithMany(d => d.RelatedTHeOrderItem).OnDelete(DeleteBehavior.ClientSetNull);
                d.HasOne(d => d.RelatedTHeSetUm2).WithMany(d => d.RelatedTHeOrderItem).OnDelete(DeleteBehavior.ClientSetNull);
                d.HasOne(d => d.RelatedTPxSetItemTax).WithMany(d => d.RelatedTHeOrderItem).OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<VHeOrder>(d =>
            {
                // VHeOrder is keyed by FOrderFID, and the two order item read types by
                // FOrderItemFID.
                d.HasKey(d => d.FOrderFID);
                d.ToView(null);
            });

            modelBuilder.Entity<VHeOrderItemIn>(d =>
            {
                d.HasKey(d => d.FOrderItemFID);
                d.ToView(null);
            });

            modelBuilder.Entity<THeOrderFiscalisation>(d =>
            {
                d.HasKey(d => d.FHeOrderFiscalisationFID);
                // Order fiscalisation rows reference their order and take the convention table
                // name.
                d.HasOne(d => d.RelatedTHeOrder).WithMany(d => d.RelatedTHeOrderFiscalisation).OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<VHeOrderItem>(d =>
            {
                d.HasKey(d => d.FOrderItemFID);
                d.ToView(null);
            });
            modelBuilder.Entity<VMnStorage>(d =>
            {
                d.HasKey(d => d.FMnStorageFID);
                d.ToView(null);
            });

            modelBuilder.Entity<THeLinkFiscTemplatePayMet>(d =>
            {
                d.HasKey(d => d.FLinkFiscTmplPayMetFID);
                d.ToTable("tHeLinkFiscTemplatePayMet");
                // The three fiscal template link tables each connect a template to one setting:
                // payment method, tax or unit of measure. In all three, deleting either side
                // through EF nulls the link's foreign keys.
                d.HasOne(d => d.RelatedTHeFiscTemplate).WithMany(d => d.RelatedTHeLinkFiscTemplatePayMet).OnDelete(DeleteBehavior.ClientSetNull);
                d.HasOne(d => d.RelatedTHeSetPayMet).WithMany(d => d.RelatedTHeLinkFiscTemplatePayMet).OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<THeLinkFiscTemplateTax>(d =>
            {
                d.HasKey(d => d.FLinkFiscTmplTaxFID);
                d.ToTable("tHeLinkFiscTemplateTax");
                d.HasOne(d => d.RelatedTHeFiscTemplate).WithMany(d => d.RelatedTHeLinkFiscTemplateTax).OnDelete(DeleteBehavior.ClientSetNull);
                // The tax navigation is spelled RelatetTHeSetTax, and includes and queries through
                // it must use that exact name.
                d.HasOne(d => d.RelatetTHeSetTax).WithMany(d => d.RelatedTHeLinkFiscTemplateTax).OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<THeLinkFiscTemplateUm>(d =>
            {
                d.HasKey(d => d.FLinkFiscTmplUmFID);
                d.ToTable("tHeLinkFiscTemplateUm");
                d.HasOne(d => d.RelatedTHeFiscTemplate).WithMany(d => d.RelatedTHeLinkFiscTemplateUm).OnDelete(DeleteBehavior.ClientSetNull);
                d.HasOne(d => d.RelatedTHeSetUm).WithMany(d => d.RelatedTHeLinkFiscTemplateUm).OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<THeSetCountry>(d =>
            {
                d.HasKey(d => d.FHeSetCountryFID);
                d.ToTable("tHeSetCountry");
            });

            modelBuilder.Entity<THeSetSubjType>(d =>
            {
                d.HasKey(d => d.FHeSetSubjTypeFID);
                d.ToTable("tHeSetSubjType");
            });

            modelBuilder.Entity<THeSetSubj>(d =>
            {
                d.HasKey(d => d.FHeSetSubjFID);
                d.ToTable("tHeSetSubj");
                // The subject master has thirteen references: country, GOLEd, legal form, legal
                // owner, post code, CIS, four classes, NACE, remark and subject type. The four
                // class references use long inverse names to stay distinct, and all use
                // ClientSetNull.
                d.HasOne(d => d.RelatedTHeSetCountry).WithMany(d => d.RelatedTHeSetSubj).OnDelete(DeleteBehavior.ClientSetNull);
                d.HasOne(d => d.RelatedTHeSetGOLEd).WithMany(d => d.RelatedTHeSetSubj).OnDelete(DeleteBehavior.ClientSetNull);
                d.HasOne(d => d.RelatedTHeSetLegalForm).WithMany(d => d.RelatedTHeSetSubj).OnDelete(DeleteBehavior.ClientSetNull);
                d.HasOne(d => d.RelatedTHeSetLegalOwner).WithMany(d => d.RelatedTHeSetSubj).OnDelete(DeleteBehavior.ClientSetNull);
                d.HasOne(d => d.RelatedTHeSetPostCode).WithMany(d => d.RelatedTHeSetSubj).OnDelete(DeleteBehavior.ClientSetNull);
                d.HasOne(d => d.RelatedTHeSetSubjCis).WithMany(d => d.RelatedTHeSetSubj).OnDelete(DeleteBehavior.ClientSetNull);
                d.HasOne(d => d.RelatedTHeSetSubjClass1).WithMany(d => d.RelatedTHeSetSubjRelatedTHeSetSubjClass1).OnDelete(DeleteBehavior.ClientSetNull);
                d.HasOne(d => d.RelatedTHeSetSubjClass2).WithMany(d => d.RelatedTHeSetSubjRelatedTHeSetSubjClass2).OnDelete(DeleteBehavior.ClientSetNull);
                d.HasOne(d => d.RelatedTHeSetSubjClass3).WithMany(d => d.RelatedTHeSetSubjRelatedTHeSetSubjClass3).OnDelete(DeleteBehavior.ClientSetNull);
                d.HasOne(d => d.RelatedTHeSetSubjClass4).WithMany(d => d.RelatedTHeSetSubjRelatedTHeSetSubjClass4).OnDelete(DeleteBehavior.ClientSetNull);
                d.HasOne(d => d.RelatedTHeSetSubjNace).WithMany(d => d.RelatedTHeSetSubj).OnDelete(DeleteBehavior.ClientSetNull);
                d.HasOne(d => d.RelatedTHeSetSubjRemark).WithMany(d => d.RelatedTHeSetSubj).OnDelete(DeleteBehavior.ClientSetNull);
                d.HasOne(d => d.RelatedTHeSetSubjType).WithMany(d => d.RelatedTHeSetSubj).OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<THeSetSubjCis>(d =>
            {
                d.HasKey(d => d.FHeSetSubjCisFID);
                d.ToTable("tHeSetSubjCis");
            });

            modelBuilder.Entity<THeSetSubjNace>(d =>
            {
                d.HasKey(d => d.FHeSetSubjNaceFID);
                d.ToTable("tHeSetSubjNace");
            });

            modelBuilder.Entity<THeSetSubjRemark>(d =>
            {
                d.HasKey(d => d.FHeSetSubjRemarkFID);
                d.ToTable("tHeSetSubjRemark");
            });
            modelBuilder.Entity<THeWebShop>(d =>
            {
                d.HasKey(d => d.FHeWebShopFID);
                d.ToTable("tHeWebShop");
                d.HasOne(d => d.RelatedTPaLanguage).WithMany(d => d.RelatedTHeWebShop).OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<TMnSetECommerceParameters>(d =>
            {
                d.HasKey(d => d.FMnSetECommerceParametersFID);
                d.ToTable("tMnSetECommerceParameters");
            });

            modelBuilder.Entity<TPaSetCalendar>(d =>
            {
                d.HasKey(d => d.FPaSetCalendarFID);
                d.ToTable("tPaSetCalendar");
                // Calendar settings reference a granule.
                d.HasOne(d => d.RelatedTPaGranules).WithMany(d => d.RelatedTPaSetCalendar).OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<THeSetHourWorkM>(d =>
            {
                d.HasKey(d => d.FHeHourWorkMFID);
                d.ToTable("tHeSetHourWorkM");
                // Work-hour settings reference two calendar entry types, a department, an
                // occupation and a subject. The two entry type references use the inverse names
                // RelatedTHeSetHourWorkM and RelatedTHeSetHourWorkM1.
                d.HasOne(d => d.RelatedTPaSetCalendarEntryType).WithMany(d => d.RelatedTHeSetHourWorkM).OnDelete(DeleteBehavior.ClientSetNull);
                d.HasOne(d => d.RelatedTHrSetDepart1).WithMany(d => d.RelatedTHeSetHourWorkM).OnDelete(DeleteBehavior.ClientSetNull);
                d.HasOne(d => d.RelatedTHrSetOccup).WithMany(d => d.RelatedTHeSetHourWorkM).OnDelete(DeleteBehavior.ClientSetNull);
                d.HasOne(d => d.RelatedTHeSetSubj).WithMany(d => d.RelatedTHeSetHourWorkM).OnDelete(DeleteBehavior.ClientSetNull);
                d.HasOne(d => d.RelatedTPaSetCalendarEntryType1).WithMany(d => d.RelatedTHeSetHourWorkM1).OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<THeSetHourWorkMQuery>(d =>
            {
                // THeSetHourWorkMQuery maps the same table, tHeSetHourWorkM, with the same key but
                // no relationships. Loading one row through both types gives two separate objects,
                // and saving both would write the row twice.
                d.HasKey(e => e.FHeHourWorkMFID);
                d.ToTable("tHeSetHourWorkM");
            });

            modelBuilder.Entity<THrSetHourWork>(d =>
            {
                d.HasKey(e => e.FHrSetHourWorkFID);
                d.ToTable("tHrSetHourWork");
                // Hour work settings reference an hour type.
                d.HasOne(d => d.RelatedTPaHourType).WithMany(d => d.RelatedTHrSetHourWork).OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<TPASetCalendarEntryType>(d =>
            {
                d.HasKey(d => d.FPaSetCalendarEntryTypeFID);
                d.ToTable("tpaSetCalendarEntryType");
            });

            modelBuilder.Entity<THrPrsnCalendar>(d =>
            {
                d.HasKey(d => d.FHrPrsnCalendarFID);
                d.ToTable("tHrPrsnCalendar");
                // Person calendars reference a person-job with ClientSetNull.
                d.HasOne(d => d.RelatedTHrPrsnJob).WithMany(d => d.RelatedTHrPrsnCalendar).OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<TPACalendar>(d =>
            {
                // This block completes TPACalendar: together with the earlier block it gives the
                // key, table tPACalendar and the granule relationship.
                d.HasKey(d => d.FPaCalendarFID);
                d.ToTable("tPACalendar");
                d.HasOne(d => d.RelatedTPaGranules).WithMany(d => d.RelatedTPaCalendar).OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<VHrSetSlryEt>(d =>
            {
                d.HasKey(d => d.FHrSetSlryEtFID);
                d.ToView(null);
            });

            modelBuilder.Entity<TPaUserCalendarSett>(d =>
            {
                // TPaUserCalendarSett is keyed by user id, so each user has at most one calendar
                // settings row.
                d.HasKey(d => d.FPaUserFID);
                d.ToTable("tPaUserCalendarSett");
            });

            modelBuilder.Entity<TPwGridSetting>(d =>
            {
                d.HasKey(d => d.FPwGridSettingFID);
                d.ToTable(tb => tb.UseSqlOutputClause(false));
                // Grid settings reference a user and save without the OUTPUT clause.
                d.HasOne(d => d.RelatedTPaUser).WithMany(d => d.RelatedTPwGridSetting).OnDelete(DeleteBehavior.ClientSetNull);
            });
            modelBuilder.Entity<VacationQuery>(d =>
            {
                d.HasNoKey();
            });
            modelBuilder.Entity<VacationDays>(d =>
            {
                d.HasNoKey();
            });
            modelBuilder.Entity<THrCalendarEntryTypeGroups>(d =>
            {
                // Entry type groups and time record settings set only a key, so both table names
                // come from convention.
                d.HasKey(d => d.FHrCalendarEntryTypeGroupFID);
            });
            modelBuilder.Entity<THrSetTimeRecords>(d =>
            {
                d.HasKey(d => d.FHrSetTimeRecordFID);
            });
            modelBuilder.Entity<THrCalendarLeaderAppr>(d =>
            {
                d.HasKey(d => d.FHrCalendarLeaderApprFID);
                // Leader approvals reference an entry type and two persons, a source and a target,
                // each with its own inverse collection so the two person references stay separate.
                d.HasOne(d => d.RelatedTHrCalendarEntryType).WithMany(d => d.RelatedTHrCalendarLeaderAppr).OnDelete(DeleteBehavior.ClientSetNull);
                d.HasOne(d => d.RelatedTHrPrsnSource).WithMany(d => d.RelatedTHrCalendarLeaderApprSource).OnDelete(DeleteBehavior.ClientSetNull);
                d.HasOne(d => d.RelatedTHrPrsnTarget).WithMany(d => d.RelatedTHrCalendarLeaderApprTarget).OnDelete(DeleteBehavior.ClientSetNull);
            });
            modelBuilder.Entity<VHrCalendarLeaderAppr>(d =>
            {
                // The approval read type shares the key name with THrCalendarLeaderAppr but is
                // tracked separately.
                d.HasKey(d => d.FHrCalendarLeaderApprFID);
                d.ToView(null);
            });
            modelBuilder.Entity<CalendarLeaderApprQuery>(d =>
            {
                // The query result types from here through TimeAttendance are keyless, so they are
                // read-only and keep any convention view mapping unless ToView(null) is called.
                d.HasNoKey();
            });
            modelBuilder.Entity<SalaryImportReportQuery>(d =>
            {
                d.HasNoKey();
            });

            modelBuilder.Entity<TimeRecordQuery>(d =>
            {
                d.HasNoKey();
            });

            modelBuilder.Entity<TimeAttendanceQuery>(d =>
            {
                d.HasNoKey();
            });

            modelBuilder.Entity<OpenRecordsQuery>(d =>
            {
                d.HasNoKey();
            });
            modelBuilder.Entity<VHeCostDrvActive>(d =>
            {
                d.HasNoKey();
                d.ToView(null);
            });

            modelBuilder.Entity<VHeCostDrvLook>(d =>
            {
                d.HasNoKey();
                d.ToView(null);
            });

            modelBuilder.Entity<TPACalendarWorkerQuery>(d =>
            {
                d.HasNoKey();
            });

            modelBuilder.Entity<SpExecCalendarResult>(d =>
            {
                d.HasNoKey();
            });

            modelBuilder.Entity<WorkShiftQuery>(d =>
            {
                d.HasNoKey();
            });
            modelBuilder.Entity<HolidayQuery>(d =>
            {
                d.HasNoKey();
            });

            modelBuilder.Entity<CalendarEntryTypeKLookupQuery>(d =>
            {
                d.HasNoKey();
            });
            // The namespace qualification picks the TimeAttendance type in WorkHours.v2 relative
            // to the current namespace.
            modelBuilder.Entity<WorkHours.v2.TimeAttendance>(d =>
            {
                d.HasNoKey();
            });
            modelBuilder.Entity<VHrTrvlValueFormPrimCurrency>(d =>
            {
                // The travel value read types here are all keyed by FMainKey, so their results
                // must have one row per FMainKey.
                d.HasKey(d => d.FMainKey);
                d.ToView(null);
            });
            modelBuilder.Entity<VHrTrvlValue>(d =>
            {
                d.HasKey(d => d.FMainKey);
                d.ToView(null);
            });
            modelBuilder.Entity<VHrTrvlValueRet>(d =>
            {
                d.HasKey(d => d.FMainKey);
                d.ToView(null);
            });
            modelBuilder.Entity<VHrTrvlTransferItem>(d =>
            {
                d.HasKey(d => d.FMainKey);
                d.ToView(null);
            });
            modelBuilder.Entity<PersonIds>(d =>
            {
                d.HasNoKey();
                d.ToView(null);
            });
            // SpExecResult and PersonIds are keyless with view mapping cleared.
            modelBuilder.Entity<SpExecResult>(d =>
            {
                d.HasNoKey();
                d.ToView(null);
            });
            modelBuilder.Entity<THeFa>(d =>
            {
                d.HasKey(d => d.FHeFaFID);
                // Fixed assets reference a location with ClientSetNull, and the table name comes
                // from convention.
                d.HasOne(d => d.RelatedTHeSetFalocation).WithMany(d => d.RelatedTHeFa).OnDelete(DeleteBehavior.ClientSetNull);
            });
            modelBuilder.Entity<VRwTrvl>(d =>
            {
                d.HasKey(d => d.FMoveFID);
                // These two properties get database default SQL, so EF treats them as generated on
                // add and omits them from inserts when they hold their CLR default.
                d.Property(e => e.FPosDeviceId).HasDefaultValueSql("('')");
                d.Property(e => e.FPosDeviceName).HasDefaultValueSql("('')");
                d.ToView(null);
            });
            modelBuilder.Entity<VHrLookEmployedFrom>(d =>
            {
                d.HasKey(d => d.FPrsnFID);
                d.ToView(null);
            });
            modelBuilder.Entity<VHrSetTrvlStatus>(d =>
            {
                // The travel status, setting and expense-type read types are each keyed by their
                // own id.
                d.HasKey(d => d.FHrSetTrvlStatusFID);
                d.ToView(null);
            });
            modelBuilder.Entity<VHrSetTrvl>(d =>
            {
                d.HasKey(d => d.FHrSetTrvlFID);
                d.ToView(null);
            });
            modelBuilder.Entity<VHrSetDocTypeTrvlExpAdd>(d =>
            {
                d.HasKey(d => d.FHrSetDocTypeTrvlExpAddFID);
                d.ToView(null);
            });
            modelBuilder.Entity<THrTrvlAttach>(d =>
            {
                d.HasKey(d => d.FHrTrvlAttachFID);
                d.ToTable("tHrTrvlAttach");
                // Attachments cascade from their travel order, so deleting a tracked THrTrvl
                // deletes its tracked attachments.
                d.HasOne(d => d.RelatedTHrTrvl).WithMany(d => d.RelatedTHrTrvlAttach).OnDelete(DeleteBehavior.Cascade);
            });
            modelBuilder.Entity<VRwTrvlItemDailyAllow>(d =>
            {
                // The three travel item read types are keyed by FItemFID.
                d.HasKey(d => d.FItemFID);
                d.ToView(null);
            });
            modelBuilder.Entity<VRwTrvlItemExp>(d =>
            {
                d.HasKey(d => d.FItemFID);
                d.ToView(null);
            });
            modelBuilder.Entity<VRwTrvlItem>(d =>
            {
                d.HasKey(d => d.FItemFID);
                d.ToView(null);
            });
            modelBuilder.Entity<tHRSetTrvlNotes>(d =>
            {
                // The travel notes key is FtHRSetTrvlNotesFID, and the table is named
                // tHRSetTrvlNotes exactly.
                d.HasKey(d => d.FtHRSetTrvlNotesFID);
                d.ToTable("tHRSetTrvlNotes");
            });
            modelBuilder.Entity<TrvlGetPriceKM>(d =>
            {
                // The travel price and cost results here are keyless and read only.
                d.HasNoKey();
            });
            modelBuilder.Entity<TravelOrderDeleteStatus>(d =>
            {
                d.HasNoKey();
                d.ToView(null);
            });
            modelBuilder.Entity<VHrTrvlOtherCostItemValue>(d =>
            {
                d.HasKey(d => d.FMainKey);
                d.ToView(null);
            });
            modelBuilder.Entity<TravelOrderCostDailyAllow>(d =>
            {
                d.HasNoKey();
            });
            modelBuilder.Entity<TravelOrderDailyAllowAmount>(d =>
            {
                d.HasNoKey();
            });
            modelBuilder.Entity<TravelOrderPriceKM>(d =>
            {
                d.HasNoKey();
            });
            modelBuilder.Entity<VHrTrvlOtherCostTypeActive>(d =>
            {
                // The active other-cost type read type is keyed by its type id.
                d.HasKey(d => d.FHrSetTrvlOtherCostTypeFID);
                d.ToView(null);
            });
            modelBuilder.Entity<GoogleApiKey>(d =>
            {
                // GoogleApiKey is keyless, so values read through it are not tracked and cannot be
                // saved through the context.
                d.HasNoKey();
            });
            modelBuilder.Entity<TPaUserPrsnSetting>(d =>
            {
                d.HasKey(d => d.FPaUserFID);
                d.ToTable("tPaUserPrsnSetting");
                // The user person setting is keyed by user id and references a person-job and an
                // entry type.
                d.HasOne(d => d.RelatedTHrPrsnJob).WithMany(d => d.RelatedTPaUserPrsnSetting).OnDelete(DeleteBehavior.ClientSetNull);
                d.HasOne(d => d.RelatedTPaSetCalendarEntryType).WithMany(d => d.RelatedTPaUserPrsnSetting).OnDelete(DeleteBehavior.ClientSetNull);
                // This is one-to-one with TPaUser. Since the key is FPaUserFID, each user has at
                // most one person setting row.
                d.HasOne(d => d.RelatedTPaUser).WithOne(d => d.RelatedTPaUserPrsnSetting).OnDelete(DeleteBehavior.ClientSetNull);
            });
            modelBuilder.Entity<VHrTrvlReportPoz>(d =>
            {
                // The report position read type is keyed by FHrSetReportPozFID.
                d.HasKey(d => d.FHrSetReportPozFID);
                d.ToView(null);
            });
            modelBuilder.Entity<TravelOrderTicketCosts>(d =>
            {
                d.HasNoKey();
            });
            modelBuilder.Entity<TravelReportCachReg>(d =>
            {
                d.HasNoKey();
            });
            modelBuilder.Entity<VehicleInUse>(d =>
            {
                // VehicleInUse is keyed by person id, so one row per person is returned in
                // tracking queries.
                d.HasKey(d => d.FHrPrsnFID);
                d.ToView(null);
            });

            modelBuilder.Entity<tHRSetDocTypeTrvlExp>(d =>
            {
                d.HasKey(d => d.FHrSetDocTypeTrvlExpFID);
                // The travel expense document type table uses lowercase tHRSetDocTypeTrvlExp as
                // given.
                d.ToTable("tHRSetDocTypeTrvlExp");
            });

            modelBuilder.Entity<THrTrvl>(d =>
            {
                d.HasKey(d => d.FHrTrvlFID);
                d.ToTable("tHrTrvl");
                // Travel orders reference a person with ClientSetNull, so deleting a person
                // through EF keeps their travel orders with a null reference.
                d.HasOne(d => d.RelatedTHrPrsn).WithMany(d => d.RelatedTHrTrvl).OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<THrTrvlItem>(d =>
            {
                d.HasKey(d => d.FHrTrvlItemFID);
                d.ToTable("tHrTrvlItem");
                // Travel items cascade from their travel order, so deleting a tracked travel order
                // removes both its items and its attachments.
                d.HasOne(d => d.RelatedTHrTrvl).WithMany(d => d.RelatedTHrTrvlItem).OnDelete(DeleteBehavior.Cascade);
            });

            modelBuilder.Entity<VHrPrsnTrvlAutho>(d =>
            {
                // The travel authorisation read types are keyed by authorisation id and travel
                // order id.
                d.HasKey(d => d.FHrPrsnTrvlAuthoFID);
                d.ToView(null);
            });

            modelBuilder.Entity<VHrTrvlAutho>(d =>
            {
                d.HasKey(d => d.FHrTrvlFID);
                d.ToView(null);
            });
            // Called last, so any configuration in the partial implementation is applied after,
            // and can override, everything above.
            OnModelCreatingPartial(modelBuilder);
        }

        /// <summary>
        /// If no part of the class implements this partial method, the call above does nothing.
        /// </summary>
        partial void OnModelCreatingPartial(ModelBuilder modelBuilder);
    }
}
