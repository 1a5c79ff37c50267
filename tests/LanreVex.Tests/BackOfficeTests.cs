using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Security.Claims;
using System.Threading;
using System.Threading.Tasks;
using LanreVex.BackOffice.Authorization;
using LanreVex.WebApi.Contracts;
using LanreVex.WebClient.PantheonApi.Interfaces;
using Xunit;

public class BackOfficeTests
{
    // The user client answers GetUserPermissions with the functions given.
    public class UserClient : DispatchProxy
    {
        public List<PaUserAuthentication> Permissions;
        protected override object Invoke(MethodInfo targetMethod, object[] args) => Task.FromResult(Permissions);
    }

    [Fact]
    public void TimeRecordUpdate_TakesOwnOrOthersFunctionAndItsDaysForChange()
    {
        Thread.CurrentPrincipal = new ClaimsPrincipal(new ClaimsIdentity(new[] { new Claim("BoClaim/EmployeeId", "W1") }));
        var client = DispatchProxy.Create<IPantheonApiUserClient, UserClient>();
        ((UserClient)(object)client).Permissions = new List<PaUserAuthentication>
        {
            new PaUserAuthentication("HRKEDLVCDELCASDEJ;1;1;1;0;3"),
            new PaUserAuthentication("HRKEDELAVCIDELCASDEJ;1;1;0;0;0"),
        };
        var authInfo = new AuthInfo(client, null, null);
        authInfo.SetCredentials("token", 7);

        Assert.True(authInfo.TimeRecordsUpdateRecordInline(DateTime.Today.AddDays(-3), "W1"));
        Assert.False(authInfo.TimeRecordsUpdateRecordInline(DateTime.Today.AddDays(-4), "W1"));
        Assert.False(authInfo.TimeRecordsUpdateRecordInline(DateTime.Today, "W2"));
        Assert.True(authInfo.TimeRecordsAccessOthers());
    }

    // Runs a script in Mono's C# shell in the back office's output, with the given references
    // besides netstandard, and gives what it wrote.
    static string RunScript(string references, string script)
    {
        var bin = Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, "../../../../../../LanreVex.BackOffice/bin/LanreVex.BackOffice/Debug/net48"));
        var file = Path.GetTempFileName();
        File.WriteAllText(file, script);
        var shell = new ProcessStartInfo("csharp", $"-r:netstandard {references} {file}") { WorkingDirectory = bin, RedirectStandardOutput = true, RedirectStandardError = true };
        shell.Environment["MONO_PATH"] = bin;
        using var run = Process.Start(shell);
        var output = run.StandardOutput.ReadToEnd() + run.StandardError.ReadToEnd();
        run.WaitForExit();
        return output.Trim();
    }

    // The back office's AutoMapper 8 needs .NET Framework: Mono's C# shell configures the static
    // Mapper as Application_Start does and maps document types onto the lists' view model.
    [Fact]
    public void TheBackOfficesMapper_MapsDocumentTypesWithTheirCodeAsId()
    {
        var output = RunScript("-r:AutoMapper.dll -r:LanreVex.BackOffice.dll -r:LanreVex.WebApi.Contracts.dll", @"LanreVex.BackOffice.AutoMapperConfiguration.RegisterMappings();
            var docTypes = new[] { new LanreVex.WebApi.Contracts.DocumentType { DocType = ""3000"", Name = ""Invoice"", Warehouse = ""MP"", CanFiscalize = true } };
            foreach (var d in AutoMapper.Mapper.Map<System.Collections.Generic.List<LanreVex.BackOffice.Models.DocTypeViewModel>>(docTypes))
                System.Console.WriteLine(d.Id + ""|"" + d.Name + ""|"" + d.Warehouse + ""|"" + d.CanFiscalize);");

        Assert.Equal("3000|Invoice|MP|True", output);
    }

    // The Moldovan invoice print shows where the issuer is: from the issuer's own fields, whether
    // or not the move has a third party, and empty when there is no issuer.
    [Fact]
    public void TheBackOfficesMapper_TakesTheIssuerLocationFromTheIssuer()
    {
        var output = RunScript("-r:AutoMapper.dll -r:LanreVex.BackOffice.dll -r:LanreVex.WebApi.Contracts.dll", @"LanreVex.BackOffice.AutoMapperConfiguration.RegisterMappings();
            var links = new System.Collections.Generic.List<LanreVex.WebApi.Contracts.PaLinkMoveMove>();
            var issuerOnly = new LanreVex.WebApi.Contracts.PaMove { Issuer = new LanreVex.WebApi.Contracts.PaSubject { Address = "" Main 1 "", ZipCode = ""2000"" }, PaLinkAcKeyMove = links, PaLinkAcKeyLnkMove = links };
            var thirdPartyOnly = new LanreVex.WebApi.Contracts.PaMove { ThirdParty = new LanreVex.WebApi.Contracts.PaSubject { Address = ""Elsewhere 2"" }, PaLinkAcKeyMove = links, PaLinkAcKeyLnkMove = links };
            System.Console.WriteLine(AutoMapper.Mapper.Map<LanreVex.BackOffice.Models.PaMoveMoldova>(issuerOnly).IssuerLocation + ""|"" + AutoMapper.Mapper.Map<LanreVex.BackOffice.Models.PaMoveMoldova>(thirdPartyOnly).IssuerLocation);");

        Assert.Equal("Main 1, 2000, /|", output);
    }

    // Runs a script in Mono's C# shell on the back office's PDF reports, with an empty English
    // translation (every text is its key) and no font files, so the fonts fall back to Helvetica.
    static string RunReportScript(string body) =>
        RunScript("-r:System.Web -r:iTextSharp.LGPLv2.Core.dll -r:LanreVex_Data.dll -r:LanreVex.BackOffice.dll -r:LanreVex.WebApi.Contracts.dll", @"System.AppDomain.CurrentDomain.SetData("".appPath"", ""/tmp/"");
            var tr = typeof(LanreVex_Data.Localizations.Localizer.Loc).GetField(""_translations"", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null);
            ((System.Collections.IDictionary)tr).Add(System.Enum.Parse(tr.GetType().GetGenericArguments()[0], ""EN""), new System.Collections.Generic.Dictionary<string, string>());
            " + body);

    // An advance payment stored as -50 on a 120.00 receipt leaves 70.00 to pay, not 170.00.
    [Fact]
    public void CashRegisterInvoice_SubtractsANegativeStoredAdvanceFromLeftToPay()
    {
        var output = RunReportScript(@"var model = new LanreVex.BackOffice.Models.InvoiceReportViewModel { IsInVAT = true, TotalAmountWithTax = 120,
                Taxes = new System.Collections.Generic.List<LanreVex.BackOffice.Models.InvoiceTaxDataViewModel>(), Items = new System.Collections.Generic.List<LanreVex.BackOffice.Models.InvoiceItemDataViewModel>(),
                Statements = new System.Collections.Generic.List<string>(), PaymentMethods = new System.Collections.Generic.List<LanreVex.BackOffice.Models.InvoicePaymentMethodDataViewModel>(),
                MoveAdvancePayment = new System.Collections.Generic.List<LanreVex.BackOffice.Models.InvoiceAdvancePaymentMethodDataViewModel> { new LanreVex.BackOffice.Models.InvoiceAdvancePaymentMethodDataViewModel { Type = ""A"", Amount = -50 } } };
            var pdf = LanreVex.BackOffice.PdfReports.CashRegisterInvoice.Generate(model, true, false, new System.Collections.Generic.List<LanreVex.WebApi.Contracts.PaMoveInstPay>());
            var text = System.Text.Encoding.GetEncoding(1252).GetString(new iTextSharp.text.pdf.PdfReader(pdf).GetPageContent(1));
            System.Console.WriteLine(text.Contains(""(70.00)"") + ""|"" + text.Contains(""170.00""));");

        Assert.Equal("True|False", output);
    }

    // A journal without payment types prints, in both layouts, with the payment table off.
    [Fact]
    public void JournalReports_PrintAJournalWithoutPaymentTypes()
    {
        var output = RunReportScript(@"var journal = new LanreVex.BackOffice.Models.Reports.JournalPrintData { CashReg = new LanreVex.WebApi.Contracts.PaCashReg(), JournalNumber = ""J1"" };
            System.Console.WriteLine(LanreVex.BackOffice.PdfReports.JournalReport.Generate(journal, false, false, false, false, false, false).Length > 0);
            System.Console.WriteLine(LanreVex.BackOffice.PdfReports.JournalReportSmall.Generate(journal, false, false, false, false, false, false).Length > 0);");

        Assert.Equal("True\nTrue", output.Replace("\r", ""));
    }

    // A printed document without a module name shows its notes, and one signature name is printed.
    [Fact]
    public void PrintHelper_PrintsTheNotesWithoutAModuleNameAndASingleSignature()
    {
        var output = RunReportScript(@"var data = new LanreVex.BackOffice.Helpers.Print.PrintDocumentData {
                Descriptor = new LanreVex.BackOffice.Helpers.Print.PrintDocumentDescriptor { ShowModuleName = false, DocumentName = ""Receipt"" },
                Notes = new[] { new LanreVex.BackOffice.Helpers.Print.PrintDocumentNote { Name = ""NoteTitle"", Description = ""NoteText"" } },
                Table = new LanreVex.BackOffice.Helpers.Print.PrintDocumentTable { Headers = new[] { new LanreVex.BackOffice.Helpers.Print.PrintDocumentTableHeader { Name = ""Item"", Width = 1 } }, Subtables = new LanreVex.BackOffice.Helpers.Print.PrintDocumentSubtable[0] },
                Signatures = new[] { ""Cashier"" } };
            var pdf = LanreVex.BackOffice.Helpers.Print.PrintHelper.GetPrintedData(data);
            var text = System.Text.Encoding.GetEncoding(1252).GetString(new iTextSharp.text.pdf.PdfReader(pdf).GetPageContent(1));
            System.Console.WriteLine(text.Contains(""NoteText"") + ""|"" + text.Contains(""Cashier""));");

        Assert.Equal("True|True", output);
    }

    // A parent listed after its child goes under its own parent, though that parent's id is the higher.
    [Fact]
    public void AClassificationPlan_PutsAParentListedAfterItsChildUnderItsOwnParent()
    {
        var tree = LanreVex.BackOffice.Helpers.ClassificationPlanHelper.FormatClassificationPlanTree(new List<Classification>
        {
            new Classification { AnQid = 5, AcType = "G" },
            new Classification { AnQid = 1, AnTopId = 2, AcType = "C" },
            new Classification { AnQid = 2, AnTopId = 5, AcType = "P" },
        });

        var parent = Assert.Single(Assert.Single(tree.Classifications).Classifications);
        Assert.Equal(("P", "C"), (parent.Id, Assert.Single(parent.Classifications).Id));
    }
}
