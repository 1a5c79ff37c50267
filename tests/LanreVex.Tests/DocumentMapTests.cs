using System;
using System.Collections.Generic;
using System.Linq;
using AutoMapper;
using LanreVex.WebApi;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.Enums;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.Models.DocumentSystem;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace LanreVex.Tests
{
    public class DocumentMapTests
    {
        private static readonly IMapper Mapper = new MapperConfiguration(c => c.AddProfile(new AutoMapperConfiguration())).CreateMapper();

        [Fact]
        public void ADocumentCarriesItsTypeStatusClassificationAndTheCallersPermission()
        {
            var document = Mapper.Map<PaDocument>(new TMnDocumentsAuth { AnQid = 7, AcDocType = "M01", AcStatus = "1", AcDeleted = "T", AcPermission = "3", AnClassification = new TMnSetClassification { AcType = "0521", AcTypeDesc = "Contracts" } });
            Assert.Equal((7, "M01", "1", true, Permissions.DocumentPermission.Delete), (document.Id, document.DocType, document.Status, document.IsDeleted, document.Permission));
            Assert.Equal(("0521", "Contracts"), (document.ClassificationType, document.Classification));
            Assert.Empty(Mapper.ProjectTo<PaDocument>(Enumerable.Empty<TMnDocuments>().AsQueryable()).ToList());
        }

        [Fact]
        public void ADocumentWrittenBackFillsTheRowsColumnsAndKeepsItsKeys()
        {
            using var host = WebApiStartTests.BuildHost();
            var guid = Guid.NewGuid();
            var row = new TMnDocuments { AnQid = 7, AcKey = "2600000000001", AcGuid = guid };
            host.Services.GetRequiredService<IMapper>().Map(new PaDocument { DocType = "M01", Title = "Contract", Subject = "S1", ClassificationId = 3, IsDeleted = true, Department = "D1" }, row);
            Assert.Equal(("M01", "Contract", "S1", 3, "T", "D1"), (row.AcDocType, row.AcTitle, row.AcSubject, row.AnClassificationQid, row.AcDeleted, row.AcDept));
            Assert.Equal((7, "2600000000001", guid), (row.AnQid, row.AcKey, row.AcGuid));
        }

        [Fact]
        public void AnOrderLineShowsItsItemQuantityUnitTaxAndAmountToPay()
        {
            var line = Mapper.Map<PaOrderItem>(new VHeOrderItem { AcKey = "2600000000001", AnNo = 2, AcIdent = "A1", AnQty = 3, AcUm = "kos", AcVatcode = "S", AnForPay = 12.5, AnRebate1 = 5 });
            Assert.Equal(("2600000000001", 2, "A1", 3m, "kos"), (line.AcKey, line.AnNo, line.Ident, line.Quantity, line.UM));
            Assert.Equal(("S", 12.5m, 5m), (line.VATCode, line.TotalPrice, line.Rabate1));
        }

        [Fact]
        public void AnEvaluationShowsItsCategoryPointsAndWorkerAndProjectsAsTheServicesReadIt()
        {
            Assert.Equal(("Skills", "K"), Mapper.Map<IEnumerable<EvaluationCategory>>(new[] { new THrSetEval { acSetEval = "Skills", acType = "K" } }).Select(c => (c.Name, c.Type)).Single());
            var evaluation = Mapper.Map<Evaluation>(new ThrPrsnjobEvalPos { acWorker = "W1", anjobID = 4, acSetEval = "Skills", anPoints = 8, anParId = 2 });
            Assert.Equal(("W1", 4, "Skills", 8m, 2), (evaluation.Worker, evaluation.JobId, evaluation.SetEval, evaluation.Points, evaluation.ParId));
            Assert.Equal(("W1", "2026", 1), Mapper.Map<List<PrsnEvaluation>>(new[] { new ThrPrsnjobEval { acWorker = "W1", acPeriod = "2026", anPeriodical = 1 } }).Select(e => (e.Worker, e.Period, e.Periodical)).Single());
            Assert.Empty(Mapper.ProjectTo<PrsnEvaluation>(Enumerable.Empty<ThrPrsnjobEval>().AsQueryable()).ToList());
            Assert.Empty(Mapper.ProjectTo<PaCertificate>(Enumerable.Empty<TPaCertificates>().AsQueryable()).ToList());
        }
    }
}
