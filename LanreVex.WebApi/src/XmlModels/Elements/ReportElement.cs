/*
 * Describes a report element that carries one string, GetReport, empty by default. The
 * parameterised constructor sets ClassName through the base and then once more here to the same
 * value.
 */
using LanreVex.WebApi.XmlModels.Elements;
using System.Xml.Serialization;
using System.Drawing.Imaging;
using LanreVex.WebApi.XmlModels;

namespace LanreVex.WebApi.XmlModels.Elements
{
    public class ReportElement : ElementBase
    {
        public string GetReport { get; set; }

        public ReportElement()
        {
            GetReport = "";
        }

        public ReportElement(string className = "", string getReport = "",
            int inputRequired = -1, int visible = -1, int autoFill = -1)
                : base(className, inputRequired, visible, autoFill)
        {
            ClassName = className;
            GetReport = getReport;
        }
    }
}
