using System.Collections.Generic;
using AutoMapper;
using LanreVex.WebApi;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;
using Xunit;

namespace LanreVex.Tests
{
    public class MoveTests
    {
        [Fact]
        public void AnOrderConnectionCarriesTheLinkedOrderLine()
        {
            var mapper = new MapperConfiguration(c => c.AddProfile(new AutoMapperMoveItemConfiguration())).CreateMapper();

            var connections = mapper.Map<List<PaConnectionData>>(new[] { new THeLinkMoveItemOrderItem { Ackey = "2600000000001", Anno = 1, Aclnkkey = "2600000000009", Anlnkno = 3, Actype = "O" } });

            var connection = Assert.Single(connections);
            Assert.Equal("2600000000009", connection.DocumentAcKey);
            var item = Assert.Single(connection.Items);
            Assert.Equal(("2600000000009", 3, "tHE_OrderItem"), (item.AcKey, item.AnNo, item.ItemTable));
        }

        [Fact]
        public void AReceivedBillIsWrittenAsTheInvoiceOfItsWarehouseFromItsSupplier()
        {
            var mapper = new MapperConfiguration(c => c.AddProfile(new AutoMapperConfiguration())).CreateMapper();
            var bill = new ReceivedBillUpdateData { ReceivingWarehouse = "Main", SupplierId = "Supplier", BillNumber = "R-17", DateDueDays = 30, Items = new List<InvoiceItemUpdateData> { new InvoiceItemUpdateData() } };

            var create = mapper.Map<InvoiceCreateData>(bill);
            var update = mapper.Map<InvoiceUpdateData>(bill);

            Assert.Equal(("Main", "Supplier"), (create.Receiver, create.Issuer));
            Assert.Equal(("Main", "Supplier", "R-17", 30), (update.Receiver, update.Issuer, update.Order, update.Days));
            Assert.Single(update.InvoiceItems);
        }
    }
}
