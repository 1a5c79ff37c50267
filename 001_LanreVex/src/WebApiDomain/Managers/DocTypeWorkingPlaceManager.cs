/*
 * Keeps per-machine working-place settings for document types, such as a default printer string
 * built from a fiscal device and a default report. Rows are added to the set or marked as updated,
 * but no save is made in this code, so the caller has to commit the changes.
 */
using System.Linq;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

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
            // A missing id and an id with no matching device both leave the device, and so the
            // printer definition, null.
            var fiscalDevice = fiscalDeviceId.HasValue
                ? Context.THeFiscDevice.SingleOrDefault(x => x.AnQid == fiscalDeviceId)
                : null;
            // For example, device id "A1", name "Till" and Qid 7 give "Fisc A1 - Till (7)".
            var fiscalDevicePrinterDefinition = fiscalDevice != null
                ? string.Format("Fisc {0} - {1} ({2})", fiscalDevice.AcDeviceId, fiscalDevice.AcDeviceName, fiscalDevice.AnQid)
                : null;

            // The row is keyed by both document type and machine name, and SingleOrDefault throws
            // if more than one row matches.
            var workingPlaceDefinition = DbEntitySet.SingleOrDefault(x => x.AnDocTypeQid == docTypeQid && x.AcWorkingPlace == machineName);
            // With no row and no device there is nothing to store, so no empty row is created.
            if (workingPlaceDefinition == null && fiscalDevicePrinterDefinition == null)
            {
                return;
            }

            if (workingPlaceDefinition == null)
            {
                // A new row uses the machine name as both working place and computer.
                DbEntitySet.Add(
                    new TPaSetDocTypeWorkingPlace()
                    {
                        AcDefaultPrinter = fiscalDevicePrinterDefinition,
                        AnDocTypeQid = docTypeQid,
                        AcWorkingPlace = machineName,
                        AcComputer = machineName
                    });
            }
            else
            {
                // An existing row is overwritten even with null, so a missing device clears its
                // default printer.
                workingPlaceDefinition.AcDefaultPrinter = fiscalDevicePrinterDefinition;
                DbEntitySet.Update(workingPlaceDefinition);
            }
        }

        void IDocTypeWorkingPlaceManager.UpdateDefaultReportByDocTypeQid(int anQid, string defaultReport)
        {
            // The row is matched on document type alone, so it is the first row found for any
            // machine.
            var obj = DbEntitySet.FirstOrDefault(x => x.AnDocTypeQid == anQid);
            // The update is skipped when the report is already the same.
            if (obj != null && obj.AcDefaultReport != defaultReport)
            {
                obj.AcDefaultReport = defaultReport;
                DbEntitySet.Update(obj);
            }
        }

        TPaSetDocTypeWorkingPlace IDocTypeWorkingPlaceManager.GetByDocTypeQid(int anQid)
        {
            // The same first-match rule applies here, and null is returned when no row exists.
            return DbEntitySet.FirstOrDefault(x => x.AnDocTypeQid == anQid);
        }
    }
}
