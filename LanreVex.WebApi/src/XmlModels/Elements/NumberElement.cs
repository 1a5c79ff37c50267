/*
 * Describes a number edit whose Value is held as a string, "0" by default in both constructors,
 * with a ReadOnly flag of 0 and Visible left at -1 unless passed.
 */
using LanreVex.WebApi.XmlModels.Elements;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Drawing.Imaging;
using LanreVex.WebApi.XmlModels;

namespace LanreVex.WebApi.XmlModels.Elements
{
    public class NumberElement : ElementBase
    {
        public string Value { get; set; }

        public int ReadOnly { get; set; }

        public NumberElement()
        {
            Value = "0";
            ReadOnly = 0;
        }

        public NumberElement(string className = "", string value = "0", int readOnly = 0,
            int inputRequired = -1, int visible = -1, int autoFill = -1)
                : base(className, inputRequired, visible, autoFill)
        {
            Value = value;
            ReadOnly = readOnly;
        }
    }
}
