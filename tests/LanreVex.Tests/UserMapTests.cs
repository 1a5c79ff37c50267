using System.Collections.Generic;
using AutoMapper;
using LanreVex.WebApi;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;
using Xunit;

namespace LanreVex.Tests
{
    public class UserMapTests
    {
        private static readonly IMapper Mapper = new MapperConfiguration(cfg => cfg.AddProfile<AutoMapperConfiguration>()).CreateMapper();

        [Fact]
        public void ASystemUserCarriesItsCodesAndTheContactNameWhereLoaded()
        {
            var row = new VPaSysUsersSelect { AnUserId = 4, AcUserId = "ANA", AcDept = "D1", AcWorker = "W7" };
            var user = Mapper.Map<PaSysUser>(row);
            Assert.Equal((4, "ANA", "D1", "W7", (string)null), (user.Id, user.Code, user.Dept, user.Worker, user.Name));

            row.THeSetSubjContactNavigation = new THeSetSubjContact { AcSubject = "Ana d.o.o." };
            Assert.Equal("Ana d.o.o.", Mapper.Map<PaSysUser>(row).Name);
        }

        [Fact]
        public void AUserUpdatedWithADisplayNameReadsItBackAndKeepsTheMiddleName()
        {
            var contact = Mapper.Map(new SELTATIXUserCreate { Name = "Ana", Surname = "Novak", DisplayName = "Ana N." }, new THeSetSubjContact { AcMiddle = "M" });
            Assert.Equal(("Ana N.", "M"), (Mapper.Map<SELTATIXUserCreate>(contact).DisplayName, contact.AcMiddle));
        }

        [Fact]
        public void ADocumentMetadataRowKeepsItsKeyValueAndMandatoryFlag()
        {
            var row = new LanreVex.WebApiDomain.Models.DocumentSystem.VMnDocumentMetaData { AnQid = 9, AnClassificationMetaQid = 3, AcVarName = "DATE", AcValue = "1.1.2026", AcMandatory = "T", AcHint = "h" };
            var metadata = Mapper.Map<PaTaskMetadata>(row);
            Assert.Equal((9, 3, "DATE", "1.1.2026", true, "h"), (metadata.MetadataId, metadata.ClassificationMetaQId, metadata.VarName, metadata.Value, metadata.Obligatory, metadata.Message));
        }

        [Fact]
        public void AListedTaskIsCompleteForAnyPositiveCountAndKeepsItsDocumentFlags()
        {
            var task = Mapper.Map<PaTask>(new LanreVex.WebApiDomain.ProcedureModels.TPaTask { AnQId = 5, AnTaskComplete = 2, AcDocIsDoc = "T", AcDocIsInternal = "F", AcOwnedBy = "ANA", AcKey = "K1" });
            Assert.Equal((5, true, true, false, "ANA", "K1"), (task.Id, task.IsTaskCompleted, task.IsDoc, task.IsInternal, task.TaskOwner, task.DocumentKey));
            Assert.False(Mapper.Map<PaTask>(new LanreVex.WebApiDomain.ProcedureModels.TPaTask { AnTaskComplete = 0 }).IsTaskCompleted);
        }

        [Fact]
        public void ASubjectListsItsAccountsAndTakesTheReferenceOfItsDefaultBankElse99()
        {
            var row = new VHeSetSubj { AcSubject = "S1", AcRegNo = "R ", AcPhone = "", AcHttppath = "", AcFax = "", THeSetSubjBank = new List<THeSetSubjBank> { new() { AcBnkAcctNo1 = "A1", AcBnkAcctNo2 = "00" }, new() { AcBnkAcctNo1 = "A2", AcBnkAcctNo2 = "12", AcDefault = "T" } } };
            var subject = Mapper.Map<LanreVex.WebApi.Contracts.v2.Subject>(row);
            Assert.Equal(("S1", "R", "A1, A2", "12"), (subject.Id, subject.RegNo, subject.BankAccountNumbers, subject.BankAccountRefCode));

            row.THeSetSubjBank = new List<THeSetSubjBank>();
            Assert.Equal("99", Mapper.Map<LanreVex.WebApi.Contracts.v2.Subject>(row).BankAccountRefCode);
        }

        [Fact]
        public void ASubjectFlaggedAsMunicipalityButNotInstitutionIsStoredSoInItsTown()
        {
            var record = Mapper.Map<THeSetSubj>(new LanreVex.WebApi.Contracts.v2.Subject { Id = "S1", IsMunicipality = "T", IsInstitution = "F", Town = "Kranj", Country = "SI" });
            Assert.Equal(("T", "F", "Kranj"), (record.AcMunicipality, record.AcInstitution, record.AcTown));
        }

        [Fact]
        public void AnOrderListsOnlyItsFullyTaxedLinesAndTakesTheFirstRefundWithItsTime()
        {
            THeSetTax Tax(string active) => new() { AcVatcode = "S", AcIsVatcalc = "T", AcIsVatcount = "T", AcVatcalcReceiver = "T", AcActive = active };
            var row = new VHeOrder
            {
                THeOrderItem = new List<VHeOrderItem> { new() { AcIdent = "A", AcVatCodeNavigation = Tax("T"), AnPvvat = 2 }, new() { AcIdent = "B", AcVatCodeNavigation = Tax("F"), AnPvvat = 3 } },
                THeRefund = new List<THeRefund> { new() { AcRelatedDoc = "R1", AdDocDate = new System.DateTime(2026, 1, 2), AdDocTime = new System.TimeSpan(10, 30, 0) }, new() { AcRelatedDoc = "R2" } }
            };
            var order = Mapper.Map<PaOrder>(row);
            Assert.Equal("A", Assert.Single(order.Items).Ident);
            Assert.Equal(5m, Assert.Single(order.Taxes).TaxAmount);
            Assert.Equal(("R1", new System.DateTime(2026, 1, 2, 10, 30, 0)), (order.RefundRelatedDoc, order.RefundRelatedDocDate.Value));
        }
    }
}
