using SELTATIX.Contracts.Enums;
using SELTATIX.Contracts.Helpers;
using Xunit;

namespace LanreVex.Tests
{
    public class DocTypeHelperTests
    {
        [Fact]
        public void FirstMatchingRuleWins()
        {
            Assert.Equal(TypeOfDocument.POS, DocTypeHelper.GetTypeOfDocument("F", "M", "M", "T", "T"));
            Assert.Equal(TypeOfDocument.Wholesale, DocTypeHelper.GetTypeOfDocument("F", "I", "Z", "F", "T"));
            Assert.Null(DocTypeHelper.GetTypeOfDocument("f", "m", null, null, null));
        }
    }
}
