/*
 * Adds an int Checked flag to ElementBase for an XML form element, defaulting to 0; the
 * parameterised constructor also defaults Visible to 0 rather than the base's -1.
 */
using LanreVex.WebApi.XmlModels.Elements;
using System.Xml.Serialization;
using System.Drawing.Imaging;
using LanreVex.WebApi.XmlModels;

namespace LanreVex.WebApi.XmlModels.Elements
{
    public class CheckBoxElement : ElementBase
    {
        public int Checked { get; set; }

        public CheckBoxElement()
        {
            Checked = 0;
        }

        public CheckBoxElement(string className = "", int isChecked = 0, int inputRequired = -1, int visible = 0, int autoFill = -1)
            : base(className, inputRequired, visible, autoFill)
        {
            Checked = isChecked;
        }
    }
}
