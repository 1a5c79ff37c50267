using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Claims;
using System.Threading;
using System.Threading.Tasks;
using LanreVex.WebApi;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.v2;
using LanreVex.WebApi.Contracts.v2.CompanySettingsV2;
using LanreVex.WebApi.Contracts.v2.Email;
using LanreVex.WebApi.Controllers;
using LanreVex.WebApi.Controllers.Email;
using LanreVex.WebApi.Controllers.v2;
using LanreVex.WebApi.Controllers.v2.CompanySettingsV2;
using LanreVex.WebApi.Controllers.v2.Documentation;
using LanreVex.WebApi.Controllers.v2.InventoryFixedAssets;
using LanreVex.WebApi.Controllers.v2.TravelOrders;
using LanreVex.WebApi.Enums;
using LanreVex.WebApi.Services.Interfaces;
using LanreVex.WebApi.Services.Interfaces.v2;
using LanreVex.WebApi.Services.v2.Implementations;
using LanreVex.WebApi.Services.v2.Interfaces;
using LanreVex.WebApiDomain;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Managers.Interfaces.v2;
using LanreVex.WebApiDomain.Managers.v2;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.Models.DocumentSystem;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Infrastructure;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging.Abstractions;
using Microsoft.Extensions.Options;
using Xunit;

namespace LanreVex.Tests
{
    [Collection("Port 1433")]
    public class WebApiMiscTests
    {
        // A fake whose calls are answered by the function given, and with the default value of
        // the return type where its answer is null or of another type.
        public class Fake : DispatchProxy
        {
            public Func<string, object[], object> Answer;
            protected override object Invoke(MethodInfo targetMethod, object[] args) =>
                Answer(targetMethod.Name, args) is var answer && targetMethod.ReturnType.IsInstanceOfType(answer) ? answer
                    : targetMethod.ReturnType.IsValueType && targetMethod.ReturnType != typeof(void) ? Activator.CreateInstance(targetMethod.ReturnType) : null;
        }

        internal static T Create<T>(Func<string, object[], object> answer)
        {
            var fake = DispatchProxy.Create<T, Fake>();
            ((Fake)(object)fake).Answer = answer;
            return fake;
        }

        [Fact]
        public void ACaseThatFailsToSaveAnswersWithAnErrorStatus()
        {
            var controller = new CostDrvController(Create<ICostDrvService>((name, args) => throw new InvalidOperationException("down")), NullLogger<AuthenticationController>.Instance, null, null, null, null, null, null, null, null, null)
            {
                ControllerContext = new ControllerContext { HttpContext = new DefaultHttpContext() }
            };

            Assert.Equal(500, Assert.IsType<StatusCodeResult>(controller.Create(new PaCostDrv()).Result).StatusCode);
            Assert.Equal(500, Assert.IsType<StatusCodeResult>(controller.Update(new PaCostDrv()).Result).StatusCode);
        }

        [Fact]
        public void ImportedProductsNotYetInTheItemTableAreSortedForInsert()
        {
            var controller = new SetItemController(Options.Create(new AppSettings()), Create<ISetItemManager>((name, args) => new THeSetItem[0].AsQueryable()),
                null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null);

            var sorted = controller.SortImportedProducts(new ProductImportData { Products = new List<ImportProduct> { new ImportProduct { AcIdent = "NEW" } } });

            Assert.Equal("NEW", Assert.Single(sorted.ProductsToInsert).AcIdent);
            Assert.Empty(sorted.ProductsToUpdate);
        }

        [Fact]
        public void ChangingTheRateOfAReceiveOnlyTaxCodeKeepsTheItemSalePrice()
        {
            var item = new THeSetItem { AcVatcode = "S", AcVatcodeReceive = "R", AnRtprice = 100, AnVat = 22, AnSalePrice = 122 };
            var controller = new TaxController(Options.Create(new AppSettings()), Create<ITaxManager>((name, args) => new THeSetTax { AcVatcode = "R" }), null, null, null, null, null, null,
                Create<ISetItemManager>((name, args) => new[] { item }.AsQueryable()), Create<IUnitOfWork>((name, args) => null), null, null)
            {
                ControllerContext = new ControllerContext { HttpContext = new DefaultHttpContext() }
            };

            Assert.IsType<OkResult>(controller.ChangeTaxPercent(new PaTax { VATCode = "R", VAT = 9.5m }));
            Assert.Equal((9.5m, 122m), (item.AnVatreceive, item.AnSalePrice));
        }

        [Fact]
        public async Task FtsSearchOfBlankContentAnswersWithoutCallingTheService()
        {
            var response = await new FtsController(null, null, null, null, null, null).SearchAsync(new FtsSearchRequest("  "), CancellationToken.None);

            Assert.False(response.Success);
            Assert.Empty(response.DocumentIds);
        }

        [Fact]
        public async Task SendingAFormReadsTheMailSettingsFromTheDatabase()
        {
            var options = new DbContextOptionsBuilder<PantheonDbContext>()
                .UseSqlServer("Server=127.0.0.1,1433;Database=Pantheon;User Id=sa;Password=x;Connect Timeout=1;ConnectRetryCount=0;TrustServerCertificate=True")
                .Options;
            using var context = new PantheonDbContext(options);
            var controller = new EmailV2Controller(null, new EmailSettingsService(new SettingsV2Manager(context)), null);

            await Assert.ThrowsAsync<SqlException>(() => controller.Send(new SendEmailFormRequest { To = new List<string> { "a@example.com" } }));
        }

        [Fact]
        public void DeletingDocumentsDeletesNoneWhenALaterOneLacksFullPermission()
        {
            var deleted = new List<int>();
            var documents = Create<ITmnDocumentManager>((name, args) =>
            {
                if (name == "DeleteByQId") deleted.Add((int)args[0]);
                return name == "GetByQIdAuth" ? new TMnDocumentsAuth { AnQid = (int)args[0], AcPermission = (int)args[0] == 1 ? "3" : "2" } : null;
            });
            var userAuth = Create<IUserAuthV2Service>((name, args) => name == "CanDelete" ? true : null);
            var controller = new DocumentV2Controller(documents, null, null, userAuth, null, null, null, null, null, null, null, Create<IUnitOfWork>((name, args) => null), null, null, null, null, null);

            var result = controller.DeleteDocuments(new LanreVex.WebApi.Contracts.DeleteDocumentsParam { Ids = new List<int> { 1, 2 } }).Value;

            Assert.Equal(("INVALID_PERMISSION", false), (result.Error, result.IsDeleted));
            Assert.Empty(deleted);
        }

        [Fact]
        public void CertificateUpdateThatFailsToSaveAnswersBadRequest()
        {
            var certificates = Create<ICertificateManager>((name, args) =>
                name == "Get" ? new[] { new TPaCertificates { AnQid = 5, AcIsDefault = "F", AcNote = "old" } }.AsQueryable() :
                name == "Update" ? throw new InvalidOperationException("database unreachable") : null);
            var controller = new CompanySettingsFiscalizationV2Controller(certificates, Create<IUnitOfWork>((name, args) => null), NullLogger<CompanySettingsFiscalizationV2Controller>.Instance, null, null, null, null, null, null, null, null)
            {
                ControllerContext = new ControllerContext { HttpContext = new DefaultHttpContext() }
            };

            Assert.IsType<BadRequestObjectResult>(controller.UpdateCertificate(new CompanySettingsFiscalizationUpdateCertificate { QId = 5, Note = "new" }));
        }

        [Fact]
        public void FillOfAnInventoryCountReportsTheManagersFailure()
        {
            var counts = Create<ITHeFacountManager>((name, args) =>
                name == "GetByQid" ? new[] { new THeFacount { AcLocked = "F" } }.AsQueryable() : name == "Fill" ? false : null);
            var controller = new InventoryFixedAssetsWizardsV2Controller(counts, null, null, Create<IInventoryFixedAssetsV2Service>((name, args) => name == "CanAccess" ? true : null))
            {
                ControllerContext = new ControllerContext { HttpContext = new DefaultHttpContext() }
            };

            Assert.False(controller.Fill(1).Value.Success);
        }

        [Fact]
        public void RemovingAnOrderThatTheCheckRefusesReportsNoSuccess()
        {
            var controller = new OrderV2Controller(Create<ITheOrderManager>((name, args) => null), null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null,
                Create<IUnitOfWork>((name, args) => null), NullLogger<OrderV2Controller>.Instance, null, null)
            {
                ControllerContext = new ControllerContext { HttpContext = new DefaultHttpContext() }
            };

            Assert.False(controller.Remove("O-1", null));
        }

        [Fact]
        public void WorkOrderConfirmationsThatFailAnswerWithAnErrorStatus()
        {
            var down = new InvalidOperationException("down");
            var receiving = new WorkOrdersV2Controller(Create<IWorkOrdersV2Manager>((name, args) => throw down), null, NullLogger<AuthenticationController>.Instance, Options.Create(new AppSettings()), null, null, null, null)
            {
                ControllerContext = new ControllerContext { HttpContext = new DefaultHttpContext() }
            };
            var items = new WorkOrderItemsV2Controller(Create<IWorkOrderItemsV2Manager>((name, args) => throw down), null, null, NullLogger<AuthenticationController>.Instance, null)
            {
                ControllerContext = new ControllerContext { HttpContext = new DefaultHttpContext() }
            };

            Assert.Equal(500, Assert.IsAssignableFrom<IStatusCodeActionResult>(receiving.ConfirmWOReceiving(new WoExReceivingConfirm()).Result).StatusCode);
            Assert.Equal(500, Assert.IsAssignableFrom<IStatusCodeActionResult>(items.ConfirmWOMaterialsIssue(new WoExMaterialsConfirm()).Result).StatusCode);
            Assert.Equal(500, Assert.IsAssignableFrom<IStatusCodeActionResult>(items.ConfirmWOOperationsWork(new WoExOperationsConfirm()).Result).StatusCode);
            Assert.Equal(500, Assert.IsAssignableFrom<IStatusCodeActionResult>(items.ConfirmWOOperationsWorkSE(new WoExOperationsConfirm()).Result).StatusCode);
            Assert.Equal(500, Assert.IsAssignableFrom<IStatusCodeActionResult>(items.ConfirmWOMaterialsIssuSE(new WoExMaterialsConfirm()).Result).StatusCode);
        }

        [Fact]
        public void APositionWithoutResourcesGetsTheResourceGiven()
        {
            var item = new THfWoexItem { AcKey = "W1", AnNo = 1, AnQid = 9, THfWoexItemResources = new List<THfWoexItemResource>() };
            var controller = new WorkOrderItemController(Create<IWorkOrderItemManager>((name, args) => name == "Get" ? new[] { item }.AsQueryable() : new UpdatePositionResponse { Success = true }),
                Create<ISetItemManager>((name, args) => new[] { new THeSetItem { AcIdent = "P1", AcName = "Part" } }.AsQueryable()), null, null, null, Create<IUnitOfWork>((name, args) => null), null)
            {
                ControllerContext = new ControllerContext { HttpContext = new DefaultHttpContext() }
            };

            Assert.True(controller.UpdatePosition(new PaWoExItem { AcKey = "W1", AnNo = 1, Ident = "P1", Resurs = "R1" }).Value.Success);
            var resource = Assert.Single(item.THfWoexItemResources);
            Assert.Equal(("R1", 9), (resource.AcResursId, resource.AnWoexItemQid));
        }

        [Fact]
        public async Task AClassificationImportThatFailsAnswersBadRequest()
        {
            var controller = new ClassificationController(null, Create<ITPaUserTemplateManager>((name, args) => throw new InvalidOperationException("down")), null, null, null, NullLogger<AuthenticationController>.Instance, null)
            {
                ControllerContext = new ControllerContext { HttpContext = new DefaultHttpContext() }
            };

            Assert.IsType<BadRequestResult>((await controller.GetImportClassifications(new ClassificationImportRequest())).Result);
        }

        // The report program here never ends; a timeout of 1000 is one second.
        [Fact]
        public async Task APrintThatHangsIsKilledAfterItsTimeoutInMilliseconds()
        {
            var program = Path.Combine(AppContext.BaseDirectory, "Printing", "SI", "dlPrintReport.exe");
            Directory.CreateDirectory(Path.GetDirectoryName(program));
            File.WriteAllText(program, "#!/bin/sh\nsleep 120\n");
            File.SetUnixFileMode(program, UnixFileMode.UserRead | UnixFileMode.UserWrite | UnixFileMode.UserExecute);
            var user = new ClaimsPrincipal(new ClaimsIdentity(new[] { new Claim(CustomClaimTypes.Localization, "SI") }));
            var service = new LanreVex.WebApi.Services.Implementations.v2.PrintServiceV2(Create<ISessionCache>((name, args) => new SessionInfo { ServerName = "127.0.0.1", DatabaseName = "Pantheon", UserName = "ivo", Password = "x" }),
                NullLogger<LanreVex.WebApi.Services.Implementations.v2.PrintServiceV2>.Instance, new HttpContextAccessor { HttpContext = new DefaultHttpContext { User = user } });

            var print = service.GeneratePdf("R1", new { }, 1000);
            Assert.Same(print, await Task.WhenAny(print, Task.Delay(30000)));
            Assert.Equal("Timeout", print.Result.Error);
        }

        [Fact]
        public void UpdatingASubjectStopsWhenItIsUnknownAndWritesItsEMailOnce()
        {
            var emails = new List<THeSetSubjContactAddress>();
            SubjectV2Controller Controller(bool known) => new SubjectV2Controller(null, NullLogger<AuthenticationController>.Instance, Create<ITHeSetSubjRemarkManager>((name, args) => null),
                Create<ISubjectManager>((name, args) => known ? new VHeSetSubj() : null), Create<IUnitOfWork>((name, args) => null), Create<AutoMapper.IMapper>((name, args) => new THeSetSubj()),
                Create<ITheSubjectManager>((name, args) => "S1"),
                Create<ISubjectContactAddressManager>((name, args) => { if (name == "Create") emails.Add((THeSetSubjContactAddress)args[0]); return new THeSetSubjContactAddress[0].AsQueryable(); }),
                Create<ISubjectContactManager>((name, args) => new THeSetSubjContact[0].AsQueryable()), Create<ITHeSetSubjBankManager>((name, args) => new THeSetSubjBank[0].AsQueryable()),
                Create<ITHeSetSubjBcManager>((name, args) => new THeSetSubjBc[0].AsQueryable()), null, null, Options.Create(new AppSettings()), null, Create<IPostManager>((name, args) => null), null, null)
            {
                ControllerContext = new ControllerContext { HttpContext = new DefaultHttpContext() }
            };
            var subject = new Subject { Id = "S1", Email = "a@example.com" };

            var unknown = Controller(false).Update(subject);
            Assert.Equal((true, null), (unknown.ShowError, unknown.Saving));
            Assert.Empty(emails);

            var known = Controller(true).Update(subject);
            Assert.Equal((false, "SLC"), (known.ShowError, known.Saving));
            Assert.Single(emails);
        }

        // The delete right asked for is the one for the item's worker, here another worker's.
        [Fact]
        public void AFunctionalKnowledgeItemIsDeletedOnlyWithTheDeleteRightForItsWorker()
        {
            var deleted = new List<int>();
            var education = Create<IEmployeeEducationV2Service>((name, args) =>
            {
                if (name == "DeleteFunctionalKnowledgeItem") deleted.Add((int)args[0]);
                return name == "GetFunctionalKnowledgeWorker" ? "W2" : null;
            });
            EmployeeEducationV2Controller Controller(string right) => new EmployeeEducationV2Controller(education, null, NullLogger<AuthenticationController>.Instance,
                Create<IUserAuthV2Service>((name, args) => name == "CanDelete" ? (string)args[0] == right : null))
            {
                ControllerContext = new ControllerContext { HttpContext = new DefaultHttpContext() }
            };

            Assert.IsType<ForbidResult>(Controller("HRKEDLVCIZOBRAZBA").DeleteFunctionalKnowledgeItem(7));
            Assert.Empty(deleted);
            Assert.IsType<NoContentResult>(Controller("HRKEDELAVCIIZOBRAZBA").DeleteFunctionalKnowledgeItem(7));
            Assert.Equal(new[] { 7 }, deleted);
        }

        [Fact]
        public void TheMailboxLookupNeedsTheMailboxReadRight()
        {
            var looked = 0;
            var mailboxes = Create<IMailboxManager>((name, args) => { if (name == "GetFiltered") looked++; return null; });
            MailboxV2Controller Controller(bool canRead) => new MailboxV2Controller(null, null, mailboxes, null, null, null, null,
                Create<IUserAuthV2Service>((name, args) => name == "CanRead" ? canRead : null));

            Assert.IsType<ForbidResult>(Controller(false).MailboxLookup("In").Result);
            Assert.Equal(0, looked);
            Assert.IsType<NotFoundResult>(Controller(true).MailboxLookup("In").Result);
            Assert.Equal(1, looked);
        }

        // The user "ME" may read his own travel orders only.
        [Fact]
        public void TravelOrderBankAccountsAreReadWithTheTravelOrderReadRightForTheirWorker()
        {
            var controller = new TravelOrderLookupsV2Controller(Create<ITravelOrderLookupsV2Service>((name, args) => null), null, null,
                Create<IUserAuthV2Service>((name, args) => name == "IsIdentityWorker" ? (string)args[0] == "ME" : name == "CanRead" ? (string)args[0] == "DENARPNSS" : null),
                Create<ITravelOrderManager>((name, args) => (string)args[0] == "T-1" ? new VRwTrvl { AcWorker = "OTHER" } : null));

            Assert.IsType<ForbidResult>(controller.GetBankAccounts("OTHER").Result);
            Assert.IsType<OkObjectResult>(controller.GetBankAccounts("ME").Result);
            Assert.IsType<ForbidResult>(controller.GetDefaultBankAccountForTravelOrder("T-1").Result);
            Assert.IsType<NotFoundObjectResult>(controller.GetDefaultBankAccountForTravelOrder("T-2").Result);
        }

        [Fact]
        public void SettingsAreReadForTheEmptyUserOrTheCallerButNotForAnotherUser()
        {
            var settings = Create<ITPaUserSettingManager>((name, args) => new TPaUserSetting { AxData = "<Items><Item Id=\"Mode\">T</Item></Items>" });
            var controller = new UserController(null, null, settings, null, null, null)
            {
                ControllerContext = new ControllerContext { HttpContext = new DefaultHttpContext { User = new ClaimsPrincipal(new ClaimsIdentity(new[] { new Claim(CustomClaimTypes.DatabaseUsername, "ana") })) } }
            };

            Assert.Equal("T", controller.GetSettingsForUser("Program", "Mode").Value);
            Assert.Equal("T", controller.GetSettingsForUser("Program", "Mode", "ana").Value);
            Assert.IsType<ForbidResult>(controller.GetSettingsForUser("Program", "Mode", "ivo").Result);
        }

        [Fact]
        public async Task ADebtStructurePrintThatFailsAnswersWithAnError()
        {
            var controller = MoveTests.Controller<DebtStructuresController>();

            await Assert.ThrowsAnyAsync<Exception>(() => controller.DebtStructurePrintPAAS(new DebtStucturesPrintModel { ReportType = "A" }));
        }

        // A leg for a travel order that is not found moves no later legs.
        [Fact]
        public void ALegInsertedIntoAnUnknownTravelOrderMovesNoPositionsAndAnswersAnError()
        {
            var moved = new List<int>();
            var controller = MoveTests.Controller<TravelOrderDistancesController>(Create<ITravelOrderDistanceManager>((name, args) => { if (name == "MovePositions") moved.Add((int)args[1]); return null; }));

            Assert.Equal(500, Assert.IsType<StatusCodeResult>(controller.InsertDistance(2, new TravelOrderDistance { AcKey = "T-9" }).Result).StatusCode);
            Assert.Empty(moved);
        }

        [Fact]
        public void TheDocumentTextListCountsEveryTextAndGivesOnePage()
        {
            var texts = new[] { "A", "B", "C" }.Select(t => new THeSetDocText { Acstatement = t, Acname = t }).AsQueryable();
            var controller = MoveTests.Controller<DocTextController>(Create<IDocTextManager>((name, args) => texts),
                new AutoMapper.MapperConfiguration(c => c.AddProfile(new AutoMapperPOCConfiguration())).CreateMapper());

            var list = controller.GetList(new PagedRequest { Start = 1, Length = 1 });

            Assert.Equal(3, list.TotalItems);
            Assert.Equal("B", Assert.Single(list.Items).Statement);
        }

        // Sorting for the preview only stages the closing of a superseded price; the import saves
        // it before it sends the new prices.
        [Fact]
        public void SortingImportedContractPricesSavesNoClosedPriceUntilTheImport()
        {
            var calls = new List<string>();
            var controller = MoveTests.Controller<ProductPriceItemsController>(
                Create<IVHeSetSubjPriceItemExtTodayManager>((name, args) =>
                {
                    if (name != "ImportProductsContractPrices")
                        return new[] { new VHeSetSubjPriceItemExtToday { AnQid = 3, AdDateStart = new DateTime(2026, 1, 1) } }.AsQueryable();
                    calls.Add("import");
                    return new PaProductsContractPricesImportResponse { Status = "T" };
                }),
                Create<ITHeSetSubjPriceItemManager>((name, args) => { calls.Add("close " + args[0]); return null; }),
                Create<IUnitOfWork>((name, args) => { calls.Add(name); return null; }));
            var prices = new ProductContractPriceImportData { Products = new List<ImportProductContractPrice> { new ImportProductContractPrice { AcIdent = "I", AcSubject = "S", AcInvoInOut = "P", AdValidityDateFrom = "2026-03-01" } } };

            controller.SortImportedProductContractPrices(prices);
            Assert.Equal(new[] { "close 3" }, calls);

            calls.Clear();
            Assert.Equal("T", controller.ImportProductsContractPrices(prices).Status);
            Assert.Equal(new[] { "close 3", "Save", "import" }, calls);
        }

        // A scan action on a task with a linked workflow document gives the task instance of that
        // document's last link.
        [Fact]
        public async Task RunningAScanActionGivesTheNewTaskInstance()
        {
            var controller = MoveTests.Controller<TaskV2Controller>(
                Create<IUserAuthV2Service>((name, args) => name == "CanRead"),
                Create<ITaskV2Service>((name, args) => Task.FromResult(new PaTask { Id = 1 })),
                Create<ITaskManager>((name, args) => name == "CreateTaskInvoice" ? "2600000000001" : new TPaWorkflowTaskInstance { TMnLinkDocumentsWf = new List<TMnLinkDocumentsWf> { new TMnLinkDocumentsWf { AnDocumentQid = 4 } } }),
                Create<ITmnDocumentManager>((name, args) => new TMnDocuments { LinkDocumentsWF = new List<TMnLinkDocumentsWf> { new TMnLinkDocumentsWf { AnTaskInstId = 12 } } }),
                Create<LanreVex.WFClient.Interfaces.IWFApiTaskClient>((name, args) => Task.FromResult(new LanreVex.WFApi.Contracts.ChangeTaskStatusResponse { Task = 8 })),
                Create<ISessionCache>((name, args) => new SessionInfo { Password = "x" }));

            var response = await controller.RunTaskAction(new TaskActionRequest { TaskIds = new List<int> { 1 }, ScanData = new ScanTaskAction(), ActionName = "Approve" });

            var result = Assert.IsType<RunTaskResponse>(Assert.IsType<OkObjectResult>(response.Result).Value);
            Assert.Equal(("2600000000001", 12), (result.AcKey, result.NewTaskInstanceId));
        }

        // The second worker's calculation fails after the first one's was done and saved.
        [Fact]
        public void AManualVacationRunThatFailsReturnsTheWorkersCalculatedBeforeIt()
        {
            var controller = MoveTests.Controller<CalculateVacationController>(
                Create<ITPaSysParamSysManager>((name, args) => new[] { new TPaSysParamSys { AcLocalization = "SI" } }.AsQueryable()),
                Create<IvhrPrsnCalendarAuthoManager>((name, args) => new[] { new VHrPrsnCalendarAutho { AcWorker = "W1" }, new VHrPrsnCalendarAutho { AcWorker = "W2" } }),
                Create<IVHrPrsnVacationManager>((name, args) => new int[0]),
                Create<IThrPrsnManager>((name, args) => new[] { new THrPrsn() }.AsQueryable()),
                Create<AutoMapper.IMapper>((name, args) => new THrPrsnVacation()),
                Create<ITHrPrsnVacationManager>((name, args) => name != "CalculateManual" ? null : (string)args[0] == "W1" ? "W1 calculated" : throw new InvalidOperationException("down")));

            var results = controller.CalculateVacation(new VacationCreateRequest { VacationInfo = new VacationInfo { CalculationType = "V", Year = 2026, Employees = new List<string> { "W1", "W2" } } });

            Assert.Equal(new[] { "W1 calculated" }, results);
        }

        // The remote document is created, then its attachment fails.
        [Fact]
        public async Task ADocumentWhoseAttachmentFailsAnswersBadRequest()
        {
            var controller = MoveTests.Controller<DocumentV2Controller>(
                Create<IUserAuthV2Service>((name, args) => name == "CanWrite"),
                Create<IClassificationManager>((name, args) => new TMnSetClassification[0].AsQueryable()),
                Create<IVMnStorageManager>((name, args) => new VMnStorage[0].AsQueryable()),
                Create<AutoMapper.IMapper>((name, args) => args.Length == 1 ? new LanreVex.WFApi.Contracts.CreateDocumentRequest() : new TMnDocuments()),
                Create<LanreVex.WFClient.Interfaces.IPAASApiDocumentClient>((name, args) => name == "CreateNewDocument" ? Task.FromResult(new LanreVex.WFApi.Contracts.CreateDocumentResponse { DocumentKey = 5 }) : throw new InvalidOperationException("attachment refused")),
                Create<ISessionCache>((name, args) => new SessionInfo { Password = "x" }));

            var result = await controller.Create(new DocumentDtoV2 { ClassificationId = 1, DocType = "D", Subject = "S", Files = new List<PaFile> { new PaFile { Name = "a.pdf" } } });

            Assert.Equal("attachment refused", Assert.IsType<BadRequestObjectResult>(result.Result).Value);
        }
    }
}
