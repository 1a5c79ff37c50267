using System;
using LanreVex.WebApiDomain.Managers;
using Xunit;

namespace LanreVex.Tests
{
    public class EmployeeManagersTests
    {
        [Fact]
        public void AnIdentificationNumberOfAPersonBornIn2000OrLaterGivesABirthdayInThe2000s()
        {
            var manager = new ThrPrsnManager(null, null);

            Assert.Equal(new DateTime(2005, 6, 15), manager.GetUinInfo("1506005500006").Birthday);
            Assert.Equal(new DateTime(2000, 2, 29), manager.GetUinInfo("2902000500004").Birthday);
        }
    }
}
