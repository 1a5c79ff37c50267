/*
 * Describes a scroll box with only a ClassName attribute and InputRequired. It does not derive
 * from ElementBase, so no Visible or AutoFill is serialized for it.
 */
using LanreVex.WebApi.XmlModels.Elements;
using System.Xml.Serialization;
using System.Drawing.Imaging;
using LanreVex.WebApi.XmlModels;

namespace LanreVex.WebApi.XmlModels.Elements
{
    public class ScrollBoxElement
    {
        [XmlAttribute("ClassName")]
        public string ClassName { get; set; }

        public int InputRequired { get; set; }

        public ScrollBoxElement()
        {
            ClassName = "";
            InputRequired = -1;
        }

        public ScrollBoxElement(string className = "", int inputRequired = -1)
        {
            ClassName = className;
            InputRequired = inputRequired;
        }
    }
}
