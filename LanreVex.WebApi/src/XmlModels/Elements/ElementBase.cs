/*
 * Base for the form's XML elements: ClassName is written as an XML attribute and the other public
 * properties as child elements. Both constructors default InputRequired, Visible and AutoFill to
 * -1, and derived types pass their own values through the parameterised one.
 */
using System.Xml.Serialization;
using System.Drawing.Imaging;

namespace LanreVex.WebApi.XmlModels.Elements
{
    public class ElementBase
    {
        [XmlAttribute("ClassName")]
        public string ClassName { get; set; }

        public int InputRequired { get; set; }

        public int Visible { get; set; }

        public int AutoFill { get; set; }

        public ElementBase()
        {
            ClassName = "";
            InputRequired = -1;
            Visible = -1;
            AutoFill = -1;
        }

        public ElementBase(string className = "",
            int inputRequired = -1, int visible = -1, int autoFill = -1)
        {
            ClassName = className;
            InputRequired = inputRequired;
            Visible = visible;
            AutoFill = autoFill;
        }
    }
}
