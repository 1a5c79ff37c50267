/*
 * Stores per-machine defaults for a document type: a default fiscal printer label and a default
 * report. The update methods only add or mark entities on the context and make no save here, so
 * the changes persist only when the context is saved.
 */
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers
{
    public class DocTypeWorkingPlaceManager : BaseManager<TPaSetDocTypeWorkingPlace>, IDocTypeWorkingPlaceManager
    {
        public DocTypeWorkingPlaceManager(PantheonDbContext context)
            : base(context)
        {
        }

        void IDocTypeWorkingPlaceManager.UpdateDefaultFiscalDevice(int docTypeQid, int? fiscalDeviceId, string machineName)
        {
            // SingleOrDefault throws if more than one device shares the id.
            var fisc = fiscalDeviceId.HasValue ? Context.THeFiscDevice.SingleOrDefault(x => x.AnQid == fiscalDeviceId) : null;
            // Device id "A1", name "Main" and Qid 5 give "Fisc A1 - Main (5)".
            var printerShare = fisc != null ? string.Format("Fisc {0} - {1} ({2})", fisc.AcDeviceId, fisc.AcDeviceName, fisc.AnQid) : null;

            var model = DbEntitySet.SingleOrDefault(x => x.AnDocTypeQid == docTypeQid && x.AcWorkingPlace == machineName);
            // With no row for this machine and no device to set, nothing needs recording.
            if (model == null && printerShare == null)
            {
                return;
            }

            if (model == null)
            {
                DbEntitySet.Add(new TPaSetDocTypeWorkingPlace
                {
                    AcDefaultPrinter = printerShare,
                    AnDocTypeQid = docTypeQid,
                    AcWorkingPlace = machineName,
                    AcComputer = machineName,
                });
                return;
            }

            // An existing row whose device id is null or not found has its printer cleared to
            // null.
            model.AcDefaultPrinter = printerShare;
            DbEntitySet.Update(model);
        }

        void IDocTypeWorkingPlaceManager.UpdateDefaultReportByDocTypeQid(int anQid, string defaultReport)
        {
            // This takes the first row for the type, whatever its working place.
            TPaSetDocTypeWorkingPlace docTypeWorkingPlace = DbEntitySet.FirstOrDefault(x => x.AnDocTypeQid == anQid);

            // A null or empty report never overwrites the stored one, and an unchanged value skips
            // the update.
            var updateDefaultReport = defaultReport != docTypeWorkingPlace?.AcDefaultReport && !string.IsNullOrEmpty(defaultReport);
            if (docTypeWorkingPlace != null && updateDefaultReport)
            {
                docTypeWorkingPlace.AcDefaultReport = defaultReport;
                DbEntitySet.Update(docTypeWorkingPlace);
            }
        }

        IQueryable<TPaSetDocTypeWorkingPlace> IDocTypeWorkingPlaceManager.GetByDocTypeQid(int anQid)
        {
            return DbEntitySet.Where(x => x.AnDocTypeQid == anQid);
        }
    }
}
