/*
 * Reads and edits product set positions, rows grouped by an ident and numbered within it by AnNo,
 * through the context and entity set inherited from BaseManager. The tree comes from the
 * pHE_GetProdStTree stored procedure, and copying a part list runs a SQL script loaded from
 * resources. Create, Update and the two delete methods only stage changes on the context, so the
 * caller must save them.
 */
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.Resources;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApi.Contracts;

namespace LanreVex.WebApiDomain.Managers
{
    public class THeSetProdStManager : BaseManager<THeSetProdSt>, ITHeSetProdStManager
    {
        public THeSetProdStManager(PantheonDbContext context) : base(context)
        {
        }

        IQueryable<THeSetProdSt> ITHeSetProdStManager.Get()
        {
            return this.DbEntitySet;
        }

        IQueryable<VHeSetProdSt> ITHeSetProdStManager.GetView()
        {
            return Context.VHeSetProdSt;
        }

        List<ProdStTree> ITHeSetProdStManager.GetProdStTree(string ident, int userId)
        {
            using (var cmd = this.Context.Database.GetDbConnection().CreateCommand())
            {
                return SpCall.WithContext(Context)
                           .WithSpName("pHE_GetProdStTree")
                           .WithParameter("@p_cIdent", ident)
                           .WithParameter("@p_nUserId", userId)
                           .ExecuteScript<ProdStTree>().ToList();
            }
        }

        THeSetProdSt ITHeSetProdStManager.GetById(int id)
        {
            // SingleOrDefault returns null when no row has this id and throws if more than one
            // does.
            return this.DbEntitySet.SingleOrDefault(x => x.AnQid == id);
        }

        THeSetProdSt ITHeSetProdStManager.GetLastForIdent(string ident)
        {
            // Ascending AnNo order makes the last match the highest-numbered position of the
            // ident, or null if it has none.
            return this.DbEntitySet
                       .OrderBy(o => o.AnNo)
                       .LastOrDefault(x => x.AcIdent == ident);
        }

        THeSetProdSt ITHeSetProdStManager.Create(THeSetProdSt model)
        {
            // Returns the instance that the context now tracks.
            return this.DbEntitySet.Add(model).Entity;
        }

        THeSetProdSt ITHeSetProdStManager.Update(THeSetProdSt model, int userId)
        {
            model.AdTimeChg = DateTime.UtcNow;
            model.AnUserChg = userId;

            // Excluding AnQid from the modified set keeps the key column out of the UPDATE
            // statement, while every other property is written.
            this.DbEntitySet.Update(model)
                            .Property(x => x.AnQid).IsModified = false;
            return model;
        }

        void ITHeSetProdStManager.CopyPartList(string identFrom, string identTo, int anNo, string copyMethod)
        {
            var sql = String.Empty;
            // copyMethod picks the script: "AddAtTheEnd" and "OnlyAddNewPositions" keep the
            // target's rows, and any other value, null included, clears them first.
            if (copyMethod == "AddAtTheEnd")
            {
                sql = SqlResourceHelper.GetResourceContent("Products.CopyPartList");
            }
            else if (copyMethod == "OnlyAddNewPositions")
            {
                sql = SqlResourceHelper.GetResourceContent("Products.CopyOnlyNewPartList");
            }
            else
            {
                // The target's rows are deleted and saved right away, so the copy script runs
                // against an ident that has no positions.
                this.DbEntitySet.RemoveRange(this.DbEntitySet.Where(x => x.AcIdent == identTo));
                this.Context.SaveChanges();

                sql = SqlResourceHelper.GetResourceContent("Products.CopyPartList");
            }

            // Only "Overlapping" passes 0; every other method passes the caller's number, so
            // "AddAtTheEnd" with anNo 12 sends 12 as @MaxAnNo.
            var maxAnNo = copyMethod == "Overlapping" ?  0 : anNo;
            SpCall.WithContext(Context)
                  .WithSql(sql).WithParameter("@IdentFrom", identFrom).WithParameter("@IdentTo", identTo).WithParameter("@MaxAnNo", maxAnNo)
                  .ExecuteCommand();
        }

        void ITHeSetProdStManager.Delete(string ident)
        {
            this.DbEntitySet.RemoveRange(this.DbEntitySet.Where(x => x.AcIdent == ident));
        }

        void ITHeSetProdStManager.DeletePosition(string ident, int anNo)
        {
            // A position is found by its ident and number together.
            this.DbEntitySet.Remove(this.DbEntitySet.FirstOrDefault(x => x.AcIdent == ident && x.AnNo == anNo));
        }
    }
}
