/*
 * Describes a radio group whose selected ItemIndex defaults to 0, not -1 as in ListBoxElement,
 * with Enabled at -1 and ReadOnly at 0. Both constructors give these same defaults, while Visible
 * and AutoFill come from ElementBase.
 */
using LanreVex.WebApi.XmlModels.Elements;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Drawing.Imaging;
using LanreVex.WebApi.XmlModels;

namespace LanreVex.WebApi.XmlModels.Elements
{
    public class RadioGroupElement : ElementBase
    {
        public int ItemIndex { get; set; }

        public int Enabled { get; set; }

        public int ReadOnly { get; set; }

        public RadioGroupElement()
        {
            ItemIndex = 0;
            Enabled = -1;
            ReadOnly = 0;
        }

        public RadioGroupElement(string className = "", int itemIndex = 0, int enabled = -1, int readOnly = 0,
            int inputRequired = -1, int visible = -1, int autoFill = -1)
                : base(className, inputRequired, visible, autoFill)
        {
            ItemIndex = itemIndex;
            Enabled = enabled;
            ReadOnly = readOnly;
        }
    }
}
