/*
 * Adds and edits case records of TTmCostDrvTm through the base manager's entity set. Update copies
 * the editable fields from the incoming model onto the stored row with the same AcCostDrv, and
 * neither method saves the context.
 */
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers;

public class TTmCostDrvTmManager : BaseManager<TTmCostDrvTm>, ITTmCostDrvTmManager
{
    public TTmCostDrvTmManager(PantheonDbContext context) : base(context)
    {
    }

    /// <summary>
    /// Add only marks the model as Added; its values are written when the caller saves.
    /// </summary>
    public TTmCostDrvTm Add(TTmCostDrvTm model)
    {
        DbEntitySet.Add(model);
        return model;
    }

    public TTmCostDrvTm Update(TTmCostDrvTm model, int userId)
    {
        try
        {
            // When no row has this AcCostDrv, the assignment below throws and the catch returns
            // null, as it does for any other exception.
            var ttmCostDrvTm = DbEntitySet.FirstOrDefault(x => x.AcCostDrv == model.AcCostDrv);
            ttmCostDrvTm!.AcCurrency = model.AcCurrency;
            ttmCostDrvTm.AnCourtId = model.AnCourtId;
            ttmCostDrvTm.AcRefNum = model.AcRefNum;
            ttmCostDrvTm.AnDisputeValue = model.AnDisputeValue;
            ttmCostDrvTm.AnUserChg = userId;
            ttmCostDrvTm.AdTimeChg = DateTime.Now;
            ttmCostDrvTm.AcDocType = model.AcDocType;
            ttmCostDrvTm.AcItem = model.AcItem;
            ttmCostDrvTm.AcBillingFee = model.AcBillingFee;
            ttmCostDrvTm.AcExternalId = model.AcExternalId;
            ttmCostDrvTm.AcCaseJudge = model.AcCaseJudge;
            ttmCostDrvTm.AnCourtNo = model.AnCourtNo;
            ttmCostDrvTm.AcTypeOfLaw = model.AcTypeOfLaw;

            var result = DbEntitySet.Update(ttmCostDrvTm);
            // Both key columns are excluded from the update, so only the copied fields and the
            // change stamp are written.
            result.Property(x => x.AnQId).IsModified = false;
            result.Property(x => x.AcCostDrv).IsModified = false;


            return result.Entity;

        }
        catch (Exception)
        {
            return null;
        }
    }
}
