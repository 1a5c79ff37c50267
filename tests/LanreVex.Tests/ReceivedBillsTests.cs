using System;
using System.Collections.Generic;
using System.Linq;
using AutoMapper;
using LanreVex.WebApi;
using LanreVex.WebApi.Contracts.Enums;
using LanreVex.WebApi.Contracts.v2.CashRegister;
using LanreVex.WebApi.Contracts.v2.ReceivedBill;
using LanreVex.WebApiDomain.Managers.v2;
using LanreVex.WebApiDomain.Models;
using Xunit;

namespace LanreVex.Tests
{
    public class ReceivedBillsTests
    {
        private static IMapper Mapper() => new MapperConfiguration(cfg =>
        {
            cfg.AddProfile<AutoMapperPOCConfiguration>();
            cfg.AddProfile<AutoMapperCashRegisterConfiguration>();
        }).CreateMapper();

        [Fact]
        public void TheReceivedBillHeaderReadsTheMovesColumns()
        {
            var move = new THeMove
            {
                AcKey = "2410000000012", AcKeyView = "24-1000-000012", AcIssuer = "ACME", AcIssuerNavigation = new VHeSetSubj { AcName2 = " Acme d.o.o. " },
                AdDateVat = new DateTime(2024, 3, 1), AcRefNo1 = "99", AnDaysForPayment = 30, AnFxrate = 1.5m, AnClerk = 7
            };

            var dto = Mapper().Map<ReceivedBillDto>(move);

            Assert.Equal(("2410000000012", "24-1000-000012", "ACME", "Acme d.o.o."), (dto.AcKey, dto.AcKeyDisplay, dto.Supplier.SupplierId, dto.Supplier.Name));
            Assert.Equal((new DateTime(2024, 3, 1), "99", 30, 1.5m, 7), (dto.DateVAT.Value, dto.RefCode, dto.DateDueDays, dto.FxRate, dto.ClerkId.Value));
        }

        [Fact]
        public void TheListMarksABillWithAStornoLinkAsCanceled()
        {
            var moves = new List<THeMove>
            {
                new THeMove { AcKey = "1", THeLinkMoveMove = new List<THeLinkMoveMove> { new THeLinkMoveMove { Actype = "MS" } } },
                new THeMove { AcKey = "2", THeLinkMoveMove = new List<THeLinkMoveMove>() }
            };

            var rows = Mapper().ProjectTo<ReceivedBillListItemDto>(moves.AsQueryable()).ToList();

            Assert.Equal(new[] { true, false }, rows.Select(r => r.CanceledInvoice));
        }

        [Fact]
        public void TheCashRegisterListAsksForRetailBillsWhateverTheRequest()
        {
            var request = Mapper().Map<TheMoveListRequest>(new CashRegisterBillListRequest { Currency = "EUR" });

            Assert.Equal((DocTypeEnum.CashRegisterRetailBill, "EUR"), (request.TypeOfDocument, request.Currency));
        }

        [Fact]
        public async System.Threading.Tasks.Task AReceivedBillIdThatMatchesNoMoveGivesNoBill()
        {
            var moves = WebApiMiscTests.Create<LanreVex.WebApi.Controllers.Poc.Move.IPocMoveManager>((name, args) => new THeMove[0].AsQueryable());
            var controller = new LanreVex.WebApi.Controllers.Poc.ReceivedBill.PocReceivedBillController(moves, null, Mapper(), null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null);

            Assert.Null(await controller.Get("2600000000001"));
        }

        // A bill whose only link has no document has no linked document to list.
        [Fact]
        public async System.Threading.Tasks.Task ABillWhoseLinksHaveNoDocumentListsNoLinkedDocument()
        {
            var moves = WebApiMiscTests.Create<LanreVex.WebApi.Controllers.Poc.Move.IPocMoveManager>((name, args) =>
                new[] { new THeMove { AcKey = "K1", LinkMnemoMove = new List<LanreVex.WebApiDomain.Models.DocumentSystem.TMnLinkMnemoMove> { new() } } }.AsQueryable());
            var controller = new LanreVex.WebApi.Controllers.Poc.ReceivedBill.PocReceivedBillController(moves, null, Mapper(), null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null);

            Assert.Empty(await controller.GetLinkedDocuments("K1"));
        }
    }
}
