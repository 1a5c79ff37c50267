/*
 * Describes a combo box in the XML form with ItemIndex kept as a string, "-1" by default, and a
 * ReadOnly flag of 0.
 */
using LanreVex.WebApi.XmlModels.Elements;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Drawing.Imaging;
using LanreVex.WebApi.XmlModels;

namespace LanreVex.WebApi.XmlModels.Elements
{
    public class ComboBoxElement : ElementBase
    {
        public string ItemIndex { get; set; }

        public int ReadOnly { get; set; }

        public ComboBoxElement()
        {
            // XmlSerializer builds instances through this parameterless constructor, so these
            // values remain for fields absent from the XML.
            ItemIndex = "-1";
            ReadOnly = 0;
        }

        public ComboBoxElement(string className = "", string itemIndex = "-1", int readOnly = 0,
            int inputRequired = -1, int visible = -1, int autoFill = -1)
                : base(className, inputRequired, visible, autoFill)
        {
            ItemIndex = itemIndex;
            ReadOnly = readOnly;
        }
    }
}
