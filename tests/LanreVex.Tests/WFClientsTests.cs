using System;
using System.Xml.Linq;
using LanreVex.SelsaVia;
using PaNewsReference;
using Xunit;

namespace LanreVex.Tests
{
    public class WFClientsTests
    {
        [Fact]
        public void NewsAreReadFromTheDataSetRows()
        {
            var result = new ArrayOfXElement();
            result.Nodes.Add(XElement.Parse("<schema xmlns='http://www.w3.org/2001/XMLSchema'><element name='NewDataSet' /></schema>"));
            result.Nodes.Add(XElement.Parse("<diffgram><NewDataSet>"
                + "<Table><id>7</id><title>Upgrade</title><url>https://x.example/u</url><iscolored>1</iscolored><date>2024-03-05T14:00:00</date></Table>"
                + "<Table><id>8</id></Table></NewDataSet></diffgram>"));

            var news = PaNewsClient.ToNews(result);

            Assert.Equal(2, news.Count);
            Assert.Equal(("7", "Upgrade", "https://x.example/u", 1, new DateTime(2024, 3, 5, 14, 0, 0)), (news[0].Id, news[0].Title, news[0].URL, news[0].IsColored, news[0].Date));
            Assert.Equal(("8", null, 0), (news[1].Id, news[1].Title, news[1].IsColored));
        }
    }
}
