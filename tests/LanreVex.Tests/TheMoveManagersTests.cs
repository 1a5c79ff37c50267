using LanreVex.WebApiDomain.Managers;
using Xunit;

namespace LanreVex.Tests
{
    public class TheMoveManagersTests
    {
        [Fact]
        public void RebatesApplyOneAfterAnother()
        {
            var manager = new TheMoveItemManager(null);

            Assert.Equal(19, manager.MoveItemGetRebate(10, 10, 0), 6);
            Assert.Equal(0, manager.MoveItemGetRebate(0, 0, 0), 6);
            Assert.Equal(100, manager.MoveItemGetRebate(100, 20, 5), 6);
        }
    }
}
