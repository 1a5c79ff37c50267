using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using LanreVex.WebApiLibs.Validations;
using LanreVex.WFClient;
using LanreVex_Data;
using LanreVex_Data.Localizations;
using SELTATIX.Contracts.Enums;
using SELTATIX.Exports.Models;
using SELTATIX.Exports.Services;
using Xunit;

namespace LanreVex.Tests
{
    /// <summary>
    /// Loads the translations once from a site config and an .ini file beside LanreVex_Data.dll.
    /// </summary>
    public class TranslationsFixture
    {
        // Before any test: ConfigurationManager reads APP_CONFIG_FILE once, when first used.
        [System.Runtime.CompilerServices.ModuleInitializer]
        internal static void WriteSiteConfig()
        {
            var dir = Path.GetDirectoryName(typeof(Localizer.Loc).Assembly.Location);
            Directory.CreateDirectory(Path.Combine(dir, "Localizations"));
            File.WriteAllLines(Path.Combine(dir, "Localizations", "HR.ini"),
                new[] { "code=Šifra", "", "; comment", "department=Odjel", "add=dodaj=više", "confirm=Potvrdi \"da\"" });
            var config = Path.Combine(dir, "loc-test.config");
            File.WriteAllText(config, "<configuration><configSections><sectionGroup name=\"POSConfigurationGroup\">"
                + "<section name=\"POSConfiguration\" type=\"LanreVex_Data.Configuration.POSConfigurationSection, LanreVex_Data\" />"
                + "</sectionGroup></configSections><POSConfigurationGroup><POSConfiguration>"
                + "<SiteConfig type=\"web\" defaultController=\"Home\" defaultAction=\"Index\" defaultLocalization=\"HR\" defaultLanguage=\"HR\" />"
                + "</POSConfiguration></POSConfigurationGroup></configuration>");
            AppDomain.CurrentDomain.SetData("APP_CONFIG_FILE", config);
        }

        public TranslationsFixture() => Localizer.Loc.LoadTranslations();
    }

    [CollectionDefinition("Translations")]
    public class TranslationsCollection : ICollectionFixture<TranslationsFixture> { }

    [Collection("Translations")]
    public class LibrariesTests
    {
        [Fact]
        public void NewUidIsSitePrefixedBase62()
        {
            var uid = DataUtils.GetNewUid(37);
            Assert.Matches("^37[0-9a-zA-Z]{1,22}$", uid);
            Assert.NotEqual(uid, DataUtils.GetNewUid(37));
        }

        [Fact]
        public void TranslationsComeFromTheIniFileOfTheCurrentLanguage()
        {
            Localizer.Loc.SetLanguage(Lang.Code.HR);
            Assert.Equal("Šifra", Localizer.Loc.Code);
            Assert.Equal("dodaj=više", Localizer.Loc.GetTranslation("ADD", Lang.Code.HR));
            Assert.Equal("NoSuchKey", Localizer.Loc.GetTranslation("NoSuchKey"));
            Assert.Throws<Exception>(() => Localizer.Loc.GetTranslation("code", Lang.Code.DE));
            Assert.StartsWith("var Loc = {\"Confirm\":\"Potvrdi \\\"da\\\"\",\"ConfirmDeleteItemMessage\":", Localizer.Loc.GetClientLocalization());
        }

        [Fact]
        public void TimeRecordPdfExportWritesAPagePerWorker()
        {
            Localizer.Loc.SetLanguage(Lang.Code.HR);
            var entry = new ExportTimeRecordResponse { Worker = "W1", DateStart = new DateTime(2026, 3, 2, 8, 0, 0), DateEnd = new DateTime(2026, 3, 2, 16, 0, 0), ActualTimeMin = 480, ConsideredTimeMin = 480 };
            var bytes = new TimeRecordPdfExportService().GeneratePdf(new TimeRecordPdfExportRequest
            {
                FilterRequest = new ExportFilterRequest { Workers = new List<string> { "W1" }, DateStart = new DateTime(2026, 3, 1), DateEnd = new DateTime(2026, 3, 31) },
                TimeAttendances = new[] { entry },
                PlannedTimeRecords = new ExportTimeRecordResponse[0],
                BasePath = Path.GetTempPath()
            });

            Assert.Equal("%PDF", System.Text.Encoding.ASCII.GetString(bytes, 0, 4));
            Assert.True(new iTextSharp.text.pdf.PdfReader(bytes).NumberOfPages >= 1);
        }

        [Fact]
        public void WorkHoursExcelExportListsEachWorkerWithTheShippedDateFormat()
        {
            Localizer.Loc.SetLanguage(Lang.Code.EN);
            var bytes = new WorkHoursExcelExportService().GenerateExcel(new WorkHoursExcelExportRequest
            {
                FilterRequest = new ExportFilterRequest { DateStart = new DateTime(2026, 12, 1), DateEnd = new DateTime(2026, 12, 31) },
                TimeAttendances = new[]
                {
                    new ExportTimeRecordResponse { Worker = "0001", FirstName = "Ana", LastName = "Novak", DateStart = new DateTime(2026, 12, 1, 8, 0, 0), ActualTimeMin = 480, ConsideredTimeMin = 480 },
                    new ExportTimeRecordResponse { Worker = "0002", FirstName = "Ivo", LastName = "Kranjc", DateStart = new DateTime(2026, 12, 2, 8, 0, 0), ActualTimeMin = 240, ConsideredTimeMin = 240 }
                },
                PlannedTimeRecords = new ExportTimeRecordResponse[0],
                CompanyInfo = "ACME d.o.o."
            });

            using var package = new OfficeOpenXml.ExcelPackage(new MemoryStream(bytes));
            var sheet = package.Workbook.Worksheets["Sheet1"];
            var texts = sheet.Cells[sheet.Dimension.Address].Select(c => c.Text).ToList();
            Assert.Contains(texts, t => t.Contains("Ana Novak"));
            Assert.Contains(texts, t => t.Contains("Ivo Kranjc"));
            Assert.Contains("08:00", texts);
            Assert.Contains("04:00", texts);
            Assert.Matches("01\\.12\\.2026 .* 31\\.12\\.2026$", sheet.Cells["I4"].Text);
        }

        [Fact]
        public void WorkHoursExcelExportTakesALongCompanyName()
        {
            Localizer.Loc.SetLanguage(Lang.Code.EN);
            var name = "ACME trgovina, proizvodnja in storitve d.o.o., podruznica Ljubljana, Dunajska cesta 100";
            var bytes = new WorkHoursExcelExportService().GenerateExcel(new WorkHoursExcelExportRequest
            {
                FilterRequest = new ExportFilterRequest { DateStart = new DateTime(2026, 12, 1), DateEnd = new DateTime(2026, 12, 31) },
                TimeAttendances = new ExportTimeRecordResponse[0],
                PlannedTimeRecords = new ExportTimeRecordResponse[0],
                CompanyInfo = name
            });

            using var package = new OfficeOpenXml.ExcelPackage(new MemoryStream(bytes));
            Assert.Contains(name, package.Workbook.Worksheets["Sheet1"].Cells["I1"].Text);
        }

        [Fact]
        public void WorkHoursExcelExportPlansTheDaysOnWhichOnlyOthersWorked()
        {
            Localizer.Loc.SetLanguage(Lang.Code.EN);
            var bytes = new WorkHoursExcelExportService().GenerateExcel(new WorkHoursExcelExportRequest
            {
                FilterRequest = new ExportFilterRequest { DateStart = new DateTime(2026, 12, 1), DateEnd = new DateTime(2026, 12, 31) },
                TimeAttendances = new[]
                {
                    new ExportTimeRecordResponse { Worker = "0001", DateStart = new DateTime(2026, 12, 1, 8, 0, 0), ActualTimeMin = 480, ConsideredTimeMin = 480, PlannedForDayTimeMin = 480 },
                    new ExportTimeRecordResponse { Worker = "0002", DateStart = new DateTime(2026, 12, 2, 8, 0, 0), ActualTimeMin = 480, ConsideredTimeMin = 480, PlannedForDayTimeMin = 480 }
                },
                PlannedTimeRecords = new[] { new ExportTimeRecordResponse { Worker = "0001", DateStart = new DateTime(2026, 12, 2), PlannedForDayTimeMin = 480 } },
                CompanyInfo = "ACME d.o.o."
            });

            using var package = new OfficeOpenXml.ExcelPackage(new MemoryStream(bytes));
            var sheet = package.Workbook.Worksheets["Sheet1"];
            // 0001 worked 8 of the 16 hours planned for both days.
            Assert.Contains(sheet.Cells[sheet.Dimension.Address], c => c.Text.EndsWith("-08:00"));
        }

        [Fact]
        public void WorkHoursExcelExportPlansADayOfOnlyPlanCalendarRecordsOnce()
        {
            Localizer.Loc.SetLanguage(Lang.Code.EN);
            var bytes = new WorkHoursExcelExportService().GenerateExcel(new WorkHoursExcelExportRequest
            {
                FilterRequest = new ExportFilterRequest { Workers = new List<string> { "0001" }, DateStart = new DateTime(2026, 12, 1), DateEnd = new DateTime(2026, 12, 31) },
                TimeAttendances = new[] { new ExportTimeRecordResponse { Worker = "0001", CalendarId = "200", DateStart = new DateTime(2026, 12, 1, 8, 0, 0), PlannedForDayTimeMin = 480 } },
                PlannedTimeRecords = new[] { new ExportTimeRecordResponse { Worker = "0001", DateStart = new DateTime(2026, 12, 1), PlannedForDayTimeMin = 480 } },
                CompanyInfo = "ACME d.o.o."
            });

            using var package = new OfficeOpenXml.ExcelPackage(new MemoryStream(bytes));
            var sheet = package.Workbook.Worksheets["Sheet1"];
            Assert.Contains(sheet.Cells[sheet.Dimension.Address], c => c.Text == Localizer.Loc.Planned + " 08:00");
        }

        [Fact]
        public void LanguageAndLocalizationCodesParseFromTheirTexts()
        {
            Assert.Equal(Lang.Code.SL, Lang.Parse(" si "));
            Assert.Equal("AL", Lang.ToPantheonLang(Lang.Code.SQ));
            Assert.Equal(Localization.Code.XK, Localization.Parse("KS"));
            Assert.Contains("МК", Localization.GetLangVariants(Localization.Code.MK.CodeToString()));
            Assert.False(Lang.TryParse("SL", out _));
        }

        [Fact]
        public void QueryStringSkipsNullsAndEncodesStrings()
        {
            Assert.Equal("?FormClassName=a+b%26c&ExportExt=pdf",
                PropertyHelper.GenerateProperties(new LanreVex.WFApi.Contracts.PrintingRequest { FormClassName = "a b&c", ExportExt = "pdf" }));
            Assert.Null(PropertyHelper.GenerateProperties(null));
        }

        [Fact]
        public void ModelValidatorCollectsFailedChecks()
        {
            var validator = ModelValidator.ForModel(new { Name = "ab", Count = -1 }).MinLength("Name", 3).Positive("Count");
            Assert.True(validator.IsInvalid);
            Assert.Equal(new[] { "Name", "Count" }, validator.ValidationMessages.Select(m => m.PropertyName));
            Assert.False(ModelValidator.ForModel(new { Name = "abc" }).Required("Name").IsInvalid);
        }

        [Fact]
        public async System.Threading.Tasks.Task UnreachableOutsideHostsGiveErrorsNotAnswers()
        {
            await Assert.ThrowsAnyAsync<System.ServiceModel.CommunicationException>(() => new LanreVex.SelsaVia.TaldalixLicenses().GetLicensesCount("SN", "P", "L", "", "https://127.0.0.1:9/"));
            await Assert.ThrowsAsync<System.Net.Http.HttpRequestException>(() => new SELTATIX.MFA.TelbeViaMFAClient("http://127.0.0.1:9/").RequestCode(new SELTATIX.MFA.Contracts.MFAApiCodeRequest()));
        }
    }

    public class BackOfficeHelpersTests
    {
        private static string Tree(LanreVex.BackOffice.Models.ClassificationPlanTreeModel node) =>
            node.QId + (node.Classifications.Count == 0 ? "" : "[" + string.Join(",", node.Classifications.Select(Tree)) + "]");

        // The settings page orders the classifications by AnTopId; one whose parent is not in the
        // list goes to the root, one whose parent comes later goes under it.
        [Fact]
        public void ClassificationPlanTreeTakesAClassificationWhoseParentIsMissing()
        {
            var classifications = new List<LanreVex.WebApi.Contracts.Classification>
            {
                new LanreVex.WebApi.Contracts.Classification { AnQid = 1 },
                new LanreVex.WebApi.Contracts.Classification { AnQid = 2, AnTopId = 1 },
                new LanreVex.WebApi.Contracts.Classification { AnQid = 3, AnTopId = 4 },
                new LanreVex.WebApi.Contracts.Classification { AnQid = 4, AnTopId = 6 },
                new LanreVex.WebApi.Contracts.Classification { AnQid = 5, AnTopId = 9 },
            };

            var tree = LanreVex.BackOffice.Helpers.ClassificationPlanHelper.FormatClassificationPlanTree(classifications.OrderBy(o => o.AnTopId).ToList());

            Assert.Equal("0[1[2],4[3],5]", Tree(tree));
        }
    }
}
