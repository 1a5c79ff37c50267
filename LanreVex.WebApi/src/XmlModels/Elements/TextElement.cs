/*
 * Describes a text or lookup field that holds a Text string and a ReadOnly flag, empty and 0 by
 * default in both constructors. TextArrayElement builds on it and passes its arguments through
 * unchanged.
 */
using LanreVex.WebApi.XmlModels.Elements;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Drawing.Imaging;
using LanreVex.WebApi.XmlModels;

namespace LanreVex.WebApi.XmlModels.Elements
{
    public class TextElement : ElementBase
    {
        public string Text { get; set; }

        public int ReadOnly { get; set; }

        public TextElement()
        {
            Text = "";
            ReadOnly = 0;
        }

        public TextElement(string className = "", string text = "", int readOnly = 0,
            int inputRequired = -1, int visible = -1, int autoFill = -1)
                : base(className, inputRequired, visible, autoFill)
        {
            Text = text;
            ReadOnly = readOnly;
        }
    }
}
