using System.Collections.Generic;
using AutoMapper;
using LanreVex.WebApi;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Enums;
using LanreVex.WebApiDomain.Models;
using SELTATIX.Contracts.Enums;
using Xunit;

namespace LanreVex.Tests
{
    public class InvoiceMapTests
    {
        [Fact]
        public void AStoredCancellationMapsToTheInvoiceWithTheDocumentItCancels()
        {
            var mapper = new MapperConfiguration(c => c.AddProfile(new AutoMapperConfiguration())).CreateMapper();
            var move = new THeMove { AcKey = "2600000000002", AnQid = 7, AcVerifyStatus = "P", AcStatement = "12,15", AcIssuer = "Main", AnForPay = 12.5m, AcDoc1 = "O-1",
                THeLinkMoveMove = new List<THeLinkMoveMove> { new THeLinkMoveMove { Ackey = "2600000000002", Aclnkkey = "2600000000001", Actype = "MS" } } };

            var invoice = mapper.Map<PaMoveInvoice>(move, o => o.Items[AutomapperOptVariables.Localization] = Localization.Code.HR);

            Assert.True(invoice.IsCanceled);
            Assert.Equal(("2600000000001", null), (invoice.CancelationLinkAcKey, invoice.CanceledByAcKey));
            Assert.Equal((7, "P", "12,15", "Main", 12.5m, "O-1"), (invoice.Qid, invoice.Status, invoice.StatementId, invoice.Warehouse, invoice.TotalAmountWithTax, invoice.OrderNumber));
            Assert.Equal("2600000000001", Assert.Single(invoice.PaLinkAcKeyMove).AcLinkKey);
        }

        [Fact]
        public void TheStoredRtfNoteOfAnOrderMapsToItsText()
        {
            var mapper = new MapperConfiguration(c => c.AddProfile(new AutoMapperConfiguration())).CreateMapper();

            var order = mapper.Map<PaOrder>(new VHeOrder { AcKey = "2600000000002", AcNote = @"{\rtf1\ansi Deliver before noon.}" });

            Assert.Equal("Deliver before noon.", order.Note);
        }
    }
}
