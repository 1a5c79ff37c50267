using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Security.Claims;
using AutoMapper;
using LanreVex.WebApi;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Controllers;
using LanreVex.WebApiDomain;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.ProcedureModels;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Options;
using Xunit;

namespace LanreVex.Tests
{
    public class MoveTests
    {
        internal static object Of(Type type, Dictionary<string, Func<object[], object>> answers = null)
        {
            // WebApiMiscTests' fake, answering a call by its method's name.
            var fake = typeof(DispatchProxy).GetMethods().Single(m => m.Name == "Create" && m.IsGenericMethod).MakeGenericMethod(type, typeof(WebApiMiscTests.Fake)).Invoke(null, null);
            ((WebApiMiscTests.Fake)fake).Answer = (name, args) => answers != null && answers.TryGetValue(name, out var answer) ? answer(args) : null;
            return fake;
        }

        internal static T Of<T>(Dictionary<string, Func<object[], object>> answers = null) => (T)Of(typeof(T), answers);

        // The instance takes the fakes given for its parameters' types, a fake of every other interface and null else.
        internal static T Construct<T>(params object[] given)
        {
            var constructor = typeof(T).GetConstructors().Single();
            return (T)constructor.Invoke(constructor.GetParameters().Select(p => given.FirstOrDefault(p.ParameterType.IsInstanceOfType)
                ?? (p.ParameterType == typeof(IOptions<AppSettings>) ? Options.Create(new AppSettings()) : p.ParameterType.IsInterface ? Of(p.ParameterType) : null)).ToArray());
        }

        // The controller as Construct gives it, with a request of an SI user.
        internal static T Controller<T>(params object[] given) where T : ControllerBase
        {
            var controller = Construct<T>(given);
            controller.ControllerContext = new ControllerContext { HttpContext = new DefaultHttpContext { User = new ClaimsPrincipal(new ClaimsIdentity(new[] { new Claim("PantheonWebApiClaim/Localization", "SI") })) } };
            return controller;
        }

        [Fact]
        public void AnInventoryLineUpdateSetsTheDocumentValueOverAllItsLines()
        {
            var move = new THeMove();
            var items = new[] { new THeMoveItem { AcKey = "K", AnNo = 1, AnDuty = 2, AnStockPrice = 10 }, new THeMoveItem { AcKey = "K", AnNo = 2, AnDuty = 3, AnStockPrice = 5 } };
            var controller = Controller<MoveItemController>(Of<ITheMoveManager>(new() { ["GetById"] = a => move }), Of<ITheMoveItemManager>(new()
            {
                ["GetInventoryItemById"] = a => new VHeMoveItemIsSerialNo { AnStockPrice = 5 },
                ["UpdateInvoiceItem"] = a => new InvoiceItemUpdateDataResponse { Status = "T" },
                ["GetByAcKey"] = a => items.AsQueryable()
            }));

            controller.UpdateInventoryIdent(new InvoiceItemUpdateData { AcKey = "K", AnNo = 2, Duty = 3 });

            Assert.Equal(35m, move.AnValue);
        }

        [Fact]
        public void AnInvoiceLineThatCannotBeAddedLeavesTheLinesAfterItOnTheInvoice()
        {
            var removed = new List<int>();
            var controller = Controller<MoveController>(new MapperConfiguration(c => c.AddProfile(new AutoMapperConfiguration())).CreateMapper(),
                Of<ITheMoveManager>(new() { ["GetById"] = a => new THeMove { AcKey = "K", AcFiscStatus = "0" }, ["UpdateInvoice"] = a => new InvoiceProcedureResponse { AcKey = "K", Status = "T" } }),
                Of<ITPaSysParamSysManager>(new() { ["Get"] = a => Enumerable.Empty<TPaSysParamSys>().AsQueryable() }),
                Of<ITheMoveItemManager>(new()
                {
                    ["GetByAcKey"] = a => new[] { new THeMoveItem { AcKey = "K", AnNo = 1, AcIdent = "A" } }.AsQueryable(),
                    ["UpdateInvoiceItem"] = a => (bool)a[3] ? new InvoiceItemUpdateDataResponse { Status = "F", Error = "No stock" } : new InvoiceItemUpdateDataResponse { Status = "T" },
                    ["RemoveInvoiceItem"] = a => { removed.Add(((InvoiceItemRemoveData)a[0]).AnNo); return null; }
                }));

            var result = controller.UpdateInvoice(new InvoiceUpdateData { AcKey = "K", Author = "X", InvoiceItems = new List<InvoiceItemUpdateData> { new InvoiceItemUpdateData { Ident = "N" }, new InvoiceItemUpdateData { AnNo = 1, Ident = "A" } } }).Value;

            Assert.Equal((false, "\nNo stock"), (result.Success, result.Error));
            Assert.Empty(removed);
        }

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
