using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using LanreVex.WebApi;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.v2;
using LanreVex.WebApi.Controllers.v2;
using LanreVex.WebApiDomain.Managers.Interfaces.v2;
using LanreVex.WebApiDomain.Models;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Options;
using SixLabors.ImageSharp;
using SixLabors.ImageSharp.PixelFormats;
using Xunit;

namespace LanreVex.Tests
{
    public class WorkOrdersV2Tests
    {
        // The manager answers every call with the value given.
        public class Manager : DispatchProxy
        {
            public object Answer;
            protected override object Invoke(MethodInfo targetMethod, object[] args) => Answer;
        }

        private static WorkOrdersV2Controller Controller(object answer, string reportingPath = null)
        {
            var manager = DispatchProxy.Create<IWorkOrdersV2Manager, Manager>();
            ((Manager)(object)manager).Answer = answer;
            return new WorkOrdersV2Controller(manager, null, null, Options.Create(new AppSettings { ReportingPath = reportingPath }), null, null, null, null);
        }

        [Fact]
        public void WorkOrderList_CountsEachStatusOfTheProductionTypeBeforeTheStatusFilter()
        {
            var controller = Controller(new[] { "N", "D", "D", "Z" }.Select((s, i) => new WorkOrderListDto { AcKey = "K" + i, Status = s }).AsQueryable());

            var result = controller.GetWorkOrders(new WorkOrderListRequest { ProductionType = "SE", Statuses = { "D" } }).Value;

            Assert.Equal(new[] { "K1", "K2" }, result.Items.Select(x => x.AcKey));
            Assert.Equal(2, result.TotalItems);
            Assert.Equal("{\"N\":1,\"L\":0,\"D\":2,\"I\":0}", result.OtherDataJson);
        }

        [Fact]
        public async Task ProductImage_IsAThumbnailWithinTheFolderOnly()
        {
            var picture = new MemoryStream();
            new Image<Rgb24>(1000, 500).SaveAsPng(picture);
            var controller = Controller(new THeSetItem { AcPicture = picture.ToArray() }, Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()));

            var thumbnail = (FileContentResult)await controller.GetProductImage("P1");
            using var image = Image.Load(thumbnail.FileContents);
            Assert.Equal((250, 125), (image.Width, image.Height));
            Assert.IsType<NoContentResult>(await controller.GetProductImage("../P1"));
        }
    }
}
