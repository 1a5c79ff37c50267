/*
 * Describes a page control with its own ClassName attribute, an ActivePage name and InputRequired.
 * It does not derive from ElementBase, so it serializes without Visible or AutoFill elements.
 */
using LanreVex.WebApi.XmlModels.Elements;
using System.Xml.Serialization;
using System.Drawing.Imaging;
using LanreVex.WebApi.XmlModels;

namespace LanreVex.WebApi.XmlModels.Elements
{
    public class PageControlElement
    {
        [XmlAttribute("ClassName")]
        public string ClassName { get; set; }

        public string ActivePage { get; set; }

        public int InputRequired { get; set; }

        public PageControlElement()
        {
            ClassName = "";
            ActivePage = "";
            InputRequired = -1;
        }

        public PageControlElement(string className = "", string activePage = "", int inputRequired = -1)
        {
            ClassName = className;
            ActivePage = activePage;
            InputRequired = inputRequired;
        }
    }
}
