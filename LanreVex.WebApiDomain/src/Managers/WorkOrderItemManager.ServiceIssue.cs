/*
 * Confirms an issue against a service work order item. It builds the temporary tables named in the
 * list on the context's database connection, then runs the pRW_WOPostWriteServicePrep procedure on
 * that context. The temp tables are created first so they exist before the procedure is called.
 * The outcome comes back as a Success flag and Error text.
 */
using Microsoft.EntityFrameworkCore;
using SELTATIX.Contracts.Enums;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Extensions;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiLibs.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers
{
    public partial class WorkOrderItemManager : GDPRManager<THfWoexItem>, IWorkOrderItemManager
    {
        /// <summary>
        /// Never lets an exception escape: any failure is returned as Success false with the
        /// exception message.
        /// </summary>
        public WorkOrderItemCreateResponse ConfirmIssueSVC(ConfirmIssueRequest request, int userId)
        {
            WorkOrderItemCreateResponse result = new WorkOrderItemCreateResponse();
            result.Success = true;

            try
            {
                var dbConnection = Context.Database.GetDbConnection();
                string script = StockProceduresHelper.GetScript(dbConnection,
                        "ppa_temp_tables_create_text",
                        "lHF_ServiceWOPositions;lHF_ServiceWOPosWork;lhf_WOExMate;lhf_WOExOper;lhf_WOExError;lHF_WOList;lHF_WOExProd;",
                        0);

                // Removes every newline and tab so the generated script runs as one flattened
                // string.
                script = script.Replace(Environment.NewLine, string.Empty).Replace("\t", string.Empty);
                StockProceduresHelper.ExecuteSqlQueryScript(dbConnection, script);

                // Worker picks the mode. If it is blank, the two warehouse codes are sent and
                // workers and times are null. Otherwise workers, BeginTime and EndTime are sent
                // and both warehouses are null.
                IEnumerable<SpExecResult> validationResult = SpCall.WithContext(Context)
                .WithParameter("@cKey", request.AcKey)
                .WithParameter("@nNo", request.AnNo)
                .WithParameter("@nBillableQty", request.Qty)
                .WithParameter("@nNonChargeable", request.WasteQty)
                .WithParameter("@cBillableWarehouse", string.IsNullOrWhiteSpace(request.Worker) ?request.BillableWarehouse:null)
                .WithParameter("@cNonChargeWarehouse", string.IsNullOrWhiteSpace(request.Worker) ? request.NonChargeableWarehouse : null)
                .WithParameter("@cWorkers", !string.IsNullOrWhiteSpace(request.Worker) ? request.Worker : null)
                .WithParameter("@dTimeFrom", !string.IsNullOrWhiteSpace(request.Worker) ? (object)request.BeginTime : null)
                .WithParameter("@dTimeTo", !string.IsNullOrWhiteSpace(request.Worker) ? (object)request.EndTime : null)

                .WithParameter("@bFinish", request.Finished)
                .WithParameter("@cNote", request.Note)
                .WithSpName("pRW_WOPostWriteServicePrep")
                .Execute<SpExecResult>();
                // If the procedure returns no rows, Success stays true from its initial value.
                if (validationResult.IsNonEmpty())
                {
                    // Only a first-row Status of "F" counts as success; any other status fails,
                    // and that row's Error is copied.
                    result.Success = validationResult.FirstOrDefault().Status == "F";
                    result.Error = validationResult.FirstOrDefault().Error;
                }

            }
            catch (Exception ex)
            {
                result.Success = false;
                result.Error = ex.Message;
                return result;
            }
            return result;
        }
    }
}
